/*
 * Works like the OK message box but adds a third label for a sub-message. OnOpen copies the title,
 * message and sub-message from the Value into the labels. Closing passes the stored callback to
 * UIManager.CloseSubUI.
 */
using System.Collections;
using UnityEngine;

namespace UISystem {
	public class uMsgBox_Ok_Sub : SubUIBase {
		public class Value : UIValueBase {
			public string		title_;
			public string		subMsg_;
			public string		msg_;
			public DelegateDefault	onCallBack_			= null;
			/// <summary>
			/// This form leaves the title empty. In both constructors the message comes before the
			/// sub-message.
			/// </summary>
			public Value(string _msg, string _subMsg, DelegateDefault _onCallBack = null) {
				onCallBack_		= _onCallBack;
				title_			= string.Empty;
				subMsg_			= _subMsg;
				msg_			= _msg;
			}
			public Value(string _title, string _msg, string _subMsg, DelegateDefault _onCallBack = null) {
				onCallBack_		= _onCallBack;
				title_			= _title;
				msg_			= _msg;
				subMsg_			= _subMsg;
			}
		}

		// UI element
		[SerializeField]
		private UILabel labTitle_;
		[SerializeField]
		private UILabel labMsg_;
		[SerializeField]
		private UILabel labSubMsg_;

		private Value myValue_;
		
		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_MSGBOX_OK_SUB;
		}
		
		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			myValue_				= (Value) _value;

			labTitle_.text			= myValue_.title_;
			labMsg_.text			= myValue_.msg_;
			labSubMsg_.text			= myValue_.subMsg_;

			return base.OnOpen(_value);
		}
		
		///////////////////////////////////////////////////////////////

		// 확인버튼 눌렀을 때
		public void OnClick_Ok() {
			OnBtnClose();
		}

		// 닫기
		public override void OnBtnClose() {
			// Falls back to the base close when the popup was never opened with a Value.
			if (myValue_ != null) {
				UIManager.Instance.CloseSubUI(myValue_.onCallBack_);
			} else {
				base.OnBtnClose();
			}
		}
		
	}
}
