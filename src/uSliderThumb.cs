/*
 * Moves a thumb along one axis in step with a UISlider's value and can show the value as a
 * percentage.
 */
using UnityEngine;

public class uSliderThumb : MonoBehaviour {

    enum eType
    {
        Horizontal,
        Vertical
    }

    [SerializeField] private eType type_;
    [SerializeField] private float endPos_;

    [SerializeField] private UISlider slider_;
    [SerializeField] private UILabel labValue_;
    
    private Vector3 myPos_;
    private Transform myTrans_;
    

    void Awake()
    {
        myTrans_ = transform;
    }


	/// <summary>
	/// The axis position is endPos_ times the slider value; with endPos_ 300 and value 0.5, x = 150
	/// and the label reads "50". The other axes keep their current values.
	/// </summary>
	public void ChangeValue()
    {
        myPos_ = myTrans_.localPosition;
        if (type_ == eType.Horizontal)
            myPos_.x = endPos_ * slider_.value;
        else
            myPos_.y = endPos_ * slider_.value;
        
        myTrans_.localPosition = myPos_;

        if (labValue_ != null)
            labValue_.text = (slider_.value * 100f).ToString("0");
    }
}
