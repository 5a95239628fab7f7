/*
 * Asks the player to confirm switching the selected car to one they own, identified by a car joint
 * ID in the Value. OnOpen looks that car up, shows the current and new cars side by side, and
 * fills the message with the new car's body name. Confirming sends a car select request, and all
 * follow-up happens in the request's callback.
 */
using System.Collections;
using MyData;
using MyData.Data;
using Revolt3;
using Revolt3.Car;
using Revolt3.UI;
using UISystem.Cargo;
using UnityEngine;

namespace UISystem {
	public class uPopupCargo_Change : SubUIBase {
		public class Value : UIValueBase {
			public int		changeCarJoint_;
			public Value(int _changeCarJoint) {
				changeCarJoint_			= _changeCarJoint;
			}
		}

		// UI element
		[SerializeField]
		private uCarChangeItem itemOld_;
		[SerializeField]
		private uCarChangeItem itemNew_;
		[SerializeField]
		private UILabel labMsg_;
		
		private Value		myValue_;
		private CarTableData newCarTable_;

		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_CARGO_CHANGE;
		}

		
		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			myValue_				= (Value)_value;
			newCarTable_			= GameManager.Instance.UserData.GetHaveCarTable(myValue_.changeCarJoint_);

			itemOld_.Set(GameManager.Instance.UserData.SelectedCarTableData);
			itemNew_.Set(GameManager.Instance.UserData.SelectedCarTableData, newCarTable_);
			labMsg_.text = string.Format(Constants.STR.CarChange, GameManager.GetString(newCarTable_.BodyTable.CarBodyName));

			return base.OnOpen(_value);
		}

		// 확인 버튼 눌렀을 때
		public void OnClick_Confirm() {
			NetworkManager.Instance.CarSelect(newCarTable_.CarJointID, _change => {
				// If the server reports no change or UIMainCar.Ins is null, nothing happens and
				// the popup stays open.
				if (_change && UIMainCar.Ins != null) {
					GameManager.Instance.UserData.SelectedMyCarJoint = myValue_.changeCarJoint_;
					
					// When the previous sub UI is the cargo popup, CloseSubUI is given 2;
					// otherwise only this popup's normal close runs.
					if (UIManager.Instance.GetPrevSubUIType() == eSubUI.SU_POPUP_CARGO)
						UIManager.Instance.CloseSubUI(2);
					else
						OnBtnClose();
					
					UIMainCar.Ins.ChangeCar();
				}
			});
			
		}

		// 취소버튼 눌렀을 때
		public void OnClick_Cancle() {
			OnBtnClose();
		}
	}
}
