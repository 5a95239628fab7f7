/*
 * Shows the remembered account on the login screen and logs in again with it. Init reads the saved
 * IDs, the password (through EncryptedPlayerPrefs), the display name and the provider tag pid from
 * PlayerPrefs, shows the matching provider icon, and reports whether that provider's ID is
 * missing. OnClick_Login uses the same pid and IDs, so Init must run first. On success each path
 * loads the lobby and sends analytics. On failure it hides the waiting indicator, shows an error
 * popup that leads to OnClick_Another, and lets the button be clicked again.
 */
using System;
using UnityEngine;
using Revolt3;

namespace UISystem.Login
{
    public class uLogined : MonoBehaviour
    {
        [SerializeField] private GameObject icon_Dorsaren = null;
        [SerializeField] private GameObject icon_FB = null;
        [SerializeField] private GameObject icon_Guest = null;

        [SerializeField] private UILabel labId_ = null;
        [SerializeField] private GameObject goBtn = null;

        /// <summary>
        /// Set on the first click and cleared only in failure callbacks, so after a successful
        /// login further clicks do nothing.
        /// </summary>
        private bool IsClick_Login = false;

        /// <summary>
        /// Provider tag; tested with Contains against the facebook, dorsaren and guest constants.
        /// </summary>
        private string pid = string.Empty;

        private string wgid = string.Empty;
        private string fbid = string.Empty;
        private string guestid = string.Empty;
        private string myPw = string.Empty;

        public bool Init()
        {
            if (PlayerPrefs.HasKey(Constants.PlayerPrefs.WGID))
            {
                wgid = PlayerPrefs.GetString(Constants.PlayerPrefs.WGID);
            }
            if (PlayerPrefs.HasKey(Constants.PlayerPrefs.FBID))
            {
                fbid = PlayerPrefs.GetString(Constants.PlayerPrefs.FBID);
            }
            if (PlayerPrefs.HasKey(Constants.PlayerPrefs.GUESTID))
            {
                guestid = PlayerPrefs.GetString(Constants.PlayerPrefs.GUESTID);
            }
            if (PlayerPrefs.HasKey(Constants.PlayerPrefs.Password))
            {
                // Presence is checked with PlayerPrefs.HasKey, but the value is read through
                // EncryptedPlayerPrefs.
                myPw = EncryptedPlayerPrefs.Instance.GetString(Constants.PlayerPrefs.Password, string.Empty);
            }
            if (PlayerPrefs.HasKey(Constants.PlayerPrefs.user_name))
            {
                labId_.text = PlayerPrefs.GetString(Constants.PlayerPrefs.user_name);
            }

            // A missing PID key falls back to the guest tag.
            pid = PlayerPrefs.GetString(Constants.PlayerPrefs.PID, Constants.guest);

            bool isIdEmpty = false;
            // Facebook is tested first, then dorsaren; any other pid gets the guest icon and is
            // checked against guestid.
            if (pid.Contains(Constants.facebook))
            {
                icon_Dorsaren.SetActive(false);
                icon_FB.SetActive(true);
                icon_Guest.SetActive(false);
                if (fbid.Length == 0)
                {
                    isIdEmpty = true;
                }
            }
            else if (pid.Contains(Constants.dorsaren))
            {
                icon_Dorsaren.SetActive(true);
                icon_FB.SetActive(false);
                icon_Guest.SetActive(false);
                if (wgid.Length == 0)
                {
                    isIdEmpty = true;
                }
            }
            else
            {
                icon_Dorsaren.SetActive(false);
                icon_FB.SetActive(false);
                icon_Guest.SetActive(true);
                if (guestid.Length == 0)
                {
                    isIdEmpty = true;
                }
            }

            // True means the saved ID for the detected provider is empty, e.g. pid facebook with
            // no stored FBID.
            return isIdEmpty;
        }

        public void SetBtn(bool _IsVisible)
        {
            // goBtn is optional; a null reference just skips the change.
            if (goBtn)
            {
                goBtn.SetActive(_IsVisible);
            }
        }

        public void SetActive(bool _active)
        {
            gameObject.SetActive(_active);
        }

        public void OnClick_Login()
        {
            if (IsClick_Login)
            {
                return;
            }
            IsClick_Login = true;

            // The waiting indicator is hidden only in the failure branches; on success it stays up
            // while the lobby loads.
            uWaiting.Show(true);
            if (pid.Contains(Constants.facebook))
            {
                FaceBookMgr.Ins.CallFBLogin(new NetworkManager.CallbackResult(
                    (NetworkManager.HttpResult _err, string _ErrorMsg) =>
                    {
                        if (_err == NetworkManager.HttpResult.OK)
                        {
                            uLoadLobby.Instance.LoadObjects();
                            // Facebook and the third path report the user's level; the guest path
                            // reports level 1.
                            AnalyticsManager.Instance.SendUserInfo(GameManager.Instance.UserData.Level, eANAL_LABEL.FACEBOOK.ToString());
                            AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.LOGIN.ToString(), eANAL_LABEL.FACEBOOK.ToString(), 1f);
                        }
                        else
                        {
                            uWaiting.Show(false);

                            // 메시지 있으면 그떼 갱신
                            if (_ErrorMsg.Length > 0)
                            {
                                // A non-empty server message is shown in preference to the generic
                                // text for the result code.
                                UIManager.OpenErrorPopup(_ErrorMsg, OnClick_Another);
                            }
                            else
                            {
                                UIManager.OpenErrorPopup(_err, OnClick_Another);
                            }
                            IsClick_Login = false;
                        }
                    }));
            }
            else if (pid.Contains(Constants.guest))
            {
                // Guest login sends the guest ID and an empty password.
                NetworkManager.Instance.Login(pid, guestid, string.Empty, new NetworkManager.CallbackResult(
                    (NetworkManager.HttpResult _err, string _ErrorMsg) =>
                    {
                        if (_err == NetworkManager.HttpResult.OK)
                        {
                            uLoadLobby.Instance.LoadObjects();
                            AnalyticsManager.Instance.SendUserInfo(1, eANAL_LABEL.GUEST.ToString());
                            AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.LOGIN.ToString(), eANAL_LABEL.GUEST.ToString(), 1f);
                        }
                        else
                        {
                            uWaiting.Show(false);

                            // 메시지 있으면 그떼 갱신
                            if (_ErrorMsg.Length > 0)
                            {
                                UIManager.OpenErrorPopup(_ErrorMsg, OnClick_Another);
                            }
                            else
                            {
                                UIManager.OpenErrorPopup(_err, OnClick_Another);
                            }
                            IsClick_Login = false;
                        }
                    }));
            }
            else
            {
                NetworkManager.Instance.Login(pid, wgid, myPw, new NetworkManager.CallbackResult(
                    (NetworkManager.HttpResult _err, string _ErrorMsg) =>
                    {
                        if (_err == NetworkManager.HttpResult.OK)
                        {
                            uLoadLobby.Instance.LoadObjects();
                            AnalyticsManager.Instance.SendUserInfo(GameManager.Instance.UserData.Level, eANAL_LABEL.RALVANEX.ToString());
                            AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.LOGIN.ToString(), eANAL_LABEL.RALVANEX.ToString(), 1f);
                        }
                        else
                        {
                            uWaiting.Show(false);

                            // 메시지 있으면 그떼 갱신
                            if (_ErrorMsg.Length > 0)
                            {
                                UIManager.OpenErrorPopup(_ErrorMsg, OnClick_Another);
                            }
                            else
                            {
                                UIManager.OpenErrorPopup(_err, OnClick_Another);
                            }
                            IsClick_Login = false;
                        }
                    }));
            }
        }

        public void OnClick_Another()
        {
            // Logs out of Facebook and switches the login popup to provider selection, so the user
            // can pick another account.
            FaceBookMgr.LogOut();
            uPopupLoginSNS.Instance.SetSelectLogin();
        }
    }
}
