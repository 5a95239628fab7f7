/*
 * Places an object inline in a UILabel's text, right after a marker string. Init stores the object
 * and its width, copies the label's font into the helper copyLab_ with SetUILabel, and keeps this
 * helper active only while it works. SetObjText inserts spaces after the marker to open a gap. It
 * then measures, with copyLab_, the wrapped line up to the marker to move the object into that
 * gap.
 */
using System;

using UnityEngine;


public class uObjectLabel : MonoBehaviour {

    private Transform objTra_;
    private float  objSize_;

    private int objIndex_;

    private UILabel oriLab_;

    [SerializeField]
    private UILabel copyLab_;

    /// <summary>
    /// The width of one space in the copied font, used to turn the object's width into a space
    /// count.
    /// </summary>
    private float blankSize_;


    public void Init(Transform _traObject, float _objSize, UILabel _lab, string _valueText)
    {
        gameObject.SetActive(true);
        objSize_ = _objSize;
        objTra_ = _traObject;

        SetUILabel(_lab);

        SetObjText(_valueText);
        gameObject.SetActive(false);
    }

    public void SetObjectSize(float _objSize)
    {
        objSize_ = _objSize;
    }

    public void SetUILabel(UILabel _lab)
    {
        oriLab_ = _lab;

        copyLab_.transform.position = oriLab_.transform.position;

        copyLab_.trueTypeFont = oriLab_.trueTypeFont;
        copyLab_.fontSize = oriLab_.fontSize;
        copyLab_.overflowMethod = UILabel.Overflow.ResizeFreely;

        copyLab_.transform.position = oriLab_.transform.position;

        copyLab_.text = " ";

        blankSize_ = copyLab_.localSize.x;
    }

    public void SetObjText(string _str)
    {
        objIndex_ = oriLab_.text.IndexOf(_str);

        objIndex_ += _str.Length;

        // Rounds up so the gap is at least as wide as the object. An object width of 30 with
        // spaces 8 wide gives 4 spaces, 32 units.
        int blankCount = (int)Math.Ceiling(objSize_ / blankSize_);

        string strBlank = string.Empty;

        for (int i = 0; i < blankCount; ++i)
        {
            strBlank += " ";
        }

        oriLab_.text = oriLab_.text.Insert(objIndex_, strBlank);

        Vector3 pos = copyLab_.transform.localPosition;

        string str = oriLab_.processedText;

        // Searches the wrapped text; if the marker is not found there, the object is hidden.
        objIndex_ = str.IndexOf(_str);

        if (objIndex_ < 0)
        {
            objTra_.gameObject.SetActive(false);
            return;
        }

        int nLineBreakIndex = str.Substring(0, objIndex_).LastIndexOf('\n');

        str = oriLab_.processedText.Substring(nLineBreakIndex + 1);

        if (nLineBreakIndex > -1)
            pos.y -= copyLab_.localSize.y * (oriLab_.processedText.Substring(0, nLineBreakIndex + 1).Split('\n').Length - 1);

        copyLab_.text = str;

        // Shifts x by half the width difference between the full label and the marker's line.
        pos.x += (oriLab_.localSize.x - copyLab_.localSize.x) / 2.0f;

        copyLab_.transform.localPosition = pos;
        objIndex_ = str.IndexOf(_str);
        objIndex_ += _str.Length;

        int nLineBreakSize = str.IndexOf('\n');

        // If the marker's line wraps further, the copy is first set to just that line.
        if (nLineBreakSize >= 0)
        {
            copyLab_.pivot = UIWidget.Pivot.Top;
            copyLab_.text = str.Substring(0, nLineBreakSize);
            copyLab_.MakePixelPerfect();
        }

        copyLab_.pivot = UIWidget.Pivot.TopLeft;
        // The width of the text up to the end of the marker gives the object's x offset.
        copyLab_.text = str.Substring(0, objIndex_);

        Vector3 traPos = objTra_.localPosition;
        traPos.x = pos.x + copyLab_.localSize.x;

        float labMaxPos = oriLab_.transform.localPosition.x
                              + oriLab_.localSize.x
                              - objSize_;

        // An object past the label's right edge minus its width is pulled back, and both it and
        // the label move left by half the excess. At x 220 with a limit of 200, both shift 10.
        if (traPos.x > labMaxPos)
        {
            float moveWidth = (traPos.x - labMaxPos) / 2.0f;

            traPos.x -= moveWidth;

            Vector3 labPos = oriLab_.transform.localPosition;

            labPos.x -= moveWidth;

            oriLab_.transform.localPosition = labPos;
        }

        traPos.y += pos.y;

        objTra_.localPosition = traPos;
    }
}
