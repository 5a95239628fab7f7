// Stand-in for NGUI (Tasharen): UIRect, the base of widgets and panels, with anchoring.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative = 0f;
        public int absolute = 0;
        [System.NonSerialized] public UIRect rect;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            Set(relative, absolute);
        }

        // Left, top, right, bottom midpoints of the target in relativeTo's space.
        public Vector3[] GetSides(Transform relativeTo)
        {
            if (target == null) return null;
            if (rect == null || rect.transform != target) rect = target.GetComponent<UIRect>();
            if (rect != null) return rect.GetSides(relativeTo);
            Vector3 p = relativeTo != null ? relativeTo.InverseTransformPoint(target.position) : target.position;
            return new Vector3[] { p, p, p, p };
        }
    }

    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    [System.NonSerialized] GameObject mGo;
    [System.NonSerialized] Transform mTrans;
    [System.NonSerialized] UIRect mParent;
    [System.NonSerialized] bool mParentFound;

    public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    public abstract float alpha { get; set; }
    public abstract Vector3[] localCorners { get; }
    public abstract Vector3[] worldCorners { get; }

    public bool isAnchored { get { return leftAnchor.target || rightAnchor.target || bottomAnchor.target || topAnchor.target; } }

    public UIRect parent
    {
        get
        {
            if (!mParentFound)
            {
                mParentFound = true;
                Transform p = cachedTransform.parent;
                mParent = p != null ? NGUITools.FindInParents<UIRect>(p) : null;
            }
            return mParent;
        }
    }

    public virtual Vector3[] GetSides(Transform relativeTo)
    {
        Vector3[] c = worldCorners;
        Vector3[] s = new Vector3[4];
        s[0] = Vector3.Lerp(c[0], c[1], 0.5f);
        s[1] = Vector3.Lerp(c[1], c[2], 0.5f);
        s[2] = Vector3.Lerp(c[2], c[3], 0.5f);
        s[3] = Vector3.Lerp(c[3], c[0], 0.5f);
        if (relativeTo != null) for (int i = 0; i < 4; ++i) s[i] = relativeTo.InverseTransformPoint(s[i]);
        return s;
    }

    public void UpdateAnchors() { if (isAnchored) OnAnchor(); }

    public void ResetAnchors()
    {
        leftAnchor.rect = null;
        rightAnchor.rect = null;
        bottomAnchor.rect = null;
        topAnchor.rect = null;
    }

    public virtual void ParentHasChanged()
    {
        mParentFound = false;
        ResetAnchors();
    }

    protected virtual void OnAnchor() { }
    protected virtual void OnUpdate() { }

    protected virtual void OnEnable()
    {
        if (updateAnchors == AnchorUpdate.OnEnable) UpdateAnchors();
    }

    protected virtual void Start()
    {
        if (updateAnchors == AnchorUpdate.OnStart) UpdateAnchors();
    }

    public void Update()
    {
        if (updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors();
        OnUpdate();
    }
}
