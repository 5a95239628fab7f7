/*
 * Drives the event popup's challenge list in the same way as the daily menu, but uses
 * challengeList_ and the CHALLENGE type. Widgets map one-to-one by position, with no skipping.
 * SetDailyRewardCount stores the cleared total in newChallengeCount_, which gates
 * OnClick_AcceptAll. After a successful claim-all, the tutorial guide is moved to the close button
 * if the tutorial is at its CLOSE_MISSION step.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using Revolt3.UI;
using static Revolt3.User.Data;

namespace UISystem.DailyMission
{
	public class uEventMenu : MonoBehaviour
	{
		[SerializeField] public GameObject objBtnAll_ = null;

		private List<uChallengeItem> item_ = null;

		#region MonoBehaviour 맴버함수
		
		void Start()
		{
			objBtnAll_.SetActive(true);
		}

		#endregion // MonoBehaviour 맴버함수

		#region 이벤트 팝업
		public void Set(List<uChallengeItem> _item)
		{
			item_ = _item;
						
			for (int i=0; i<item_.Count; ++i)
			{
				// Widget i shows challenge i. For example, 5 widgets and 3 challenges leave
				// widgets 3 and 4 hidden.
				if (i < Revolt3.GameManager.Instance.UserData.challengeList_.Count)
				{
					item_[i].SetEventItem(i);
					item_[i].callback_Success_ = SetDailyRewardCount;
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
				// Stops at the first non-CHALLENGE item, so challenge items must lead the list.
				if (item_[i].missionType_ != MissionInfo.eType.CHALLENGE)
					break;
				
				if (item_[i].GetMissionClear())
				{
					item_[i].completeType_ = MissionInfo.eCompleteType.Completion;
					item_[i].SetState();
				}
			}
		}		

		/**
			챌린지 미션이 몇 개 완료되었는가를 갱신한다. 
		*/
		public void SetDailyRewardCount()
		{
			int count = 0;
			for (int i=0; i<item_.Count; ++i)
			{
				if (item_[i].GetMissionClear())
					++count;
			}
			
			Revolt3.GameManager.Instance.UserData.newChallengeCount_ = count;
		}		
		
		/**
			'모두 받기' UI 클릭 이벤트
		
			단 해당하는 챌린지 미션이 없다면 반응하지 않는다.(서버에 보내지 않는다)
		*/
		public void OnClick_AcceptAll()
		{
			if (Revolt3.GameManager.Instance.UserData.newChallengeCount_ < 1)
				return;

			Revolt3.NetworkManager.Instance.MissionSuccess_All((int)Revolt3.User.Data.MissionInfo.eType.CHALLENGE, (int _count) =>
			{
				// 챌린지 미션 '모두 받기' 갯수를 초기화한다.
				Revolt3.GameManager.Instance.UserData.newChallengeCount_ = 0;

				// 데이터에서 값을 변경했다면 메뉴에 존재하는 완료된 미션도 표시되게 한다.
				SetAllComplete();
				
        		// The close button is looked up by name as "Button_X" under this menu's parent
        		// transform.
        		if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.CLOSE_MISSION)
        		{
					Revolt3.Library.Singleton<uTutorialMgr>.Instance.SetGuide(transform.parent.Find("Button_X"), 
																			  uTutorialBlockTouch.eAnchor.LEFT, 
																			  uTutorialBlockTouch.eCoordinateType.CENTER);
				}
			});
		}		
		
		#endregion		

	}
}
