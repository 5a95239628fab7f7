/*
 * Builds the about screen. It shows a version label made from the game's version constants and
 * patch path type, and a grid of buttons whose visibility depends on the current main screen. Init
 * sets both and then lays out the grid again. The click handlers open the feedback page, the
 * agreement popup, the credits screen and the coupon popup.
 */
using UnityEngine;
using UISystem.Login;
using static Revolt3.Constants;
//using static Revolt3.User.MarketingCoupon;
//using UISystem.Title;

namespace UISystem.Option
{
    public class uAboutMenu : MonoBehaviour
    {

        [SerializeField]
        private UILabel labVersion_;
        [SerializeField]
        private UIGrid grid_;

        [SerializeField]
        private GameObject objMsg_;

        /// <summary>
        /// 0-Feedback / 1-Policy / 2-Credits / 3-Coupon / 4-Logout
        /// </summary>
        [SerializeField]
        private GameObject[] objBtn_;

        public void Init()
        {
            // The version reads as game.high.low, followed by the patch path type in parentheses.
            labVersion_.text = Values.MakeString("REVOLT™3\n", "Vers ", Revolt3.Constants.LocalGameVersion.ToString(), ".", Revolt3.Constants.LocalHighVersion.ToString(), ".", Revolt3.Constants.LocalLowVersion.ToString(), " (", Revolt3.Constants.PatchPathType.ToString(), ")");

            // On the stage screen, every button except index 2 (Credits, per the index list above)
            // is hidden. Elsewhere only Logout is switched on, and the other buttons keep their
            // scene state.
            if( UIManager.Instance.GetCurMainUIType() == eMainUI.MU_STAGE )
            {
                for (int i = 0; i < objBtn_.Length; ++i)
                {
                    if (i == 2)
                    {
                        continue;
                    }
                    objBtn_[i].SetActive(false);
                }
            }
            else
            {
                objBtn_[4].SetActive(true);
            }

            // The grid is laid out again after the visibility changes above.
            grid_.Reposition();
        }

        public void OnClick_Feedback()
        {
            Revolt3.GameManager.Instance.LoadURL(eWEBVIEW_URL.FACEBOOK_REVOLT3_MAIN);
        }

        public void OnClick_Policy()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_AGREEMENT, new uPopupAgreement.Value(true));
        }

        public void OnClick_Credits()
        {
            UIManager.Instance.OpenMainUI(eMainUI.MU_CREDIT, null, true);
        }

        public void OnClick_Coupon()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_COUPON, null);
        }
    }
}
