/*
 * Spawns the race cars for single-player stages, the tutorial, the GPMgr-driven mode and
 * multiplayer sessions, and offers per-car culling checks against the camera and the local
 * player's track progress. Each Load* coroutine first clears m_CarConList and sizes the replay
 * record when not replaying. It then spawns cars one line at a time through SetPlayerCar,
 * SetPlayerCarMulti, SetAICar or SetAICarMulti, pausing between spawns. Each of these adds its
 * controller to m_CarConList only if it gets that far. LoadModelsToInit then drains that list as
 * each controller finishes loading its data. ReplayMgr's state decides whether car data is read
 * back from a recording or whether each new car's ReplaySet is written into it.
 */
#define NO_DEBUG
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3.Car;
using System;
using System.Collections.Generic;
using Multi;
using Revolt3;
using Revolt3.AI;
using Revolt3.Mode;
using Revolt3.Replay;

/// <summary>
/// Scene-level singleton: Awake stores the instance in instance_, so Instance is null until then,
/// and a later-awoken CarManager replaces an earlier one.
/// </summary>
public class CarManager : MonoBehaviour
{
    #region Variable

    /// <summary>
    /// Shader that ApplyLowShader puts in place of DefaultCarShader on car materials.
    /// </summary>
    [SerializeField] private Shader m_LowCarShader = null;
    public Shader LowCarShader { get { return m_LowCarShader; } }

    /// <summary>
    /// Joint table ID that LoadCar wraps in a CarParts for the local player's car when the game
    /// mode is TRIAL.
    /// </summary>
    public int iTrialCarJointID = 0;

    /// <summary>
    /// Exact shader name that ApplyLowShader matches against. NonSerialized keeps the inspector
    /// from storing a different value.
    /// </summary>
    [NonSerialized]
    public readonly string DefaultCarShader = "Custom/Test4";

    /// <summary>
    /// AI setting table IDs that GetCarSettingTable picks by body type. The monster ID is the
    /// fallback for any body type other than Onroad or Buggy.
    /// </summary>
    private int myOnroadAI = 101;
    private int myBuggyAI = 201;
    private int myMonsterAI = 301;

    /// <summary>
    /// Controllers spawned in the current load pass that are still waiting for LoadModelsToInit. It
    /// is cleared at the start and end of every Load* coroutine, so only one load pass may run at a
    /// time.
    /// </summary>
    private List<CarController> m_CarConList = new List<CarController>();

    #endregion
    #region Property

    private static CarManager instance_ = null;
    public static CarManager Instance { get { return instance_; } }

    #endregion

    #region MonoBehaviour

    private void Awake()
    {
        instance_ = this;
    }

    #endregion
    #region Method

    /// <summary>
    /// Returns false only when the NOT_DRAW_OUT_OF_CAMERA option is on, a local player exists, and
    /// Values.ColliderWall reports a hit between the target and the camera. In every other case it
    /// returns true.
    /// </summary>
    public bool IsViewAtLocalPlayer(Vector3 vTargetPos)
    {
        // 플레이어 포지션에 대한 처리
        if (!QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_OUT_OF_CAMERA))
        {
            return true;
        }

        if (PlayerManager.Instance.LocalPlayer == null)
        {
            return true;
        }

        bool isRender = true;

        Vector3 vCurCameraPos = CameraManager.Instance.GetCurCameraPos();

        float distToCar = Values.Distance(vCurCameraPos, vTargetPos);

        // The ray starts at the target and points at the camera, with the camera distance as its
        // length, so only walls between the two count.
        Vector3 vDir = vCurCameraPos - vTargetPos;

        Vector3 vOutColliderPoint = Vector3.zero;
        if (Values.ColliderWall(vTargetPos, vDir, distToCar, out vOutColliderPoint) == true)
        {
            // 카메라 바깥, 벽으로 가려진 지점에 위치
            isRender = false;
        }

        return isRender;
    }

    /// <summary>
    /// fRate is a position on a looping track measured from 0 to 1. The car is drawn only if it
    /// lies in a window running from fBackRate behind to fFrontRate ahead of the local player's
    /// CurRateAtBase. The check is skipped, returning true, when the option is off or there is no
    /// local player.
    /// </summary>
    public bool IsValidDistAtLocalPlayer(float fRate, float fBackRate = -0.005f, float fFrontRate = 0.1f)
    {
        if (!QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_OUT_OF_DIST))
        {
            return true;
        }

        if (PlayerManager.Instance.LocalPlayer == null)
        {
            return true;
        }

        bool isRender = true;

        // Repeat wraps both window ends into [0,1), so a window crossing the 1.0/0.0 seam ends up
        // with its front value below its back value.
        float ff = Mathf.Repeat(PlayerManager.Instance.LocalPlayer.CurRateAtBase + fFrontRate, 1.0f);
        float gf = Mathf.Repeat(PlayerManager.Instance.LocalPlayer.CurRateAtBase + fBackRate, 1.0f);

        // Window without wrap. Example: player at 0.5 gives ff 0.6 and gf 0.495, so a car is
        // hidden if it is below 0.495 or above 0.6.
        if (ff > gf)
        {
            if (gf > fRate || fRate > ff)
            {
                isRender = false;
            }
        }
        else
        {
            // Wrapped window. Example: player at 0.95 gives ff 0.05 and gf 0.945, so a car is
            // hidden only when it is strictly between 0.05 and 0.945.
            if (gf > fRate && fRate > ff)
            {
                isRender = false;
            }
        }

        return isRender;
    }

    /// <summary>
    /// Does nothing when there is no local player or it has no ModelBody; otherwise it forwards to
    /// SetVisibleBody.
    /// </summary>
    public void SetVisibleMyModelFrameMesh(bool isVisible)
    {
        if (PlayerManager.Instance.LocalPlayer == null || PlayerManager.Instance.LocalPlayer.ModelBody == null)
        {
            return;
        }

        PlayerManager.Instance.LocalPlayer.SetVisibleBody(isVisible);
    }

    public IEnumerator LoadMultiCar()
    {
        // 차량 리스트 초기화 및 로딩 진행
        m_CarConList.Clear();

        if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
            ReplayMgr.Ins.InitCarCount(MultiMgr.Instance.UserList.Count + MultiMgr.Instance.AIList.Count);

        if (MultiMgr.Instance.UserList != null)
        {
            for (int i = 0; i < MultiMgr.Instance.UserList.Count; ++i)
            {
                // Users whose uuid is 0 are skipped, but their index is still used up, so every
                // car's line matches its UserList position.
                if (MultiMgr.Instance.UserList[i].Desc.uuid.Equals(0) == true)
                    continue;

                yield return StartCoroutine(SetPlayerCarMulti(MultiMgr.Instance.UserList[i].carinfo, (byte)i));

                yield return new WaitForSeconds(0.4f);
            }
        } 

        if( MultiMgr.Instance.AIList != null )
        {
            for (int i = 0; i < MultiMgr.Instance.AIList.Count; ++i)
            {
                yield return StartCoroutine(SetAICarMulti(MultiMgr.Instance.AIList[i], (byte)(i + MultiMgr.Instance.UserList.Count)));

                yield return new WaitForSeconds(0.4f);
            }
        }

        // The list is cleared again after initialization so the next load pass starts empty.
        yield return StartCoroutine(LoadModelsToInit());
        m_CarConList.Clear();
        yield return new WaitForEndOfFrame();
    }

    public IEnumerator LoadCar(ePlayType _mode, int iStage)
    {
        m_CarConList.Clear();

        RV3_AICarGroupTable cCarGroupTable = GetAICarGroupTable(iStage);
        if (cCarGroupTable == null)
        {
            Debug.LogError("RV3_AICarGroupTable is null");
            yield break;
        }

        byte iLocalPlayerLine = (byte)(cCarGroupTable.AICarCount >= Constants.MaxPlayer ? Constants.MaxPlayer - 1 : cCarGroupTable.AICarCount);

        if (iLocalPlayerLine.Equals(0))
        {
            Debug.LogError("My Car Controller is Nothing In LoadCar()");
        }

        // Replay
        if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
            ReplayMgr.Ins.InitCarCount(iLocalPlayerLine + 1);

        // On a campaign boss stage, the AI on table slot 1 is spawned as the boss.
        bool IsBossStage = false;
        if ((int)GameManager.Instance.CurrentGameMode == (int)eGameMode.CAMPAIGN)
        {
            if (GameManager.Instance.CurrentStageTable.StageType == eStageType.Boss)
            {
                IsBossStage = true;
            }
        }

        // 체험하기에서 로컬플레이어의 차량ID가 다르게 설정되어야한다.
        if (GameManager.Instance.CurrentGameMode == eGameMode.TRIAL)
        {
            // TRIAL builds a CarParts from iTrialCarJointID, so SetPlayerCar resolves that car
            // instead of the user's selected car.
            CarParts _carParts = new CarParts();
            _carParts.jointid = iTrialCarJointID;
            yield return StartCoroutine(SetPlayerCar(iLocalPlayerLine, _carParts));
        }
        else
        {
            yield return StartCoroutine(SetPlayerCar(iLocalPlayerLine));
        }

        yield return new WaitForSeconds(0.2f);

        // 2017-05-18 A.I. 세팅 -> Replay
        if (cCarGroupTable != null)
        {
            int Index = 0;

            for (int i = 0; i < Constants.MaxPlayer; ++i)
            {
                // Index is always i+1, because it is incremented before the player-line skip. The
                // player's line therefore still uses up a table slot.
                Index++;

                // Stops once the table's AI slots run out. With AICarCount at or above MaxPlayer,
                // slots beyond MaxPlayer are never read.
                if (Index > cCarGroupTable.AICarCount)
                {
                    break;
                }

                if (iLocalPlayerLine == i)
                {
                    continue;
                }

                bool IsBoss = (IsBossStage && Index.Equals(1)) ? true : false;

                // When replaying, each line's car comes from the recording; otherwise it comes
                // from the group table slot.
                int iCarJointTableID = (ReplayMgr.Ins.State == ReplayMgr.STATE.Replay) ? ReplayMgr.Ins.GetAiCarIndex(i) : GetCarPartsJointIndex(cCarGroupTable, Index);
                yield return StartCoroutine(SetAICar(cCarGroupTable, iCarJointTableID, (byte)i, IsBoss));

                yield return new WaitForSeconds(0.4f);
            }
        }

        yield return StartCoroutine(LoadModelsToInit());
        m_CarConList.Clear();
        yield return new WaitForEndOfFrame();
    }

    public IEnumerator LoadTutorialCar(ePlayType _mode, int iStageID)
    {
        m_CarConList.Clear();

        RV3_AICarGroupTable cCarGroupTable = GetAICarGroupTable(iStageID);
        if (cCarGroupTable == null)
        {
            Debug.LogError("RV3_AICarGroupTable is null");
            yield break;
        }

        int iLocalPlayerLine = cCarGroupTable.AICarCount - 1;
        if (iLocalPlayerLine.Equals(0))
        {
            Debug.LogError("My Car Controller is Nothing In LoadTutorial()");
        }

        // Replay
        if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
            ReplayMgr.Ins.InitCarCount(iLocalPlayerLine + 1);

        // 2017-05-18 A.I. 세팅 -> Replay
        if (cCarGroupTable != null)
        {
            int Index = 0;

            for (int i = 0; i < Constants.MaxPlayer; ++i)
            {
                Index++;

                if (Index > cCarGroupTable.AICarCount)
                {
                    break;
                }

                bool IsLocalPlayer = false;
                if (iLocalPlayerLine.Equals(i))
                {
                    IsLocalPlayer = true;
                }

                int iCarJointTableID = (ReplayMgr.Ins.State == ReplayMgr.STATE.Replay) ? ReplayMgr.Ins.GetAiCarIndex(i) : GetCarPartsJointIndex(cCarGroupTable, Index);
                // isPlayer makes SetAICar give this line LocalPlayer control and register it as
                // the local player.
                yield return StartCoroutine(SetAICar(cCarGroupTable, iCarJointTableID, (byte)i, false, IsLocalPlayer));

                yield return new WaitForSeconds(0.1f);
            }
        }

        yield return StartCoroutine(LoadModelsToInit());
        m_CarConList.Clear();
        yield return new WaitForEndOfFrame();
    }

    public IEnumerator LoadGPCar()
    {
        // 차량 리스트 초기화 및 로딩 진행
        m_CarConList.Clear();

        int iCarGroupID = GPMgr.Instance.WGPInfo_.AICarGroupID;
        MyData.Data.RV3_AICarGroupTable cCarGroupTable = MyData.Data.DataManager.GetRV3_AICarGroupTable(iCarGroupID);
        if (cCarGroupTable == null) { yield break; }

        Debug.Log("iCarGroupID: " + iCarGroupID + ", AICarCount: " + cCarGroupTable.AICarCount);

        byte iLocalPlayerLine = (byte)(cCarGroupTable.AICarCount);

        // Replay
        if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
            ReplayMgr.Ins.InitCarCount(iLocalPlayerLine + 1);

        yield return StartCoroutine(SetPlayerCar(iLocalPlayerLine));
        yield return new WaitForSeconds(0.2f);

        // A.I. 세팅
        if (cCarGroupTable != null)
        {
            // The opponent is the car whose UITopSpeed is closest to the selected car's, excluding
            // exact ties. Example: with the user at 200 and cargo cars at 190, 200 and 215, the
            // 200 car is skipped, 190 wins with a gap of 10, and 215 loses with a gap of 15.
            float userCarMaxSpeed = GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.UITopSpeed;
            float minDeltaSpeed = 999;
            int iCarJointTableID = 0;

            for (int i = 0; i < GameManager.Instance.UserData.CargoDataList.Count; i++)
            {
                CarTableData _carData = GameManager.Instance.UserData.CargoDataList[i];
                float deltaSpeed = _carData.MajorStatWithReinforce.UITopSpeed - userCarMaxSpeed;
                // Cars with exactly the same top speed are never picked. If no car qualifies, the
                // joint ID stays 0.
                if (deltaSpeed != 0)
                {
                    if (Mathf.Abs(deltaSpeed) < Mathf.Abs(minDeltaSpeed))
                    {
                        minDeltaSpeed = deltaSpeed;
                        iCarJointTableID = _carData.jointid;
                    }
                }
            }

            // A null group table makes SetAICar use the body-type setting table with slot 1
            // instead of a group slot.
            yield return StartCoroutine(SetAICar(null, iCarJointTableID, 0, false));
            yield return new WaitForSeconds(0.1f);
        }

        yield return StartCoroutine(LoadModelsToInit());
        m_CarConList.Clear();
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Looks up the stage's campaign row and returns null when its AICarGroupSetting is 0 or
    /// negative.
    /// </summary>
    private RV3_AICarGroupTable GetAICarGroupTable(int iStageID)
    {
        // Stage ID 기반으로 A.I. 세팅 ID Return
        RV3_AICarGroupTable _AICarGroupTable = null;
        int iAICarSettingID = DataManager.GetRV3_CampaignModeTable(iStageID).AICarGroupSetting;
        if (iAICarSettingID > 0)
        {
            _AICarGroupTable = DataManager.GetRV3_AICarGroupTable(iAICarSettingID);
        }
        return _AICarGroupTable;
    }

    /// <summary>
    /// Car count is the AI cars plus the player, capped at MaxPlayer, or 0 with no group table.
    /// Example with MaxPlayer 8: AICarCount 5 gives 6, and 8 or more gives 8. This matches the
    /// replay size LoadCar uses.
    /// </summary>
    public int GetCarCountInStage(int iStageID)
    {
        int iCarCount = 0;

        RV3_AICarGroupTable _AICarGroupTable = GetAICarGroupTable(iStageID);
        if (_AICarGroupTable != null)
        {
            iCarCount = (_AICarGroupTable.AICarCount >= Constants.MaxPlayer) ? Constants.MaxPlayer : _AICarGroupTable.AICarCount + 1;
        }

        return iCarCount;
    }

    /// <summary>
    /// Resolves car data from one of three sources: the replay recording for this line, the user's
    /// selected car when cCarPart is null, or the joint→body→decal table chain, where any missing
    /// row ends the coroutine. It then spawns the prefab and assigns control from PlayerList. It
    /// also applies item levels and setting tables, records the replay, and attaches MultiControl
    /// input.
    /// </summary>
    IEnumerator SetPlayerCarMulti(CarParts cCarPart, byte iLine)
    {
        // 정보 세팅 확인
        CarTableData cCarTableData = null;
        string strCarBodyName;
        eBodyType eCarBodyType;

        if (ReplayMgr.Ins.State == ReplayMgr.STATE.Replay)
        {
            cCarTableData = ReplayMgr.Ins.GetCarData(iLine);

            strCarBodyName = cCarTableData.DecalGroupTable.Prefab;
            eCarBodyType = cCarTableData.BodyTable.BodyType;
        }
        else if (cCarPart == null)
        {
            strCarBodyName = GameManager.Instance.UserData.SelectedCarBodyPrefabName;
            eCarBodyType = GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyType;
            cCarTableData = GameManager.Instance.UserData.SelectedCarTableData;
        }
        else
        {
            RV3_CarJointTable cCarJointTable = DataManager.GetRV3_CarJointTable(cCarPart.jointid);
            if (cCarJointTable == null) { yield break; }

            RV3_CarBodyTable cCarBodyTable = DataManager.GetRV3_CarBodyTable(cCarJointTable.BodyID);
            if (cCarBodyTable == null) { yield break; }

            RV3_CarDecalGroupTable cCarDecalGroupTable = DataManager.GetRV3_CarDecalGroupTable(cCarBodyTable.DecalGroup);
            if (cCarDecalGroupTable == null) { yield break; }

            if (cCarTableData == null)
            {
                cCarTableData = new CarTableData(cCarPart);
            }

            strCarBodyName = cCarDecalGroupTable.Prefab;
            eCarBodyType = cCarTableData.BodyTable.BodyType;
        }

        yield return new WaitForFixedUpdate();

        // 프리팹 로딩
        GameObject goCar = ResourceManager.Instance.GetCarBody(strCarBodyName);

        yield return new WaitForFixedUpdate();

        if (goCar == null) { yield break; }

        CarController cCarController = goCar.GetComponent<CarController>();
        if (cCarController == null) { yield break; }

        // PlayerMemager에 추가
        PlayerManager.Instance.Add(goCar);

        // 플레이어 셋
        if (MultiMgr.Instance.PlayerList[iLine].uuid.Equals(GameManager.Instance.UserData.UUID))
        {
            cCarController.SetScript(cCarTableData, eModelType.InGame, CarInfo.Control.LocalPlayer, false, iLine);
            PlayerManager.Instance.SetLocalPlayer(goCar);
        }
        else if (MultiMgr.Instance.IsMyObserver && iLine == 0)
        {
            cCarController.SetScript(cCarTableData, eModelType.InGame, CarInfo.Control.Player, false, iLine);
            PlayerManager.Instance.SetLocalPlayer(goCar);
        }
        else
        {
            cCarController.SetScript(cCarTableData, eModelType.InGame, CarInfo.Control.Player, false, iLine);
        }

        // 아이템 세팅
        byte[] l_MyRaceItemLevel = new byte[13];
        SetRaceItemLevel(GameManager.Instance.UserData.RaceItemGroupLevel, ref l_MyRaceItemLevel);

        // A.I. 세팅
        RV3_AICarSettingTable cCarSettingTable = GetCarSettingTable(eCarBodyType);

        cCarController.SetRaceItemLevel(l_MyRaceItemLevel);
        cCarController.SetCarSetting(cCarSettingTable);

        AICollision aiCollision = goCar.GetComponentInChildren<AICollision>();
        aiCollision.Setting(cCarSettingTable);

        //Replay
        if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
        {
            ReplaySet _replaySet = null;
            // The joint ID comes from the passed parts when given, otherwise from the resolved
            // table data.
            _replaySet = new ReplaySet(cCarTableData, true, cCarPart != null ? cCarPart.jointid : cCarTableData.jointid, cCarSettingTable.ID);
            cCarController.replaySet_ = _replaySet;
            ReplayMgr.Ins.SetCarInfo(_replaySet, iLine);
        }

        yield return new WaitForFixedUpdate();

        // Human cars get the low shader only when this quality option is on, whereas AI cars
        // always get it.
        if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER))
        {
            ApplyLowShader(goCar);
        }

        // Links the PlayerList entry to the controller and adds a MultiControl component bound to
        // this line.
        MultiMgr.Instance.PlayerList[iLine].Handler = cCarController;
        MultiMgr.Instance.PlayerList[iLine].InputControl = goCar.AddComponent<MultiControl>();
        MultiMgr.Instance.PlayerList[iLine].InputControl.Set(iLine, cCarController);

        m_CarConList.Add(cCarController);

        yield return new WaitForFixedUpdate();
    }

    /// <summary>
    /// Same data resolution as SetPlayerCarMulti, but the car always gets LocalPlayer control and
    /// is registered as the local player. No MultiControl is attached.
    /// </summary>
    private IEnumerator SetPlayerCar(byte iLine, CarParts cCarPart = null)
    {
        // 정보 세팅 확인
        CarTableData cCarTableData = null;
        string strCarBodyName;
        eBodyType eCarBodyType;

        if (ReplayMgr.Ins.State == ReplayMgr.STATE.Replay)
        {
            cCarTableData = ReplayMgr.Ins.GetCarData(iLine);

            strCarBodyName = cCarTableData.DecalGroupTable.Prefab;
            eCarBodyType = cCarTableData.BodyTable.BodyType;
        }
        else if (cCarPart == null)
        {
            strCarBodyName = GameManager.Instance.UserData.SelectedCarBodyPrefabName;
            eCarBodyType = GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyType;

            cCarTableData = GameManager.Instance.UserData.SelectedCarTableData;
        }
        else
        {
            RV3_CarJointTable cCarJointTable = DataManager.GetRV3_CarJointTable(cCarPart.jointid);
            if (cCarJointTable == null) { yield break; }

            RV3_CarBodyTable cCarBodyTable = DataManager.GetRV3_CarBodyTable(cCarJointTable.BodyID);
            if (cCarBodyTable == null) { yield break; }

            RV3_CarDecalGroupTable cCarDecalGroupTable = DataManager.GetRV3_CarDecalGroupTable(cCarBodyTable.DecalGroup);
            if (cCarDecalGroupTable == null) { yield break; }

            if (cCarTableData == null)
            {
                cCarTableData = new CarTableData(cCarPart);
            }

            strCarBodyName = cCarDecalGroupTable.Prefab;
            eCarBodyType = cCarTableData.BodyTable.BodyType;
        }

        yield return new WaitForFixedUpdate();

        // 프리팹 로딩
        GameObject goCar = ResourceManager.Instance.GetCarBody(strCarBodyName);

        yield return new WaitForFixedUpdate();

        if (goCar == null) { yield break; }

        CarController cCarController = goCar.GetComponent<CarController>();
        if (cCarController == null) { yield break; }

        // PlayerMemager에 추가
        PlayerManager.Instance.Add(goCar);

        cCarController.SetScript(cCarTableData, eModelType.InGame, CarInfo.Control.LocalPlayer, false, iLine);
        PlayerManager.Instance.SetLocalPlayer(goCar);

        yield return new WaitForFixedUpdate();

        // 아이템 세팅
        byte[] l_MyRaceItemLevel = new byte[13];
        SetRaceItemLevel(GameManager.Instance.UserData.RaceItemGroupLevel, ref l_MyRaceItemLevel);

        yield return new WaitForFixedUpdate();

        // A.I. 세팅
        RV3_AICarSettingTable cCarSettingTable = GetCarSettingTable(eCarBodyType);
        AICollision aiCollision = goCar.GetComponentInChildren<AICollision>();
        aiCollision.Setting(cCarSettingTable);

        cCarController.SetRaceItemLevel(l_MyRaceItemLevel);
        cCarController.SetCarSetting(cCarSettingTable);

        // Replay
        if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
        {
            ReplaySet _replaySet = null;

            // Outside TRIAL, the replay records the user's selected car. In TRIAL it records the
            // constructed data with its joint and setting IDs; LoadCar always passes cCarPart in
            // that mode.
            if (GameManager.Instance.CurrentGameMode != eGameMode.TRIAL)
            {
                _replaySet = new ReplaySet(GameManager.Instance.UserData.SelectedCarTableData, true);
            }
            else
            {
                _replaySet = new ReplaySet(cCarTableData, false, cCarPart.jointid, cCarSettingTable.ID);
            }

            cCarController.replaySet_ = _replaySet;
            ReplayMgr.Ins.SetCarInfo(_replaySet, iLine);
        }

        yield return new WaitForFixedUpdate();

        if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER))
        {
            ApplyLowShader(goCar);
        }

        m_CarConList.Add(cCarController);

        yield return new WaitForFixedUpdate();
    }

    /// <summary>
    /// When replaying, the setting ID and joint ID come from the recording for this line; otherwise
    /// they come from the AiPlayer info. Item levels are filled by AIInfo.Set from the setting ID.
    /// The car gets Player or AI control according to PlayerList[iLine].IsAI.
    /// </summary>
    private IEnumerator SetAICarMulti(Multi.AiPlayer _Info, byte iLine)
    {
        int iCarSetting = (ReplayMgr.Ins.State == ReplayMgr.STATE.Replay) ? ReplayMgr.Ins.GetAiCarSetting(iLine) : _Info.carSetting;
        int iJointTableID = (ReplayMgr.Ins.State == ReplayMgr.STATE.Replay) ? ReplayMgr.Ins.GetAiCarIndex(iLine) : _Info.carPartsJointID;
        RV3_CarJointTable cCarJointTable = DataManager.GetRV3_CarJointTable(iJointTableID);
        if (cCarJointTable == null) { yield break; }

        RV3_CarBodyTable cCarBodyTable = DataManager.GetRV3_CarBodyTable(cCarJointTable.BodyID);
        if (cCarBodyTable == null) { yield break; }

        RV3_CarDecalGroupTable cCarDecalGroupTable = DataManager.GetRV3_CarDecalGroupTable(cCarBodyTable.DecalGroup);
        // The decal group row is used without a null check, unlike the joint and body rows above.
        GameObject goCar = ResourceManager.Instance.GetCarBody(cCarDecalGroupTable.Prefab);
        if (goCar == null) { yield break; }

        CarController cCarController = goCar.GetComponent<CarController>();
        if (cCarController == null) { yield break; }

        // PlayerMemager에 추가
        PlayerManager.Instance.Add(goCar);

        // A.I. 세팅
        AIInfo aiInfo = goCar.AddComponent<AIInfo>();

        byte[] RaceItemLevel = new byte[13];
        aiInfo.Set(iCarSetting, ref RaceItemLevel);

        yield return new WaitForFixedUpdate();

        CarTableData cCarTableData = new CarTableData(cCarJointTable);

        if (!MultiMgr.Instance.PlayerList[iLine].IsAI)
        {
            // UnityEngine.Random.Range with int arguments excludes the upper bound, so the last
            // argument is an integer from 4 to 10.
            cCarController.SetScript(cCarTableData, eModelType.InGame, CarInfo.Control.Player, false, iLine, UnityEngine.Random.Range(4,11));
        }
        else
        {
            cCarController.SetScript(cCarTableData, eModelType.InGame, CarInfo.Control.AI, false, iLine, UnityEngine.Random.Range(4, 11));
        }

        MultiMgr.Instance.PlayerList[iLine].Handler = cCarController;

        yield return new WaitForFixedUpdate();

        cCarController.SetRaceItemLevel(RaceItemLevel);

        yield return new WaitForFixedUpdate();

        // Replay
        if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
        {
            ReplaySet _replaySet = null;

            _replaySet = new ReplaySet(cCarTableData, false, iJointTableID, iCarSetting);
            cCarController.replaySet_ = _replaySet;
            ReplayMgr.Ins.SetCarInfo(_replaySet, iLine);
        }
    
        cCarController.SetCarSetting(aiInfo.CarSetting);

        yield return new WaitForFixedUpdate();

        AICollision AICollision = goCar.GetComponentInChildren<AICollision>();
        AICollision.Setting(aiInfo.CarSetting);

        yield return new WaitForFixedUpdate();

        // AI cars get the low shader on both body and frame whatever the quality option.
        ApplyLowShader(cCarController.ModelBody.gameObject);
        ApplyLowShader(cCarController.ModelFrame.gameObject);

        m_CarConList.Add(cCarController);

        // Only cars that CarController does not report as IsMyAI get MultiControl input.
        if (!cCarController.IsMyAI)
        {
            MultiMgr.Instance.PlayerList[iLine].InputControl = goCar.AddComponent<MultiControl>();
            MultiMgr.Instance.PlayerList[iLine].InputControl.Set(iLine, cCarController);
        }
        
        yield return new WaitForFixedUpdate();
    }

    /// <summary>
    /// iIndex is the 1-based group table slot for this line. carAISetting stays 0 when there is no
    /// group table, and that 0 is what the replay records. isBoss applies only to AI control, and
    /// isPlayer overrides it.
    /// </summary>
    private IEnumerator SetAICar(RV3_AICarGroupTable cCarGroupTable, int iJointTableID, byte iLine, bool isBoss = false, bool isPlayer = false)
    {
        int iIndex = iLine + 1; // 1,2,3,...,8
        int carAISetting = 0;

        RV3_CarJointTable cCarJointTable = DataManager.GetRV3_CarJointTable(iJointTableID);
        if (cCarJointTable == null) { yield break; }

        RV3_CarBodyTable cCarBodyTable = DataManager.GetRV3_CarBodyTable(cCarJointTable.BodyID);
        if (cCarBodyTable == null) { yield break; }

        CarTableData cCarTableData = new CarTableData(cCarJointTable);

        RV3_CarDecalGroupTable cCarDecalGroupTable = DataManager.GetRV3_CarDecalGroupTable(cCarBodyTable.DecalGroup);
        GameObject goCar = ResourceManager.Instance.GetCarBody(cCarDecalGroupTable.Prefab);
        if (goCar == null) { yield break; }

        CarController cCarController = goCar.GetComponent<CarController>();
        if (cCarController == null) { yield break; }

        // PlayerMemager에 추가
        PlayerManager.Instance.Add(goCar);

        // A.I. 세팅
        AIInfo aiInfo = goCar.AddComponent<AIInfo>();

        byte[] RaceItemLevel = new byte[13];
        if (cCarGroupTable != null)
        {
            aiInfo.Set(cCarGroupTable, iIndex, ref RaceItemLevel);
            carAISetting = aiInfo.GetItemSetting(cCarGroupTable, iIndex);
        }
        else
        {
            // Without a group table, AIInfo is set from the body-type setting table with slot 1.
            aiInfo.Set(GetCarSettingTable(cCarBodyTable.BodyType), 1, ref RaceItemLevel);
        }

        yield return new WaitForFixedUpdate();

        if (isPlayer)
        {
            cCarController.SetScript(cCarTableData, eModelType.InGame, CarInfo.Control.LocalPlayer, false, iLine);
            PlayerManager.Instance.SetLocalPlayer(goCar);
        }
        else
        {
            cCarController.SetScript(cCarTableData, eModelType.InGame, CarInfo.Control.AI, isBoss, iLine);
        }
        cCarController.SetRaceItemLevel(RaceItemLevel);

        yield return new WaitForFixedUpdate();

        // Replay
        if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
        {
            ReplaySet _replayAISet = new ReplaySet(cCarTableData, false, iJointTableID, carAISetting);
            cCarController.replaySet_ = _replayAISet;
            ReplayMgr.Ins.SetCarInfo(_replayAISet, iLine);
        }

        cCarController.SetCarSetting(aiInfo.CarSetting);

        yield return new WaitForFixedUpdate();

        // The collision flag is forced on while AICollision.Setting runs and then restored to its
        // previous value, so Setting always sees it enabled.
        bool isAiCollisionEnable = cCarController.IsAiCollistionEnable;
        if (!isAiCollisionEnable)
        {
            cCarController.IsAiCollistionEnable = true;
        }
        AICollision AICollision = goCar.GetComponentInChildren<AICollision>();
        AICollision.Setting(aiInfo.CarSetting);
        cCarController.IsAiCollistionEnable = isAiCollisionEnable;

        yield return new WaitForFixedUpdate();

        ApplyLowShader(cCarController.ModelBody.gameObject);
        ApplyLowShader(cCarController.ModelFrame.gameObject);

        m_CarConList.Add(cCarController);
        yield return new WaitForFixedUpdate();
    }

    private RV3_AICarSettingTable GetCarSettingTable(eBodyType _Type)
    {
        switch (_Type)
        {
            case eBodyType.Onroad: return DataManager.GetRV3_AICarSettingTable(myOnroadAI);
            case eBodyType.Buggy: return DataManager.GetRV3_AICarSettingTable(myBuggyAI);
            default: return DataManager.GetRV3_AICarSettingTable(myMonsterAI);
        }
    }

    /// <summary>
    /// Each fixed update it finds the first controller whose data load is finished, initializes its
    /// models and removes it. At most one controller is handled per physics step, and the loop
    /// waits until every controller has reported finished. IsRace is true whenever a race mode
    /// other than None is set.
    /// </summary>
    private IEnumerator LoadModelsToInit()
    {
        bool IsRace = !(GameManager.Instance.CurrentRaceMode == ePlayType.None);

        while (!m_CarConList.Count.Equals(0))
        {
            for (int i = 0; i < m_CarConList.Count; ++i)
            {
                if (m_CarConList[i].IsDataLoadFinished(IsRace))
                {
                    m_CarConList[i].LoadModelsToInit(IsRace);
                    // Breaking right after RemoveAt keeps the loop from reading past the shifted
                    // indices.
                    m_CarConList.RemoveAt(i);
                    break;
                }
            }

            yield return new WaitForFixedUpdate();
        }

        m_CarConList.Clear();
    }

    /// <summary>
    /// Maps table slots 1 to 9 to the matching AICarPartsJoint field. Any other slot returns 0.
    /// </summary>
    private int GetCarPartsJointIndex(RV3_AICarGroupTable v_AICarGroupTable, int v_Slot)
    {
        switch (v_Slot)
        {
            case 1: return v_AICarGroupTable.AICarPartsJoint1;
            case 2: return v_AICarGroupTable.AICarPartsJoint2;
            case 3: return v_AICarGroupTable.AICarPartsJoint3;
            case 4: return v_AICarGroupTable.AICarPartsJoint4;
            case 5: return v_AICarGroupTable.AICarPartsJoint5;
            case 6: return v_AICarGroupTable.AICarPartsJoint6;
            case 7: return v_AICarGroupTable.AICarPartsJoint7;
            case 8: return v_AICarGroupTable.AICarPartsJoint8;
            case 9: return v_AICarGroupTable.AICarPartsJoint9;
            default: return 0;
        }
    }

    public void ReleaseCar()
    {
        // PlayerMemager에 등록된 것을 해제된 key에 등록시킴
        PlayerManager.Instance.ReleaseAll();
    }

    /// <summary>
    /// Spreads three group levels over item slots: group 0 goes to slots 1, 4 and 7; group 1 to
    /// slots 2, 3 and 5; group 2 to slots 6 and 8 to 11. Group needs at least 3 entries and Levels
    /// at least 12. Slots 0 and 12 are not written.
    /// </summary>
    public void SetRaceItemLevel(byte[] Group, ref byte[] Levels)
    {
        byte Level = Group[0];

        Levels[1] = Level;
        Levels[4] = Level;
        Levels[7] = Level;

        Level = Group[1];

        Levels[2] = Level;
        Levels[3] = Level;
        Levels[5] = Level;

        Level = Group[2];

        Levels[6] = Level;
        Levels[8] = Level;
        Levels[11] = Level;
        Levels[9] = Level;
        Levels[10] = Level;
    }

    /// <summary>
    /// Searches every child MeshRenderer for shared materials using DefaultCarShader and switches
    /// them to LowCarShader. Because these are shared materials, every other renderer using them
    /// changes too.
    /// </summary>
    public void ApplyLowShader(GameObject o)
    {
        if (o == null)
        {
            return;
        }

        MeshRenderer[] _TargetMesh = o.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < _TargetMesh.Length; i++)
        {
            for (int j = 0; j < _TargetMesh[i].sharedMaterials.Length; j++)
            {
                if (_TargetMesh[i].sharedMaterials[j].shader.name.Equals(DefaultCarShader))
                {
                    _TargetMesh[i].sharedMaterials[j].shader = LowCarShader;
                }
            }
        }
    }

    /// <summary>
    /// Waits until the end of the current frame and then finishes.
    /// </summary>
    public IEnumerator CorSubstanceProcessing(CarController car)
    {
        yield return new WaitForEndOfFrame();
    }

    #endregion
}
