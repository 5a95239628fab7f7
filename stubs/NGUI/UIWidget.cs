// Stand-in for NGUI (Tasharen): UIWidget, UIBasicSprite, UISprite, UITexture, UIAtlas, UISpriteData (keep their values, draw nothing).
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;
    [SerializeField] protected Material mMat;

    public virtual Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
    public virtual Pivot pivot { get { return mPivot; } set { mPivot = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public virtual int minWidth { get { return 2; } }
    public virtual int minHeight { get { return 2; } }
    public virtual int width { get { return mWidth; } set { mWidth = Mathf.Max(value, minWidth); } }
    public virtual int height { get { return mHeight; } set { mHeight = Mathf.Max(value, minHeight); } }
    public Vector2 localSize { get { return new Vector2(width, height); } }
    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(pivot); } }
    public bool isVisible { get { return enabled && alpha > 0.001f && NGUITools.GetActive(gameObject); } }
    public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(cachedTransform); } }

    public virtual Material material { get { return mMat; } set { mMat = value; } }
    public virtual Texture mainTexture { get { return mMat != null ? mMat.mainTexture : null; } set { } }
    public virtual Shader shader { get { return mMat != null ? mMat.shader : null; } set { } }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    public virtual Vector4 drawingDimensions
    {
        get
        {
            Vector2 offset = pivotOffset;
            float x0 = -offset.x * width, y0 = -offset.y * height;
            return new Vector4(x0, y0, x0 + width, y0 + height);
        }
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector2 offset = pivotOffset;
            float x0 = -offset.x * width, y0 = -offset.y * height, x1 = x0 + width, y1 = y0 + height;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            Transform t = cachedTransform;
            for (int i = 0; i < 4; ++i) c[i] = t.TransformPoint(c[i]);
            return c;
        }
    }

    public Vector3 localCenter
    {
        get { Vector3[] c = localCorners; return Vector3.Lerp(c[0], c[2], 0.5f); }
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 pos = cachedTransform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        cachedTransform.localPosition = pos;
    }

    protected override void OnAnchor()
    {
        Transform trans = cachedTransform;
        Transform parentTrans = trans.parent;
        Vector3 pos = trans.localPosition;
        Vector2 pvt = pivotOffset;
        float lt = pos.x - pvt.x * mWidth, bt = pos.y - pvt.y * mHeight;
        float rt = lt + mWidth, tp = bt + mHeight;

        if (leftAnchor.target)
        {
            Vector3[] s = leftAnchor.GetSides(parentTrans);
            lt = Mathf.Lerp(s[0].x, s[2].x, leftAnchor.relative) + leftAnchor.absolute;
            if (!rightAnchor.target) rt = lt + mWidth;
        }
        if (rightAnchor.target)
        {
            Vector3[] s = rightAnchor.GetSides(parentTrans);
            rt = Mathf.Lerp(s[0].x, s[2].x, rightAnchor.relative) + rightAnchor.absolute;
            if (!leftAnchor.target) lt = rt - mWidth;
        }
        if (bottomAnchor.target)
        {
            Vector3[] s = bottomAnchor.GetSides(parentTrans);
            bt = Mathf.Lerp(s[3].y, s[1].y, bottomAnchor.relative) + bottomAnchor.absolute;
            if (!topAnchor.target) tp = bt + mHeight;
        }
        if (topAnchor.target)
        {
            Vector3[] s = topAnchor.GetSides(parentTrans);
            tp = Mathf.Lerp(s[3].y, s[1].y, topAnchor.relative) + topAnchor.absolute;
            if (!bottomAnchor.target) bt = tp - mHeight;
        }

        Vector3 newPos = new Vector3(Mathf.Lerp(lt, rt, pvt.x), Mathf.Lerp(bt, tp, pvt.y), pos.z);
        if (trans.localPosition != newPos) trans.localPosition = newPos;
        mWidth = Mathf.Max(Mathf.RoundToInt(rt - lt), minWidth);
        mHeight = Mathf.Max(Mathf.RoundToInt(tp - bt), minHeight);
    }
}

public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
    [SerializeField] protected float mFillAmount = 1f;
    [SerializeField] protected bool mInvert = false;
    [SerializeField] protected Flip mFlip = Flip.Nothing;

    public virtual Type type { get { return mType; } set { mType = value; } }
    public FillDirection fillDirection { get { return mFillDirection; } set { mFillDirection = value; } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
    public bool invert { get { return mInvert; } set { mInvert = value; } }
    public Flip flip { get { return mFlip; } set { mFlip = value; } }
}

public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
    public int borderLeft, borderRight, borderTop, borderBottom;
    public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] Material material;
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public Material spriteMaterial { get { return material; } set { material = value; } }
    public Texture texture { get { return material != null ? material.mainTexture : null; } }
    public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value ?? new List<UISpriteData>(); } }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData s in mSprites) if (s != null && s.name == name) return s;
        return null;
    }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
    public bool isValid { get { return GetAtlasSprite() != null; } }

    public override Material material { get { return mAtlas != null && mAtlas.spriteMaterial != null ? mAtlas.spriteMaterial : base.material; } set { base.material = value; } }
    public override Texture mainTexture { get { Material m = material; return m != null ? m.mainTexture : null; } set { } }

    public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

    // Sizes the sprite to its atlas rectangle when the atlas knows it.
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = GetAtlasSprite();
        if (sp == null || (type != Type.Simple && type != Type.Filled)) return;
        int w = sp.width + sp.paddingLeft + sp.paddingRight;
        int h = sp.height + sp.paddingTop + sp.paddingBottom;
        if (w > 0 && h > 0) SetDimensions(w + (w & 1), h + (h & 1));
    }
}

public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;
    [SerializeField] Shader mShader;
    [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public override Texture mainTexture { get { return mTexture != null ? mTexture : base.mainTexture; } set { mTexture = value; } }
    public override Shader shader { get { return mShader != null ? mShader : base.shader; } set { mShader = value; } }
    public Rect uvRect { get { return mRect; } set { mRect = value; } }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        Texture tex = mainTexture;
        if (tex == null || (type != Type.Simple && type != Type.Filled)) return;
        int w = tex.width, h = tex.height;
        if (w > 0 && h > 0) SetDimensions(w + (w & 1), h + (h & 1));
    }
}
