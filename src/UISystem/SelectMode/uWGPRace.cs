/*
 * World GP mode button. It opens once the user's level reaches the open level, counts down to
 * season end and restarts the countdown when the timer finishes. When open, a click opens the rank
 * select popup.
 */
using UnityEngine;
using Revolt3;
using Revolt3.User;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem.SelectMode
{
	public class uWGPRace : MonoBehaviour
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

		/// <summary>
		/// When true, the mode opens regardless of the user's level.
		/// </summary>
		private bool TEST_UNLOCK_WGP = false;


		public void Init()
		{
			userData_ = GameManager.Instance.UserData;
			SetActive(false);
			RV3_ModeTable	table = DataManager.GetRV3_ModeTable((int)eModeType.WGP);
			if (userData_.Level >= table.ModeOpenLevel || TEST_UNLOCK_WGP)			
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

		
		public void OnClick_Mode()
		{
			if(objOn_.activeSelf)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SELECT_WGP_RANK);
			}
			else
			{
				UIManager.OpenPopup(STR.Info, STR.Msg_NotOpenGP);
			}
		}

		/// <summary>
		/// On success the JSON response fills the GP manager's WGP info before the WGP mode popup
		/// opens; any other result shows the error popup for that result.
		/// </summary>
		void ReceiveWGPInfo(NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
		{
			if (_err == NetworkManager.HttpResult.Success)
			{
				Revolt3.Mode.GPMgr.Instance.WGPInfo_.FromJsonObject(_json);

				OpenSubUI();
			}
			else
			{
				UIManager.OpenErrorPopup(_err);
			}
		}

		void OpenSubUI()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_WGP);
		}

		/// <summary>
		/// Only the on and off objects switch; this component's own object stays active in both
		/// states.
		/// </summary>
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

		void Update()
		{
		}
	}
}
