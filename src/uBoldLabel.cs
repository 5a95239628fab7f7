/*
 * Renders a string across two labels so one character stands apart: Set puts the first or last
 * character on one label and the rest on the other, lays them side by side from x 0 and records
 * the right edge in endPosX_, which SetAlignCenter then uses to centre the object.
 */
using UnityEngine;
public class uBoldLabel : MonoBehaviour
{
    public enum eBoldPos
    {
        Front,
        End
    }

    public enum eBoldType
    {
        Big,
        Small
    }

    [SerializeField]
    private UILabel		labBig_;
    [SerializeField]
    private UILabel		labSmall_;

    private Transform	transform_;
    private bool		front_;

    private Vector3		vecBig_;
    private Vector3		vecSmall_;

    public string bigText_
    {
        set
        {
            labBig_.text = value;
        }
        get
        {
            return labBig_.text;
        }
    }

    public string smallText_
    {
        set
        {
            labSmall_.text = value;
        }
        get
        {
            return labSmall_.text;
        }
    }

    /// <summary>
    /// Right edge of the laid-out text in the parent's space, set only when the text has more than
    /// one character.
    /// </summary>
    public float endPosX_		{ get; private set; }

    public Vector3 localPosition
    {
        private set
        {
            if (null == transform_)
            {
                transform_ = transform;
            }

            transform_.localPosition = value;
        }
        get
        {
            if (null == transform_)
            {
                transform_ = transform;
            }

            return transform_.localPosition;
        }
    }

    public void Set(eBoldPos _pos,
        eBoldType _type,
        string _text,
        float _space = 0)
    {
        // Current positions are copied first so y and z stay as they are and a single-character
        // text keeps both labels where they were.
        vecBig_		= labBig_.cachedTransform.localPosition;
        vecSmall_	= labSmall_.cachedTransform.localPosition;

        // Labels size freely during layout so their widths follow the text; ShrinkContent is
        // restored at the end.
        labBig_.overflowMethod		= UILabel.Overflow.ResizeFreely;
        labSmall_.overflowMethod	= UILabel.Overflow.ResizeFreely;

        if (1 < _text.Length)
        {
            // Front takes the first character and End the last; Big places that character on
            // labBig_ and Small on labSmall_, and the label with the leading text starts at x 0.
            if (eBoldPos.Front == _pos)
            {
                if (eBoldType.Big == _type)
                {
                    labBig_.text = _text.Substring(0, 1);
                    labSmall_.text = _text.Substring(1);

                    labBig_.MakePixelPerfect();
                    labSmall_.MakePixelPerfect();

                    vecBig_.x = 0;
                    // For "Level" with a big width of 20, a small width of 40 and space 2, the
                    // small label starts at 22 and endPosX_ is this object's x plus 62.
                    vecSmall_.x = vecBig_.x + labBig_.width + _space;
                    endPosX_ = localPosition.x + vecSmall_.x + labSmall_.width;
                }
                else
                {
                    labSmall_.text = _text.Substring(0, 1);
                    labBig_.text = _text.Substring(1);

                    vecSmall_.x = 0;
                    vecBig_.x = vecSmall_.x + labSmall_.width + _space;
                    endPosX_ = localPosition.x + vecBig_.x + labBig_.width;
                }
            }
            else
            {
                if (eBoldType.Big == _type)
                {
                    labBig_.text = _text.Substring(_text.Length - 1);
                    labSmall_.text = _text.Substring(0, _text.Length - 1);

                    labBig_.MakePixelPerfect();
                    labSmall_.MakePixelPerfect();

                    vecSmall_.x = 0;
                    vecBig_.x = vecSmall_.x + labSmall_.width + _space;
                    endPosX_ = localPosition.x + vecBig_.x + labBig_.width;
                }
                else
                {
                    labSmall_.text = _text.Substring(_text.Length - 1);
                    labBig_.text = _text.Substring(0, _text.Length - 1);

                    vecBig_.x = 0;
                    vecSmall_.x = vecBig_.x + labBig_.width + _space;
                    endPosX_ = localPosition.x + vecSmall_.x + labSmall_.width;
                }
            }
        }
        else
        {
            labBig_.text		= _text;
            labSmall_.text		= string.Empty;
        }

        labBig_.cachedTransform.localPosition	= vecBig_;
        labSmall_.cachedTransform.localPosition = vecSmall_;

        labBig_.overflowMethod		= UILabel.Overflow.ShrinkContent;
        labSmall_.overflowMethod	= UILabel.Overflow.ShrinkContent;
    }

    public void SetAlignCenter()
    {
        Vector3 vec = transform.localPosition; ;
        // Moves left by half the recorded edge, so an endPosX_ of 62 puts the object at -31; the
        // edge includes the x this object had during Set.
        vec.x = endPosX_ * -0.5f;
        transform.localPosition = vec;
    }

    public void Release()
    {
        labBig_		= null;
        labSmall_	= null;
    }

    private void OnDestroy()
    {
        Release();
    }
}
