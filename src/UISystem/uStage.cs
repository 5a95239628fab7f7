/*
 * Runs the in-race screen. On open it applies the saved camera type, attaches the race HUD to the
 * local player's car, prepares the race, and after a delay either starts the race (with an
 * optional scenario) or begins the tutorial. The tutorial is a counter-driven sequence:
 * OpenTutorial acts on step_ and then increments it. When a step sets nextsteptime, FixedUpdate
 * calls it again once that time has passed; steps that set no time wait for an outside call to
 * OpenTutorial. Popup steps that fail to open return without advancing and retry after
 * openTutorialDelay_. The static UI handler is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;
using static Revolt3.Constants;
using System;
using System.Collections;
using MyData.Data;
//using Revolt3.Par;
//using Revolt3.Sound;
//using Revolt3.UI.Stage.Result;
using Revolt3.UI.Stage;
using Revolt3.UI;
//using Revolt3.Lobby;
using Revolt3.Mode;
using Revolt3.Library;

namespace UISystem
{
    using Stage;

    public class uStage : MainUIBase
    {
        [SerializeField] uStageHandler handler_;

        [SerializeField] GameObject goTutorial1;
        [SerializeField] GameObject goTutorial2;

        /// <summary>
        /// Seconds used both as the gap between tutorial steps and as the retry wait when a popup
        /// fails to open.
        /// </summary>
        float openTutorialDelay_ = 0.1f;

        static uStage instance_ = null;
        public static uStageHandler UI = null;

        GameObject tmpRaceUI_;

        bool isTutorial_ = false;
        /// <summary>
        /// Index into OpenTutorial's switch. It starts at 0 and only grows; once it passes 16,
        /// calls just increment it.
        /// </summary>
        int step_;

        GameObject tutorialObj_;
        /// <summary>
        /// Zero means no timer is pending. A positive value is the Time.time at which FixedUpdate
        /// runs OpenTutorial again.
        /// </summary>
        float nextsteptime;

        public static uStage Instance { get { return instance_; } }

        void Awake()
        {
            instance_ = this;
            UI = handler_;
        }

        void OnDestroy()
        {
            // Clears the static handler so OnOpen's null check and other readers do not reach a
            // destroyed object.
            UI = null;
        }

        public override eMainUI GetUIType() { return eMainUI.MU_STAGE; }

        public bool IsTutorial { get { return isTutorial_; } }

        /// <summary>
        /// When the app is paused mid-race, the pause menu opens unless time is already stopped or
        /// the result screen is up. During the tutorial, the guide popups are also excluded.
        /// Nothing happens while an analytics campaign is active.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (AnalyticsManager.Instance.IsActiveCampain)
                return;

            if (pauseStatus)
            {
                var eType = UIManager.Instance.GetCurSubUIType();
                if (isTutorial_ == false)
                {
                    if (Time.timeScale != 0.0f &&
                                eType != eSubUI.SU_RACE_RESULT_FINISH)
                    {
                        handler_.OnClick_Pause();
                    }
                }
                else
                {
                    if (Time.timeScale != 0.0f &&
                                eType != eSubUI.SU_TUTORIAL_GUIDE &&
                                eType != eSubUI.SU_TUTORIAL_GUIDE_DESC &&
                                eType != eSubUI.SU_RACE_RESULT_FINISH)
                    {
                        handler_.OnClick_Pause();
                    }
                }
            }
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // A value of another type throws here. A null value keeps isTutorial_ from the
            // previous open.
            UIStageValue myValue = (UIStageValue)_value;

            // 카메라 설정.
            CameraManager.Instance.ChangeCamera((eCameraType)UnityEngine.PlayerPrefs.GetInt(Revolt3.Constants.PlayerPrefs.InGameCamera, 2));

            if (myValue != null)
            {
                isTutorial_ = myValue.isTutorial_;
            }
            if (goTutorial1)
                goTutorial1.SetActive(false);

            if (goTutorial2)
                goTutorial2.SetActive(false);

            // Reuses a HUD already tagged RaceUI in the scene. Otherwise one is loaded from the
            // bundle and instantiated.
            tmpRaceUI_ = GameObject.FindGameObjectWithTag(Tag.RaceUI);
            if (tmpRaceUI_ == null)
            {
                GameObject goCar = BundleMgr.Ins.LoadAsset(ResourcePath.RaceUI) as GameObject;
                tmpRaceUI_ = (GameObject)GameObject.Instantiate(goCar);
            }
            SetRaceUI(PlayerManager.Instance.LocalPlayer.transform);



            // The HUD's handler is reset and wired in only when the static stage handler exists.
            if (UI != null)
            {
                var ui = tmpRaceUI_.GetComponentInChildren<RaceUIHandler>();
                ui.Reset();
                UI.SetRaceUIHandler(ui);
            }

            PlayerManager.Instance.LocalPlayer.SetInputSetting();

            // Campaign races end on the success/failed screen, and every other mode ends on the
            // finish screen, so the matching one is preloaded.
            if (GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN)
                UIManager.Instance.PreLoadSubUI(eSubUI.SU_RACE_RESULT_SUCCESS_FAILED);
            else
                UIManager.Instance.PreLoadSubUI(eSubUI.SU_RACE_RESULT_FINISH);

            GameManager.Instance.ReadyRace();
            GameManager.Instance.Restart();

            // Car analytics are skipped for replays and the tutorial. Trial mode reports the trial
            // car instead of the user's selected car. Each race sends two events: a total and one
            // per game mode.
            if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
            {
                if (isTutorial_ == false)
                {
                    int iMyCarJointID = GameManager.Instance.UserData.SelectedMyCarJoint;
                    if (GameManager.Instance.CurrentGameMode.Equals(eGameMode.TRIAL))
                    {
                        iMyCarJointID = CarManager.Instance.iTrialCarJointID;
                    }

                    CarTableData cCarTable = GameManager.Instance.UserData.GetCarTable(iMyCarJointID);
                    string strCarName = GameManager.GetString(cCarTable.BodyTable.CarBodyName);

                    AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.CAR.ToString(), eANAL_ACTION.TOTAL.ToString(), strCarName, 1f);
                    AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.CAR.ToString(), GameManager.Instance.CurrentGameMode.ToString(), strCarName, 1f);
                }
            }

            // Invoke finds these methods by their string names, so renaming OpenScenario or
            // OpenTutorial breaks the delayed start without a compile error.
            if (isTutorial_ == false)
                Invoke("OpenScenario", 0.5f);
            else
                Invoke("OpenTutorial", 2.0f);

            CameraManager.Instance.SetRaceUIChange();

            yield return null;
        }

        void SetRaceUI(Transform _Parent)
        {
            // Parenting the HUD to the car and zeroing its local transform keeps it at the car's
            // position and orientation.
            Transform ti = tmpRaceUI_.transform;
            ti.parent = _Parent;
            ti.localPosition = Vec3.Zero;
            ti.localRotation = Quaternion.identity;
            ti.localScale = Vector3.one;
        }

        /// <summary>
        /// Moves the HUD to the new local player before the handler is told, so the handler sees
        /// the HUD already reparented.
        /// </summary>
        public void ChangeLocalPlayer()
        {
            SetRaceUI(PlayerManager.Instance.LocalPlayer.transform);
            UI.ChangeLocalPlayer();
        }

        void OpenScenario()
        {
            // In campaign mode the race-start scenario for the chapter and stage is shown at most
            // once. If it was already seen or none exists, the countdown starts at once.
            if (GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN)
            {
                int iChapter = GameManager.Instance.CurrentChapterNum;
                int iStage = GameManager.Instance.CurrentStageNum;
                eScenarioPosition iPosition = eScenarioPosition.RaceStart;

                bool isProgressed = GameManager.Instance.UserData.IsProgressedScenario(iChapter, iStage, iPosition);
                if (isProgressed == false)
                {
                    var pCurrentScenarioTable = DataManager.GetRV3_ScenarioChapterTable(iChapter, iStage, iPosition);
                    if (pCurrentScenarioTable != null)
                    {
                        // Progress is recorded before the popup opens, so a later run of this
                        // stage skips the scenario.
                        GameManager.Instance.UserData.AddToProgressScenario(iChapter, iStage, iPosition);
                        UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_RACE, new ScenarioRaceUIValue(pCurrentScenarioTable.ScenarioID, ScenarioRaceUIValue.eNextAction.NA_RACE_START));
                    }
                    else
                    {
                        GameManager.Instance.StartCountDown(0.0f);
                    }
                }
                else
                {
                    GameManager.Instance.StartCountDown(0.0f);
                }
            }
            else if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
            {
                // In multiplay while recording, a load-complete message is sent instead of
                // starting the countdown here.
                if (ReplayMgr.Ins.State == ReplayMgr.STATE.Recording)
                {
                    MultiMgr.Instance.SendPKLoadComleted();
                }
                else
                {
                    GameManager.Instance.StartCountDown(0.0f);
                }
            }
            else
            {
                GameManager.Instance.StartCountDown(0.0f);
            }
        }

        public void OpenTutorial()
        {
            // Example: step_ 1 at Time.time 10.0 sets nextsteptime to 10.1 and moves to step 2.
            // The first FixedUpdate at 10.1 or later runs step 2.
            switch (step_)
            {
                case 0:
                    if (UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(1)) == false)
                    {
                        nextsteptime = Time.time + openTutorialDelay_;
                        return; // 팝업이 열리지 않았을 경우 대기.
                    }

                    // On success step 0 sets no timer, so step 1 waits for an outside call to
                    // OpenTutorial.
                    tutorialObj_ = ResourceManager.Instance.LoadTutorialObj();
                    break;
                case 1:
                    nextsteptime = Time.time + openTutorialDelay_;
                    break;
                case 2:
                    if (UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE_DESC, new TutorialGuideDescUIValue(0)) == false)
                    {
                        nextsteptime = Time.time + openTutorialDelay_;
                        return; // 팝업이 열리지 않았을 경우 대기.
                    }
                    break;
                case 3:
                    // Starts the race countdown and holds the next step for 4.5 seconds rather
                    // than the usual short delay.
                    GameManager.Instance.StartCountDown(0.0f);
                    nextsteptime = Time.time + 4.5f;
                    break;
                case 4:
                    nextsteptime = Time.time + openTutorialDelay_;
                    break;
                case 5:
                    if (UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(2)) == false)
                    {
                        nextsteptime = Time.time + openTutorialDelay_;
                        return; // 팝업이 열리지 않았을 경우 대기.
                    }
                    break;
                case 6:
                    nextsteptime = Time.time + openTutorialDelay_;
                    break;
                case 7:
                    if (UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE_DESC, new TutorialGuideDescUIValue(1)) == false)
                    {
                        nextsteptime = Time.time + openTutorialDelay_;
                        return; // 팝업이 열리지 않았을 경우 대기.
                    }
                    break;
                case 8:
                    nextsteptime = Time.time + openTutorialDelay_;
                    break;
                case 9:
                    if (UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(3)) == false)
                    {
                        nextsteptime = Time.time + openTutorialDelay_;
                        return; // 팝업이 열리지 않았을 경우 대기.
                    }
                    break;
                // Steps 10 and 14 only advance the counter and set no timer.
                case 10:
                    break;
                case 11:
                    if (UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE_DESC, new TutorialGuideDescUIValue(2)) == false)
                    {
                        nextsteptime = Time.time + openTutorialDelay_;
                        return; // 팝업이 열리지 않았을 경우 대기.
                    }
                    break;
                case 12:
                    nextsteptime = Time.time + openTutorialDelay_;
                    break;
                case 13:
                    if (UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(4)) == false)
                    {
                        nextsteptime = Time.time + openTutorialDelay_;
                        return; // 팝업이 열리지 않았을 경우 대기.
                    }
                    break;
                case 14:
                    break;
                case 15:
                    if (UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(5)) == false)
                    {
                        nextsteptime = Time.time + openTutorialDelay_;
                        return; // 팝업이 열리지 않았을 경우 대기.
                    }
                    break;
                case 16:
                    // 튜토리얼 클리어 상태로 업데이트
                    UILoadLobbyValue myValue = new UILoadLobbyValue();
                    myValue.isTutorial_ = true;
                    if (UIManager.Instance.OpenMainUI(eMainUI.MU_LOADLOBBY, myValue, true) == false)
                    {
                        nextsteptime = Time.time + openTutorialDelay_;
                        return; // 팝업이 열리지 않았을 경우 대기.
                    }

                    // The clear flag and the success event are written only after the lobby
                    // loading screen has opened. A failed open retries first.
                    UnityEngine.PlayerPrefs.SetInt("tutorial_clear", 1);
                    AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.INGAME.ToString(), eANAL_ACTION.TUTORIAL.ToString(), eANAL_LABEL.SUC.ToString(), 1f);
                    break;
            }
            step_++;
        }

        void FixedUpdate()
        {
            // Fixed updates do no tutorial work unless a step has armed the timer.
            if (nextsteptime > 0.0f)
            {
                if (nextsteptime > Time.time)
                {
                    return;
                }
                // The timer is cleared before the call so that a step which arms a new time keeps
                // it, and one that does not leaves the timer off.
                nextsteptime = 0.0f;
                OpenTutorial();
            }
        }

        public override IEnumerator OnClose()
        {
            // Destroys the HUD even when it was reused from the scene rather than created by
            // OnOpen.
            if (tmpRaceUI_ != null)
            {
                DestroyImmediate(tmpRaceUI_);
            }

            if (tutorialObj_ != null)
            {
                DestroyImmediate(tutorialObj_);
            }

            return base.OnClose();
        }

        public override void OnKeyEscape()
        {
            // Escape is ignored during an analytics campaign. During an ongoing tutorial it gets
            // the base handling. Otherwise it opens the pause menu.
            if (AnalyticsManager.Instance.IsActiveCampain)
                return;

            if (uTutorialMgr.Instance.OnGoingTutorial())
            {
                base.OnKeyEscape();
                return;
            }

            UI.OnClick_Pause();
        }
    }
}

/// <summary>
/// Open arguments for the stage screen. OnOpen reads only isTutorial_ from it.
/// </summary>
public class UIStageValue : UISystem.UIValueBase
{
    public ePlayType raceMode_;
    public int modeTableId_;
    public bool isTutorial_;

    public UIStageValue()
    { }
}
