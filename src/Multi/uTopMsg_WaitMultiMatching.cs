/*
 * A top-of-screen popup shown while waiting for multiplayer matching. Opening it shows either the
 * OK or the Cancel button, starts an elapsed-time clock from Time.time and slides the panel in
 * with the tween. A coroutine refreshes the mm:ss message every 0.2 s for as long as the static
 * IsOpen flag stays true; OnClose clears that flag, which ends the loop, and plays the tween
 * backwards. Cancel, by button or by Escape, does not close this popup itself but opens the
 * matching-cancel message box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UISystem;
using Revolt3;

namespace Multi
{
    public class uTopMsg_WaitMultiMatching : SubUIBase
    {
        [SerializeField] TweenPosition twPos;
        [SerializeField] UILabel labMsg;
        [SerializeField] UILabel labCancel;

        [SerializeField] GameObject goMsg;
        [SerializeField] GameObject goOk;
        [SerializeField] GameObject goCancel;

        /// <summary>
        /// Holds Time.time from the moment of opening, not a duration; UpdateMsg subtracts it from
        /// the current time to get elapsed seconds.
        /// </summary>
        float durationTime;

        /// <summary>
        /// 외부에서 강제로 Close하려고 할 때, IsOpen값 체크하고
        /// 이 창이 열려있을 때만 Close 하도록 하려고
        /// 별도로 값 추가함
        /// </summary>
        public static bool IsOpen = false;

        public class Value : UIValueBase
        {
            public bool IsOKBtn = false;

            public Value (bool _IsOkBtn)
            {
                IsOKBtn = _IsOkBtn;
            }
        }

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_MULTI_MATCHING_MSG;
        }

        public override IEnumerator OnOpen (UIValueBase _value)
        {
            Value val = (Value)_value;

            Open2 (val.IsOKBtn);

            return base.OnOpen (_value);
        }


        public override void OnKeyEscape ()
        {
            OnClick_Cancel ();
        }

        void Open2 (bool _isOKBtn)
        {
            IsOpen = true;

            durationTime = Time.time;

            if (_isOKBtn) {

                goOk.SetActive (true);
                goCancel.SetActive (false);
            } else {
                goOk.SetActive (false);
                goCancel.SetActive (true);
            }

            goMsg.SetActive (true);

            UpdateMsg ();

            // Started by name; the loop ends on its own once OnClose sets IsOpen to false.
            StartCoroutine ("CorUpdateMsg");

            twPos.ResetToBeginning ();
            twPos.PlayForward ();
        }



        public override IEnumerator OnClose ()
        {
            IsOpen = false;

            goOk.SetActive (false);
            goCancel.SetActive (false);

            // The 0.5 s wait gives the reverse slide time to play before the close completes.
            twPos.PlayReverse ();
            yield return new WaitForSeconds (0.5f);
        }

        void UpdateMsg ()
        {
            float playTime = Time.time - durationTime;
            int min = (int)(playTime / 60);
            // The cast comes before %, so fractions are dropped; for 125.7 s elapsed, min is 2 and
            // sec is 5, shown as "02" and "05".
            int sec = (int)playTime % 60;

            labMsg.text = string.Format (Constants.STR.Msg_Multi_Matching , min.ToString ("00") , sec.ToString ("00"));
            labCancel.text = Constants.STR.Cancel;
        }

        IEnumerator CorUpdateMsg ()
        {
            while (IsOpen) {
                UpdateMsg ();
                yield return new WaitForSeconds (0.2f);
            }
        }

        public void OnClick_OK ()
        {
            // 기능이 없다..
        }
        public void OnClick_Cancel ()
        {
            uMsgBox_EnterMultiRace.Value val = new uMsgBox_EnterMultiRace.Value(uMsgBox_EnterMultiRace.eTYPE.MatchingCancel);
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_ENTERMULTIRACE, val);
        }
    }
}
