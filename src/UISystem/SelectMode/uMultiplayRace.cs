/*
 * Multiplayer mode button. A negative open level hides it entirely, and a level below the open
 * level keeps it closed. Otherwise it opens with a countdown to season end that restarts when the
 * timer finishes. Clicks wait until sub UI is unlocked, then open the multiplayer popup only when
 * the server is connected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Revolt3;
using Revolt3.User;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem.SelectMode
{

	public class uMultiplayRace : MonoBehaviour
	{
		[SerializeField]
		private UnityEngine.GameObject	objOn_;	//열린 상태
		[SerializeField]
		private UnityEngine.GameObject	objOff_;	//닫힌 상태
		[SerializeField]
		private Revolt3.UI.uTimer	timer_;
		[SerializeField]
		private UILabel		openCondition;

		private Data					userData_;

		public void Init()
		{
			userData_ = GameManager.Instance.UserData;
			SetActive(false);
			RV3_ModeTable	table = DataManager.GetRV3_ModeTable((int)eModeType.Multi);
			// A negative open level turns the mode off, so the label and timer are never set.
			if (table.ModeOpenLevel < 0)
			{
				gameObject.SetActive(false);
				return;
			}
			if(userData_.Level >= table.ModeOpenLevel)
			{
				SetInfo();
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
			timer_.SetEndTime(DateClass.GetSecUntilSeasonsEnd());
		}

		public void SetActive(bool _active)
		{
			if (_active)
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

		public void OnClick_Mode()
		{
			if (UIManager.Instance.IsSubUILock)
			{
				// While sub UI is locked the click is deferred. The coroutine polls every fixed
				// update and runs on this component, so disabling the object drops the pending
				// click.
				StartCoroutine(SetClickMode_Async());
			}
			else
			{
				SetClickMode();
			}
		}

		System.Collections.IEnumerator SetClickMode_Async()
		{
			while (UIManager.Instance.IsSubUILock)
			{
				yield return new WaitForFixedUpdate();
			}
			SetClickMode();
		}
		private void SetClickMode()
		{
			if (objOn_.activeSelf)
			{
				if (!NetworkManager.Instance.connectServer_)
				{
					uMsgBox_Ok.Value value = new uMsgBox_Ok.Value("Not Connect Server");
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
				}
				else
				{
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_MULTI);
				}
			}
			else
			{
				UIManager.OpenPopup(STR.Info, STR.Msg_NotOpenMulti);
			}
		}
	}
}
