// Stand-in for NGUI (Tasharen): UIPanel (depth, clipping region), UIRoot and SpringPanel.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
    public delegate void OnClippingMoved(UIPanel panel);

    public static List<UIPanel> list = new List<UIPanel>();

    public OnClippingMoved onClipMove;

    [SerializeField] float mAlpha = 1f;
    [SerializeField] Clipping mClipping = Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;
    [SerializeField] int mDepth = 0;
    [SerializeField] int mSortingOrder = 0;

    public int depth
    {
        get { return mDepth; }
        set
        {
            if (mDepth == value) return;
            mDepth = value;
            list.Sort(CompareFunc);
        }
    }

    public int sortingOrder { get { return mSortingOrder; } set { mSortingOrder = value; } }
    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public Clipping clipping { get { return mClipping; } set { mClipping = value; } }
    public bool hasClipping { get { return mClipping == Clipping.SoftClip || mClipping == Clipping.TextureMask; } }
    public bool hasCumulativeClipping { get { return hasClipping; } }
    public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset == value) return;
            mClipOffset = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set
        {
            if (mClipRange == value) return;
            mClipRange = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    public Vector4 finalClipRegion
    {
        get
        {
            Vector2 size = GetViewSize();
            if (mClipping != Clipping.None) return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, size.x, size.y);
            return new Vector4(0f, 0f, size.x, size.y);
        }
    }

    public static int CompareFunc(UIPanel a, UIPanel b)
    {
        if (a == b) return 0;
        if (a.mDepth != b.mDepth) return a.mDepth < b.mDepth ? -1 : 1;
        return a.GetInstanceID().CompareTo(b.GetInstanceID());
    }

    public Vector2 GetViewSize()
    {
        if (mClipping != Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
        UIRoot root = NGUITools.FindInParents<UIRoot>(cachedTransform);
        if (root != null && root.manualWidth > 0 && root.manualHeight > 0) return new Vector2(root.manualWidth, root.manualHeight);
        return NGUITools.screenSize;
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z, y0 = cr.y - 0.5f * cr.w, x1 = x0 + cr.z, y1 = y0 + cr.w;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; ++i) c[i] = cachedTransform.TransformPoint(c[i]);
            return c;
        }
    }

    public bool IsVisible(Vector3 worldPos)
    {
        if (mAlpha < 0.001f) return false;
        if (mClipping == Clipping.None || mClipping == Clipping.ConstrainButDontClip) return true;
        Vector3[] c = worldCorners;
        return worldPos.x >= c[0].x && worldPos.y >= c[0].y && worldPos.x <= c[2].x && worldPos.y <= c[2].y;
    }

    public bool IsVisible(UIWidget w)
    {
        if (!w.isVisible) return false;
        foreach (Vector3 p in w.worldCorners) if (IsVisible(p)) return true;
        return false;
    }

    // Offset that brings the given local-space bounds inside the clip region.
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 cr = finalClipRegion;
        float offsetX = cr.z * 0.5f, offsetY = cr.w * 0.5f;
        Vector2 minRect = new Vector2(min.x, min.y), maxRect = new Vector2(max.x, max.y);
        Vector2 minArea = new Vector2(cr.x - offsetX, cr.y - offsetY), maxArea = new Vector2(cr.x + offsetX, cr.y + offsetY);
        if (mClipping == Clipping.SoftClip)
        {
            minArea.x += mClipSoftness.x;
            minArea.y += mClipSoftness.y;
            maxArea.x -= mClipSoftness.x;
            maxArea.y -= mClipSoftness.y;
        }
        return NGUIMath.ConstrainRect(minRect, maxRect, minArea, maxArea);
    }

    public bool ConstrainTargetToBounds(Transform target, ref Bounds targetBounds, bool immediate)
    {
        Vector3 offset = CalculateConstrainOffset(targetBounds.min, targetBounds.max);
        if (offset.sqrMagnitude <= 0f) return false;
        target.localPosition += offset;
        targetBounds.center += offset;
        return true;
    }

    public bool ConstrainTargetToBounds(Transform target, bool immediate)
    {
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(cachedTransform, target);
        return ConstrainTargetToBounds(target, ref bounds, immediate);
    }

    protected override void OnEnable()
    {
        if (!list.Contains(this)) { list.Add(this); list.Sort(CompareFunc); }
        base.OnEnable();
    }

    protected virtual void OnDisable() { list.Remove(this); }
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

    public static List<UIRoot> list = new List<UIRoot>();

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth = false;
    public bool fitHeight = true;

    public int activeHeight { get { return manualHeight; } }

    protected virtual void OnEnable() { list.Add(this); }
    protected virtual void OnDisable() { list.Remove(this); }
}

// Springs a clipped panel (and its clip offset) to a target position.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPanel current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    UIPanel mPanel;
    UIScrollView mDrag;

    protected virtual void Start()
    {
        mPanel = GetComponent<UIPanel>();
        mDrag = GetComponent<UIScrollView>();
    }

    protected virtual void Update() { AdvanceTowardsPosition(); }

    protected virtual void AdvanceTowardsPosition()
    {
        if (mPanel == null) Start();
        Transform t = transform;
        float delta = Time.unscaledDeltaTime;
        bool trigger = false;
        Vector3 before = t.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
        if ((after - target).sqrMagnitude < 0.01f)
        {
            after = target;
            enabled = false;
            trigger = true;
        }
        t.localPosition = after;
        Vector3 offset = after - before;
        if (mPanel != null)
        {
            Vector2 co = mPanel.clipOffset;
            co.x -= offset.x;
            co.y -= offset.y;
            mPanel.clipOffset = co;
        }
        if (mDrag != null) mDrag.UpdateScrollbars(false);
        if (trigger && onFinished != null)
        {
            current = this;
            onFinished();
            current = null;
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.AddMissingComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
