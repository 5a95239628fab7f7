/*
 * Shows the user's car list together with the car total and the total inventory count. OnOpen
 * stores the selected car's joint ID and starts Init as a separate coroutine. OnReopen compares
 * that stored ID to choose between rebuilding the sort list and just resetting the items. OnClose
 * clears the new-car flags on cars in buyNewCarTableData.
 */
using System.Collections;
using MyData.Data;
using Revolt3;
using Revolt3.Car;
//using Revolt3.Item;
using UISystem.Cargo;
using UnityEngine;

namespace UISystem {
	public class uPopupCargo : SubUIBase {

		// UI element
		[SerializeField]
		private UILabel				labValue_Total_;

		[SerializeField]
		private UILabel labBtn_Material_;
		[SerializeField]
		private UILabel labBtn_Total_;
		[SerializeField]
		private GameObject objCargo_;
		[SerializeField]
		private GameObject objLoading_;
		
		public uSelectSortType		sortType_;
		public uCargoList			cargoList_;

		/// <summary>
		/// Cached so that OnReopen can tell whether the selected car changed while another UI was
		/// on top.
		/// </summary>
		private int selectedCarJointID_;


		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_CARGO;
		}

		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			// Set before Init calls InitPopupList, so sort choices reach cargoList_ through
			// SetSort.
			sortType_.CarSort_ = SetSort;
			selectedCarJointID_ = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;

			// Init is started but not yielded, so the base open proceeds while the list loads over
			// later frames.
			StartCoroutine(Init());
			return base.OnOpen(_value);
		}

		public override IEnumerator OnReopen() {
			if (selectedCarJointID_ != GameManager.Instance.UserData.SelectedCarTableData.CarJointID) {
				selectedCarJointID_ = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;
				sortType_.InitPopupList();
			}
			else {
				cargoList_.ItemReset();
			}
			return base.OnReopen();
		}

		public override bool IsHideParentUI() {
			return true;
		}

		public override IEnumerator OnClose() {
			// Every car in the list has NewCar_ cleared and the list is emptied, so the flags last
			// only until this popup closes.
			if (GameManager.Instance.UserData.buyNewCarTableData.Count > 0) {
				for (int i = 0; i < GameManager.Instance.UserData.buyNewCarTableData.Count; ++i) {
					GameManager.Instance.UserData.buyNewCarTableData[i].NewCar_ = false;
				}
				GameManager.Instance.UserData.buyNewCarTableData.Clear();
			}

			return base.OnClose();
		}

		void SetSort() {
			cargoList_.SetSort(uSelectSortType.selectType_, true);
		}

		IEnumerator Init() {
			labValue_Total_.text = GameManager.Instance.UserData.CarTableDataList.Count.ToString("#,0");
			
			string _totalInven = Values.MakeString("[FCCC25FF]", GameManager.Instance.UserData.GetTotalInvenCount().ToString("#,0"));
			labBtn_Total_.text = string.Format(Constants.STR.Total, _totalInven);
			
			// 차량리스트 갱신
			cargoList_.SetLoading(true);
			// Yields a frame end after turning loading on, before the sort list and panel are
			// built.
			yield return new WaitForEndOfFrame();

			sortType_.InitPopupList();
			cargoList_.InitPanel();
		}

		//재료함 눌렀을때
		public void OnClick_Material() {
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVENTORY);
		}

	}
}
