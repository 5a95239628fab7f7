/*
 * Provider selection panel of the login popup: Facebook login, a button that opens the popup for
 * the other account type, and guest account creation after a yes/no warning. A successful Facebook
 * or guest login stores FirstLogin = 1, closes the popup and loads the lobby. A Facebook NEW_USER
 * result leads to profile registration with the Facebook profile data. Guest login runs two
 * requests in a chain: CreateGuestID and then CreateUser with the returned ID.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Login
{
    public class uSelectLogin : MonoBehaviour
    {
        [SerializeField] private GameObject guestLoginBtn_ = null;
        [SerializeField] private GameObject facebookLoginBtn_ = null;

        /// <summary>
        /// Blocks repeated Facebook clicks; reset only on non-OK results, so it stays set after a
        /// successful login.
        /// </summary>
        private bool IsClick_Facebook = false;

        public void Init()
        {
            guestLoginBtn_.SetActive(true);
        }

        public void SetActive(bool _active)
        {
            gameObject.SetActive(_active);
        }

        public void OnClick_Facebook()
        {
            if (IsClick_Facebook)
            {
                return;
            }
            IsClick_Facebook = true;

            uWaiting.Show(true);
            FaceBookMgr.Ins.CallFBLogin(new NetworkManager.CallbackResult(
                delegate (NetworkManager.HttpResult _err, string _ErrorMsg)
                {
                    if (_err == NetworkManager.HttpResult.OK)
                    {
                        // Same FirstLogin marker that the guest path stores.
                        PlayerPrefs.SetInt("FirstLogin", 1);
                        UIManager.Instance.CloseSubUI(1, null);

                        uLoadLobby.Instance.LoadObjects();
                    }
                    // 신규 계정이라면?
                    else if (_err == NetworkManager.HttpResult.NEW_USER)
                    {
                        // 에러 탈출 후 아래 콜백으로 Popup 오픈,이렇게 하는 이유는? -> 로그아웃 처리가 있기 때문에 
                        uWaiting.Show(false);
                        // The registration popup opens from the error popup's close callback,
                        // filled with the facebook tag and FaceBookMgr's user ID, e-mail and name.
                        UIManager.OpenErrorPopup(_err, delegate ()
                        {
                            uPopupProfileRegistration.Value value = new uPopupProfileRegistration.Value(
                                                                              Revolt3.Constants.facebook,
                                                                              FaceBookMgr.Ins.user_id,
                                                                              FaceBookMgr.Ins.user_email,
                                                                              FaceBookMgr.Ins.user_name);
                            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PROFILE_REGISTRATION, value);
                        }
                        );
                        IsClick_Facebook = false;
                    }
                    else
                    {
                        uWaiting.Show(false);

                        // 메시지 있으면 그떼 갱신
                        if (_ErrorMsg.Length > 0)
                        {
                            UIManager.OpenErrorPopup(_ErrorMsg);
                        }
                        else
                        {
                            UIManager.OpenErrorPopup(_err);
                        }
                        IsClick_Facebook = false;
                    }
                }));
        }

        public void OnClick_Ralvanex()
        {
            // Opens the login popup for the other account type; the name OnClick_Ralvanex and the
            // popup SU_POPUP_LOGIN_DORSAREN do not match, but both refer to the same account type.
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LOGIN_DORSAREN, null);
        }

        public void OnClick_Guest()
        {
            // GuestLogin is the Yes action, so nothing is created unless the user confirms the
            // warning.
            uMsgBox_YesNo.Value box = new uMsgBox_YesNo.Value(Constants.STR.Login_GuestErr_Title, Constants.STR.Login_GuestErr_Msg, eCautionButtonType.YES_NO, GuestLogin);
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, box);
        }

        private void GuestLogin()
        {
            uWaiting.Show(true);

            NetworkManager.Instance.CreateGuestID(
                (_err, _json) =>
                {
                    // Any failure of the ID request shows the error and stops the chain.
                    if (_err != NetworkManager.HttpResult.OK)
                    {
                        UIManager.OpenErrorPopup(_err);
                        return;
                    }

                    // A reply without guest_id ends the chain without any further action.
                    if (_json.ContainsKey("guest_id"))
                    {
                        // 계정 연동시 자동으로 셋팅됨.
                        string guestId_ = _json.GetString("guest_id");
                        eNationType myNation = GameManager.Instance.myNation;
                        string myName = "Guest";

                        // The guest ID fills both of the first two arguments, followed by the
                        // guest tag, the fixed name "Guest", the nation enum's name and an empty
                        // string.
                        NetworkManager.Instance.CreateUser(guestId_, guestId_, Constants.guest, myName, myNation.ToString(), string.Empty,
                            (NetworkManager.HttpResult _err2) =>
                            {
                                if (_err2 == NetworkManager.HttpResult.OK)
                                {
                                    AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.LOGIN.ToString(), eANAL_LABEL.GUEST.ToString(), 1f);
                                    PlayerPrefs.SetInt("FirstLogin", 1);
                                    UIManager.Instance.CloseSubUI(1, null);
                                    uLoadLobby.Instance.LoadObjects();
                                }
                                else
                                {
                                    // A failed user creation hides the waiting indicator and shows
                                    // the error; the panel stays open.
                                    uWaiting.Show(false);
                                    UIManager.OpenErrorPopup(_err2);
                                }
                            });
                    }
                });
        }
    }
}
