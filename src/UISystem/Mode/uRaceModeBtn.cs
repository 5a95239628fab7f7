/*
 * Switches a race mode button between its selected and unselected look by recolouring its box,
 * background, gradation, icon and name. The colour arrays are indexed by casting eState to int, so
 * element 0 holds the selected colour and element 1 the unselected one.
 */
using Revolt3;
using UnityEngine;

namespace UISystem.Mode
{
    public class uRaceModeBtn : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField] UISprite box_;
        [SerializeField] UISprite bg_;
        [SerializeField] UISprite gradation_;
        [SerializeField] TweenAlpha tw_select_;
        [SerializeField] UILabel labName_;
        [SerializeField] UISprite icon_;

        [SerializeField] Color notSelectColor_;
        [SerializeField] Color[] boxColor_ = new Color[ 2 ];	// 0 - select, 1 - notselect
        [SerializeField] Color[] bgColor_ = new Color[ 2 ];	// 0 - select, 1 - notselect
        [SerializeField] Color[] gradationColor_ = new Color[ 2 ];	// 0 - select, 1 - notselect

        /// <summary>
        /// Names the two colour array indices: Select is 0 and NotSelect is 1.
        /// </summary>
        private enum eState
        {
            Select,
            NotSelect
        }
        #endregion

        #region Local Variables
        #endregion

        #region Local Functions
        public void Select(bool _select)
        {
            // Stops the select alpha tween in both cases before the fixed colours are applied.
            tw_select_.enabled = false;

            if (_select) {
                // When selected, the icon and name are white. When unselected, they share
                // notSelectColor_.
                icon_.color = labName_.color = Values.white_;
                box_.color = boxColor_[(int)eState.Select];
                bg_.color = bgColor_[(int)eState.Select];
                gradation_.color = gradationColor_[(int)eState.Select];
            } else {
                box_.color = boxColor_[(int)eState.NotSelect];
                bg_.color = bgColor_[(int)eState.NotSelect];
                gradation_.color = gradationColor_[(int)eState.NotSelect];
                icon_.color = labName_.color = notSelectColor_;
            }
        }
        #endregion
    }	// End of Class : uRaceModeBtn
}
