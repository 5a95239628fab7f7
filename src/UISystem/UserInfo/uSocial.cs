/*
 * Shows the login status of two accounts, each through a uSocialBtn, and starts their login flows.
 * Set reads the status from NetworkManager and FaceBookMgr and pushes it to the buttons; it runs
 * on Start and again after a successful Facebook platform bind. The Ralvanex button opens a bonus
 * message box, and confirming it opens a profile registration popup. The Facebook button either
 * logs into an account already bound to Facebook or offers to bind one.
 */
namespace UISystem.UserInfo
{
    using UnityEngine;

    using Revolt3;
    using static Revolt3.Constants;

    using HttpResult = Revolt3.NetworkManager.HttpResult;

    public class uSocial : MonoBehaviour
    {
        [SerializeField]
        private uSocialBtn ralvanex_;
        [SerializeField]
        private uSocialBtn facebook_;

        void Start()
        {
            Set();
        }

        public void Set()
        {
            // The Ralvanex button shows whether the network account is a Ralvanex ID. The Facebook
            // button instead shows the live Facebook session, not the type of the bound account.
            ralvanex_.SetLogin(NetworkManager.Instance.IsRalvanexID);
            facebook_.SetLogin(FaceBookMgr.IsLoggedIn);
        }

        public void Release()
        {
        }

        void OnDestroy()
        {
            Release();
        }

#region ralvanex
        public void OnClick_Ralvanex()
        {
            // Does nothing for a Ralvanex account. Otherwise the account creation bonus is
            // formatted into the sub message, and confirming the box calls
            // RalvanexBindRegistration.
            if (!NetworkManager.Instance.IsRalvanexID)
            {
                string bonusMsg = string.Format(STR.Msg_RalvanexLogin_Sub, Constants.GlobalWeight_INT.AccountCreateBonus);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK_SUB,
                    new uMsgBox_Ok_Sub.Value(
                        STR.Title_RalvanexLogin,
                        STR.Msg_RalvanexLogin,
                        bonusMsg,
                        RalvanexBindRegistration));
            }
        }

        /// <summary>
        /// Builds the registration popup arguments from local data. By default the id is the local
        /// user ID, with an empty email and nickname. For a Facebook-bound account, both the id and
        /// the email become the Facebook email, and the nickname becomes the Facebook name.
        /// </summary>
        void RalvanexBindRegistration()
        {
            string type = Constants.dorsaren;
            // 유저의 로컬 데이터 기반으로 데이터 생성
            string id = GameManager.Instance.UserData.MyID;
            string emailId = string.Empty;
            string nick = string.Empty;
            if (NetworkManager.Instance.IsFacebookID)
            {
                // 로컬데이터가 페이스북아이디
                id = emailId = FaceBookMgr.Ins.user_email;
                nick = FaceBookMgr.Ins.user_name;
            }
            uPopupProfileRegistration.Value passParam = new uPopupProfileRegistration.Value(
                type, id, emailId, nick, true);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PROFILE_REGISTRATION, passParam);
        }
#endregion

#region facebook
        public void OnClick_Facebook()
        {
            // A Facebook-bound account with no live session only logs in, with the waiting
            // indicator shown until the callback. An unbound account with no session is asked to
            // confirm and then bound through PlatformBind. If a session already exists, nothing
            // happens in either case.
            if (NetworkManager.Instance.IsFacebookID)
            {
                if (!FaceBookMgr.IsLoggedIn)
                {
                    uWaiting.Show(true);
                    FaceBookMgr.Ins.CallOnlyFBLogin((HttpResult _err, string _ErrorMsg) =>
                    {
                        uWaiting.Show(false);
                        if (_err == HttpResult.Success)
                        {
                            // Only the Facebook button is updated here; Set is not called.
                            facebook_.SetLogin(true);
                        }
                        else
                        {
                            // A server message is shown when there is one; an empty message falls
                            // back to a popup built from the result code. _ErrorMsg must not be
                            // null for the Length check.
                            if (_ErrorMsg.Length > 0)
                            {
                                UIManager.OpenErrorPopup(_ErrorMsg, null);
                            }
                            else
                            {
                                UIManager.OpenErrorPopup(_err, null);
                            }
                        }
                    });
                }
            }
            else
            {
                if (!FaceBookMgr.IsLoggedIn)
                {
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK,
                        new uMsgBox_Ok.Value(
                            STR.Title_UploadScreenShotFaceBookLogin,
                            STR.Msg_FacebookLogin,
                            () =>
                            {
                                FaceBookMgr.Ins.PlatformBind(0, CallBack_PlatformBind);
                            }));
                }
            }
        }
        /// <summary>
        /// Refreshes both buttons whatever the result code is.
        /// </summary>
        void CallBack_Result(HttpResult _err, string _ErrorMsg = "")
        {
            Set();
        }

        void CallBack_PlatformBind(HttpResult _err, string _ErrorMsg = "")
        {
            // On success both buttons are refreshed. On failure, the same message-then-code
            // fallback is used as in the login callback.
            if (_err == HttpResult.Success)
            {
                Set();
            }
            else
            {
                if (_ErrorMsg.Length > 0)
                {
                    UIManager.OpenErrorPopup(_ErrorMsg, null);
                }
                else
                {
                    UIManager.OpenErrorPopup(_err, null);
                }
            }
        }
#endregion
    }
}
