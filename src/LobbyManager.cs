/*
 * Builds, shows and tears down the 3D lobby scene: a main car holder, a floor background under it
 * with a mirror, environment and RC controller child, and the player's car. It also wires the
 * lobby's top bar, car info and bottom bar. The LoadObject coroutine must run first; it creates
 * missing objects, moves an optional loading bar forward, then loads or reattaches the car.
 * OutGameUISetting then finds the UI components, switches on the floor controller and aims the
 * camera spinner at the car. ReleaseLobbyObject destroys the created objects and nulls their
 * fields, so the next LoadObject builds them again.
 */
using System.Collections;
using Coffee.UIEffects;
using Revolt3;
using Revolt3.UI;
using UISystem;
using UISystem.Lobby;
using UnityEngine;
using MyData;

/// <summary>
/// 로비 매니저.
/// </summary>
public class LobbyManager : MonoBehaviour
{
    /// <summary>
    /// Filled by FindObjectOfType in OutGameUISetting and null until then; every top bar helper
    /// checks for null, so calls made before setup do nothing.
    /// </summary>
    private uTopBar     topBar_;
    private uBottomBar  bottomBar_;
    private uCarInfo    carInfo_;
    private MySpinMouse spinMouse_;

    /// <summary>
    /// Root of the 3D lobby; the floor is parented under it, so SetActiveLobbyObj hides the floor
    /// along with it.
    /// </summary>
    private GameObject ui3dMainCarObj_;
    /// <summary>
    /// Kept across loads: when it is set, LoadObject hands it back through SetMyCar instead of
    /// loading a new car. ReleasePlayerCar and ReleaseLobbyObject clear it.
    /// </summary>
    private GameObject playerCar_;

    private GameObject             floorObj_;
    /// <summary>
    /// Not set by LoadObject; SetFloorObj looks it up lazily the first time the lobby UI is set up.
    /// </summary>
    private GameObject             floorRcController_;
    private GameObject             floorEnvironment_;
    private MirrorReflectionScript floorMirrorObj_;

    /// <summary>
    /// Set in Awake, so it is null until an instance wakes, and a later instance replaces an
    /// earlier one.
    /// </summary>
    private static LobbyManager instance_ = null;

    public static LobbyManager Instance
    {
        get { return instance_; }
    }

    private void Awake()
    {
        instance_ = this;
    }

    public IEnumerator LoadObject(uLoadingBar _bar, DelegateDefault _callback)
    {
        // Each block runs only when its object is missing, so on a repeated call the bar skips
        // straight to 0.85.
        if (ui3dMainCarObj_ == null)
        {
            if (_bar != null)
            {
                _bar.SetPercent(0.5f);
                // Yielding after SetPercent gives the bar a frame to redraw before the blocking
                // asset load.
                yield return new WaitForFixedUpdate();
            }

            ui3dMainCarObj_ = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.UI3DMainCar, typeof (GameObject)) as GameObject;
            // LoadAsset returns the prefab; this line replaces the field with the scene instance,
            // which is what later code and ReleaseLobbyObject use.
            ui3dMainCarObj_ = BundleMgr.Ins.Instantiate(ui3dMainCarObj_, Constants.ResourcePath.UI3DMainCar);

            ui3dMainCarObj_.transform.parent   = transform;
            ui3dMainCarObj_.transform.position = Values.vector3Zero_;

            yield return new WaitForFixedUpdate();
        }
        if (floorObj_ == null)
        {
            if (_bar != null)
            {
                _bar.SetPercent(0.7f);
                yield return new WaitForFixedUpdate();
            }

            floorObj_ = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.LobbyBG, typeof (GameObject)) as GameObject;
            floorObj_ = BundleMgr.Ins.Instantiate(floorObj_, Constants.ResourcePath.LobbyBG);

            Transform _floorTransform = floorObj_.transform;
            // Relies on ui3dMainCarObj_ being set, which the block above ensures.
            _floorTransform.parent   = ui3dMainCarObj_.transform;
            _floorTransform.localPosition = Values.vector3Zero_;

            floorMirrorObj_  = floorObj_.GetComponentInChildren<MirrorReflectionScript>();
            // The floor prefab must have a direct child named Environment; otherwise .gameObject
            // is read on null and throws.
            floorEnvironment_ = _floorTransform.FindChild("Environment").gameObject;

            yield return new WaitForFixedUpdate();
        }
        if (_bar != null)
        {
            _bar.SetPercent(0.85f);
            yield return new WaitForEndOfFrame();
        }
        if (playerCar_ == null)
        {
            playerCar_ = UIMainCar.Ins.LoadCarResource();
        }
        else
        {
            UIMainCar.Ins.SetMyCar(playerCar_, false);
        }
        // Checked on every call, not only on first load, so the low shader follows the current
        // quality option.
        if (floorObj_ != null && QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER))
        {
            CarManager.Instance.ApplyLowShader(floorObj_);
        }

        yield return new WaitForEndOfFrame();
        // Physics is switched on only after substance processing for the car has finished.
        yield return StartCoroutine(CarManager.Instance.CorSubstanceProcessing(UIMainCar.Ins.MyCar));

        UIMainCar.Ins.MyCar.rigidbody.isKinematic = false;

        if (_callback != null)
            _callback();
    }

    public IEnumerator LoadShowroomCar(Revolt3.Car.CarTableData _table)
    {
        // When the resource does not load, nothing is instantiated and the coroutine just ends.
        GameObject go = ResourceManager.Instance.LoadRes(Constants.ResourcePath.UI3DShowroomCar) as GameObject;
        yield return new WaitForEndOfFrame();

        if (go != null)
        {
            go = Instantiate(go) as GameObject;
            go.transform.parent   = transform;
            go.transform.position = Values.vector3Zero_;

            yield return new WaitForEndOfFrame();
        }
    }

    public bool GetNewCar()
    {
        // Returns false without a request when no kit is waiting, auto new car is off, the main UI
        // is locked by a sub UI, or the lobby is moving to a race; true means a request was sent.
        if (GameManager.Instance.UserData.fullKitList_.Count < 1   ||
            GameManager.Instance.IsAutoNewCarOff                   ||
            UIManager.Instance.IsMainUILockWithSubUI)
            return false;

        if (UIManager.Instance.GetCurMainUIType().Equals(eMainUI.MU_LOBBY_TO_RACE))
            return false;

        // Read before the request, so the callback opens the new car popup with the ID from the
        // time of the request.
        int _newCarJointID = GameManager.Instance.UserData.fullKitList_[0].CarJointID;

        NetworkManager.Instance.GetNewCar((GameManager.Instance.UserData.fullKitList_[0].BodyTable.ID),
            delegate
            {
                GameManager.Instance.UserData.CheckCompleteRcBook();

                NewCarValue _value = new NewCarValue(uShowroom.eMode.NEW_CAR, _newCarJointID);

                UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_NEWCAR, _value);
            });
        return true;
    }

    public void SetUIMainCarFrame(bool _active)
    {
        // Skipped entirely while the stage UI is open.
        if (UIManager.Instance.GetCurMainUIType().Equals (eMainUI.MU_STAGE))
            return;

        if (floorMirrorObj_ != null)
            floorMirrorObj_.SetActive(_active);

        if (UIMainCar.Ins != null && UIMainCar.Ins.MyCar != null)
            UIMainCar.Ins.MyCar.ModelFrame.SetFrame(_active); 

        if (floorRcController_ != null)
            floorRcController_.SetActive(_active);
    }

    public void OutGameUISetting()
    {
        // Lobby UI is set up only when no race play type is active.
        if (!GameManager.Instance.CurrentRaceMode.Equals(MyData.Data.ePlayType.None))
            return;

        topBar_    = FindObjectOfType<uTopBar>();
        carInfo_   = FindObjectOfType<uCarInfo>();
        bottomBar_ = FindObjectOfType<uBottomBar>();
        spinMouse_ = FindObjectOfType<MySpinMouse>();

        // Order matters: SetFloorObj needs floorObj_ from LoadObject, and the two calls after it
        // use the components found just above.
        SetFloorObj();
        SetTopBar_Lobby();
        SetCarInfo();

        if (UIMainCar.Ins != null)
        {
            UIMainCar.Ins.SetCarPos(UIManager.Instance.GetCurMainUIType());

            if (spinMouse_ != null)
            {
                spinMouse_.SetTarget(UIMainCar.Ins.CamPos, true);
                spinMouse_.SetLimitX(true, 2, 90);
            }
        }
        LightManager.Intance.ChangeLight(eLightType.LT_LOBBY);
        // Invoke finds the method by its name string, so renaming ResetUpdateIcon silently stops
        // the reset that runs 0.25 s later.
        Invoke("ResetUpdateIcon", 0.25f);
    }

    private void ResetUpdateIcon()
    {
        MyTweenAlpha.TotalReset();
    }

    public void ShowroomUISetting()
    {
        spinMouse_ = FindObjectOfType<MySpinMouse>();

        if (spinMouse_ != null)
        {
            // The showroom car, when present, takes priority over the lobby car as the camera
            // target.
            if (uShowroomCar.Instance != null)
                spinMouse_.SetTarget(uShowroomCar.Instance.CamPos, true);
			else if (UIMainCar.Ins != null)
				spinMouse_.SetTarget(UIMainCar.Ins.CamPos, true);

            spinMouse_.SetLimitX(true, 2, 90);
        }
        LightManager.Intance.ChangeLight(eLightType.LT_LOBBY);
    }

    private void SetFloorObj()
    {
        // Looked up once; floorObj_ and its RC_Controller_01 child must exist, or this throws.
        if (floorRcController_ == null)
            floorRcController_ = floorObj_.transform.FindChild("RC_Controller_01").gameObject;

       if (floorRcController_ != null)
            floorRcController_.SetActive(true);
    }

    public void ReleasePlayerCar()
    {
        // The frame is turned back on before the car body is released.
        SetUIMainCarFrame(true);
        UIMainCar.Ins.ReleaseCarBody();
        playerCar_ = null;
    }

    public void SetCarInfo()
    {
        if (carInfo_ != null)
            carInfo_.Init();

        // Upgrade info is refreshed only when the current main UI is the upgrade screen.
        if (UIManager.Instance.GetCurMainUIType().Equals(eMainUI.MU_UPGRADE))
            uUpgrade.SetUpgradeInfo();

        if (bottomBar_ != null)
            bottomBar_.Init();
    }

    public void SetActiveFloorObj(bool _active)
    {
        if (floorObj_ != null)
            floorObj_.SetActive(_active);
    }

    public void SetActiveLobbyObj(bool _active)
    {
        if (ui3dMainCarObj_ != null)
        {
            // The frame is reset to on whatever _active is, before the holder is shown or hidden.
            SetUIMainCarFrame(true);
            ui3dMainCarObj_.SetActive(_active);
        }
    }

    public void SetTicket_SmallType()
    {
        if (topBar_ != null)
            topBar_.ticketSet_.SetSmallType();
    }

    public void SetTicket_BigType(MyData.Data.eTicketType _type)
    {
        if (topBar_ != null)
            topBar_.ticketSet_.SetBigType(_type);
    }

    public void SetTicket_Reset()
    {
        if (topBar_ != null)
            topBar_.ticketSet_.Reset();
    }

    public void SetNewMissionIcon()
    {
        if (topBar_ != null)
            topBar_.SetNewMission();
    }

    public void SetNewMail()
    {
        if (topBar_ != null)
            topBar_.SetNewMail();
    }

    public void SetNewInventory()
    {
        if (topBar_ != null)
            topBar_.SetNewInventory();
    }

    public void SetNewShop()
    {
        if (topBar_ != null)
            topBar_.SetNewShop();
    }

    public void UpdateTopBarAD()
    {
        if (topBar_ == null)
            return;

        topBar_.freeWatch_.SetFreeCoinReward();
        topBar_.freeWatch_.SetFreeGemReward();
        topBar_.freeWatch_.SetSpecialReward();
    }

    public void SetCloseTopBar_AD()
    {
        // OnClick_MenuButton is called only when the menu is open, so this closes it and never
        // opens it.
        if (topBar_ != null &&
            topBar_.freeWatch_.IsMenuOpen)
            topBar_.freeWatch_.OnClick_MenuButton();
    }

    private void SetTopBar_Lobby()
    {
        if (topBar_ != null)
        {
            // Refreshes the ad rewards, shrinks the ticket display and updates all four new item
            // markers on the lobby's top bar.
            UpdateTopBarAD();
            SetTicket_SmallType();
            topBar_.SetNewMail();
            topBar_.SetNewMission();
            topBar_.SetNewInventory();
            topBar_.SetNewShop();
        }
    }

    public void GoTo_Lobby()
    {
        UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY);
    }
    
    public void GoTo_Upgrade()
    {
        UIManager.Instance.OpenMainUI(eMainUI.MU_UPGRADE);
    }

    public void GoTo_Customize()
    {
        UIManager.Instance.OpenMainUI(eMainUI.MU_CUSTOMIZE);
    }

    public void GoTo_Garage()
    {
        UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO);
    }

    public void GoTo_GameStart()
    {
        UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SELECT_MODE);
    }

    public void ReleaseLobbyObject()
    {
        // Without UIMainCar the whole release is skipped and every object stays in place.
        if (UIMainCar.Ins == null)
            return;

        UIMainCar.Ins.ReleaseCarBody();
        DestroyImmediate(ui3dMainCarObj_);
        DestroyImmediate(playerCar_);
        DestroyImmediate(floorObj_);
        DestroyImmediate(floorRcController_);

        // Nulling the fields makes the next LoadObject and SetFloorObj build and look up
        // everything again.
        ui3dMainCarObj_    = null;
        playerCar_         = null;
        floorObj_          = null;
        floorRcController_ = null;
    }
}
