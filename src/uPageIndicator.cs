/*
 * Builds a horizontal row of page dots by cloning a template, spacing the clones apart and
 * shifting the row so it is centred on its local origin. The current page is highlighted by
 * swapping sprite names or by colour, depending on changeSprite_. Init creates the indicator list,
 * so it must run before CurrentPage_ is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class uPageIndicator : MonoBehaviour {

    public int pageSize_;
    public int spaceSize_;

    [SerializeField]
    private GameObject objIndicator_;
    [SerializeField]
    private bool changeSprite_;
    [SerializeField]
    private string onSpriteName_;
    [SerializeField]
    private string offSpriteName_;
    private List<UISprite> indicators_;
    private int currentPage_;

    private Vector3 objPos_ = Values.vector3Zero_;
    private Vector3 initSize_ = Values.vector3One_;
    private Color colorSelect_ = Color.white;
    private Color colorOff_ = new Color32(85, 85, 85, 255);

    public int CurrentPage_
    {
        set
        {
            // Restore the previously selected dot, but only if its index still exists in the list.
            if(currentPage_ > -1 && currentPage_ < indicators_.Count)
            {
                if(changeSprite_)
                    indicators_[currentPage_].spriteName = offSpriteName_;
                else
                    indicators_[currentPage_].color = colorOff_;
            }
            
            // The new value must be a valid index into indicators_.
            if(changeSprite_)
                indicators_[value].spriteName = onSpriteName_;
            else
                indicators_[value].color = colorSelect_;
            currentPage_ = value;
        }
    }

	public void Init(int _pageSize, int _startPage)
    {
        // Hide the template so only the activated clones appear as dots.
        objIndicator_.SetActive(false);
        indicators_ = new List<UISprite>();
        for(int i = 0; i < _pageSize; ++i)
        {
            Transform traIndicator = Instantiate(objIndicator_).transform;
            traIndicator.parent = transform;
            traIndicator.localScale = initSize_;
            traIndicator.localPosition = objPos_;
            traIndicator.gameObject.SetActive(true);

            UISprite indicator = traIndicator.GetComponent<UISprite>();
            if(changeSprite_)
                indicator.spriteName = offSpriteName_;
            else
                indicator.color = colorOff_;

            indicators_.Add(indicator);

            // Each dot advances x by its width plus the gap. For example, three 20-wide dots with
            // a 10 gap sit at 0, 30 and 60, leaving x at 90.
            objPos_.x += indicator.width + spaceSize_;
        }

        Vector3 localPosition = transform.localPosition;
        // Drop the trailing gap and shift left by half the row width. Continuing the example, (90
        // − 10) / 2 = 40, so the row moves to x = −40.
        localPosition.x = (objPos_.x - spaceSize_) / 2f * -1;
        transform.localPosition = localPosition;

        CurrentPage_ = _startPage;
    }
}
