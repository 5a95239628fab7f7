/*
 * Runs the car customization main screen. OnOpen records the selected car's joint ID, starts the
 * assigned BGM and applies the lobby's out-game UI setup. OnReopen uses that recorded ID to
 * reinitialize uSetCustomize only when the selected car has changed. OnClose resets customization
 * while reset_ is set, except on the first lobby move, and clears the lighting. Every navigation
 * button goes through CheckCustomize, which asks for confirmation first when reset_ is set.
 */
using System.Collections;
using AssetBundles;
using Revolt3;
//using Revolt3.Engine;
using Revolt3.UI.Stage;
using UISystem.Customize;
using UnityEngine;

namespace UISystem
{
    public class uCustomize : MainUIBase
    {
        [SerializeField]
        private MySpinMouse spinMouse_;

        /// <summary>
        /// Last recorded CarJointID, which OnReopen compares to detect a car switch.
        /// </summary>
        int selectedCar_;

        public AudioClip bgm_;

        public override eMainUI GetUIType()
        {
            return eMainUI.MU_CUSTOMIZE;
        }
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            selectedCar_ = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;

            SoundMgr.Instance.SetBgm(bgm_, false);
            // Clearing the field means only the first OnOpen hands the clip to SetBgm, and later
            // opens pass null.
            bgm_ = null;
            SoundMgr.Instance.PlayBgm(true);

            LobbyManager.Instance.OutGameUISetting();

            return base.OnOpen(_value);
        }
        
        public override IEnumerator OnReopen()
        {
            // Ends the coroutine early, with no car fetch or refresh, while the main UI is locked.
            if(UIManager.Instance.IsMainUILock)
            {
                yield break;
            }

            LobbyManager.Instance.GetNewCar();

            // If car 3 was recorded and car 5 is now selected, 5 is stored and customization is
            // reinitialized. If car 3 is still selected, Init is skipped.
            if(selectedCar_ != GameManager.Instance.UserData.SelectedCarTableData.CarJointID)
            {
                selectedCar_ = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;
                uSetCustomize.Instance.Init();
            }
        }

        public override IEnumerator OnClose()
        {
            // ResetCustomize runs only when reset_ is set and IsFirstMoveLobby is false.
            if(uSetCustomize.Instance.reset_ && false == GameManager.Instance.IsFirstMoveLobby)
            {
                uSetCustomize.Instance.ResetCustomize();
            }

            LightManager.Intance.ChangeLight(eLightType.LT_NONE);

            return base.OnClose();
        }

        public void OnClick_Lobby()
        {
            CheckCustomize(LobbyManager.Instance.GoTo_Lobby);
        }

        public void OnClick_Cargo()
        {
            CheckCustomize(LobbyManager.Instance.GoTo_Garage);
        }

        public void OnClick_Upgrade()
        {
            CheckCustomize(LobbyManager.Instance.GoTo_Upgrade);
        }

        public void OnClick_Next()
        {
            CheckCustomize(LobbyManager.Instance.GoTo_GameStart);
        }

        public void CheckCustomize(DelegateDefault _callback)
        {
            // While reset_ is set, navigation waits on the message box. The callback is wired only
            // to its first action, and the other action is null.
            if(uSetCustomize.Instance.reset_)
            {
                uMsgBox_YesNo.Value value = new uMsgBox_YesNo.Value(Constants.STR.ApplyDecal_Title, eCautionButtonType.CONFIRM_CANCLE, 
                    () =>
                    {
                        if (_callback != null)
                            _callback();
                    }, null);

                value.SetMsg(Constants.STR.ApplyDecal_Msg);

                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);
            }
            else
            {
                // The null check lets callers pass no callback.
                if (_callback != null)
                    _callback();
            }
        }
    }
}
