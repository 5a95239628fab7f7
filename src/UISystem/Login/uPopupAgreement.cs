/*
 * Opens the agreement view as a popup that hides its parent UI, and passes the Value flag to the
 * embedded uAgreement's view mode.
 */
using System.Collections;
using UnityEngine;

namespace UISystem.Login {
	public class uPopupAgreement : SubUIBase {
		public class Value : UIValueBase {
			public bool		viewMode_;
			public Value(bool _viewMode) {
				viewMode_	= _viewMode;
			}
		}

		[SerializeField]
		private uAgreement agreement_;
		
		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_AGREEMENT;
		}

		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			Value value				= (Value)_value;
			// CorSet runs on CoroutineMgr and is not awaited, so SetViewMode may run before that
			// coroutine finishes.
			CoroutineMgr.StartCoroutine(agreement_.CorSet());
			agreement_.SetViewMode(value.viewMode_);
			return base.OnOpen(_value);
		}

		public override void OnKeyEscape() {
			// In the lobby, Escape just closes the popup; anywhere else it acts as the agreement's
			// cancel button.
			if (UIManager.Instance.GetCurMainUIType() == eMainUI.MU_LOBBY) {
				OnBtnClose();
			} else {
				agreement_.OnClick_Cancel();
			}
		}

		public override bool IsHideParentUI() {
			return true;
		}
	}
}
