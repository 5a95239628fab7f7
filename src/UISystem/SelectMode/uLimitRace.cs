/*
 * Limit race mode button. It opens once the user's level reaches the mode's open level, then
 * counts down to the next midnight and rearms itself each time the timer finishes.
 */
using System;
using UnityEngine;
using Revolt3;
using Revolt3.User;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem.SelectMode
{
	public class uLimitRace : MonoBehaviour
	{
		[SerializeField]
		private UnityEngine.GameObject	objOn_;	//열린 상태
		[SerializeField]
		private UnityEngine.GameObject	objOff_;	//닫힌 상태
		[SerializeField]
		private Revolt3.UI.uTimer	timer_;
		[SerializeField]
		private UILabel	openCondition;

		private Data					userData_;

		public void Init()
		{
			userData_ = GameManager.Instance.UserData;
			// Starts closed. Below the open level it stays closed and shows the required level if
			// a label is set.
			SetActive(false);
			RV3_ModeTable	table = DataManager.GetRV3_ModeTable((int)eModeType.LimitRace);
			if (userData_.Level >= table.ModeOpenLevel)
			{
				SetInfo();
				// Setting SetInfo as the finish callback restarts the countdown for the following
				// day.
				timer_.onFinished = SetInfo;
			}
			else
			{
				if(openCondition)
					openCondition.text = string.Format(STR.OpenConditionLevel, table.ModeOpenLevel);
			}
		}
		//타이머에 들어갈 시간 셋팅
		void SetInfo()
		{

			SetActive(true);

			//다음 날짜
			DateTime nowTime = DateClass.Now;

			//다음 날 셋팅, 다음날 자정(00:00:00) 시간을 알아낸다
			DateTime nextDT = nowTime.AddDays(1);
			// Takes midnight of the day after now. At 21:30:00 the end is 00:00:00 next day,
			// giving 9000 seconds.
			nextDT = new DateTime(nextDT.Year, nextDT.Month, nextDT.Day, 0, 0, 0);

			//다음 날까지 남은 시간
			TimeSpan newSpan = nextDT - nowTime;
			float	timeSpan = (float)newSpan.TotalSeconds;

			timer_.SetEndTime(timeSpan);
		}


		public void OnClick_Mode()
		{
			// objOn_ being active is the open state; a closed mode shows a not-open message.
			if(objOn_.activeSelf)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_RACE_SELECT);
			}
			else
			{
				UIManager.OpenPopup(STR.Info, STR.Msg_NotOpenLimit);
			}

		}

		public void SetActive(bool _active)
		{
			if(_active)
			{
				objOn_.SetActive(true);
				objOff_.SetActive(false);
			}
			else
			{
				objOn_.SetActive(false);
				objOff_.SetActive(true);
			}
		}
	}
}
