/*
 * Sets up the options panel each time Init runs. It stacks the scroll and arrow panels just above
 * the parent panel and applies the audio settings. It shows the saved language's name and disables
 * the language button during a stage. It also wires two bar toggles: the race item camera choice
 * is written to PlayerPrefs as 1 or 0, and the notification choice is passed to GCM. Each toggle
 * gets its callback before its initial value is set from stored state. OnDestroy calls Release,
 * which drops the UI references.
 */
#define NO_DEBUG
using UnityEngine;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem.Option
{
	public class uOptionMenu : MonoBehaviour
	{
		[SerializeField]
		private UIPanel panelScroll_;
		[SerializeField]
		private UIPanel panelArrow_;
		[SerializeField]
		private UIScrollBar scrollBar_;

		[SerializeField]
		private uAudioSet audioSet_;

		[SerializeField]
		private UnityEngine.Transform	traLanguageMenu_;
		[SerializeField]
		private UILabel					labBtnLanguage_;
		[SerializeField]
		private Btn_NGUIEvent_ScrollView btnLanguage_;

		[SerializeField]
		private UnityEngine.Transform	traSettingMenu_;
		[SerializeField]
		private uBarToggle				btnItemCamera_;
		[SerializeField]
		private uBarToggle				btnNotify_;

		public void	Init()
		{
			//основной слой меню
			int	depth = GetComponentInParent<UIPanel>().depth;

			// The scroll panel sits one step above the parent and the arrows two steps above, so
			// the arrows draw over the scrolled content.
			panelScroll_.depth = depth + 1;
			panelArrow_.depth = depth + 2;

			//음향
			audioSet_.Set();

			//Language
			SystemLanguage	language = (SystemLanguage)UnityEngine.PlayerPrefs.GetInt(Revolt3.Constants.PlayerPrefs.MyLanguage,
				(int)SystemLanguage.English);
			// With no saved value, English is used; the table is looked up by the SystemLanguage
			// number.
			labBtnLanguage_.text = MyData.Data.DataManager.GetRV3_LanguageTable((int)language).LanguageName;

			scrollBar_.value = 0.0f;

			//스테이지 진행 중이면 언어 변경 불가
			if (UIManager.Instance.GetCurMainUIType() == eMainUI.MU_STAGE)
			{
				btnLanguage_.Disable();
			}

			/////////////////////
			//레이스 페이지에 보이는 아이템을 차량으로만 보기
			btnItemCamera_.Init(new DelegateBool(this.SetRaceItemCamera));

			/////////////////////
			//푸쉬 알람
			btnNotify_.Init(new DelegateBool(this.SetNotify));

			// A missing key reads as 1, so the item camera option starts on until the player turns
			// it off.
			btnItemCamera_.Set(UnityEngine.PlayerPrefs.GetInt(Revolt3.Constants.PlayerPrefs.RaceItemCamera, 1) == 1 ? true : false, false);
			btnNotify_.Set(GCM.GetNotificationsEnabled() == true ? true : false, false);
		}

		private void SetRaceItemCamera(bool _on)
		{
			// Stores 1 or 0, the same encoding Init reads back.
			if (_on)
			{
				UnityEngine.PlayerPrefs.SetInt(Revolt3.Constants.PlayerPrefs.RaceItemCamera, 1);
			}
			else
			{
				UnityEngine.PlayerPrefs.SetInt(Revolt3.Constants.PlayerPrefs.RaceItemCamera, 0);
			}
		}
		private void SetNotify(bool _on)
		{
			GCM.SetNotificationsEnabled(_on);
		}

		public void OnClick_Language()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SELECT_LANGUAGE);
		}

		public void Release()
		{
			//ui reference
			panelScroll_ = null;
			panelArrow_ = null;
			scrollBar_ = null;

			audioSet_ = null;			
			labBtnLanguage_ = null;
			btnItemCamera_ = null;
			btnNotify_ = null;
		}

		/// <summary>
		/// Unity calls this when the object is destroyed, so the serialized references are cleared
		/// without an explicit Release call.
		/// </summary>
		void OnDestroy()
		{
			Release();
		}
	}
}
