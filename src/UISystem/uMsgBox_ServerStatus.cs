/*
 * Shows a message box announcing server maintenance, built from a GameManager.cServerStatus.
 * OnOpen picks the title and text by notice type, fills in the start and end times and closes
 * every waiting spinner. After half a second it rewrites each label with its own text. Closing is
 * refused while the status reports IsIng.
 */
namespace UISystem
{
    using Revolt3;
    using System.Collections;
    using UnityEngine;

    public class uMsgBox_ServerStatus : SubUIBase
    {
        [SerializeField]
        private UILabel labTitle_;
        [SerializeField]
        private UILabel labMsg_;
        [SerializeField]
        private UILabel labOk_;
        private Value myValue_;

        /// <summary>
        /// The Ok button goes through OnBtnClose, so the same IsIng check applies to it.
        /// </summary>
        public void OnClick_Ok()
        {
            this.OnBtnClose();
        }

        public override void OnBtnClose()
        {
            // The box stays open while Status.IsIng is true.
            if (!this.myValue_.Status.IsIng)
            {
                if (this.myValue_ != null)
                {
                    // Closes through UIManager, passing the caller's callback.
                    UIManager.Instance.CloseSubUI(this.myValue_.onCallBack_, 1);
                }
                else
                {
                    base.OnBtnClose();
                }
            }
        }

        private void OnDestroy()
        {
            base.StopCoroutine(this.ResetText());
        }

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_SERVERSTATUS;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            this.myValue_ = (Value) _value;
            // Periodic and Temporary notices have their own strings; any other type uses the
            // emergency strings.
            if (this.myValue_.Status.NoticeType == GameManager.cServerStatus.eNoticeType.Periodic)
            {
                this.labTitle_.text = Constants.STR.PeriodicCheck_Title;
                this.labMsg_.text = string.Format(Constants.STR.PeriodicCheck_Desc, this.myValue_.Status.StartTime.ToString(), this.myValue_.Status.EndTime.ToString());
            }
            else if (this.myValue_.Status.NoticeType == GameManager.cServerStatus.eNoticeType.Temporary)
            {
                this.labTitle_.text = Constants.STR.TemporaryCheck_Title;
                this.labMsg_.text = string.Format(Constants.STR.TemporaryCheck_Desc, this.myValue_.Status.StartTime.ToString(), this.myValue_.Status.EndTime.ToString());
            }
            else
            {
                this.labTitle_.text = Constants.STR.EmergencyCheck_Title;
                this.labMsg_.text = string.Format(Constants.STR.EmergencyCheck_Desc, this.myValue_.Status.StartTime.ToString(), this.myValue_.Status.EndTime.ToString());
            }
            uWaiting.CloseAll();
            base.StartCoroutine(this.ResetText());
            return base.OnOpen(_value);
        }

        /// <summary>
        /// Waits 0.5 s, then assigns each label its current text, which leaves the content
        /// unchanged.
        /// </summary>
        private IEnumerator ResetText()
        {
            yield return new WaitForSeconds(0.5f);
            this.labTitle_.text = this.labTitle_.text;
            this.labMsg_.text = this.labMsg_.text;
            this.labOk_.text = this.labOk_.text;
        }

        /// <summary>
        /// The constructor sets only Status. onCallBack_ stays null unless the caller assigns it
        /// afterwards.
        /// </summary>
        public class Value : UIValueBase
        {
            public GameManager.cServerStatus Status;
            public DelegateDefault onCallBack_;

            public Value(GameManager.cServerStatus _Status)
            {
                this.Status = _Status;
            }
        }
    }
}
