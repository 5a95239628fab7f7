/*
 * A sub-UI banner popup whose layout is set by the MODE in the Value passed to OnOpen. In
 * FIRST_RUN mode the first-run button is enabled and the login button is shown off, and
 * LOGIN_EVENT does the reverse. Opening always shows the main panel and hides the info panel, and
 * the first-run button swaps the two. The login-event button opens a yes/no message box whose
 * cancel also closes this banner. Escape does nothing while the waiting indicator is up, and
 * during a tutorial it falls back to the base behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Revolt3;
using static Revolt3.Constants;
using Revolt3.Library;

namespace UISystem
{
    public class uBannerGame365 : SubUIBase
    {
        public enum MODE
        {
            FIRST_RUN = 0,
            LOGIN_EVENT = 1,
        }

        /// <summary>
        /// OnOpen casts its argument to this type, so passing any other UIValueBase subclass throws
        /// an InvalidCastException.
        /// </summary>
        public class Value : UIValueBase
        {
            public MODE curMode;
            public Value(MODE _mode)
            {
                curMode = _mode;
            }
        }

        [SerializeField] GameObject goPopupMain;
        [SerializeField] GameObject goPopupInfo;
        [SerializeField] GameObject goLoginBtnOn;
        [SerializeField] GameObject goLoginBtnOff;
        [SerializeField] GameObject goFirstRunBtnOn;
        [SerializeField] GameObject goFirstRunBtnOff;
        [SerializeField] GameObject goTestBtns;

        Value myValue;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_BANNER_GAME365;
        }

        /// <summary>
        /// UI open
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue = (Value)_value;
            goPopupMain.SetActive(true);
            goPopupInfo.SetActive(false);
            // Any other MODE value leaves the four button objects in whatever state they were
            // already in.
            if (myValue.curMode == MODE.FIRST_RUN)
            {
                goLoginBtnOn.SetActive(false);
                goLoginBtnOff.SetActive(true);
                goFirstRunBtnOn.SetActive(true);
                goFirstRunBtnOff.SetActive(false);
            }
            else if (myValue.curMode == MODE.LOGIN_EVENT)
            {
                goLoginBtnOn.SetActive(true);
                goLoginBtnOff.SetActive(false);
                goFirstRunBtnOn.SetActive(false);
                goFirstRunBtnOff.SetActive(true);
            }

            // OnOpen has no yield of its own, so the setup above runs as soon as it is called,
            // before the base enumerator is iterated.
            return base.OnOpen(_value);
        }

        /// <summary>
        /// UI close
        /// </summary>
        public override IEnumerator OnClose()
        {
            return base.OnClose();
        }

        public override void OnKeyEscape()
        {
            // Escape is ignored while the waiting indicator is active, so the banner cannot be
            // closed during a pending request.
            if (uWaiting.activeSelf) return;
            if (Singleton<uTutorialMgr>.Instance.OnGoingTutorial())
            {
                base.OnKeyEscape();
            }
            else
            {
                OnClickClose();
            }
        }

        /// <summary>
        /// X 버튼
        /// </summary>
        public void OnClickClose()
        {
            base.OnBtnClose();
        }

        public void OnClickFirstRun()
        {
            goPopupMain.SetActive(false);
            goPopupInfo.SetActive(true);
        }

        public void OnClickConfirm_FirstRun()
        {
        }

        public void OnClickLoginEvent()
        {
            string title = "Confirmation";
            string msg = GameManager.GetString(24014);
            uMsgBox_YesNo.Value _value = new uMsgBox_YesNo.Value(title, msg, eCautionButtonType.CONFIRM_CANCLE,
                OnConfirm_LoginEvent, OnClickClose);
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, _value);
        }

        void OnConfirm_LoginEvent()
        {
        }

        private void Awake()
        {
            // The test buttons are hidden once when the component wakes, before any OnOpen call.
            goTestBtns.SetActive(false);
        }

        public void nClickConfirm_FirstRun_TestWORKS()
        {
        }

        public void OnClickConfirm_FirstRun_TestLIVE()
        {
        }
    }
}
