using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3;


namespace UISystem
{
    // SU_POPUP_DAILY_7DAY: the seven-day event attendance board (RV3_EventAttendance rows, seven per event).
    // The server has already given today's reward; the board shows the days attended and marks today.
    public class uPopupDaily7Day : SubUIBase
    {
        public const int DayCount = 7;

        public class Value : UIValueBase
        {
            public int eventID_;
            public int eventDate_;      // days attended, today included
            public DelegateDefault OnFinish_;

            public Value(int _eventID, int _eventDate, DelegateDefault _onFinish)
            {
                eventID_ = _eventID;
                eventDate_ = _eventDate;
                OnFinish_ = _onFinish;
            }
        }

        [SerializeField]
        UILabel   label_CheckNum;
        [SerializeField]
        UILabel   msg_;

        [SerializeField] UILabel[] labDay_ = new UILabel[DayCount];
        [SerializeField] UISprite[] iconReward_ = new UISprite[DayCount];
        [SerializeField] UILabel[] labRewardCount_ = new UILabel[DayCount];
        [SerializeField] GameObject[] objComplete_ = new GameObject[DayCount];
        [SerializeField] GameObject[] objSelect_ = new GameObject[DayCount];

        Value value_;
        RV3_EventAttendance[] rewards_ = new RV3_EventAttendance[DayCount];

        bool openEventComplete_ = false;


        #region MonsterBehavior
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_DAILY_7DAY; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            value_ = (Value)_value;
            openEventComplete_ = false;

            label_CheckNum.text = value_.eventDate_.ToString();
            msg_.text = string.Empty;

            var attendanceTable = DataManager.GetRV3_EventAttendances();

            // 이벤트마다 7일치 보상
            int first = (value_.eventID_ - 1) * DayCount;
            if (first < 0 || first + DayCount > attendanceTable.Length)
                first = 0;

            for (int i = 0; i < DayCount; ++i)
            {
                rewards_[i] = (first + i < attendanceTable.Length) ? attendanceTable[first + i] : null;

                labDay_[i].text = (i + 1).ToString();
                objComplete_[i].SetActive(i + 1 < value_.eventDate_);
                objSelect_[i].SetActive(false);

                if (rewards_[i] != null)
                {
                    iconReward_[i].spriteName = rewards_[i].RewardIcon;
                    labRewardCount_[i].text = Values.MakeString("X ", rewards_[i].RewardCount.ToString("N0"));
                }
            }

            Invoke("SelectTodayItem", 1.5f);

            return base.OnOpen(_value);
        }

        void SelectTodayItem()
        {
            int today = value_.eventDate_ - 1;

            if (today >= 0 && today < DayCount)
            {
                objSelect_[today].SetActive(true);
                objComplete_[today].SetActive(true);

                if (rewards_[today] != null)
                {
                    msg_.text = string.Format(Constants.STR.GetDailyRewardDesc, GetRewardName(rewards_[today]), rewards_[today].RewardCount.ToString("N0"));
                }
            }

            openEventComplete_ = true;
        }

        string GetRewardName(RV3_EventAttendance _reward)
        {
            if (_reward.RewardType == eRewardType.Coin)
                return Constants.STR.Coin;
            if (_reward.RewardType == eRewardType.Gem)
                return Constants.STR.Gem;
            if (_reward.RewardType == eRewardType.Item)
                return GameManager.GetString(DataManager.GetRV3_ItemTable(_reward.RewardID).MaterialName);

            return GameManager.GetEnumString(_reward.RewardType.ToString());
        }
        #endregion

        public void OnClick_Close()
        {
            OnBtnClose();
        }

        public override void OnBtnClose()
        {
            if (!openEventComplete_)
                return;

            UIManager.Instance.CloseSubUI(value_.OnFinish_, 1);
        }

        public override void OnBtnCloseAll()
        {
            OnBtnClose();
        }
    }

}
