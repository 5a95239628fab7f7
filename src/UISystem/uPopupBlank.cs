/*
 * An empty popup that leaves its parent UI visible and cannot be dismissed with Escape; opening
 * and closing just defer to the base class.
 */
using System.Collections;
using UnityEngine;

namespace UISystem {
	public class uPopupBlank : SubUIBase {
		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_BLANK;
		}

		public override IEnumerator OnOpen(UIValueBase _value) {
			return base.OnOpen(_value);
		}

		public override bool IsHideParentUI() {
			return false;
		}

		public override IEnumerator OnClose() {
			return base.OnClose();
		}

		public override void OnKeyEscape() {
			// 닫지 못하도록 막는다!
		}
	}
}
