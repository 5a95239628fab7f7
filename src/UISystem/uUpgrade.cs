/*
 * Runs the upgrade screen and holds the static checks that tell whether a car can be upgraded.
 * Awake copies the serialized panels into static fields so the static SetUpgradeInfo can refresh
 * them. OnOpen subscribes SetUpgradeInfo to inventory changes, and OnClose removes it.
 * CheckUpgrade, CheckUpgradeCars and CheckUpgradeParts compare car step tables with the user's
 * inventory, and uCargoItem uses CheckUpgrade for its upgrade mark.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;
using static Revolt3.Constants;
using Revolt3.UI;
using UISystem.Upgrade;
using System.Collections;
using System.Collections.Generic;
using MyData.Data;

namespace UISystem
{
    public class uUpgrade : MainUIBase
    {
        /// <summary>
        /// Static copies of the panels, valid only after Awake has run. SetUpgradeInfo reads these
        /// and not the instance fields.
        /// </summary>
        public static uUpgradeItem OperationItem_;
        public static uUpgradeItem ControlItem_;
        public static uUpgradeItem TireItem_;
        public static uCollectedPieces CollectedInfo_;

        [SerializeField] GameObject objUI_;
        [SerializeField] uUpgradeItem operationItem_;
        [SerializeField] uUpgradeItem controlItem_;
        [SerializeField] uUpgradeItem tireItem_;
        [SerializeField] uCollectedPieces collectedInfo_;
        [SerializeField] MySpinMouse spinMouse_;
        [SerializeField] GameObject skipBtn;

        [SerializeField] public AudioClip bgm_;

        void Awake()
        {
            OperationItem_ = operationItem_;
            ControlItem_ = controlItem_;
            TireItem_ = tireItem_;
            CollectedInfo_ = collectedInfo_;
            // Starts with the normal UI shown and the skip button hidden.
            SetEnableAssembleAniMode(false);
        }

        public override eMainUI GetUIType() { return eMainUI.MU_UPGRADE; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            Revolt3.SoundMgr.Instance.SetBgm(bgm_);
            // The clip is handed to the sound manager once. Later opens pass null because the
            // field is cleared here.
            bgm_ = null;
            Revolt3.SoundMgr.Instance.PlayBgm(true);

            LobbyManager.Instance.OutGameUISetting();

            if (UIMainCar.Ins != null)
            {
                UIMainCar.Ins.OpenCarBody(true);
            }

            // Paired with the removal in OnClose. Opening twice without a close adds the handler
            // twice.
            GameManager.Instance.UserData.OnChangeInventoryMaterials += SetUpgradeInfo;
            SetUpgradeInfo();
            if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_OPERATION)
            {
                uTutorialMgr.Instance.SetGuide(operationItem_.transform, uTutorialBlockTouch.eAnchor.TOP);
            }
            return base.OnOpen(_value);
        }

        public override IEnumerator OnReopen()
        {
            if (UIManager.Instance.IsMainUILock == false && LobbyManager.Instance.GetNewCar() == false
                && uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_RACE2nd)
            {
                Transform rStartTr = objUI_.GetComponentInChildren<UISystem.Lobby.uBottomBar>().objNewRace_.transform.parent;
                uTutorialMgr.Instance.SetGuide(rStartTr, uTutorialBlockTouch.eAnchor.TOP);
            }
            return base.OnReopen();
        }

        public override IEnumerator OnClose()
        {
            LightManager.Intance.ChangeLight(eLightType.LT_NONE);

            if (UIMainCar.Ins != null)
                UIMainCar.Ins.OpenCarBody(false);

            GameManager.Instance.UserData.OnChangeInventoryMaterials -= SetUpgradeInfo;
            return base.OnClose();
        }

        public static void SetUpgradeInfo()
        {
            OperationItem_.Init();
            ControlItem_.Init();
            TireItem_.Init();
            CollectedInfo_.Set();
        }

        /// <summary>
        /// Only the ClassUp type is checked, which takes the body branch of CheckUpgradeParts.
        /// </summary>
        public static bool CheckUpgrade(CarTableData _table)
        {
            if (CheckUpgradeParts(_table, ePartsType.ClassUp))
                return true;
            return false;
        }

        /// <summary>
        /// Returns true as soon as any car in the cargo list passes CheckUpgrade.
        /// </summary>
        public static bool CheckUpgradeCars()
        {

            for (int i = 0; i < GameManager.Instance.UserData.CargoDataList.Count; i++)
            {
                if (CheckUpgrade(GameManager.Instance.UserData.CargoDataList[i]))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Returns true when any unbuilt step's material is affordable, or when eleCount reaches
        /// max. Operation, control and tire return false at PartsMaxLevel. Their loops compare the
        /// step flag at i-1 with table row i: unbuilt rows (flag 0) check materials, and built rows
        /// at i 1 to 3 are counted. Example: max 3 with flags 1,1,1 gives eleCount 3, so the result
        /// is true.
        /// </summary>
        public static bool CheckUpgradeParts(CarTableData _table, ePartsType _type)
        {
            int upgrade = 0;
            int max = 0;
            int eleCount = -1;
            if (_type == ePartsType.Operation)
            {
                if (_table.OperationStepData.Step >= GlobalWeight_INT.PartsMaxLevel)
                    return false;
                RV3_CarOperationStepTable[] table = DataManager.GetRV3_CarOperationStepTable_ID(_table.OperationLV);
                max = _table.OperationStepData.MaxStepCount;
                eleCount = 0;
                for (int i = 1; i < table.Length; i++)
                {
                    if (_table.operationStep[i - 1] == 0)
                    {
						// 점프파츠가 아닐시 다음 단계의 재료 체크
						if (_table.OperationStepData.Step == (GlobalWeight_INT.PartsMaxLevel - 1) && table[i].PartsPosition == ePartsPostion.JumpParts)
						{
							continue;
						}
						upgrade += CheckUpgradeItem(table[i].MaterialType, table[i].MaterialCost);
                    }
                    else if (i < 4)
                        eleCount++;
                }
            }
            else if (_type == ePartsType.Control)
            {
                if (_table.ControlStepData.Step >= GlobalWeight_INT.PartsMaxLevel)
                    return false;
                RV3_CarControlStepTable[] table = DataManager.GetRV3_CarControlStepTable_ID(_table.ControlLV);
                max = _table.ControlStepData.MaxStepCount;
                eleCount = 0;
                for (int i = 1; i < table.Length; i++)
                {
                    if (_table.controlStep[i - 1] == 0)
                    {
						// 점프파츠가 아닐시 다음 단계의 재료 체크
						if (_table.ControlStepData.Step == (GlobalWeight_INT.PartsMaxLevel - 1) && table[i].PartsPosition == ePartsPostion.JumpParts)
						{
							continue;
						}
						upgrade += CheckUpgradeItem(table[i].MaterialType, table[i].MaterialCost);
                    }
                    else if (i < 4)
                        eleCount++;
                }
            }
            else if (_type == ePartsType.Tire)
            {
                if (_table.TireStepData.Step >= GlobalWeight_INT.PartsMaxLevel)
                    return false;
                RV3_CarTireStepTable[] table = DataManager.GetRV3_CarTireStepTable_ID(_table.TireLV);
                max = _table.TireStepData.MaxStepCount;
                eleCount = 0;
                for (int i = 1; i < table.Length; i++)
                {
                    if (_table.tireStep[i - 1] == 0)
                    {
						// 점프파츠가 아닐시 다음 단계의 재료 체크
						if (_table.TireStepData.Step == (GlobalWeight_INT.PartsMaxLevel - 1) && table[i].PartsPosition == ePartsPostion.JumpParts)
						{
							continue;
						}
						upgrade += CheckUpgradeItem(table[i].MaterialType, table[i].MaterialCost);
                    }
                    else if (i < 4)
                        eleCount++;
                }
            }
            else
            {
                // In the body branch eleCount stays -1 against max 0, so only an affordable car
                // kit can return true, and only while the upgrade level is below 2.
                RV3_CarBodyTable table = _table.BodyTable;
                int levelTemp = GameManager.Instance.UserData.GetUpgradeLevel(_table, false);
                if (levelTemp < 2)
                    upgrade += CheckUpgradeItem(table.CarKitID, _table.UpgradeTable.CarUpgradeValue);
            }

            if (upgrade > 0 ||
                eleCount >= max)
                return true;

            return false;
        }

        /// <summary>
        /// Returns 1 or 0 so callers can add the results together. Example: 5 needed with 3 held
        /// returns 0, and an id missing from the inventory also returns 0.
        /// </summary>
        static int CheckUpgradeItem(int _id, int _count)
        {
            if (GameManager.Instance.UserData.Inven.ContainsKey(_id))
            {
                if (GameManager.Instance.UserData.GetInvenCount(_id) >= _count)
                    return 1;
                else
                    return 0;
            }
            else
            {
                return 0;
            }
        }

        public void OnClickSkipAni()
        {
            // Speeds the car animation up to 5 when the car view exists.
            if (UIMainCar.Ins != null)
                UIMainCar.Ins.SetAnimSpeed(5);

            Debug.Log("OnClickSkipCompositeScene");
        }

        /// <summary>
        /// Assembly animation mode swaps the main UI for the skip button, and turning it off swaps
        /// them back.
        /// </summary>
        public void SetEnableAssembleAniMode(bool bEnable)
        {
            objUI_.SetActive(!bEnable);
            skipBtn.SetActive(bEnable);
        }
    }
}
