/*
 * Toggles two end arrows from a scroll bar's value: near either end only that end's arrow is
 * hidden and the other keeps its last state, while in between both show.
 */
using UnityEngine;

public class uArrow_Dual : MonoBehaviour
{
    [SerializeField]
    private UIScrollBar scrollBar_;
    [SerializeField]
    private GameObject minArrow_;
    [SerializeField]
    private GameObject maxArrow_;

    public void SetArrow()
    {
        if (0.95f <= scrollBar_.value)
        {
            maxArrow_.SetActive(false);
        }
        else if (0.05f >= scrollBar_.value)
        {
            minArrow_.SetActive(false);
        }
        else
        {
            maxArrow_.SetActive(true);
            minArrow_.SetActive(true);
        }
    }
}
