/*
 * Shows the info popup for one car's cargo pieces and, based on ownership and inventory counts,
 * offers either a class-up or a new-car unlock. OnOpen stores the car table, subscribes Init to
 * inventory-material changes and runs it once, so the popup redraws whenever materials change;
 * OnClose removes that subscription. Init fills the material list, then picks the class-up or
 * new-car branch, and passes the class-up result to the piece display. The click handlers send
 * requests through NetworkManager and open the follow-up effect or scenario UI from the callbacks.
 */
using UnityEngine;

namespace UISystem
{
	public class uPopupCargo_Info : SubUIBase
	{
		#region Member Variables

		#region SerializeField
		[SerializeField]
		private Cargo.uPieceInfo pieceInfo_;
		[SerializeField]
		private Inventory.uFindMaterialList materialList_;

		[SerializeField]
		private GameObject objBtnClassUp_;
		[SerializeField]
		private uWidgetWithLabel wwlPrice_;
		[SerializeField]
		private UILabel labMsg_;
		#endregion SerializeField

		/// <summary>
		/// Set in OnOpen before Init runs; Init and both click handlers read the car table through
		/// it.
		/// </summary>
		private Value myValue_;
		#endregion Member Variables

		public class Value : UIValueBase
		{
			/// <summary>
			/// Car data whose BodyTable supplies the kit item ID, required kit count and end grade
			/// used by the popup.
			/// </summary>
			public Revolt3.Car.CarTableData carTable_;

			public Value(Revolt3.Car.CarTableData _table)
			{
				carTable_ = _table;
			}
		}

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_CARGO_INFO;
		}

		/// <summary>
		/// Not an iterator, so the subscription and the first Init run as soon as OnOpen is called,
		/// before the caller steps through the base enumerator.
		/// </summary>
		public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
		{
			Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials += Init;
			myValue_ = (Value)_value;

			Init();

			return base.OnOpen(_value);
		}

		public override System.Collections.IEnumerator OnClose()
		{
			Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials -= Init;

			return base.OnClose();
		}

		public override bool IsHideParentUI() { return true; }

		#region Member Function

		/// <summary>
		/// Also the handler for inventory-material changes, so it must be callable again at any
		/// time while the popup is open.
		/// </summary>
		private void Init()
		{
			MyData.Data.RV3_ItemTable itemTable	= MyData.Data.DataManager.GetRV3_ItemTable(myValue_.carTable_.BodyTable.CarKitID);
			materialList_.Set(itemTable);

			Debug.Log(string.Concat("Joint : ", myValue_.carTable_.CarJointID, ", PieceItem : ", itemTable.ID, "\nSTEP ID : ", myValue_.carTable_.OperationLV, ", ", myValue_.carTable_.ControlLV, ", ", myValue_.carTable_.TireLV));

			// Stays false on the new-car branch; it is true only when the car is owned, below its
			// end grade and enough kit items are held.
			bool isValue = false;
			if(Revolt3.GameManager.Instance.UserData.CheckHaveCar(myValue_.carTable_.CarJointID))
				isValue = SetBtn_ClassUp();
			else
				SetBtn_NewCar();

			pieceInfo_.Set(myValue_.carTable_, isValue);
		}

		/// <summary>
		/// Returns whether class-up is possible now and sets the button, price and message to
		/// match.
		/// </summary>
		private bool SetBtn_ClassUp()
		{
			int upLevel = Revolt3.GameManager.Instance.UserData.GetUpgradeLevel(myValue_.carTable_, true);
			// At or past the end grade there is nothing to upgrade, so both the button and the
			// hint message are hidden.
			if (upLevel >= myValue_.carTable_.BodyTable.BodyEndGrade)
			{
				objBtnClassUp_.gameObject.SetActive(false);
				labMsg_.cachedGameObject.SetActive(false);
				return false;
			}

			objBtnClassUp_.gameObject.SetActive(true);
			MyData.Data.RV3_CarUpgradeTable upTable = MyData.Data.DataManager.GetRV3_CarUpgradeTable(myValue_.carTable_.UpgradeLV);
			int myCount = Revolt3.GameManager.Instance.UserData.GetInvenCount(myValue_.carTable_.BodyTable.CarKitID);

			// The "#,0" format adds group separators, e.g. a cost of 12500 is shown as "12,500".
			wwlPrice_.text_ = upTable.CarUpgradeCostValue.ToString("#,0");
			labMsg_.text = Revolt3.Constants.STR.CarInfo_Upgrade_OpenMsg;

			// For example, holding 30 kit items against a required 40 gives false, which hides the
			// button and price and shows the message.
			bool isHave = myCount >= upTable.CarUpgradeValue;
			objBtnClassUp_.SetActive(isHave);
			wwlPrice_.gameObject.SetActive(isHave);
			labMsg_.cachedGameObject.SetActive(!isHave);

			return isHave;
		}

		private void SetBtn_NewCar()
		{
			// A car that is not owned never shows the class-up button; the message appears only
			// while the kit count is below CarKitValue.
			objBtnClassUp_.gameObject.SetActive(false);
			int myCount = Revolt3.GameManager.Instance.UserData.GetInvenCount(myValue_.carTable_.BodyTable.CarKitID);
			if(myCount >= myValue_.carTable_.BodyTable.CarKitValue)
				labMsg_.cachedGameObject.SetActive(false);
			else
			{
				labMsg_.text = Revolt3.Constants.STR.CarInfo_NewCar_OpenMsg;
				labMsg_.cachedGameObject.SetActive(true);
			}
		}
		#endregion Member Function

		#region Event Function

		public void OnClick_ClassUp()
		{
			// Preloads the effect UI before the request so that it is ready to open when the
			// callback arrives.
			UIManager.Instance.PreLoadSubUI(eSubUI.SU_EFFECT_CLASSUP);

			Revolt3.NetworkManager.Instance.CarUpgrade(myValue_.carTable_.CarJointID, 0, 0, ePartsType.ClassUp, (bool success) =>
			{
				if (success == false) return;

				uEffectClassUp.Value value = new uEffectClassUp.Value(myValue_.carTable_.CarJointID);
				UIManager.Instance.OpenSubUI(eSubUI.SU_EFFECT_CLASSUP, value);

				// Levels 1 to 5 map to the analytics labels D, C, B, A and S; any other level
				// sends no event.
				int upgradeLV = Revolt3.GameManager.Instance.UserData.GetUpgradeLevel(myValue_.carTable_, true); //업그레이드 실행 후 최종 레벨
				switch(upgradeLV)
				{
					case 1:
						AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.UPGRADE.ToString(), Values.MakeString(eANAL_LABEL.CLASSUP.ToString(), "_", eANAL_ACTION.D.ToString()));
						break;

					case 2:
						AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.UPGRADE.ToString(), Values.MakeString(eANAL_LABEL.CLASSUP.ToString(), "_", eANAL_ACTION.C.ToString()));
						break;

					case 3:
						AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.UPGRADE.ToString(), Values.MakeString(eANAL_LABEL.CLASSUP.ToString(), "_", eANAL_ACTION.B.ToString()));
						break;

					case 4:
						AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.UPGRADE.ToString(), Values.MakeString(eANAL_LABEL.CLASSUP.ToString(), "_", eANAL_ACTION.A.ToString()));
						break;

					case 5:
						AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.UPGRADE.ToString(), Values.MakeString(eANAL_LABEL.CLASSUP.ToString(), "_", eANAL_ACTION.S.ToString()));
						break;
				}
			});
		}

		public void OnClick_NewCar()
		{
			UIManager.Instance.PreLoadSubUI(eSubUI.SU_EFFECT_NEWCAR);
			// The callback has no success flag, so the showroom scenario opens whenever it is
			// invoked.
			Revolt3.NetworkManager.Instance.GetNewCar(myValue_.carTable_.BodyTable.ID, () =>
			{
				NewCarValue value = new NewCarValue(uShowroom.eMode.NEW_CAR, myValue_.carTable_.CarJointID);
				UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_NEWCAR, value);
			});
		}
		#endregion Event Function
	}
}
