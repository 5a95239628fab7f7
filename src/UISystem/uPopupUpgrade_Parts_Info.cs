/*
 * Shows the detail popup for one part slot of a parts category on the selected car: the material
 * it needs, the install price and the stats after installing it. OnOpen stores the Value and
 * subscribes Init to material-inventory and selected-car changes, and OnClose removes both
 * handlers; OnReopen also reruns Init. Init hides the detail when the category is at max step or
 * the jump-parts slot is locked. Otherwise it fills the material views, then calls SetBtnInstall
 * and SetUpgradeState. Install sends the upgrade request and, on success, closes this popup with
 * the caller's callback.
 */
using System.Collections;
using UnityEngine;
using MyData.Data;
using Revolt3.Library;
using Revolt3;
using UISystem.Inventory;
using Revolt3.Car;
using UISystem.Upgrade;

namespace UISystem
{
	public class uPopupUpgrade_Parts_Info : SubUIBase
	{
        #region UI
        [SerializeField] GameObject objPartsInfo_ = null; //!< 파츠 정보 보여주는 오브젝트
		[SerializeField] GameObject objStepMax_ = null; //!< 최대 단계 오브젝트
		[SerializeField] GameObject objLock_ = null; //!< 파츠 2단계까지만 보여주는 오브젝트
		[SerializeField] uFindMaterialList materialList_ = null; //!< 재료 눌렀을 때 나오는 구매 관련 정보
		[SerializeField] uMaterialInfo materialInfo_ = null;
		[SerializeField] uUpgradeState upgradeState_ = null; //!< 성능
		[SerializeField] GameObject objSpecialBox_ = null; //!< 버튼 다를 때 보여주는 오브젝트
        [SerializeField] GameObject objBtnInstall_ = null; //!< 파츠 장착하기 버튼
		[SerializeField] UILabel labInstallMsg_ = null; //!< 장착가능하다는 메시지
		[SerializeField] uWidgetWithLabel wwlPrice_ = null; //!< 장착비용
        #endregion

		/// <summary>
		/// Material item for the shown slot. Init sets it only when the detail view is visible.
		/// </summary>
		private RV3_ItemTable itemTable_ = null;
		private Value myValue_ = null;
		/// <summary>
		/// Whole-score gain from installing this slot, computed by SetUpgradeState and sent on
		/// install.
		/// </summary>
		private int nextRc_ = 0;

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_UPGRADE_PARTS_INFO;
		}
		public override IEnumerator OnOpen( UIValueBase _value )
		{
			GameManager.Instance.UserData.OnChangeInventoryMaterials += Init;
			GameManager.Instance.UserData.onChangeSelectedMyCar += Init;
			myValue_ = ( Value )_value;
			Init();
			if (Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.EQUIP_PARTS)
			{
				Singleton<uTutorialMgr>.Instance.SetGuide(objBtnInstall_.transform, uTutorialBlockTouch.eAnchor.LEFT, uTutorialBlockTouch.eCoordinateType.CENTER);
			}
			return base.OnOpen( _value );
		}

		public override IEnumerator OnReopen()
		{
			Init();
			return base.OnReopen();
		}
		
		public override IEnumerator OnClose()
		{
			GameManager.Instance.UserData.OnChangeInventoryMaterials -= Init;
			GameManager.Instance.UserData.onChangeSelectedMyCar -= Init;
			return base.OnClose();
		}

		public override bool IsHideParentUI()
		{
			return true;
		}
		
		//!< 초기화
		private void Init()
		{
            CarTableData carTD = GameManager.Instance.UserData.SelectedCarTableData;
			BaseStep stepData = Constants.GetCarStepInfo( carTD, myValue_.type_ );
            int matCost = stepData.GetMaterialCost(myValue_.position_);
            bool isMax = stepData.Step == Constants.GlobalWeight_INT.PartsMaxLevel;
            // The jump-parts slot is locked one step below the max level. At max, isMax takes over
            // and isLock stays false.
            bool isLock = isMax == false && stepData.Step == Constants.GlobalWeight_INT.PartsMaxLevel - 1 && myValue_.position_ == ePartsPostion.JumpParts;
			bool isInfoView = isMax == false && isLock == false;

			objStepMax_.SetActive( isMax );
			objLock_.SetActive( isLock );
			objPartsInfo_.SetActive( isInfoView );

			// The early return leaves itemTable_, the install button and the stat preview as they
			// were.
			if( isInfoView == false )
			{
				return;
			}

			itemTable_ = stepData.GetMaterialType(myValue_.position_);
			// Jump parts show the special box and special message. Other slots show the normal
			// message.
			if (myValue_.position_ == ePartsPostion.JumpParts)
			{
				objSpecialBox_.SetActive( true );
				labInstallMsg_.text = Constants.STR.StepUpParts_Special;
			}
			else
			{
				objSpecialBox_.SetActive( false );
				labInstallMsg_.text = Constants.STR.StepUpParts_Normal;
			}

			materialList_.Set( itemTable_ );
			materialInfo_.Set( itemTable_, matCost );
			SetBtnInstall();
			SetUpgradeState();
		}

		/// <summary>
		/// Builds the stat after installing this slot. It clones the car's step arrays and sets
		/// entry position minus one to 1 in the chosen category, so a position worth 2 sets index
		/// 1. The car's own arrays stay unchanged.
		/// </summary>
		private void SetUpgradeState()
		{
			CarTableData ctd = GameManager.Instance.UserData.SelectedCarTableData;
			int[] operStep = ( int[] )ctd.operationStep.Clone();
			int[] contStep = ( int[] )ctd.controlStep.Clone();
			int[] tireStep = ( int[] )ctd.tireStep.Clone();
			if (myValue_.type_ == ePartsType.Operation)
			{
				int index = ( int )myValue_.position_ - 1;
				operStep[ index ] = 1;
			}
			else if (myValue_.type_ == ePartsType.Control)
			{
				int index = (int)myValue_.position_ - 1;
				contStep[index] = 1;
			}
			else
			{
				int index = (int)myValue_.position_ - 1;
				tireStep[index] = 1;

            }
            UIState nextStat = ctd.GetStat( ctd.OperationLV, operStep, ctd.ControlLV, contStep, ctd.TireLV, tireStep, ctd.UpgradeLV );
			upgradeState_.Set( GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce, nextStat, ctd.GetMaxStat() );

			// Floored totals are subtracted, so nextRc_ is a whole-score gain kept for
			// OnClick_Install.
			nextRc_ = ( int )Mathf.FloorToInt( nextStat.TotalScore ) - ( int )Mathf.FloorToInt( GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.TotalScore );
		}

		/// <summary>
		/// Formats the coin cost with thousands separators. A non-zero entry for this slot hides
		/// both the button and the message. Otherwise the button shows when GetItemCountInfo
		/// returns true, and the message shows when it returns false.
		/// </summary>
		private void SetBtnInstall()
		{
			// The position minus one is the array index, both here and in the upgrade request.
			int index = (int)myValue_.position_ - 1;
            CarTableData carTD = GameManager.Instance.UserData.SelectedCarTableData;
			BaseStep stepData = Constants.GetCarStepInfo( carTD, myValue_.type_ );
            int[] partsInfo = Constants.GetCarStepPartsInfo(carTD, myValue_.type_);
            wwlPrice_.text_ = stepData.GetCoinCost( myValue_.position_ ).ToString( "#,0" );

			bool isIns = partsInfo[ index ] != 0;
			if(isIns == true)
            {
				objBtnInstall_.SetActive( false );
				labInstallMsg_.cachedGameObject.SetActive(false);
            }
			else
			{
				bool isHave = stepData.GetItemCountInfo( myValue_.position_ );
				objBtnInstall_.SetActive( isHave );
				labInstallMsg_.cachedGameObject.SetActive( !isHave );
			}
		}

        #region Button
		public void OnClick_Install()
		{
			int lv;
			if (myValue_.type_ == ePartsType.Operation)
			{
				lv = GameManager.Instance.UserData.SelectedCarOperationLV;
			}
			else if (myValue_.type_ == ePartsType.Control)
			{
				lv = GameManager.Instance.UserData.SelectedCarControlLV;
			}
			else
			{
				lv = GameManager.Instance.UserData.SelectedCarTireLV;

            }

			// The step-up popup receives the gain only while its Instance is set.
			if (uPopupUpgrade_Parts.Instance != null)
			{
				uPopupUpgrade_Parts.Instance.SetNextRc(nextRc_);
			}

			NetworkManager.Instance.CarUpgrade( GameManager.Instance.UserData.SelectedCarTableData.CarJointID, lv, ( ( int )myValue_.position_ ) - 1, myValue_.type_, UpgradeSuccess );
		}

		/// <summary>
		/// A failed reply keeps the popup open. Success closes it and passes the caller's callback
		/// to CloseSubUI.
		/// </summary>
		private void UpgradeSuccess( bool _success )
		{
			if( _success == false )
			{
				return;
			}

            UIManager.Instance.CloseSubUI( myValue_.callback_, true, 1 );
		}
		#endregion

        /// <summary>
        /// Open argument: the parts category, the slot position and the callback passed to
        /// CloseSubUI after a successful install.
        /// </summary>
        public class Value : UIValueBase
		{
			public ePartsType type_;
            public ePartsPostion position_;
			public DelegateBool callback_;

			public Value( ePartsType _type, ePartsPostion _position, DelegateBool _callback )
			{
				type_ = _type;
				position_ = _position;
				callback_ = _callback;
            }
		}
	}
}
