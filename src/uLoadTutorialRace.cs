/*
 * Loading-screen main UI for the tutorial race. OnOpen takes a LobbyToRaceValue, shows only the
 * loading art that matches its LoadingType, starts the tooltip and the bar, and launches
 * Init_Coroutine. Init_Coroutine sets up sound, the game manager's race state, lighting, terrain
 * and cars, moving the bar from 0.1 to 1 along the way. Once the main UI is unlocked, it unloads
 * all asset bundles. It then opens the camera scene if the map has a camera shape, and otherwise
 * the stage UI, both marked as tutorial.
 */
using UnityEngine;
using System.Collections;
using UISystem;

public class uLoadTutorialRace : MainUIBase
{
    public enum eTYPE
    {
        Base = -1,
        Multi,
        /// <summary>
        /// Max equals the number of real types, here 1 for Multi, and it sizes goLoadingType.
        /// </summary>
        Max,
    }

    private LobbyToRaceValue value_;

    [SerializeField]
    AudioClip acBGM;

    [SerializeField]
    uToolTip toolTip_;

    [SerializeField]
    uLoadingBar bar_;

    public GameObject[] goLoadingType = new GameObject[(int)eTYPE.Max];

    public override eMainUI GetUIType()
    {
        return eMainUI.MU_LOAD_TUTORIAL_RACE;
    }

    public override IEnumerator OnOpen(UIValueBase _value)
    {
        // The cast throws if a different UIValueBase subtype is passed.
        value_ = (LobbyToRaceValue)_value;

        for (int i = 0; i < goLoadingType.Length; i++)
        {
            // Only the entry whose index equals LoadingType is activated; a LoadingType of -1
            // matches no index and leaves them all off.
            if (i.Equals((int)value_.LoadingType))
            {
                goLoadingType[i].SetActive(true);
            }
            else
            {
                goLoadingType[i].SetActive(false);
            }
        }

        toolTip_.PlayToolTip();

        bar_.Init(eLoadingBarType.LOAD);
        
        // OnOpen returns after starting the loading coroutine, so it does not wait for loading to
        // finish.
        SetInit();

        yield return null;
    }

    void SetInit()
    {
        StartCoroutine(Init_Coroutine());
    }

    IEnumerator Init_Coroutine()
    {
        if (acBGM != null)
        {
            Revolt3.SoundMgr.Instance.SetBgm(acBGM, false);
            acBGM = null;
            Revolt3.SoundMgr.Instance.PlayBgm(false);
        }

        Revolt3.SoundMgr.Instance.SetBgm(ResourceManager.Instance.LoadBGM("BGM_Normal", null), false);

        bar_.SetPercent(0.1f);

        yield return new WaitForSeconds(0.1f);

        bar_.SetPercent(0.15f);

        LobbyManager.Instance.SetActiveLobbyObj(false);

        yield return new WaitForSeconds(0.1f);

        Revolt3.Constants.GlobalWeight_REAL.Init();

        Revolt3.GameManager.SetRaceTable();
        Revolt3.Effect.SkidMarkMgr.Instance.Init();

        Revolt3.GameManager.Instance.SetCurrentStageTable(MyData.Data.DataManager.GetRV3_CampaignModeTable(value_.stageID_));

		Revolt3.GameManager.Instance.TutorialRace = true;
        Revolt3.GameManager.Instance.CurrentGameMode = value_.GameMode_;
        
        Revolt3.GameManager.Instance.CurrentRaceMode = value_.raceMode_;

        int trackId_ = value_.trackID_;
        
        MyData.Data.RV3_TrackTable trackTable = MyData.Data.DataManager.GetRV3_TrackTable(trackId_);
        
        // The light is found by name: a track whose MapName is X needs an eLightType member LT_X,
        // or Enum.Parse throws an ArgumentException.
        eLightType lightType = (eLightType)System.Enum.Parse(typeof(eLightType), "LT_" + trackTable.MapName.ToString());
        LightManager.Intance.ChangeLight(lightType);

        bar_.SetPercent(0.2f);

        yield return new WaitForSeconds(0.1f);

        bar_.SetPercent(0.5f);

        yield return StartCoroutine(MapManager.Instance.LoadTerrain(trackId_, value_.raceMode_, value_.GameMode_, value_.stageID_, true));
        yield return new WaitForEndOfFrame();

        bar_.SetPercent(0.9f);

        // Game modes not listed here load no car.
        switch (value_.GameMode_)
        {
            case eGameMode.CAMPAIGN:
            case eGameMode.LIMIT:
		        yield return StartCoroutine(CarManager.Instance.LoadTutorialCar(value_.raceMode_, Revolt3.GameManager.Instance.CurrentStageID));
                break;
            case eGameMode.MULTIPLAY:
                yield return StartCoroutine(CarManager.Instance.LoadMultiCar());
                break;
            case eGameMode.WGP:
                yield return StartCoroutine(CarManager.Instance.LoadGPCar()); 
                break;
        }
        
        yield return new WaitForEndOfFrame();

        bar_.SetPercent(1f);

        yield return new WaitForEndOfFrame();
        // Waits until no main UI change is locked before opening the next UI.
        while (UIManager.Instance.IsMainUILock)
        {
            yield return new WaitForEndOfFrame();
        }

        // Bundles are unloaded only after the terrain and the cars have loaded.
        Revolt3.BundleMgr.UnloadAssetBundleAll();

        yield return new WaitForSeconds(0.1f);

        if (MapManager.Instance.GetCamShape != null)
        {
            UICameraSceneValue value = new UICameraSceneValue();
            value.isTutorial_ = true;
            UIManager.Instance.OpenMainUI(eMainUI.MU_CAMERA_SCENE, value, true);
        }
        else
        {
            UIStageValue value = new UIStageValue();
            value.isTutorial_ = true;
            UIManager.Instance.OpenMainUI(eMainUI.MU_STAGE, value, true);
        }
        
        AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.INGAME.ToString(), eANAL_ACTION.TUTORIAL.ToString(), eANAL_LABEL.TOTAL.ToString(), 1);
    }
}
