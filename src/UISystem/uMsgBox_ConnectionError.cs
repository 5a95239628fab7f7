/*
 * Shows a connection error message whose OK button calls CloseSubUI with 2 instead of using the
 * default close.
 */
using System.Collections;
using UnityEngine;

namespace UISystem {
	public class uMsgBox_ConnectionError : SubUIBase {
		public override eSubUI GetUIType() {
			return eSubUI.SU_MSGBOX_CONNECTION_ERROR;
		}

		public override IEnumerator OnOpen(UIValueBase _value) {
			return base.OnOpen(_value);
		}

		public void OnClick_Ok() {
			UIManager.Instance.CloseSubUI(2);
		}
	}
}
