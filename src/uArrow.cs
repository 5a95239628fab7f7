/*
 * Shows a scroll hint arrow and its background from a UIScrollBar: SetArrow hides both near the
 * end or when nothing needs scrolling and otherwise turns the arrow by scroll direction;
 * SetTopArrow and SetBottomArrow only toggle both at one end.
 */
using UnityEngine;
public class uArrow : MonoBehaviour
{
    [SerializeField]
    private UIScrollBar scrollBar_;
    [SerializeField]
    private Transform arrow_;
    private GameObject objArrow_;
    [SerializeField]
    private GameObject arrowBg_;

    private Vector3	arrowDown_	= new Vector3(0, 0, 90);
    private Vector3 arrowUp_	= new Vector3(0, 0, -90);

    /// <summary>
    /// Bar value from the previous SetArrow call that passed the first check, used to tell which
    /// way the bar moved.
    /// </summary>
    private float scrollValue;

    public void SetArrow()
    {
        if (null == objArrow_)
        {
            objArrow_ = arrow_.gameObject;
        }

        // Over 0.99 the content nearly fits, and a faded bar also hides the hint. This return
        // leaves scrollValue as it was.
        if (0.99 < scrollBar_.barSize || 0.1f > scrollBar_.alpha)
        {
            objArrow_.SetActive(false);
            arrowBg_.SetActive(false);
            return;
        }

		if (0.9f <= scrollBar_.value)
		{
            arrowBg_.SetActive(false);
			objArrow_.SetActive(false);
		}
		else if (0.1f > scrollBar_.value)
		{
            arrowBg_.SetActive(true);
            objArrow_.SetActive(true);
            arrow_.localEulerAngles = arrowDown_;
		}
		else
		{
            arrowBg_.SetActive(true);
            objArrow_.SetActive(true);
            // A rise above 0.0004 picks arrowDown_ and a drop past -0.0004 picks arrowUp_; going
            // from 0.40 to 0.45 gives arrowDown_, and smaller moves keep the current rotation.
            if (scrollBar_.value - scrollValue > 0.0004f)
            {
                arrow_.localEulerAngles = arrowDown_;
            }
            else if (scrollBar_.value - scrollValue < -0.0004f)
            {
                arrow_.localEulerAngles = arrowUp_;
            }
		}

        scrollValue = scrollBar_.value;
    }

    public void SetTopArrow()
    {
        if (null == objArrow_)
        {
            objArrow_ = arrow_.gameObject;
        }

        if (0.1f > scrollBar_.value)
        {
            objArrow_.SetActive(false);
            arrowBg_.SetActive(false);
            return;
        }

        arrowBg_.SetActive(true);
        objArrow_.SetActive(true);
    }

    public void SetBottomArrow()
    {
        if (null == objArrow_)
        {
            objArrow_ = arrow_.gameObject;
        }

        if (0.99f < scrollBar_.value)
        {
            objArrow_.SetActive(false);
            arrowBg_.SetActive(false);
            return;
        }

        arrowBg_.SetActive(true);
        objArrow_.SetActive(true);
    }

    public void Release()
    {
        scrollBar_	= null;
        arrow_		= null;
        objArrow_	= null;
        arrowBg_	= null;
    }

    private void OnDestroy()
    {
        Release();
    }
}
