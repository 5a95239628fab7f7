/*
 * Darkens the screen around one rectangle with four NGUI sprites (above, below, left, right) and
 * points an arrow sprite at it. Setup copies a RectInfo into the fields and activates the object.
 * SetBlockScreen then places the four panels and SetArrow turns and places the arrow, both reading
 * the same rectPos, rectHalfSize and mPosType. Awake must have run before that positioning, since
 * it fills center and arrowHalfSize and sizes the top and bottom panels to the full screen.
 * BlockAllTouch instead covers the screen with the top panel alone, and SetBlockTransparent
 * switches all four panels between nearly invisible and dim.
 */
using UnityEngine;

public class uTutorialBlockTouch : MonoBehaviour
{
    // MARK: - Constant
    // NGUI UI Screen의 Size -> UIScreen.cs의 내부 상수.
    private const float screenW = 1280; // NGUI UI screen Width
    private const float screenH = 2048; // NGUI UI screen Height

    // MARK - Inspector Fileds
    [SerializeField]
    private UISprite bgTop;
    [SerializeField]
    private UISprite bgBottom;
    [SerializeField]
    private UISprite bgLeft;
    [SerializeField]
    private UISprite bgRight;

    [SerializeField]
    private UISprite clickArrow;
    // MARK: - Instance Fileds
    private Vector2 rectPos = Vector2.zero;
    /// <summary>
    /// Half the screen size, (640, 1024); adding a half-rect extent to it moves a centred 1280-wide
    /// or 2048-tall panel so its inner edge lands on the rectangle.
    /// </summary>
    private Vector2 center;
    /// <summary>
    /// Only the y part is used: the arrow is rotated per side, so y is always its extent along the
    /// pointing direction.
    /// </summary>
    private Vector2 arrowHalfSize;
    private Vector2 rectHalfSize;

    public enum eAnchor
    { 
        NONE,
        TOP,
        BOTTOM,
        LEFT,
        RIGHT
    }

    private eAnchor mArrorAnchorPos = eAnchor.TOP;

    public enum eCoordinateType {
        CENTER,          // default
        UPPER_LEFT,
        LEFT,
    }
    /// <summary>
    /// Stays at CENTER, the enum's zero value, until Setup copies it from RectInfo.
    /// </summary>
    eCoordinateType mPosType;

    //------------------------------------------------
    public class RectInfo
    {
        public Vector2 rectPos = Vector2.zero;
        public Vector2 rectSize = new Vector2(100, 100);
        public eAnchor mArrowAnchor;
        public eCoordinateType mRectPosType = eCoordinateType.UPPER_LEFT;
        public RectInfo(float x, float y, float w, float h,
                        eAnchor arrowAnchor, eCoordinateType rectPosType) {
            rectPos = new Vector2(x, y);
            rectSize = new Vector2(w, h);
            mArrowAnchor = arrowAnchor;
            mRectPosType = rectPosType;
        }
    }
    //------------------------------------------------
    // MARK: - Life Cycle
    void Awake() {
        center = new Vector2(640, 1024); // NOTE: 스크린의 center;
        // Keeps the z and w of drawingDimensions as the arrow's half size; without an arrow they
        // stay zero.
        if (clickArrow != null) {
            arrowHalfSize = new Vector2(clickArrow.drawingDimensions.z, clickArrow.drawingDimensions.w);
        }
        // Top and bottom panels span the whole UI screen, while left and right get their heights
        // per rectangle in SetBlockScreen.
        bgTop.SetDimensions(1280, 2048);
        bgBottom.SetDimensions(1280, 2048);
    }

    /// <summary>
    /// SetActive(true) comes before positioning because Unity runs Awake on first activation, so
    /// center and arrowHalfSize are filled before SetBlockScreen and SetArrow read them.
    /// </summary>
    public void Setup(RectInfo info) {
        rectPos = info.rectPos;
        // Every offset below is built from half extents; a 200x100 rect stores (100, 50).
        rectHalfSize = new Vector2(info.rectSize.x/2, info.rectSize.y/2);
        mArrorAnchorPos = info.mArrowAnchor;
        mPosType = info.mRectPosType;

        SetActive(true);
        SetBlockScreen();
        SetArrow();
    }

    //------------------------------------------------
    private void SetBlockScreen() {
        // Each panel restarts from rectPos, so repeated Setup calls do not pile up the local
        // offsets added below.
        bgTop.transform.position = (Vector3)rectPos;
        bgBottom.transform.position = (Vector3)rectPos;
        bgLeft.transform.position = (Vector3)rectPos;
        bgRight.transform.position = (Vector3)rectPos;

        // BoxCollider2D 포지션 - 버튼의 왼쪽 상단 점
        if (mPosType == uTutorialBlockTouch.eCoordinateType.UPPER_LEFT)
        {
            // Adding -x zeroes the local x, centring the panel horizontally; raising a centred
            // 2048-tall panel by 1024 puts its lower edge at rectPos.y, the rectangle's top.
            bgTop.transform.localPosition += new Vector3(-1 * bgTop.transform.localPosition.x,
                                                            center.y, 0);
            // Lowered by 1024 plus the full height so it begins below the rectangle; a height of
            // 100 lowers it 1124.
            bgBottom.transform.localPosition -= new Vector3(bgBottom.transform.localPosition.x,
                                                            center.y + rectHalfSize.y * 2, 0);
            // The cast binds before the multiply, so odd heights truncate: height 101 gives half
            // 50.5, then (int)50.5 * 2 = 100.
            bgLeft.SetDimensions(1280, (int)rectHalfSize.y * 2);
            // Shifted sideways by 640 plus half the width and down by half the height, centring
            // the strip on the rectangle's rows.
            bgLeft.transform.localPosition -= new Vector3(center.x + rectHalfSize.x,
                                                            rectHalfSize.y, 0);
            bgRight.SetDimensions(1280, (int)rectHalfSize.y * 2);
            bgRight.transform.localPosition += new Vector3(center.x + rectHalfSize.x,
                                                            -1 * rectHalfSize.y, 0);

        }
        
        // A separate if, not an else of the UPPER_LEFT test; the y terms here cancel to zero, so
        // LEFT places the panels exactly as CENTER does.
        if(mPosType == eCoordinateType.LEFT)
        {  // 버튼의 왼쪽 
            bgTop.transform.localPosition += new Vector3(-1 * bgTop.transform.localPosition.x,
                                                            center.y + rectHalfSize.y, 0);
            bgBottom.transform.localPosition -= new Vector3(bgBottom.transform.localPosition.x,
                                                            center.y + rectHalfSize.y, 0);
            bgLeft.SetDimensions(1280, (int)rectHalfSize.y * 2);
            bgLeft.transform.localPosition -= new Vector3(center.x + rectHalfSize.x,
                                                            rectHalfSize.y - rectHalfSize.y, 0);
            bgRight.SetDimensions(1280, (int)rectHalfSize.y * 2);
            bgRight.transform.localPosition += new Vector3(center.x + rectHalfSize.x,
                                                            -1 * rectHalfSize.y + rectHalfSize.y, 0);
        }
        else if (mPosType == eCoordinateType.CENTER)
        {
            // For a 200x100 rect: top rises 1074 and bottom drops 1074, leaving a 100-tall gap
            // around rectPos.y; left and right move 740 each way, so the 1280-wide strips end 100
            // from rectPos.x on both sides.
            bgTop.transform.localPosition += new Vector3(-1 * bgTop.transform.localPosition.x,
                                                            center.y + rectHalfSize.y, 0);
            bgBottom.transform.localPosition -= new Vector3(bgBottom.transform.localPosition.x,
                                                            center.y + rectHalfSize.y, 0);
            bgLeft.SetDimensions(1280, (int)rectHalfSize.y * 2);
            bgLeft.transform.localPosition -= new Vector3(center.x + rectHalfSize.x,
                                                            0, 0);
            bgRight.SetDimensions(1280, (int)rectHalfSize.y * 2);
            bgRight.transform.localPosition += new Vector3(center.x + rectHalfSize.x,
                                                            0, 0);
        }
    }

    private void SetArrow() {
        // NONE only hides the sprite; its parent is still positioned below and keeps its last
        // rotation.
        clickArrow.gameObject.SetActive(mArrorAnchorPos != eAnchor.NONE);
        // The parent is moved and rotated rather than the sprite, so the sprite keeps its own
        // offset inside it.
        Transform trArrow = clickArrow.transform.parent; //-> Sprite1
        trArrow.position = (Vector3)rectPos;

        // Each anchor sets rotation 0, 180, 90 or 270 degrees, then offsets by arrowHalfSize.y
        // toward that side plus whatever half or full rect extent the coordinate type needs.
        if (mArrorAnchorPos == eAnchor.TOP)
        {
            trArrow.localRotation = Quaternion.Euler(0, 0, 0);
            if (mPosType == uTutorialBlockTouch.eCoordinateType.UPPER_LEFT)
            {
                // For UPPER_LEFT rectPos is already the top edge, so only the arrow's half length
                // is added.
                trArrow.localPosition += new Vector3(0, arrowHalfSize.y, 0);
            }
            else if (mPosType == uTutorialBlockTouch.eCoordinateType.LEFT)
            {
                trArrow.localPosition += new Vector3(0, rectHalfSize.y + arrowHalfSize.y, 0);
            }
            else if (mPosType == eCoordinateType.CENTER)
            {
                trArrow.localPosition += new Vector3(0, rectHalfSize.y + arrowHalfSize.y, 0);
            }
        }
        else if (mArrorAnchorPos == eAnchor.BOTTOM)
        {
            trArrow.localRotation = Quaternion.Euler(0, 0, 180);
            if (mPosType == uTutorialBlockTouch.eCoordinateType.UPPER_LEFT) {
                // From the top edge the arrow must clear the full height: height 100 and an arrow
                // half length of 30 move it down 130.
                trArrow.localPosition -= new Vector3(0, 2*rectHalfSize.y + arrowHalfSize.y, 0);
            }
            else if (mPosType == uTutorialBlockTouch.eCoordinateType.LEFT) {
                trArrow.localPosition -= new Vector3(0, rectHalfSize.y + arrowHalfSize.y, 0);
            } else if (mPosType == eCoordinateType.CENTER) {
                trArrow.localPosition -= new Vector3(0, rectHalfSize.y + arrowHalfSize.y, 0);
            } 
        }
        else if (mArrorAnchorPos == eAnchor.LEFT)
        {
            trArrow.localRotation = Quaternion.Euler(0, 0, 90);
            if (mPosType == uTutorialBlockTouch.eCoordinateType.UPPER_LEFT) {
                // UPPER_LEFT takes rectPos.x as the left edge, so only the arrow's half length is
                // subtracted.
                trArrow.localPosition -= new Vector3(arrowHalfSize.y, 0, 0);
            } else if (mPosType == uTutorialBlockTouch.eCoordinateType.LEFT) {
                trArrow.localPosition -= new Vector3(rectHalfSize.x + arrowHalfSize.y, 0, 0);
            } else if (mPosType == eCoordinateType.CENTER) {
                trArrow.localPosition -= new Vector3(rectHalfSize.x + arrowHalfSize.y, 0, 0);
            } 
        }
        else if (mArrorAnchorPos == eAnchor.RIGHT)
        {
            trArrow.localRotation = Quaternion.Euler(0, 0, 270);
            if (mPosType == uTutorialBlockTouch.eCoordinateType.UPPER_LEFT) {
                // Needs the full width to get from the left edge past the right edge.
                trArrow.localPosition += new Vector3(2*rectHalfSize.x + arrowHalfSize.y, 0, 0);
            } else if (mPosType == uTutorialBlockTouch.eCoordinateType.LEFT) {
                trArrow.localPosition += new Vector3(rectHalfSize.x + arrowHalfSize.y, 0, 0);
            } else if (mPosType == eCoordinateType.CENTER) {
                trArrow.localPosition += new Vector3(rectHalfSize.x + arrowHalfSize.y, 0, 0);
            } 
        }
    }
    //------------------------------------------------
    public void SetActive(bool bActive) {
        gameObject.SetActive(bActive);
    }
    /// <summary>
    /// false hides the whole object; true keeps the top panel at the local origin as one
    /// full-screen sheet and moves the other panels and the arrow's parent 5000 units down, leaving
    /// the arrow's active state as it was.
    /// </summary>
    public void BlockAllTouch(bool bBlockTouch) {
        SetActive(bBlockTouch);
        if (bBlockTouch) {
            bgTop.transform.localPosition = Vector3.zero;
            bgBottom.transform.localPosition = Vector3.down * 5000;
            bgLeft.transform.localPosition = Vector3.down * 5000;
            bgRight.transform.localPosition = Vector3.down * 5000;
            clickArrow.transform.parent.localPosition = Vector3.down * 5000; //-> Sprite1
        }
    }
    public void SetBlockTransparent(bool bTransparent) {
        // Only the alpha changes, to 1/255 or 120/255 black; the panels' positions and sizes are
        // left as they are.
        bgTop.color = (bTransparent) ? new Color(0, 0, 0, 1 / 255.0f) : new Color(0, 0, 0, 120 / 255.0f);
        bgBottom.color = (bTransparent) ? new Color(0, 0, 0, 1 / 255.0f) : new Color(0, 0, 0, 120 / 255.0f);
        bgLeft.color = (bTransparent) ? new Color(0, 0, 0, 1 / 255.0f) : new Color(0, 0, 0, 120 / 255.0f);
        bgRight.color = (bTransparent) ? new Color(0, 0, 0, 1 / 255.0f) : new Color(0, 0, 0, 120 / 255.0f);
    }
}
