/*
 * Shows a title and a message with one OK button, taking both texts and an optional callback from
 * a Value. OnOpen also closes all waiting indicators and any race result effect. Half a second
 * later it sets the texts again. Closing hands the stored callback to UIManager.CloseSubUI.
 */
using System.Collections;
using Revolt3;
using UnityEngine;

namespace UISystem {
	public class uMsgBox_Ok : SubUIBase {
		public class Value : UIValueBase {
			public string		title_;
			public string		msg_;
			public DelegateDefault	onCallBack_		= null;
			/// <summary>
			/// In this single-text form the title is left empty.
			/// </summary>
			public Value(string _msg, DelegateDefault _onCallBack = null) {
				onCallBack_		= _onCallBack;
				title_			= string.Empty;
				msg_			= _msg;
			}
			public Value(string _title, string _msg, DelegateDefault _onCallBack = null) {
				onCallBack_		= _onCallBack;
				title_			= _title;
				msg_			= _msg;
			}
		}

		// UI element
		[SerializeField]
		private UILabel labTitle_;
		[SerializeField]
		private UILabel labMsg_;
		[SerializeField]
		private UILabel labOk_;
		
		private Value myValue_;

		void OnDestroy() {
			StopCoroutine(ResetText());
		}

		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_MSGBOX_OK;
		}
		
		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			myValue_				= (Value) _value;
			labTitle_.text			= myValue_.title_;
			labMsg_.text			= myValue_.msg_;

			uWaiting.CloseAll();

			if (uRaceRsult_Success_Failed.Instance != null) {
				uRaceRsult_Success_Failed.Instance.EffectClose();
			}

			CoroutineMgr.StartCoroutine(ResetText());

			return base.OnOpen(_value);
		}

		private IEnumerator ResetText()

		{
			// After 0.5 seconds the labels are set again from myValue_, and the OK label's
			// ResetText is called.
			yield return new WaitForSeconds(0.5f);

			labTitle_.text = myValue_.title_;
			labMsg_.text = myValue_.msg_;
			
			labOk_.ResetText();
		}

		///////////////////////////////////////////////////////////////

		// 확인버튼 눌렀을 때
		public void OnClick_Ok() {
			OnBtnClose();
		}

		// 닫기
		public override void OnBtnClose() {
			// myValue_ is null only if OnOpen never ran, and in that case the base close is used.
			if (myValue_ != null) {
				UIManager.Instance.CloseSubUI(myValue_.onCallBack_);
			} else {
				base.OnBtnClose();
			}
		}
		
	}
}
