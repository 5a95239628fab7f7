//using GameDB;
using MyData.Data;
using UnityEngine;

namespace UISystem.Cargo
{
    using System;
    using Revolt3;
    using Revolt3.Car;
    using static Revolt3.Constants;
    using Revolt3.UI;
    using UISystem.Upgrade;
    using UISystem.Mode.Campaign;

    /// <summary>
    /// Shows one car in the cargo list. Init stores the car table and list position, Set refreshes
    /// the badges and the lock, CheckRC swaps the info panel for an upgrade hint when the car is
    /// too weak, and the click handlers send the user to the showroom, a change popup or a
    /// server-side car selection.
    /// </summary>
    public class uCargoItem : MonoBehaviour
    {
        [SerializeField] UISprite bg_;
        [SerializeField] GameObject objSelect_;
        [SerializeField] GameObject objLock_;
        [SerializeField] uItemCarInfo_Cargo myCar_;

        [SerializeField] GameObject objNew_;
        [SerializeField] GameObject objUpgradeCar_;
        [SerializeField] UILabel labEnterRcValue_;

        /// <summary>
        /// Only assigned when the user owns the car. OnClick_CarSelect passes it to the showroom
        /// and to the change popup for owned cars.
        /// </summary>
        int carJointID_ = 0;
        bool haveCar_ = false;

        /// <summary>
        /// A value of -1 means Init has not run yet. Reset checks it to skip Set, and Init compares
        /// against it to ignore repeat calls.
        /// </summary>
        [NonSerialized] public int index_ = -1;

        CarTableData carTable_ = null;

        public void Init(CarTableData _table, int _index)
        {
            // A repeat call with the same index returns here and keeps the old table, so a
            // different car given at the same position is not shown.
            if (index_ == _index)
                return;

            index_ = _index;
            carTable_ = _table;

            Set();
        }
        void Set()
        {
            // Set rebuilds every badge from carTable_, so it can be rerun by Reset at any time
            // after Init.
            myCar_.SetUpdate(uUpgrade.CheckUpgrade(carTable_));
            myCar_.SetCar(carTable_);
            objNew_.SetActive(carTable_.NewCar_);
            // The selection mark needs the car to match the user's selected car and not be flagged
            // new.
            bool isSelect = carTable_.CarJointID == GameManager.Instance.UserData.SelectedCarTableData.CarJointID &&
                                !carTable_.NewCar_;
            if (uPopupCargo_Mode.Instance != null)
            {
                eGameMode gMode = uPopupCargo_Mode.Instance.myValue_.gameMode_;
                // In LIMIT and WGP modes the mark also waits for the popup's LimitSelect_ flag, so
                // nothing shows as selected before the first pick.
                if (gMode == eGameMode.LIMIT || gMode == eGameMode.WGP)
                    isSelect = isSelect && uPopupCargo_Mode.Instance.LimitSelect_;
            }

            objSelect_.SetActive(isSelect);

            // Ownership decides the lock overlay and haveCar_, which OnClick_CarSelect reads to
            // choose its route.
            if (GameManager.Instance.UserData.CheckHaveCar(carTable_.JointTable.ID))
            {
                objLock_.SetActive(false);
                carJointID_ = carTable_.JointTable.ID;
                haveCar_ = true;
            }
            else
            {
                objLock_.SetActive(true);
                haveCar_ = false;
            }
        }

        public void SetActive(bool _active)
        {
            gameObject.SetActive(_active);
        }
        /// <summary>
        /// Only unlocked (owned) cars are compared. A locked car always keeps its info panel and
        /// never shows the upgrade hint. Example: TotalScore 850 and _enterRC 900 give isLowRC
        /// true, so the label shows "900", the upgrade object appears and the car info is hidden.
        /// </summary>
        public void CheckRC(float _enterRC)
        {
            bool isLowRC = false;
            if(objLock_.activeSelf == false)
            {
                isLowRC = carTable_.MajorStatWithReinforce.TotalScore < _enterRC;
                if (isLowRC)
                {
                    labEnterRcValue_.text = _enterRC.ToString();
                }
            }
            objUpgradeCar_.SetActive(isLowRC);
            myCar_.SetActiveCarInfo(isLowRC == false);
        }

        public void OnClick_CarSelect()
        {
            if (UIManager.Instance.GetCurSubUIType() == eSubUI.SU_POPUP_CARGO)  // 팝업카고
            {
                // In the cargo popup the car that is already selected ignores clicks. Unowned cars
                // open the showroom in NOT_ENOUGH_PIECE mode, and owned cars open it in CHANGE_CAR
                // mode.
                if (objSelect_.activeSelf)
                    return;

                if (haveCar_ == false)
                {
                    NewCarValue UpgradeValue = new NewCarValue(uShowroom.eMode.NOT_ENOUGH_PIECE, carTable_.jointid, null);
                    UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM, UpgradeValue);
                }
                else
                {
                    NewCarValue UpgradeValue = new NewCarValue(uShowroom.eMode.CHANGE_CAR, carJointID_, null);
                    UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM, UpgradeValue);
                }

            }
            else if(haveCar_ && objSelect_.activeSelf == false)
            {
                // Outside the cargo popup, only owned, unselected cars react, and the popup's
                // button lock blocks them.
                if(uPopupCargo_Mode.Instance != null && uPopupCargo_Mode.Instance.IsBtnLock_)
                    return;
                eGameMode gMode = uPopupCargo_Mode.Instance != null ? uPopupCargo_Mode.Instance.myValue_.gameMode_ : default(eGameMode);
                // In LIMIT or WGP before the first pick, the click sets LimitSelect_ and selects
                // this car directly. Every other case opens the change popup for the owned car.
                if ((gMode == eGameMode.LIMIT || gMode == eGameMode.WGP) && uPopupCargo_Mode.Instance.LimitSelect_ == false)
                {
                    uPopupCargo_Mode.Instance.LimitSelect_ = true;
                    // 보유 차고에서 선택한 차량
                    if (carTable_.CarJointID == GameManager.Instance.UserData.SelectedMyCarJoint)
                    {
                        // The car is already the user's selected car, so it is marked locally and
                        // the change callback fires without a server call.
                        objSelect_.SetActive(true);
                        if (GameManager.Instance.UserData.onChangeSelectedMyCar != null)
                            GameManager.Instance.UserData.onChangeSelectedMyCar();
                    }
                    else
                    {
                        // The selection is only applied locally when the server reports a change
                        // and the 3D car view exists.
                        NetworkManager.Instance.CarSelect(carTable_.CarJointID, (_change) =>
                                                          {
                                                              if (_change)
                                                              {
                                                                  if(UIMainCar.Ins != null)
                                                                  {
                                                                      GameManager.Instance.UserData.SelectedMyCarJoint = carTable_.CarJointID;
                                                                      UIMainCar.Ins.ChangeCar();
                                                                  }
                                                              }
                                                          });
                    }
                }
                else
                {
                    uPopupCargo_Change.Value cngValue = new uPopupCargo_Change.Value(carJointID_);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_CHANGE, cngValue);
                }
            }
        }

        /// <summary>
        /// Pressing a car closes the limit tip, but only in LIMIT and WGP modes.
        /// </summary>
        public void OnPress_CarInfo()
        {
            if (uPopupCargo_Mode.Instance != null)
            {
                eGameMode gMode = uPopupCargo_Mode.Instance.myValue_.gameMode_;
                if (gMode == eGameMode.LIMIT || gMode == eGameMode.WGP)
                    uPopupCargo_Mode.Instance.CloseLimitTip();
            }
        }
        public void OnClick_CarInfo()
        {
            uPopupCargo_Info.Value infoValue = new uPopupCargo_Info.Value(carTable_);

            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO, infoValue);
        }

        /// <summary>
        /// Reruns Set on an initialised item so its badges follow changed user data. Before Init it
        /// does nothing.
        /// </summary>
        public void Reset()
        {
            if (index_ < 0 || carTable_ == null)
                return;

            Set();
        }
    }
}
