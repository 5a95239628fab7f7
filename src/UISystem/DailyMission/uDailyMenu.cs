/*
 * Binds a list of challenge item widgets to the user's daily missions, skipping EVENT-type
 * entries, and counts how many are cleared so one "accept all" button can claim them. Set must run
 * first, because SetAllComplete, SetDailyRewardCount and the success callback it installs all read
 * item_. Each bound item gets SetDailyRewardCount as its success callback, and that method writes
 * the cleared count into newDailyCount_. OnClick_AcceptAll checks that count, sends a single claim
 * request, then resets the count and marks the cleared daily items complete.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using Revolt3.UI;
using static Revolt3.User.Data;

namespace UISystem.DailyMission
{
	public class uDailyMenu : MonoBehaviour
	{
		[SerializeField] private GameObject objBtnAll_ = null;
		[SerializeField] private Revolt3.UI.uTimer TodayEndTime_ = null;
		
		private List<uChallengeItem> item_ = null;
		
		#region MonoBehaviour 맴버함수
		
		void Start()
		{
			// 오늘의 자정까지 타이머를 설정한다.
			if (TodayEndTime_ != null)
			{
				TodayEndTime_.SetEndTime(DateClass.GetSecUntilTodaysEnd());
			}
			
			objBtnAll_.SetActive(true);
		}

		#endregion // MonoBehaviour 맴버함수		
		
		#region 데일리 미션
		public void Set(List<uChallengeItem> _item)
		{
			item_ = _item;
						
			int index = 0;
			// Two cursors run here: i walks the widgets and index walks dailyMissionList_. An
			// EVENT mission advances index and undoes the loop's ++i, so the same widget is tried
			// again with the next mission. For example, with missions [daily, event, daily] and
			// three widgets, widget 0 gets mission 0, mission 1 is skipped, widget 1 gets mission
			// 2, and widget 2 is hidden because index has reached 3.
			for (int i=0; i<item_.Count; ++i)
			{
				if (index < Revolt3.GameManager.Instance.UserData.dailyMissionList_.Count)
				{
					MyData.Data.RV3_DailyChallangeTable uiMissionTable = MyData.Data.DataManager.GetRV3_DailyChallangeTable(Revolt3.GameManager.Instance.UserData.dailyMissionList_[index].id_);
					if (uiMissionTable.DCType == MyData.Data.eChallangeType.EVENT)
					{
						++index;
						--i;
					}
					else
					{
						item_[i].SetDailyItem(index++);
						item_[i].callback_Success_ = SetDailyRewardCount;
					}
				}
				else
				{
					item_[i].Hide();
				}
			}
		}
		
		public void SetAllComplete()
		{
			for (int i=0; i<item_.Count; ++i)
			{
				// The loop stops at the first non-DAILY item, so daily items must come first in
				// item_.
				if (item_[i].missionType_ != MissionInfo.eType.DAILY)
					break;
				
				if (item_[i].GetMissionClear())
				{
					item_[i].completeType_ = MissionInfo.eCompleteType.Completion;
					item_[i].SetState();
				}
			}
		}
		
		public void SetDailyRewardCount()
		{
			int count = 0;
			for (int i=0; i<item_.Count; ++i)
			{
				if (item_[i].GetMissionClear())
					++count;
			}
			
			// The count overwrites rather than adds, so repeated calls give the same value.
			Revolt3.GameManager.Instance.UserData.newDailyCount_ = count;
		}
		
		public void OnClick_AcceptAll()
		{
			// A count below 1 means nothing can be claimed, so no request is sent.
			if (Revolt3.GameManager.Instance.UserData.newDailyCount_ < 1)
				return;

			Revolt3.NetworkManager.Instance.MissionSuccess_All((int)Revolt3.User.Data.MissionInfo.eType.DAILY, (int _count) =>
			{
				// 일일 미션 '모두 받기' 갯수를 초기화한다.
				Revolt3.GameManager.Instance.UserData.newDailyCount_ = 0;

				// 데이터에서 값을 변경했다면 메뉴에 존재하는 완료된 미션도 표시되게 한다.
				SetAllComplete();
			});
		}		
		#endregion
	}
}
