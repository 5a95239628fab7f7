/*
 * A two-button confirmation box: Yes and No clicks record the choice in onClickYes_, then both go
 * through one close path. With the Normal close type, the matching Yes or No callback is handed to
 * UIManager.CloseSubUI. The CloseMulti and AllCloseMulti types ignore the callbacks. Instead they
 * route through MultiMgr or close sub UIs, depending on the multiplayer mode. The Value wraps the
 * title and message in color tags.
 */
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using Revolt3.Mode;
using UnityEngine;

namespace UISystem {
	public class uMsgBox_YesNo : SubUIBase {
		/// <summary>
		/// Chooses which close path OnBtnClose takes; Normal is the default.
		/// </summary>
		public enum eCloseType
		{
			Normal,
			CloseMulti,
			AllCloseMulti
		}
		public class Value : UIValueBase {
			public string			title_;
			public string		msg_;
			public eCautionButtonType	buttonType_;
			public DelegateDefault	onYesButton_		= null;
			public DelegateDefault	onNoButton_			= null;
			public eCloseType CloseType = eCloseType.Normal;

			private readonly string msgForm_ = "[A7A4A4FF]{0}";
			private readonly string titleMsgForm = "[D0CBCBFF]{0}";

			/// <summary>
			/// This form sets no message, so msg_ stays null and the message label is given null.
			/// </summary>
			public Value(string _title, eCautionButtonType _buttonType, DelegateDefault _onYesButton, DelegateDefault _onNoButton = null) {
				buttonType_		= _buttonType;
				onYesButton_	= _onYesButton;
				onNoButton_		= _onNoButton;
				title_ = string.Format(titleMsgForm, _title);
			}

			/// <summary>
			/// This is the only constructor that sets CloseType. Its callbacks are null because the
			/// multi close paths never read them.
			/// </summary>
			public Value(string _title,  string _msg, eCautionButtonType _buttonType, eCloseType _CloseType)
			{
				this.buttonType_ = _buttonType;
				this.onYesButton_ = null;
				this.onNoButton_ = null;
				this.CloseType = _CloseType;
				this.title_ = string.Format(titleMsgForm, _title);
				this.msg_ = string.Format(msgForm_, _msg);

			}

			public Value(string _title, string _msg, eCautionButtonType _buttonType, DelegateDefault _onYesButton, DelegateDefault _onNoButton = null) {
				buttonType_		= _buttonType;
				onYesButton_	= _onYesButton;
				onNoButton_		= _onNoButton;
				title_			= string.Format(titleMsgForm, _title);
				msg_			= string.Format(msgForm_, _msg);
			}

			/// <summary>
			/// Wraps the new message in the same color tag. It reaches the label only if called
			/// before OnOpen, since OnOpen copies msg_ once.
			/// </summary>
			public void SetMsg(string _msg) {
				msg_			= string.Format(msgForm_, _msg);
			}
		}

		// UI element
		[SerializeField]
		private UILabel labTitle_;
		[SerializeField]
		private UILabel labMsg_;
		[SerializeField]
		private UILabel labYes_;
		[SerializeField]
		private UILabel labNo_;

		private Value myValue_;
		private bool  onClickYes_;

		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_MSGBOX_YESNO;
		}
		
		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			myValue_				= (Value) _value;
			// Reset so that a reused instance does not act on an earlier Yes click.
			onClickYes_				= false;


			labTitle_.text			= myValue_.title_;
			labMsg_.text			= myValue_.msg_;
			
			// For any other button type, the Yes and No labels keep their existing text.
			if (myValue_.buttonType_ == eCautionButtonType.YES_NO) {
				labYes_.text		= Constants.STR.YES;
				labNo_.text			= Constants.STR.NO;
			} else if (myValue_.buttonType_ == eCautionButtonType.CONFIRM_CANCLE) {
				labYes_.text		= Constants.STR.Confirm;
				labNo_.text			= Constants.STR.Cancel;
			}
			
			return base.OnOpen(_value);
		}
		
		///////////////////////////////////////////////////////////////

		// 확인버튼 눌렀을 때
		public void OnClick_Yes() {
			onClickYes_				= true;
			OnBtnClose();
		}

		// 취소버튼 눌렀을 때
		public void OnClick_No() {
			OnBtnClose();
		}

		// 닫기버튼 눌렀을 떄
		public override void OnBtnClose() {
			if (myValue_.CloseType == eCloseType.CloseMulti)
			{
				CallBackMultiBtnClose();
				return;
			}
			if (myValue_.CloseType == eCloseType.AllCloseMulti)
			{
				CallBackMultiBtnCloseAll();
				return;
			}

			if (onClickYes_) {
				UIManager.Instance.CloseSubUI(myValue_.onYesButton_);
			} else {
				UIManager.Instance.CloseSubUI(myValue_.onNoButton_);
			}
		}

		public void CallBackMultiBtnClose()
		{
			if (onClickYes_)
			{
				// Outside rank race, Yes moves to the mode's multiplayer UI; in rank race it
				// passes 2 to CloseSubUI. No calls CloseSubUI with no arguments.
				if (MultiMgr.Instance.ModeType != MultiMgr.eMODETYPE.RankRace)
				{
					MultiMgr.Instance.MoveModeMultiUI();
				}
				else
				{
					UIManager.Instance.CloseSubUI(2);
				}
			}
			else
			{
				UIManager.Instance.CloseSubUI();
			}
		}

		public void CallBackMultiBtnCloseAll()
		{
			if (onClickYes_)
			{
				// Same split as above, but outside rank race Yes goes to the lobby, and in rank
				// race it closes all sub UIs.
				if (MultiMgr.Instance.ModeType != MultiMgr.eMODETYPE.RankRace)
				{
					MultiMgr.Instance.MoveLobbyUI();
				}
				else
				{
					UIManager.Instance.CloseSubUIAll();
				}
			}
			else
			{
				UIManager.Instance.CloseSubUI();
			}
		}
		
	}
}
