/*
 * Email login popup for the dorsaren account type. OnClick_Login uses IsClick to ignore repeat
 * taps and checks the email and password formats before any request. It then shows the waiting
 * indicator and calls the login API. On success it sends analytics, stores the FirstLogin flag and
 * starts loading the lobby. On failure it hides the indicator, shows the error and allows clicks
 * again; a NEW_USER result opens profile registration after the error popup's callback.
 * OnClick_Create opens the same registration popup with empty fields.
 */
using UnityEngine;
using System.Collections;
using Revolt3;

namespace UISystem
{
    public class uPopupLoginDorsaren : SubUIBase
    {
        [SerializeField] UIInput email_;
        [SerializeField] UIInput password_;

        /// <summary>
        /// Stays true after a successful login, so further taps are ignored while the lobby loads.
        /// </summary>
        private bool IsClick = false;

        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_LOGIN_DORSAREN; 
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Both fields are cleared on every open.
            email_.value        = string.Empty;
            password_.value     = string.Empty;
            return base.OnOpen(_value);
        }

        public void OnClick_Login()
        {
            if (IsClick)
                return;
            IsClick = true;

            if (!Constants.CheckEmail(email_.value))
            {
                // Reset before returning on each failure path so the user can try again.
                IsClick = false;

                var value_ = new uMsgBox_Ok.Value(Constants.STR.Error, Constants.STR.Invalid_Email, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value_);
                return;
            }

            if (!Constants.CheckPassword(password_.value))
            {
                IsClick = false;

                var value_ = new uMsgBox_Ok.Value(Constants.STR.Error, Constants.STR.Invalid_Password, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value_);
                return;
            }


            // The indicator is hidden again only on failure; on success it stays up while the
            // lobby loads.
            uWaiting.Show(true);
            NetworkManager.Instance.Login(Constants.dorsaren, email_.value, password_.value, delegate(NetworkManager.HttpResult _err, string _ErrorMsg)
            {
                if (_err == NetworkManager.HttpResult.OK)
                {
                    AnalyticsManager.Instance.SendEvent(
                        eANAL_CATEGORY.LOBBY.ToString(),
                        eANAL_ACTION.LOGIN.ToString(),
                        eANAL_LABEL.RALVANEX.ToString(),
                        1f);

				    Debug.Log("Callback");
				    PlayerPrefs.SetInt("FirstLogin", 1);
				    uLoadLobby.Instance.LoadObjects();
                }
                else
                {
                    uWaiting.Show(false);

                    if (_err == NetworkManager.HttpResult.NEW_USER)
                    {
                        // The registration popup opens from the error popup's callback and is
                        // prefilled with the entered email in both address arguments.
                        UIManager.OpenErrorPopup(_err, () => {
                            var value = new uPopupProfileRegistration.Value(
                                Constants.dorsaren, email_.value, email_.value, NativeServiceMgr.Instance.GetUserName(), false);
                            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PROFILE_REGISTRATION, value);
                        });
                        IsClick = false;
                    }
                    else
                    {								
                        UIManager.OpenErrorPopup(_err, null);
                        IsClick = false;
                    }
                    
                }
            });
        }

        public void OnClick_Create()
        {
            var value = new uPopupProfileRegistration.Value(
                Constants.dorsaren, string.Empty, string.Empty, NativeServiceMgr.Instance.GetUserName(), false);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PROFILE_REGISTRATION, value);
        }
    }
}
