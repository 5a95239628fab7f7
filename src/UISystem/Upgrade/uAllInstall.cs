/*
 * Installs every empty part slot of one part type on the selected car, one server request at a
 * time. Set shows a locked button with VIP guide text when the VIP level is below the easy-step
 * level. Otherwise Set snapshots the slot states, sums the coin cost of the empty slots and
 * records the first one. OnClick_Install checks gold and shows the waiting indicator. Upgrade and
 * UpgradeSuccess then alternate, moving to the next empty slot every 0.5 s, until a request fails
 * or no empty slot remains.
 */
using UnityEngine;

namespace UISystem.Upgrade
{
	public class uAllInstall : MonoBehaviour
	{
		[SerializeField] private GameObject[] objBtn = new GameObject[2];
		[SerializeField] private Btn_NGUIEvent btn_;
		[SerializeField] private uWidgetWithLabel wwlPrice_;
		[SerializeField] private uWidgetWithLabel wwlEasyStepLv_;

		/// <summary>
		/// Holds -1 when Set finds no empty slot.
		/// </summary>
		private int startSlot_ = -1;
		private int installPrice_ = 0;
		private float nowRc_ = 0.0f;
		private Revolt3.Car.CarTableData selectCarTable_;
		private Revolt3.Car.BaseStep step_;
		private int[] parts_;
		private ePartsType myType_;
		private int installIndex_;
		private int upgradeSlot_;

		public void Set(ePartsType _myType)
		{
			myType_ = _myType;

			if(Revolt3.GameManager.Instance.UserData.Vip_level < Revolt3.Constants.GlobalWeight_INT.EasyStepLevel)
			{
				objBtn[1].SetActive(true);
				objBtn[0].SetActive(false);

				MyData.Data.RV3_VIPTable table_ = MyData.Data.DataManager.GetRV3_VIPTable(Revolt3.Constants.GlobalWeight_INT.EasyStepLevel);
				wwlEasyStepLv_.text_ = Revolt3.GameManager.GetString(table_.VIPGuideTitle);

				return;
			}

			objBtn[0].SetActive(true);
			objBtn[1].SetActive(false);

			installPrice_ = 0;

			selectCarTable_ = Revolt3.GameManager.Instance.UserData.SelectedCarTableData;
			step_ = Revolt3.Constants.GetCarStepInfo(selectCarTable_, myType_);
			parts_ = Revolt3.Constants.GetCarStepPartsInfo(selectCarTable_, myType_);

			// Stays true only if GetItemCountInfo passes for every empty slot.
			bool materialChk_ = true;
			startSlot_ = -1;

			for (int i = 0; i < step_.MaxStepCount; i++)
			{
				// A value of 0 marks an empty slot. Positions are 1-based, so slot 0 is position
				// 1.
				if(parts_[i] == 0)
				{
					if(startSlot_ < 0)
						startSlot_ = i;

					MyData.Data.ePartsPostion position = (MyData.Data.ePartsPostion)(i+1);
					installPrice_ += step_.GetCoinCost(position);

					if(!step_.GetItemCountInfo(position))
						materialChk_ = false;
				}
			}

			// The "#,0" format turns 12500 into "12,500".
			wwlPrice_.text_ = installPrice_.ToString("#,0");

			if(materialChk_ && (installPrice_ > 0))
				btn_.Enable();
			else
				btn_.Disable();
		}

		public void OnClick_Install()
		{
			if(installPrice_ > Revolt3.GameManager.Instance.UserData.MyInfo.gold)
			{
				UIManager.OpenErrorPopup(Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD);
				return;
			}

			uWaiting.Show(true);

			if(myType_ == ePartsType.Operation)
				installIndex_ = selectCarTable_.OperationLV;
			else if(myType_ == ePartsType.Control)
				installIndex_ = selectCarTable_.ControlLV;
			else
				installIndex_ = selectCarTable_.TireLV;

			upgradeSlot_ = startSlot_;

			Upgrade();
		}

		void UpgradeSuccess(bool _success)
		{
			if(!_success)
			{
				uWaiting.Show(false);
				return;
			}

			if(uPopupUpgrade_Parts.Instance != null)
			{
				// RC gain is the floored score after the upgrade minus the floored score taken in
				// Upgrade. For example, 1234.7 rising to 1240.2 gives 1240 - 1234 = 6.
				uPopupUpgrade_Parts.Instance.SetNextRc(Mathf.FloorToInt(selectCarTable_.MajorStatWithReinforce.TotalScore) - Mathf.FloorToInt(nowRc_));
				uPopupUpgrade_Parts.Instance.RcUpEffect();
				uPopupUpgrade_Parts.Instance.ItemReset(upgradeSlot_);
			}

			upgradeSlot_++;
			// Skips slots that were already filled when Set took its snapshot of parts_.
			while(upgradeSlot_ < step_.MaxStepCount && parts_[upgradeSlot_] > 0)
				upgradeSlot_++;

			if(upgradeSlot_ < step_.MaxStepCount)
			{
				Invoke("Upgrade", 0.5f);
			}
			else
			{
				uWaiting.Show(false);
			}
		}

		void Upgrade()
		{
			// Records the score before the request so UpgradeSuccess can show the gain.
			nowRc_ = selectCarTable_.MajorStatWithReinforce.TotalScore;
			Revolt3.NetworkManager.Instance.CarUpgrade(selectCarTable_.CarJointID, installIndex_, upgradeSlot_, myType_, UpgradeSuccess);
		}
	}
}
