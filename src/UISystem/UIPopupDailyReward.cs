/*
 * Shows the attendance calendar for a check-in key. The 1-based key is split into a day within a
 * 30-day block and a block number. Each reward slot is marked as reached or not from the
 * attendance table, and today's slot is highlighted. Two seconds later the result popup opens with
 * the reward stored in user data. Close requests are ignored until that has happened, and then
 * OnFinish_ is passed back through the UI manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyData.Data;
using Revolt3;
using UISystem.DailyRewards;


namespace UISystem
{
    public class uPopupDailyReward : SubUIBase
    {
        [SerializeField]
        UILabel   label_CheckNum;

        public List<uDailyRewardItem> rewardItems_;

        public class Value : UIValueBase
        {

            /// <summary>
            /// 1-based check-in count; OnOpen subtracts one before splitting it into day and block.
            /// </summary>
            public int key_;
            public DelegateDefault OnFinish_;

            public Value(int _key, DelegateDefault _onFinish)
            {
                key_ = _key;
                OnFinish_ = _onFinish;
            }
        }

        Value value_;

        /// <summary>
        /// Reset on each open and set only by OpenResult; it gates both close paths.
        /// </summary>
        bool openEventComplete_ = false;


        #region MonsterBehavior
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_DAILYREWARD; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            value_ = (Value)_value;
            openEventComplete_ = false;

            // For example, key_ 45 gives key 44, num 14 and rewardNum 1. The label shows 15, and
            // the slots read table rows 30 onward.
            var key = value_.key_ - 1;
            var num = key % 30;
            var rewardNum = key / 30;

            label_CheckNum.text = (num + 1).ToString();

            var attendanceTable = MyData.Data.DataManager.GetRV3_AttendanceTables();

            //보상 정리
            for (int i = 0; i < rewardItems_.Count; ++i)
            {
                // Slot i maps to table row i + 30 × block. A row past the end of the table falls
                // back to row 0.
                var index = i + (rewardNum * 30);
                if (index >= attendanceTable.Length)
                    index = 0;

                // A slot whose row ID is greater than the zero-based key is not yet reached and
                // shows OFF; every other slot shows ON.
                if (key < attendanceTable[index].ID)
                {
                    rewardItems_[i].Init(
                        uDailyRewardItem.eSTATE.OFF,
                        attendanceTable[index].RewardType,
                        attendanceTable[index].RewardIndex,
                        (int)attendanceTable[index].RewardValue,
                        attendanceTable[index].VIPDoubleLevel);
                }
                else
                {
                    rewardItems_[i].Init(
                        uDailyRewardItem.eSTATE.ON,
                        attendanceTable[index].RewardType,
                        attendanceTable[index].RewardIndex,
                        (int)attendanceTable[index].RewardValue,
                        attendanceTable[index].VIPDoubleLevel);
                }
            }

            // num ranges from 0 to 29, so rewardItems_ must hold more entries than num.
            rewardItems_[num].SetState(uDailyRewardItem.eSTATE.SELECT);

            // Invoked by name after a two-second delay, so renaming OpenResult breaks the call
            // silently.
            Invoke("OpenResult", 2.0f);

            return base.OnOpen(_value);
        }

        void OpenResult()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYREWARD_RESULT, 
                new uPopupDailyRewardResult.Value(
                GameManager.Instance.UserData.AttendenceInfo_.rewordType,
                GameManager.Instance.UserData.AttendenceInfo_.rewardIndex,
                GameManager.Instance.UserData.AttendenceInfo_.rewardValue));

            openEventComplete_ = true;
        }
        #endregion

        public void OnClick_Close()
        {
            if (!openEventComplete_)
                return;
            
            UIManager.Instance.CloseSubUI(value_.OnFinish_, 1);
        }

        public override void OnBtnClose()
        {
            if (!openEventComplete_)
                return;
            
            UIManager.Instance.CloseSubUI(value_.OnFinish_, 1);
        }

        public override void OnBtnCloseAll()
        {
            // Close-all takes the same gated path, so it also waits for the result popup.
            OnBtnClose();
        }
    }

}
