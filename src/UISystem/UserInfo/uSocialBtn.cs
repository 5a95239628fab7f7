/*
 * Shows the login status of one social account. SetLogin switches between two looks: logged in
 * shows the logged-in text and a checked icon, and disables the button so it cannot start another
 * login. Not logged in shows the matching text and an unchecked icon, and enables the button.
 * SetSignIn and SetNotSignIn apply the same two looks.
 */
namespace UISystem.UserInfo
{
    using UnityEngine;

    using static Revolt3.Constants;

    using Btn_Active = Btn_Active_NGUIEvent;

    public class uSocialBtn : MonoBehaviour
    {
        [SerializeField]
        private uWidgetWithLabel labMsgLogin_;
        [SerializeField]
        private UISprite iconCheck_;
        [SerializeField]
        private Btn_Active btnEvent_;

        /// <summary>
        /// Shows or hides the whole button object, not just its widgets.
        /// </summary>
        public void SetActive(bool _active)
        {
            gameObject.SetActive(_active);
        }

        public void SetLogin(bool _login)
        {
            if (_login)
            {
                SetLogin();
            }
            else
            {
                SetNotLogin();
            }
        }

        void SetLogin()
        {
            labMsgLogin_.text_ = STR.Social_LoggedIn;
            btnEvent_.Disable();
            iconCheck_.spriteName = "checkOn";
        }

        void SetNotLogin()
        {
            labMsgLogin_.text_ = STR.Social_NotLoggedIn;
            btnEvent_.Enable();
            iconCheck_.spriteName = "checkOff";
        }

        void SetSignIn()
        {
            labMsgLogin_.text_ = STR.Social_LoggedIn;
            btnEvent_.Disable();
            iconCheck_.spriteName = "checkOn";
        }

        void SetNotSignIn()
        {
            labMsgLogin_.text_ = STR.Social_NotLoggedIn;
            btnEvent_.Enable();
            iconCheck_.spriteName = "checkOff";
        }
    }
}
