// Stand-in for NGUI (Tasharen): layout containers UIWidgetContainer, UIGrid, UITable, UIWrapContent and UICenterOnChild.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour { }

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical, CellSnap }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
    public delegate void OnReposition();

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = false;
    public bool keepWithinPanel = false;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

    public bool repositionNow { set { if (value) enabled = true; } }

    protected virtual void Start()
    {
        Reposition();
        enabled = false;
    }

    protected virtual void Update()
    {
        Reposition();
        enabled = false;
    }

    public List<Transform> GetChildList()
    {
        List<Transform> list = NGUITools.GetChildren(transform, hideInactive);
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
        return list;
    }

    public virtual void Reposition()
    {
        ResetPosition(GetChildList());
        if (keepWithinPanel) ConstrainWithinPanel();
        if (onReposition != null) onReposition();
    }

    public bool RemoveChild(Transform t)
    {
        List<Transform> list = GetChildList();
        if (!list.Remove(t)) return false;
        ResetPosition(list);
        return true;
    }

    public void ConstrainWithinPanel()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null) return;
        panel.ConstrainTargetToBounds(transform, true);
        UIScrollView sv = panel.GetComponent<UIScrollView>();
        if (sv != null) sv.UpdateScrollbars(true);
    }

    protected virtual void ResetPosition(List<Transform> list)
    {
        int x = 0, y = 0, maxX = 0, maxY = 0;
        foreach (Transform t in list)
        {
            Vector3 pos = t.localPosition;
            if (arrangement == Arrangement.CellSnap)
            {
                if (cellWidth > 0) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
                if (cellHeight > 0) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
            }
            else if (arrangement == Arrangement.Horizontal) pos = new Vector3(cellWidth * x, -cellHeight * y, pos.z);
            else pos = new Vector3(cellWidth * y, -cellHeight * x, pos.z);
            t.localPosition = pos;
            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
        if (pivot == UIWidget.Pivot.TopLeft || arrangement == Arrangement.CellSnap) return;
        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        float fx, fy;
        if (arrangement == Arrangement.Horizontal)
        {
            fx = Mathf.Lerp(0f, maxX * cellWidth, po.x);
            fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y);
        }
        else
        {
            fx = Mathf.Lerp(0f, maxY * cellWidth, po.x);
            fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y);
        }
        foreach (Transform t in list)
        {
            Vector3 pos = t.localPosition;
            pos.x -= fx;
            pos.y -= fy;
            t.localPosition = pos;
        }
    }
}

// Rows of children sized by their widget bounds.
public class UITable : UIWidgetContainer
{
    public enum Direction { Down, Up }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
    public delegate void OnReposition();

    public int columns = 0;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public bool hideInactive = true;
    public bool keepWithinPanel = false;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;

    public bool repositionNow { set { if (value) enabled = true; } }

    protected virtual void Start() { Reposition(); enabled = false; }
    protected virtual void Update() { Reposition(); enabled = false; }

    public List<Transform> GetChildList()
    {
        List<Transform> list = NGUITools.GetChildren(transform, hideInactive);
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }

    public virtual void Reposition()
    {
        List<Transform> children = GetChildList();
        int cols = columns > 0 ? columns : 1;
        int rows = (children.Count + cols - 1) / cols;
        Bounds[] b = new Bounds[children.Count];
        float[] colW = new float[cols], rowH = new float[rows];
        for (int i = 0; i < children.Count; ++i)
        {
            b[i] = NGUIMath.CalculateRelativeWidgetBounds(children[i], children[i]);
            colW[i % cols] = Mathf.Max(colW[i % cols], b[i].size.x);
            rowH[i / cols] = Mathf.Max(rowH[i / cols], b[i].size.y);
        }
        float y = 0f;
        for (int r = 0, i = 0; r < rows; ++r)
        {
            float x = 0f;
            for (int c = 0; c < cols && i < children.Count; ++c, ++i)
            {
                Vector3 pos = children[i].localPosition;
                pos.x = x + padding.x - b[i].min.x;
                pos.y = direction == Direction.Down ? -(y + padding.y) - b[i].max.y : y + padding.y - b[i].min.y;
                children[i].localPosition = pos;
                x += colW[c] + padding.x * 2f;
            }
            y += rowH[r] + padding.y * 2f;
        }
        if (keepWithinPanel)
        {
            UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
            if (panel != null) panel.ConstrainTargetToBounds(transform, true);
        }
        if (onReposition != null) onReposition();
    }
}

// Keeps a few children wrapping around the visible area of a scroll view; onInitializeItem refills a child that wrapped.
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public bool cullContent = true;
    public int minIndex = 0;
    public int maxIndex = 0;
    public bool hideInactive = false;
    public OnInitializeItem onInitializeItem;

    protected Transform mTrans;
    protected UIPanel mPanel;
    protected UIScrollView mScroll;
    protected bool mHorizontal = false;
    protected bool mFirstTime = true;
    protected List<Transform> mChildren = new List<Transform>();

    protected virtual void Start()
    {
        SortBasedOnScrollMovement();
        WrapContent();
        if (mScroll != null) mScroll.GetComponent<UIPanel>().onClipMove = OnMove;
        mFirstTime = false;
    }

    protected virtual void OnMove(UIPanel panel) { WrapContent(); }

    public void SortBasedOnScrollMovement()
    {
        if (!CacheScrollView()) return;
        CollectChildren();
        if (mHorizontal) mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        ResetChildPositions();
    }

    public void SortAlphabetically()
    {
        if (!CacheScrollView()) return;
        CollectChildren();
        mChildren.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        ResetChildPositions();
    }

    void CollectChildren()
    {
        mChildren.Clear();
        for (int i = 0; i < mTrans.childCount; ++i)
        {
            Transform t = mTrans.GetChild(i);
            if (!hideInactive || t.gameObject.activeInHierarchy) mChildren.Add(t);
        }
    }

    protected bool CacheScrollView()
    {
        mTrans = transform;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mScroll = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
        if (mScroll == null) return false;
        if (mScroll.movement == UIScrollView.Movement.Horizontal) mHorizontal = true;
        else if (mScroll.movement == UIScrollView.Movement.Vertical) mHorizontal = false;
        else return false;
        return true;
    }

    void ResetChildPositions()
    {
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i];
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(t, i);
        }
    }

    public virtual void WrapContent()
    {
        if (mPanel == null || mTrans == null) return;
        float extents = itemSize * mChildren.Count * 0.5f;
        Vector3[] corners = mPanel.worldCorners;
        for (int i = 0; i < 4; ++i) corners[i] = mTrans.InverseTransformPoint(corners[i]);
        Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
        bool allWithinRange = true;
        float ext2 = extents * 2f;

        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i];
            Vector3 pos = t.localPosition;
            float distance = mHorizontal ? pos.x - center.x : pos.y - center.y;
            float shift = distance < -extents ? ext2 : distance > extents ? -ext2 : 0f;
            if (shift != 0f)
            {
                if (mHorizontal) pos.x += shift; else pos.y += shift;
                int realIndex = Mathf.RoundToInt((mHorizontal ? pos.x : pos.y) / itemSize);
                if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
                {
                    t.localPosition = pos;
                    UpdateItem(t, i);
                }
                else allWithinRange = false;
            }
            else if (mFirstTime) UpdateItem(t, i);

            if (cullContent)
            {
                float min = (mHorizontal ? corners[0].x : corners[0].y) - itemSize;
                float max = (mHorizontal ? corners[2].x : corners[2].y) + itemSize;
                float p = mHorizontal ? t.localPosition.x : t.localPosition.y;
                bool visible = p > min && p < max;
                if (t.gameObject.activeSelf != visible) t.gameObject.SetActive(visible);
            }
        }
        mScroll.restrictWithinPanel = !allWithinRange;
    }

    protected virtual void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem == null) return;
        int realIndex = mScroll.movement == UIScrollView.Movement.Vertical
            ? Mathf.RoundToInt(item.localPosition.y / itemSize)
            : Mathf.RoundToInt(item.localPosition.x / itemSize);
        onInitializeItem(item.gameObject, index, realIndex);
    }
}

// Springs the scroll view so that a child sits at the panel's center, then reports it through onCenter.
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public float nextPageThreshold = 0f;
    public SpringPanel.OnFinished onFinished;
    public OnCenterCallback onCenter;

    protected UIScrollView mScrollView;
    protected GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    protected virtual void Start() { Recenter(); }

    protected virtual void OnDragFinished() { if (enabled) Recenter(); }

    public void Recenter()
    {
        if (!FindScrollView()) return;
        Transform trans = transform;
        if (trans.childCount == 0) return;
        Vector3[] corners = mScrollView.panel.worldCorners;
        Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
        float min = float.MaxValue;
        Transform closest = null;
        for (int i = 0; i < trans.childCount; ++i)
        {
            Transform t = trans.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float sqr = (t.position - panelCenter).sqrMagnitude;
            if (sqr < min) { min = sqr; closest = t; }
        }
        CenterOn(closest, panelCenter);
    }

    bool FindScrollView()
    {
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (mScrollView != null) mScrollView.onDragFinished = OnDragFinished;
        }
        return mScrollView != null && mScrollView.panel != null;
    }

    protected void CenterOn(Transform target, Vector3 panelCenter)
    {
        if (target == null || mScrollView == null || mScrollView.panel == null) return;
        Transform panelTrans = mScrollView.panel.cachedTransform;
        mCenteredObject = target.gameObject;
        Vector3 localOffset = panelTrans.InverseTransformPoint(target.position) - panelTrans.InverseTransformPoint(panelCenter);
        if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
        if (!mScrollView.canMoveVertically) localOffset.y = 0f;
        localOffset.z = 0f;
        SpringPanel.Begin(mScrollView.panel.cachedGameObject, panelTrans.localPosition - localOffset, springStrength).onFinished = onFinished;
        if (onCenter != null) onCenter(mCenteredObject);
    }

    public void CenterOn(Transform target)
    {
        if (!FindScrollView()) return;
        Vector3[] corners = mScrollView.panel.worldCorners;
        CenterOn(target, (corners[2] + corners[0]) * 0.5f);
    }
}
