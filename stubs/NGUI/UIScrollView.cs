// Stand-in for NGUI (Tasharen): UIScrollView and UIDragScrollView (dragging moves the panel and its clip offset).
using System.Collections.Generic;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }
    public delegate void OnDragNotification();

    public static List<UIScrollView> list = new List<UIScrollView>();

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public bool disableDragIfFits = false;
    public bool smoothDragStart = true;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnDragNotification onStoppedMoving;

    Transform mTrans;
    UIPanel mPanel;
    bool mPressed;
    Bounds mBounds;
    bool mCalculatedBounds;
    bool mShouldMove;
    bool mIgnoreCallbacks;
    int mDragID = -10;
    bool mDragStarted;

    public UIPanel panel { get { if (mPanel == null) Awake(); return mPanel; } }
    public bool isDragging { get { return mPressed && mDragStarted; } }

    public virtual Bounds bounds
    {
        get
        {
            if (!mCalculatedBounds)
            {
                mCalculatedBounds = true;
                if (mTrans == null) mTrans = transform;
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(mTrans, mTrans);
            }
            return mBounds;
        }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    public virtual bool shouldMoveHorizontally
    {
        get
        {
            float size = bounds.size.x;
            if (mPanel.clipping == UIPanel.Clipping.SoftClip) size += mPanel.clipSoftness.x * 2f;
            return Mathf.RoundToInt(size - mPanel.GetViewSize().x) > 0;
        }
    }

    public virtual bool shouldMoveVertically
    {
        get
        {
            float size = bounds.size.y;
            if (mPanel.clipping == UIPanel.Clipping.SoftClip) size += mPanel.clipSoftness.y * 2f;
            return Mathf.RoundToInt(size - mPanel.GetViewSize().y) > 0;
        }
    }

    protected virtual bool shouldMove
    {
        get
        {
            if (!disableDragIfFits) return true;
            if (mPanel == null) Awake();
            return (canMoveHorizontally && shouldMoveHorizontally) || (canMoveVertically && shouldMoveVertically);
        }
    }

    protected virtual void Awake()
    {
        mTrans = transform;
        mPanel = GetComponent<UIPanel>();
        if (mPanel != null && mPanel.clipping == UIPanel.Clipping.None) mPanel.clipping = UIPanel.Clipping.ConstrainButDontClip;
    }

    protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    protected virtual void OnDisable() { list.Remove(this); }

    protected virtual void Start()
    {
        if (horizontalScrollBar != null) EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
        if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
        UpdateScrollbars(true);
    }

    public bool RestrictWithinBounds(bool instant) { return RestrictWithinBounds(instant, true, true); }

    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        if (panel == null) return false;
        Bounds b = bounds;
        Vector3 constraint = mPanel.CalculateConstrainOffset(b.min, b.max);
        if (!horizontal) constraint.x = 0f;
        if (!vertical) constraint.y = 0f;
        if (constraint.sqrMagnitude <= 0.1f) return false;
        if (!instant && dragEffect == DragEffect.MomentumAndSpring)
        {
            Vector3 pos = mTrans.localPosition + constraint;
            pos.x = Mathf.Round(pos.x);
            pos.y = Mathf.Round(pos.y);
            SpringPanel.Begin(mPanel.gameObject, pos, 13f);
        }
        else
        {
            MoveRelative(constraint);
        }
        return true;
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    public void UpdateScrollbars() { UpdateScrollbars(true); }

    public virtual void UpdateScrollbars(bool recalculateBounds)
    {
        if (panel == null) return;
        if (recalculateBounds)
        {
            mCalculatedBounds = false;
            mShouldMove = shouldMove;
        }
        if (horizontalScrollBar == null && verticalScrollBar == null) return;
        Bounds b = bounds;
        Vector4 clip = mPanel.finalClipRegion;
        if (horizontalScrollBar != null && b.max.x > b.min.x)
        {
            float half = HalfView(clip.z, mPanel.clipSoftness.x);
            UpdateScrollbars(horizontalScrollBar, clip.x - half - b.min.x, b.max.x - clip.x - half, b.size.x, half * 2f, false);
        }
        if (verticalScrollBar != null && b.max.y > b.min.y)
        {
            float half = HalfView(clip.w, mPanel.clipSoftness.y);
            UpdateScrollbars(verticalScrollBar, clip.y - half - b.min.y, b.max.y - clip.y - half, b.size.y, half * 2f, true);
        }
    }

    float HalfView(float size, float softness)
    {
        int view = Mathf.RoundToInt(size);
        if ((view & 1) != 0) view -= 1;
        float half = Mathf.Round(view * 0.5f);
        return mPanel.clipping == UIPanel.Clipping.SoftClip ? half - softness : half;
    }

    protected virtual void UpdateScrollbars(UIProgressBar slider, float contentMin, float contentMax, float contentSize, float viewSize, bool inverted)
    {
        mIgnoreCallbacks = true;
        float padding;
        if (viewSize < contentSize)
        {
            contentMin = Mathf.Clamp01(contentMin / contentSize);
            contentMax = Mathf.Clamp01(contentMax / contentSize);
            padding = contentMin + contentMax;
        }
        else
        {
            contentMin = Mathf.Clamp01(-contentMin / contentSize);
            contentMax = Mathf.Clamp01(-contentMax / contentSize);
            padding = contentMin + contentMax;
        }
        slider.value = inverted ? (padding > 0.001f ? 1f - contentMin / padding : 0f) : (padding > 0.001f ? contentMin / padding : 1f);
        UIScrollBar sb = slider as UIScrollBar;
        if (sb != null) sb.barSize = 1f - padding;
        mIgnoreCallbacks = false;
    }

    public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        if (panel == null) return;
        DisableSpring();
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 clip = mPanel.finalClipRegion;
        float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
        float left = b.min.x + hx, right = b.max.x - hx, bottom = b.min.y + hy, top = b.max.y - hy;
        if (mPanel.clipping == UIPanel.Clipping.SoftClip)
        {
            left -= mPanel.clipSoftness.x;
            right += mPanel.clipSoftness.x;
            bottom -= mPanel.clipSoftness.y;
            top += mPanel.clipSoftness.y;
        }
        float ox = Mathf.Lerp(left, right, x), oy = Mathf.Lerp(top, bottom, y);
        if (!updateScrollbars)
        {
            Vector3 pos = mTrans.localPosition;
            if (canMoveHorizontally) pos.x += clip.x - ox;
            if (canMoveVertically) pos.y += clip.y - oy;
            mTrans.localPosition = pos;
        }
        if (canMoveHorizontally) clip.x = ox;
        if (canMoveVertically) clip.y = oy;
        Vector4 cr = mPanel.baseClipRegion;
        mPanel.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);
        if (updateScrollbars) UpdateScrollbars(mDragID == -10);
    }

    public void InvalidateBounds() { mCalculatedBounds = false; }

    public virtual void ResetPosition()
    {
        if (!NGUITools.GetActive(this)) return;
        mCalculatedBounds = false;
        Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
        SetDragAmount(pv.x, 1f - pv.y, false);
        SetDragAmount(pv.x, 1f - pv.y, true);
    }

    public void UpdatePosition()
    {
        if (mIgnoreCallbacks || (horizontalScrollBar == null && verticalScrollBar == null)) return;
        mIgnoreCallbacks = true;
        mCalculatedBounds = false;
        Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
        float x = horizontalScrollBar != null ? horizontalScrollBar.value : pv.x;
        float y = verticalScrollBar != null ? verticalScrollBar.value : 1f - pv.y;
        SetDragAmount(x, y, false);
        UpdateScrollbars(true);
        mIgnoreCallbacks = false;
    }

    public void OnScrollBar()
    {
        if (mIgnoreCallbacks) return;
        mIgnoreCallbacks = true;
        float x = horizontalScrollBar != null ? horizontalScrollBar.value : 0f;
        float y = verticalScrollBar != null ? verticalScrollBar.value : 0f;
        SetDragAmount(x, y, false);
        mIgnoreCallbacks = false;
    }

    public virtual void MoveRelative(Vector3 relative)
    {
        if (panel == null) return;
        mTrans.localPosition += relative;
        Vector2 co = mPanel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        mPanel.clipOffset = co;
        UpdateScrollbars(false);
    }

    public void MoveAbsolute(Vector3 absolute)
    {
        Vector3 a = mTrans.InverseTransformPoint(absolute);
        Vector3 b = mTrans.InverseTransformPoint(Vector3.zero);
        MoveRelative(a - b);
    }

    public void Press(bool pressed)
    {
        if (smoothDragStart && pressed) mDragStarted = false;
        if (!enabled || !NGUITools.GetActive(gameObject) || panel == null) return;
        if (!pressed && mDragID == UICamera.currentTouchID) mDragID = -10;
        mCalculatedBounds = false;
        mShouldMove = shouldMove;
        if (!mShouldMove) return;
        mPressed = pressed;
        if (pressed)
        {
            DisableSpring();
            return;
        }
        if (restrictWithinPanel && mPanel.clipping != UIPanel.Clipping.None) RestrictWithinBounds(dragEffect == DragEffect.None, canMoveHorizontally, canMoveVertically);
        if (mDragStarted && onDragFinished != null) onDragFinished();
        if (onStoppedMoving != null) onStoppedMoving();
    }

    // Touch deltas are taken in the panel's units (the UI root's virtual pixels).
    public void Drag()
    {
        if (!enabled || !NGUITools.GetActive(gameObject) || !mShouldMove || UICamera.currentTouch == null) return;
        if (mDragID == -10) mDragID = UICamera.currentTouchID;
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null) onDragStarted();
        }
        Vector2 d = UICamera.currentTouch.delta;
        Vector3 offset = new Vector3(d.x, d.y, 0f);
        if (movement == Movement.Horizontal) offset.y = 0f;
        else if (movement == Movement.Vertical) offset.x = 0f;
        else if (movement == Movement.Custom) { offset.x *= customMovement.x; offset.y *= customMovement.y; }
        MoveRelative(offset);
        if (restrictWithinPanel && mPanel.clipping != UIPanel.Clipping.None && dragEffect != DragEffect.MomentumAndSpring)
            RestrictWithinBounds(true, canMoveHorizontally, canMoveVertically);
    }
}

public class UIDragScrollView : MonoBehaviour
{
    // Null means the scroll view above (a private field, so prefab descriptors don't fill it with a new one).
    UIScrollView mScroll;
    public UIScrollView scrollView { get { return mScroll; } set { mScroll = value; } }

    protected virtual void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(transform);
    }

    protected virtual void OnPress(bool pressed)
    {
        if (scrollView == null) Start();
        if (scrollView != null && enabled && NGUITools.GetActive(gameObject)) scrollView.Press(pressed);
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        if (scrollView != null && NGUITools.GetActive(this)) scrollView.Drag();
    }
}
