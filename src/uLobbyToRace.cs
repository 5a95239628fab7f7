/*
 * Runs the loading screen between lobby and race. OnOpen stores the LobbyToRaceValue in the static
 * value_, shows the loading visual for its LoadingType, starts the bar and tooltip, launches
 * Init_Coroutine and returns after one frame. Init_Coroutine prepares the race in a fixed order:
 * it unloads resources, hides the lobby, sets up race tables, replay and skid marks, writes the
 * stage and modes into GameManager, applies lighting, loads terrain and cars, picks the race music
 * and preloads UI sounds. After waiting for the main UI lock and, in multiplayer, for MultiMgr, it
 * opens the race UI.
 */
using UnityEngine;
using System;
using System.Collections;

public class uLobbyToRace : UISystem.MainUIBase
{
    [SerializeField] private AudioClip acBGM;
    [SerializeField] private UISystem.uToolTip  tooltip_;
    [SerializeField] private UISystem.uLoadingBar bar_;

    public enum eTYPE { Base = -1, Multi, Max }
    public GameObject[] goLoadingType = new GameObject[(int)eTYPE.Max];

    /// <summary>
    /// Static and public, so the last value opened stays readable from other code until the next
    /// OnOpen replaces it.
    /// </summary>
    public static LobbyToRaceValue value_ = null;

    public override eMainUI GetUIType()
    {
        return eMainUI.MU_LOBBY_TO_RACE;
    }

    public override void OnKeyEscape()
    {
    }

    public override IEnumerator OnOpen(UISystem.UIValueBase _value)
    {
        value_ = _value as LobbyToRaceValue;
        for(int i = 0 ; i < goLoadingType.Length; i++)
        {
            // Base is -1, Multi 0 and Max 1, so goLoadingType holds one object: Multi shows it,
            // and Base matches no index and hides every entry.
            if(i.Equals((int)value_.LoadingType))
            {
                goLoadingType[i].SetActive(true);
            }
            else
            {
                goLoadingType[i].SetActive(false);
            }
        }
        bar_.Init(eLoadingBarType.LOAD);
        tooltip_.PlayToolTip();
        StartCoroutine(Init_Coroutine());
        yield return null;
    }

    private IEnumerator Init_Coroutine()
    {
        
        // (1) Unload Resources
        yield return StartCoroutine(ResourceManager.Instance.UnLoadRes());

        int trackId_ = value_.trackID_;
        // A positive test track ID overrides the requested track and forces a fixed stage ID,
        // which the terrain load and stage table below then use.
        if (Revolt3.GameManager.Instance.TestTrackID > 0)
        {
            trackId_ = Revolt3.GameManager.Instance.TestTrackID;
            value_.stageID_ = 10101;
        }
        MyData.Data.RV3_TrackTable trackTable = MyData.Data.DataManager.GetRV3_TrackTable(trackId_);
        if (acBGM != null) 
        {
            Revolt3.SoundMgr.Instance.SetBgm(acBGM);
            // Clearing the clip makes the loading music start only on this component's first run.
            acBGM = null;
            Revolt3.SoundMgr.Instance.PlayBgm();
        }

        bar_.SetPercent(0.05f);

        
        // (2) Hide Lobby Object
        yield return new WaitForSeconds(0.2f);
        LobbyManager.Instance.SetActiveLobbyObj(false);

        yield return new WaitForSeconds(0.1f);

        Revolt3.Constants.GlobalWeight_REAL.Init();
        Revolt3.GameManager.SetRaceTable();

        // Only the None state is switched to recording; any other replay state is left as it is.
        if (Revolt3.ReplayMgr.Ins.State == Revolt3.ReplayMgr.STATE.None)
            Revolt3.ReplayMgr.Ins.State = Revolt3.ReplayMgr.STATE.Recording;

        Revolt3.Effect.SkidMarkMgr.Instance.Init();

        Revolt3.GameManager.Instance.SetCurrentStageTable(
            MyData.Data.DataManager.GetRV3_CampaignModeTable(value_.stageID_));
        Revolt3.GameManager.Instance.TutorialRace = false;
        Revolt3.GameManager.Instance.CurrentGameMode = value_.GameMode_;
        Revolt3.GameManager.Instance.CurrentRaceMode = value_.raceMode_;
        MyData.Data.eMapNameType l_MapType = trackTable.MapName;

        // 라이트 정보를 가져온다
        try
        {
            // Enum.Parse throws when no eLightType member is named "LT_" plus the map name; the
            // empty catch then leaves the current lighting unchanged.
            eLightType lightType = (eLightType)System.Enum.Parse(typeof(eLightType), "LT_" + trackTable.MapName);
            LightManager.Intance.ChangeLight(lightType);
        }
        catch
        {

        }
        
        bar_.SetPercent(0.15f);
        yield return new WaitForEndOfFrame();
        if (value_.GameMode_ == eGameMode.MULTIPLAY)
        {
            // In multiplayer, progress is also reported through MultiMgr at 0.2, 0.5, 0.9 and 1.
            Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.SendPKLoadingRaceScene(0.2f);
        }

        bar_.SetPercent(0.3f);

        bar_.SetPercent(0.5f);
        yield return StartCoroutine(MapManager.Instance.LoadTerrain(trackId_,
            value_.raceMode_, value_.GameMode_, value_.stageID_));
        if (value_.GameMode_ == eGameMode.MULTIPLAY)
        {
            Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.SendPKLoadingRaceScene(0.5f);
        }
        
        bar_.SetPercent(0.9f);
        // Campaign, limit and trial load cars for the current stage; multiplayer and WGP use their
        // own loaders, and any other mode loads no car.
        switch (value_.GameMode_)
        {
            case eGameMode.CAMPAIGN:
                yield return StartCoroutine(CarManager.Instance.LoadCar(value_.raceMode_, Revolt3.GameManager.Instance.CurrentStageID));
                break;

            case eGameMode.MULTIPLAY:
                yield return StartCoroutine(CarManager.Instance.LoadMultiCar());
                break;
            case eGameMode.WGP:
                yield return StartCoroutine(CarManager.Instance.LoadGPCar());
                break;
            case eGameMode.LIMIT:
                yield return StartCoroutine(CarManager.Instance.LoadCar(value_.raceMode_, Revolt3.GameManager.Instance.CurrentStageID));
                break;
            case eGameMode.TRIAL:
                yield return StartCoroutine(CarManager.Instance.LoadCar(value_.raceMode_, Revolt3.GameManager.Instance.CurrentStageID));
                break;
        }

        bar_.SetPercent(0.95f);
        yield return new WaitForEndOfFrame();
        
        string l_BGMName = "BGM_Normal";

        // Short-circuit evaluation reads the stage table only in campaign, where it was set above.
        // Non-campaign modes and campaign boss stages pick one of three tracks at random, since
        // Range(0, 3) on ints returns 0, 1 or 2; other campaign stages choose by map.
        if (value_.GameMode_ != eGameMode.CAMPAIGN || Revolt3.GameManager.Instance.CurrentStageTable.StageType == MyData.Data.eStageType.Boss)
        {
            int l_Random = UnityEngine.Random.Range(0, 3);
            switch (l_Random)
            {
                case 0:
                    l_BGMName = "BGM_Normal";
                    break;

                case 1:
                    l_BGMName = "BGM_Boss";
                    break;

                default:
                    l_BGMName = "InGame";
                    break;
            }
        }
        else
        {
            switch (l_MapType)
            {
                case MyData.Data.eMapNameType.TownAlley: //!< 마을골목
                case MyData.Data.eMapNameType.TownAlleySunset: //!< 마을골목_석양
                case MyData.Data.eMapNameType.Mart: //!< 마트
                case MyData.Data.eMapNameType.Mountain: //!< 산악지대
                    l_BGMName = "BGM_Boss";
                    break;

                default:
                    l_BGMName = "BGM_Normal";
                    break;
            }
        }
        
        // (6) Assign BGM
        Revolt3.SoundMgr.Instance.SetBgm(ResourceManager.Instance.LoadBGM(l_BGMName));
        
        yield return new WaitForEndOfFrame();

        // (7) Ready UISound
        yield return StartCoroutine(Revolt3.SoundMgr.Instance.LoadBundleUISound(Revolt3.SoundMgr.eUISound.Item_Spanner));
        yield return StartCoroutine(Revolt3.SoundMgr.Instance.LoadBundleUISound(Revolt3.SoundMgr.eUISound.Nitro));
        yield return StartCoroutine(Revolt3.SoundMgr.Instance.LoadBundleUISound(Revolt3.SoundMgr.eUISound.Bonus_Mission));

        bar_.SetPercent(0.97f);
        
        if (value_.GameMode_ == eGameMode.MULTIPLAY)
        {
            Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.SendPKLoadingRaceScene(0.9f);
        }

        bar_.SetPercent(1f);

        yield return new WaitForEndOfFrame();
        if (value_.GameMode_ == eGameMode.MULTIPLAY)
        {
            Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.SendPKLoadingRaceScene(1f);
        }

        // Block UI Lock
        while (UISystem.UIManager.Instance.IsMainUILock)
        {
            // Polls once per physics step until the UI manager releases its main UI lock.
            yield return new WaitForFixedUpdate();
        }

        Revolt3.BundleMgr.UnloadAssetBundleAll();
        yield return new WaitForSeconds(0.1f);
        // (8) Open Race UI
        
        if (Revolt3.GameManager.Instance.CurrentGameMode.Equals(eGameMode.MULTIPLAY))
        {
            // Multiplayer waits until MultiMgr reports loading complete before opening the stage
            // UI.
            while (Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.IsLoadingComleted == false)
            {
                yield return new WaitForFixedUpdate();
            }
            UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_STAGE, null, true);
        }
        else if (null == MapManager.Instance.GetCamShape || Revolt3.GameManager.Instance.CurrentGameMode.Equals(eGameMode.WGP) || Revolt3.GameManager.Instance.CurrentGameMode.Equals(eGameMode.TRIAL))
        {
            // Without a camera shape, or in WGP or trial, the stage UI opens directly instead of
            // the camera scene UI.
            UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_STAGE, null, true);
        }
        else
        {
            UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_CAMERA_SCENE, null, true);
        }
    }
}

/// <summary>
/// Request for the lobby-to-race screen; defaults are campaign mode, IDs of -1 and the Base loading
/// type, which shows no loading visual.
/// </summary>
public class LobbyToRaceValue : UISystem.UIValueBase
{
    public MyData.Data.ePlayType raceMode_;
    public eGameMode             GameMode_  = eGameMode.CAMPAIGN;
    public int                   stageID_   = -1;
    public int                   trackID_   = -1;
    public uLobbyToRace.eTYPE   LoadingType = uLobbyToRace.eTYPE.Base;
}
