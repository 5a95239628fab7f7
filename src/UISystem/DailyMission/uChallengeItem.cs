/*
 * One row of the daily mission or event challenge list, bound by index to the user data's
 * dailyMissionList_ or challengeList_ according to missionType_. SetDailyItem and SetEventItem
 * bind the row and hide it when the index is out of range. They then fill title, message,
 * progress, type badge and reward from the data table found by the entry's id. completeType_ and
 * myID_ read and write the bound list entry on every access, so index_ and missionType_ must be
 * set first. OnClick_Success asks the server to claim the reward; when the reply names this row's
 * id, it marks the entry Completion, refreshes the button and runs callback_Success_.
 */
using UnityEngine;
using MyData.Data;
using static Revolt3.User.Data;
using Revolt3;

namespace UISystem.DailyMission
{
    public class uChallengeItem : MonoBehaviour
    {
        [SerializeField] private UILabel labType_ = null;
        [SerializeField] private UILabel labTitle_ = null;
        [SerializeField] private UILabel labMsg_ = null;
        [SerializeField] private UISlider slider_ = null;
        [SerializeField] private UILabel labSliderValue_ = null;
        
        [SerializeField] private GameObject objCompletion_ = null;
        [SerializeField] private Btn_NGUIEvent_ScrollView btnSuccess_ = null;
        
        [SerializeField] private UISprite iconReward_ = null;
        [SerializeField] private UILabel labRewardCount_ = null;

        [SerializeField] private UILabel labMsgMonthly_ = null;

        /// <summary>
        /// Run after a successful claim, once the row has been refreshed.
        /// </summary>
        public DelegateDefault callback_Success_ = null;

        private int index_ = 0;
        public MissionInfo.eType missionType_;
		private GameObject obj_ = null;

		public MissionInfo.eCompleteType completeType_
		{
			get
			{
				if(missionType_ == MissionInfo.eType.DAILYMISSION)
				{
					return GameManager.Instance.UserData.dailyMissionList_[index_].reward_;
				}
				return GameManager.Instance.UserData.challengeList_[index_].reward_;
			}

			set
			{
				if(missionType_ == MissionInfo.eType.DAILYMISSION)
				{
					GameManager.Instance.UserData.dailyMissionList_[index_].reward_ = value;
					return;
				}
				GameManager.Instance.UserData.challengeList_[index_].reward_ = value;
			}
		}

        private int myID_
        {
            get
            {
                if(missionType_ == MissionInfo.eType.DAILYMISSION)
                    return GameManager.Instance.UserData.dailyMissionList_[index_].id_;
                else
                    return GameManager.Instance.UserData.challengeList_[index_].id_;
            }
        }

        public void OnClick_Success()
        {
            // myID_ is read again when the reply arrives, so if the row has been bound to another
            // entry in the meantime, the reply is ignored.
            NetworkManager.Instance.MissionSuccess(myID_, (int)missionType_, (_id) =>
            {
                if(_id == myID_)
                {
                    completeType_ = MissionInfo.eCompleteType.Completion;
                    SetState();

                    if(callback_Success_ != null)
                    {
                        callback_Success_();
                    }
                }
            });
        }

        // 데일리 / 이벤트 미션 타입에 따른 텍스트 겹침 현상이 있어서 별도 분리
        private void SetEventType(eChallangeType _type)
        {
            // Monthly missions get the E badge, and all other daily types get the D badge.
            if (_type == eChallangeType.Monthly)
            {
                labType_.text = "E";
                labType_.color = new Color32(14, 232, 235, 255);
            }
            else
            {
                labType_.text = "D";
                labType_.color = new Color32(171, 234, 2, 255);
            }
        }

        /// <summary>
        /// Event rows show the mission id itself as the badge text.
        /// </summary>
        private void SetEventType(int _index)
        {
            labType_.text = _index.ToString();
			labType_.color = new Color32(173, 173, 173, 255);
        }

        public void SetDailyItem(int _index)
        {
            index_ = _index;
            missionType_ = MissionInfo.eType.DAILYMISSION;

			// Cached on first use; Hide uses the same lazy lookup.
			if(obj_ == null)
			{
				obj_ = gameObject;
			}

			// Valid indices run from 0 to Count - 1. With 5 daily missions, index 5 just hides the
			// row.
			if(index_ >= GameManager.Instance.UserData.dailyMissionList_.Count || index_ < 0)
			{
				obj_.SetActive(false);
				return;
			}

			obj_.SetActive(true);

            MissionInfo info = GameManager.Instance.UserData.dailyMissionList_[index_];
            RV3_DailyChallangeTable table = DataManager.GetRV3_DailyChallangeTable(myID_);
            labTitle_.text = GameManager.GetString(table.DCTitle);
            // Regular missions format the progress quantity and the target count into the text.
            // Monthly missions format only the reward count.
            if (table.DCType != eChallangeType.Monthly)
            {
                labMsg_.text = string.Format(GameManager.GetString(table.DCText), info.qty_, table.DCCount);
            }
            else
            {
                labMsg_.text = string.Format(GameManager.GetString(table.DCText), table.RewardCount1.ToString("0 "));
            }

            slider_.value = info.progress_;
            // progress_ is shown as a whole percent, so 0.456 renders as "46%".
            labSliderValue_.text = string.Format("{0:0%}", slider_.value);

            SetState();
            SetEventType(table.DCType);

			// Item rewards take their icon from the item table; other reward types use the icon
			// name for that type.
			if(table.RewardType1 == eRewardType.Item)
			{
				SetRewardIcon(table.RewardItemID1, table.RewardCount1);
			}
			else
			{
            	SetRewardIcon(table.RewardType1, table.RewardCount1);
			}
        }

        public void SetEventItem(int _index)
        {
            index_ = _index;
            missionType_ = MissionInfo.eType.CHALLENGE;

			if(obj_ == null)
			{
				obj_ = gameObject;
			}
			if(index_ >= GameManager.Instance.UserData.challengeList_.Count || index_ < 0)
			{
				obj_.SetActive(false);
				return;
			}

			obj_.SetActive(true);

            MissionInfo info = GameManager.Instance.UserData.challengeList_[index_];
            RV3_EventChallangeTable table = DataManager.GetRV3_EventChallangeTable(myID_);
            labTitle_.text = GameManager.GetString(table.ECTitle);
            labMsg_.text = string.Format(GameManager.GetString(table.ECText), info.qty_, table.ECCount);
            
            slider_.value = info.progress_;
            labSliderValue_.text = string.Format("{0:0%}", slider_.value);

            SetState();
            SetEventType(myID_);

			if(table.RewardType1 == eRewardType.Item)
			{
				SetRewardIcon(table.RewardItemID1, table.RewardCount1);
			}
			else
			{
            	SetRewardIcon(table.RewardType1, table.RewardCount1);
			}
        }

		/// <summary>
		/// True only in the Success state, which is when the claim button is enabled. Completion
		/// returns false.
		/// </summary>
		public bool GetMissionClear()
		{
			if(completeType_ == MissionInfo.eCompleteType.Success)
			{
				return true;
			}
			return false;
		}

        public void SetState()
        {
            // Completion shows the done marker with the button off, and Success enables the
            // button. Any other state keeps both off.
            if (completeType_ == MissionInfo.eCompleteType.Completion)
            {
                objCompletion_.SetActive(true);
                btnSuccess_.Disable();
            }
            else if (completeType_ == MissionInfo.eCompleteType.Success)
            {
                objCompletion_.SetActive(false);
                btnSuccess_.Enable();
            }
            else
            {
                objCompletion_.SetActive(false);
                btnSuccess_.Disable();
            }
        }

		// 오브젝트를 숨김
		public void Hide()
		{
			if(obj_ == null)
			{
				obj_ = gameObject;
			}
			obj_.SetActive(false);
		}

        private void SetRewardIcon(eRewardType _type, int _count)
        {
            // The count label reads like "X 3" for three.
            labRewardCount_.text = Values.MakeString("X ", _count.ToString());
            iconReward_.spriteName = Revolt3.Constants.GetRewardIconName(_type);
        }
		
		private void SetRewardIcon(int _itemId, int _count)
		{
			labRewardCount_.text = Values.MakeString("X ", _count.ToString());
			RV3_ItemTable table = DataManager.GetRV3_ItemTable(_itemId);
			// An unknown item id clears the icon. Car piece items share the generic piece icon
			// instead of their own sprite.
			if(table == null)
			{
				iconReward_.spriteName = string.Empty;
				return;
			}
			if(table.MaterialType == eMaterialType.Piece)
			{
				iconReward_.spriteName = "icon_piece";
			}
			else
			{
				iconReward_.spriteName = table.MaterialIcon;
			}
		}
    }
}
