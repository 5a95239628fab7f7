/*
 * Shows one upgrade-material slot for a part type of the selected car and opens the part info
 * popup when clicked. Set stores the part type and runs Init. Init reads the car's step info and
 * installed-parts array for that type, then shows the slot either enabled with icon, grade and
 * cost, or disabled. The popup receives Reset as its callback. After an upgrade, Reset plays a
 * scale tween and shows a part-up effect halfway through it, which hides one second later.
 */
using UnityEngine;

namespace UISystem.Upgrade
{
	public class uMaterialItem : MonoBehaviour
	{
		[SerializeField]
		private MyData.Data.ePartsPostion position_;
		[SerializeField]
		private Btn_Active_NGUIEvent btn_;
		[SerializeField]
		private GameObject objUpdate_;
		[SerializeField]
		private GameObject objStepUpReady_;
		[SerializeField]
		private UISprite[] box_;
		[SerializeField]
		private GameObject objItemLock_;
		[SerializeField]
		private UISprite iconMaterial_;
		[SerializeField]
		private UILabel labLv_;
		[SerializeField]
		private uWidgetWithLabel blabCount_;
		[SerializeField]
		private TweenScale tw_Scale_EF;
		[SerializeField]
		private GameObject objEF_PartUp_;

		[SerializeField]
		private Color enableColor_;
		[SerializeField]
		private Color notInstallColor_;

		/// <summary>
		/// Applied after MakePixelPerfect, so icons appear at half their native size.
		/// </summary>
		private Vector3 materialScale_ = new Vector3(0.5f, 0.5f, 0.5f);

		private MyData.Data.RV3_ItemTable itemTable_;
		private ePartsType type_;
		private bool itemInstall_;

		public void Set(ePartsType _type)
		{
			type_ = _type;
			Init();
		}

		public void SetStepUpReady(bool _ready)
		{
			// A slot without an installed part never shows the step-up marker, whatever the caller
			// passes.
			if(!itemInstall_)
				_ready = false;

			objStepUpReady_.SetActive(_ready);
		}

		void Init()
		{
			int materialCost_ = 0;
			int step_ = 0;

			// 부품 장착 여부
			itemInstall_ = false;

			// The slot index is the position value minus one, so position 1 reads parts_[0]. A 1
			// in parts_ marks that part as installed.
			int slotNum_ = ((int)position_ - 1);

			Revolt3.Car.CarTableData selectCarTable = Revolt3.GameManager.Instance.UserData.SelectedCarTableData;
			Revolt3.Car.BaseStep step = Revolt3.Constants.GetCarStepInfo(selectCarTable, type_);
			int[] parts_ = Revolt3.Constants.GetCarStepPartsInfo(selectCarTable, type_);

			if(parts_[slotNum_] == 1)
				itemInstall_ = true;

			materialCost_ = step.GetMaterialCost(position_);
			step_ = step.Step;

			itemTable_ = step.GetMaterialType(position_);

			// Hidden by default; ItemEnable turns it on only when it applies.
			objUpdate_.SetActive(false);

			if(CheckDisable(step_))
			{
				ItemDisable();
			}
			else
			{
				ItemEnable(materialCost_);
			}
		}

		/// <summary>
		/// The lock icon is cleared first so it shows only in the jump-parts case. If PartsMaxLevel
		/// were 5, jump parts would lock from step 4 and other positions would disable at step 5. A
		/// missing material row also disables the slot.
		/// </summary>
		bool CheckDisable(int _nowStep)
		{
			objItemLock_.SetActive(false);

			if(itemTable_ == null)
				return true;

			if(_nowStep >= Revolt3.Constants.GlobalWeight_INT.PartsMaxLevel)
				return true;

			if(position_ == MyData.Data.ePartsPostion.JumpParts
				&& _nowStep >= (Revolt3.Constants.GlobalWeight_INT.PartsMaxLevel - 1))
			{
				objItemLock_.SetActive(true);
				return true;
			}

			return false;
		}

		void ItemEnable(int _materialCost)
		{
			btn_.Enable();

			iconMaterial_.cachedGameObject.SetActive(true);
			blabCount_.SetActive(true);

			iconMaterial_.spriteName = itemTable_.MaterialIcon;
			iconMaterial_.MakePixelPerfect();
			iconMaterial_.cachedTransform.localScale = materialScale_;

			labLv_.text = string.Format(Revolt3.Constants.STR.Lv, itemTable_.MaterialGrade);

			// Installed parts draw in white. Uninstalled parts use the dimmed color and show the
			// upgrade marker when the inventory holds at least the material cost.
			if(itemInstall_)
			{
				iconMaterial_.color = labLv_.color = Values.white_;
			}
			else
			{
				iconMaterial_.color = labLv_.color = notInstallColor_;

				if(Revolt3.GameManager.Instance.UserData.GetInvenCount(itemTable_.ID) >= _materialCost)
					objUpdate_.SetActive(true);
			}

			blabCount_.text_ = _materialCost.ToString();

			SetBoxColor(enableColor_);
		}
		
		void ItemDisable()
		{
			labLv_.text = string.Empty;
			iconMaterial_.cachedGameObject.SetActive(false);
			blabCount_.gameObject.SetActive(false);

			btn_.Disable();
			SetBoxColor(notInstallColor_);
		}

		void SetBoxColor(Color _color)
		{
			for(int i_ = 0; i_ < box_.Length; i_++)
				box_[i_].color = _color;
		}

		public void Reset(bool _IsUpgrade)
		{
			// Re-initializes the upgrade popup before any effect plays.
			uPopupUpgrade_Parts.Instance.Init();

			if(_IsUpgrade)
			{
				tw_Scale_EF.ResetToBeginning();
				tw_Scale_EF.PlayForward();

				// Called by name, so renaming Play_EFStepUp breaks the delayed effect.
				this.Invoke("Play_EFStepUp", tw_Scale_EF.duration * 0.5f);

				uPopupUpgrade_Parts.Instance.RcUpEffect();
			}
		}

		public void Play_EFStepUp()
		{
			objEF_PartUp_.SetActive(true);
			Invoke("EF_StepUpOff", 1);
		}

		void EF_StepUpOff()
		{
			objEF_PartUp_.SetActive(false);
		}

		public void OnClick_Item()
		{
			// Passes Reset so the popup can refresh this slot and play the upgrade effect.
			uPopupUpgrade_Parts_Info.Value value_ = new uPopupUpgrade_Parts_Info.Value(type_, position_, Reset);
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_UPGRADE_PARTS_INFO, value_);
		}
	}
}
