/*
 * Announces a VIP level change by formatting the old and new levels with the same VipLv string.
 * Its button opens the VIP popup.
 */
using System.Collections;
using UnityEngine;
using Revolt3;

namespace UISystem {
	public class uMsgBox_VipLevelUp : SubUIBase {
		public class Value : UIValueBase {
			public int oldLv_;
			public int newLv_;
			public Value(int _oldLv, int _newLv) {
				oldLv_ = _oldLv;
				newLv_ = _newLv;
			}
		}

		[SerializeField]
		private UILabel labOldLv_;
		[SerializeField]
		private UILabel labNewLv_;

		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_MSGBOX_VIP_LEVELUP;
		}

		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			Value value			= (Value)_value;
			labOldLv_.text		= string.Format(Constants.STR.VipLv, value.oldLv_);
			labNewLv_.text		= string.Format(Constants.STR.VipLv,value.newLv_);
			return base.OnOpen(_value);
		}

		//확인 버튼 눌렀을때
		public void OnClick_OpenVip() {
			// The VIP popup opens with no value, and this box is not closed first.
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_VIP, null);
		}

	}
}
