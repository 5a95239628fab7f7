/*
 * Lays out a label and a widget side by side on one row and can centre the row on its parent. The
 * label can be shrunk to a maximum width. The widget goes right or left of the label with
 * spacePos_ between them. The combined width is kept in totalSize_, and setting text_ redoes the
 * layout.
 */
using UnityEngine;

public class uWidgetWithLabel : MonoBehaviour {

    enum eDirection
    {
        LEFT,
        RIGHT
    }

    public UILabel labLabel_;
    public UIWidget widget_;
    
    [SerializeField] bool center_ = true;
    [SerializeField] eDirection widgetDirection_;
    [SerializeField] float spacePos_;

	[SerializeField] private bool limitLabelSize_;
	[SerializeField] private int maxLabelSize_;

    float totalSize_;

    /// <summary>
    /// Returns the combined width from the last layout that had the widget active. Layouts with a
    /// hidden widget leave it unchanged.
    /// </summary>
    public float maxSize_ {
        get { return totalSize_; }
    }

    public string text_
    {
        get { return labLabel_.text; }
        set {
            labLabel_.text = value;
            Set();
        }
    }

    public void Set()
    {
        // A label is capped only when limiting is on, the cap is above 2, and the pixel-perfect
        // width is wider than the cap. The label is then set to shrink its content to that width.
        labLabel_.MakePixelPerfect();
		if ( limitLabelSize_ && maxLabelSize_ > 2 && labLabel_.width > maxLabelSize_ ) {						
			labLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
			labLabel_.width = maxLabelSize_;
		}        

        Vector3 labPos = labLabel_.cachedTransform.localPosition;
        Vector3 widPos = widget_.cachedTransform.localPosition;
        Vector3 pos = transform.localPosition;

        // Both x positions are reset to 0 and written back first, so the layout starts from the
        // same origin each time.
        labPos.x = widPos.x = 0f;

        labLabel_.cachedTransform.localPosition = labPos;
        widget_.cachedTransform.localPosition = widPos;

        if ( widget_.cachedGameObject.activeSelf )
        {
            if ( widgetDirection_ == eDirection.RIGHT )
            {
                // With the widget on the right: a label width of 100, spacing 10 and widget width
                // 20 put the widget at 110, give a total of 130, and with centring set the row to
                // x = -65.
                widPos.x = labPos.x + labLabel_.width + spacePos_;
                widget_.transform.localPosition = widPos;

                totalSize_ = widPos.x + widget_.width;
                if ( center_ )                
                    pos.x = totalSize_ * 0.5f * -1f;
            }
            else
            {
                // With the widget on the left, the label follows the widget width plus spacing,
                // and the total ends at the label's far edge.
                labPos.x = widPos.x + widget_.width + spacePos_;
                labLabel_.transform.localPosition = labPos;

                totalSize_ = labPos.x + labLabel_.width;
                if ( center_ )                
                    pos.x = totalSize_ * 0.5f * -1f;
            }
        }
        else
        {
            // With the widget hidden, the row is centred on the label width alone, even when
            // center_ is false.
            pos.x = labLabel_.width * 0.5f * -1f;
        }

        transform.localPosition = pos;
    }

    public void SetPos(Vector3 _pos)
    {        
        transform.localPosition = _pos;
    }

    public void SetActive(bool _active)
    {
        gameObject.SetActive(_active);
    }

    void Start()
    {        
        // Lays out once at start, using the label text already in the scene.
        Set();
    }
}
