/*
 * Coordinates the in-race HUD by forwarding game calls to the countdown, gamepad, race-info,
 * minimap, status, item, nitro and bonus-mission handlers. A race runs LinkDelegate and Reset to
 * prepare the HUD, then StartCountdown, which stores a callback. Update polls the countdown, and
 * when it completes it fires that callback, starts the race UIs and shows the selected one. The
 * Show*Result methods open a result popup and hide the HUD, and Reset brings it back. The 3D race
 * UI is not serialized but is handed in through SetRaceUIHandler, and isRaceUI2D decides whether
 * the 2D or 3D one is visible.
 */
using Revolt3.UI.Stage;
using UnityEngine;

namespace UISystem.Stage
{
    public class uStageHandler : MonoBehaviour
    {
        [SerializeField]
        Revolt3.UI.Stage.StartCountdownHandler countdownHandler;
        [SerializeField]
        Revolt3.UI.Stage.RaceUIHandler raceUIHandler2D;
        [SerializeField]
        Revolt3.UI.Stage.GamePadHandler gamePadHandler;
        [SerializeField]
        Revolt3.UI.Stage.HudIconHandler hudIconHandler;
        [SerializeField]
        Revolt3.UI.Stage.MinimapHandler minimapHandler;
        [SerializeField]
        Revolt3.UI.Stage.RaceStatusHandler statusHandler;
        [SerializeField]
        Revolt3.UI.Stage.ItemUIHandler itemUIHandler;
        [SerializeField]
        Revolt3.UI.Stage.UISpeedEFHandler raceUISpeedEFHandler;
        [SerializeField]
        Revolt3.UI.Stage.NitroStateUI nitroStateUI;
        [SerializeField]
        GameObject goMiniMap;
        [SerializeField]
        private Multi.uMultiPlayUI MultiPlayUI;

        [SerializeField]
        private TweenAlpha tw_FinalLab;
        [SerializeField]
        private AudioClip ac_FinalLab;
        [SerializeField]
        private Revolt3.UI.Stage.uStageBonusMission bonusMission_;
        [SerializeField]
        private UISystem.Mode.uBonusMissionInfo_CountDown bonusMissionCountDown_;
        [SerializeField]
        private Revolt3.Cameras.ItemEffectCamMgr itemUseEffectCam_;
        /// <summary>
        /// Null until SetRaceUIHandler assigns it, which is why every use is null-checked and
        /// SetPlayerRaceInfo_ASYNC waits for it.
        /// </summary>
        Revolt3.UI.Stage.RaceUIHandler raceUIHandler3D;
        public float HandlingWheelAngle { get { return gamePadHandler.HandlingWheelAngle; } }
        public bool PressedHandlingWheel { get { return gamePadHandler.PressedHandlingWheel; } }

        public float HandlingSlideDistance { get { return gamePadHandler.HandlingSlideDistance; } }
        public bool PressedHandlingSlide { get { return gamePadHandler.PressedHandlingSlide; } }

        /// <summary>
        /// Derived from the countdown's remaining time. For example, a remainTime of 0.25 gives
        /// 0.75.
        /// </summary>
        public float StartBoosterTiming { get { return 1f - countdownHandler.remainTime; } }

        public bool IsRaceOver { get; private set; }

        /// <summary>
        /// Set only by StartCountdown. Update invokes it without a null check, so StartCountdown
        /// has to be called before the countdown reports completion.
        /// </summary>
        private System.Action noticeCountdownFinished;
        private bool isRaceUI2D = false;

        private void Start()
        {
            // Ensures shaders are reset and the item-use camera starts off.
            AssetBundles.Utility.ResetShader(transform);
            SetActiveItemEffectCam(false);

            IsRaceOver = false;

            AutoRaceBtn(Revolt3.GameManager.Instance.IsAutoRace);

            if (Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
            {
                if (MultiPlayUI != null)
                {
                    MultiPlayUI.gameObject.SetActive(true);
                }
            }
            else
            {
                if (MultiPlayUI != null)
                {
                    MultiPlayUI.gameObject.SetActive(false);
                }
            }
        }
        public void ResetControl()
        {
           gamePadHandler.ResetControl();
        }
        private void Update()
        {
            // The stored callback runs before StartRace, then only the race UI chosen by
            // isRaceUI2D is activated, and finally the speed effect starts.
            if (countdownHandler.IsCountdownCompleted())
            {
                noticeCountdownFinished();
                StartRace();

                if (isRaceUI2D)
                {
                    if (raceUIHandler2D != null)
                    {
                        raceUIHandler2D.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (raceUIHandler3D != null)
                    {
                        raceUIHandler3D.gameObject.SetActive(true);
                    }
                }
                raceUISpeedEFHandler.StartRace();
            }
        }

        /// <summary>
        /// Each call replaces the previously stored finish callback.
        /// </summary>
        public void StartCountdown(System.Action finishMethod, float _Sec = 0)
        {
            countdownHandler.StartCountdown(_Sec);
            noticeCountdownFinished = finishMethod;
        }

        public void StartCountDown_Resume()
        {
            countdownHandler.StartCountDown_Resume();
        }

        public void StartCountDown_Cancel()
        {
            countdownHandler.StartCountDown_Cancel();
        }// 인게임 Multi 카운트 표시
        /// <summary>
        /// Forwards the multiplayer end countdown and is ignored when no multiplayer UI is
        /// assigned.
        /// </summary>
        public void SetEndCountdown_Multi(int _Sec)
        {
            if (MultiPlayUI != null)
            {
                MultiPlayUI.SetEndCountDown(_Sec);
            }
        }

        public void ChangeLocalPlayer()
        {
            raceUIHandler2D.ChangeLocalPlayer();

            if (raceUIHandler3D)
            {
                raceUIHandler3D.ChangeLocalPlayer();
            }
        }

        /// <summary>
        /// Coroutine that polls once per fixed step until SetRaceUIHandler supplies the 3D handler,
        /// then forwards the info. It keeps waiting for as long as that handler is never assigned.
        /// </summary>
        public System.Collections.IEnumerator SetPlayerRaceInfo_ASYNC(Revolt3.Race.RaceInfo _info)
        {
            while (raceUIHandler3D == null)
            {
                yield return new WaitForFixedUpdate();
            }

            SetPlayerRaceInfo(_info);
        }

        /// <summary>
        /// The 2D handler is always updated and must be assigned. The 3D handler is updated only
        /// when present.
        /// </summary>
        public void SetPlayerRaceInfo(Revolt3.Race.RaceInfo _info)
        {
            raceUIHandler2D.SetPlayerRaceInfo(_info);
            if (raceUIHandler3D)
            {
                raceUIHandler3D.SetPlayerRaceInfo(_info);
            }
        }

        public void ChangeMaxLap(int maxlap)
        {
            raceUIHandler2D.ChangeMaxLap(maxlap);

            if (raceUIHandler3D)
            {
                raceUIHandler3D.ChangeMaxLap(maxlap);
            }
        }

        public void ChangeLap(int lap)
        {
            // Plays the final-lap effect and sound when lap+1 equals MaxLap. For example, with
            // MaxLap 3 it fires at lap 2. The lap != 0 check keeps it from firing at lap 0 in a
            // one-lap race.
            if (((lap + 1) == Revolt3.GameManager.Instance.RaceManager.MaxLap) && (lap != 0))
            {
                if (tw_FinalLab != null)
                {
                    tw_FinalLab.gameObject.SetActive(true);
                    tw_FinalLab.ResetToBeginning();
                    tw_FinalLab.PlayForward();
                    Revolt3.SoundMgr.Instance.PlayOnce(ac_FinalLab, 1f, 1f, Revolt3.SoundMgr.Type.UI);
                }
            }

            raceUIHandler2D.ChangeLap(lap);

            if (raceUIHandler3D)
            {
                raceUIHandler3D.ChangeLap(lap);
            }
        }

        /// <summary>
        /// Uses the current game mode with the success/failed popup. Trial and replay below use the
        /// finish popup instead, and trial always passes TRIAL as the mode.
        /// </summary>
        public void ShowCampaignResult(bool _IsMissionSuccess)
        {
            UIRaceRsultValue raceRsultValue = new UIRaceRsultValue(Revolt3.GameManager.Instance.CurrentGameMode, _IsMissionSuccess);

            UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_SUCCESS_FAILED, raceRsultValue);

            ShowResult();
        }

        public void ShowTrialResult(bool _IsMissionSuccess)
        {
            UIRaceRsultValue value = new UIRaceRsultValue(eGameMode.TRIAL, _IsMissionSuccess);
            UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_FINISH, value);

            ShowResult();
        }

        public void ShowReplayResult(bool _IsMissionSuccess)
        {
            UIRaceRsultValue raceRsultValue = new UIRaceRsultValue(Revolt3.GameManager.Instance.CurrentGameMode, _IsMissionSuccess);

            UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_FINISH, raceRsultValue);

            ShowResult();
        }

        /// <summary>
        /// Always reports success. Observers get the finish popup, players with a reward container
        /// id above zero get the box-rewards popup, and everyone else gets the finish popup.
        /// </summary>
        public void ShowMultiResult()
        {
            UIRaceRsultValue raceRsultValue = new UIRaceRsultValue(eGameMode.MULTIPLAY, true);
            if (Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.IsMyObserver)
            {
                UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_FINISH, raceRsultValue);
            }
            else if (Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.Result.rewardContainerID > 0)
            {
                UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_BOX_REWARDS, raceRsultValue);
            }
            else
            {
                UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_FINISH, raceRsultValue);
            }

            ShowResult();
        }

        public void WGPResult()
        {
            UIRaceRsultValue raceRsultValue = new UIRaceRsultValue(eGameMode.WGP, true);
            UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_FINISH, raceRsultValue);

            ShowResult();
        }

        /// <summary>
        /// Hides the in-race HUD and turns multi-touch off. Reset turns every piece back on, so the
        /// two calls are meant to be used as a pair.
        /// </summary>
        private void ShowResult()
        {
            raceUIHandler2D.gameObject.SetActive(false);
            if (raceUIHandler3D)
            {
                raceUIHandler3D.gameObject.SetActive(false);
            }

            gamePadHandler.gameObject.SetActive(false);
            nitroStateUI.gameObject.SetActive(false);
            statusHandler.gameObject.SetActive(false);
            TrackSign.SetActive(false);
            Revolt3.UI.Stage.NitroGaugeUI.SetActive(false);
            UIManager.Instance.SetAllowMultiTouch(false);

            if (goMiniMap)
            {
                goMiniMap.SetActive(false);
            }
        }

        public void AutoAccelHandling(bool v_isAutoAccel)
        {
            gamePadHandler.AutoAccelHandling(v_isAutoAccel);
        }

        public void AutoRaceBtn(bool v_IsAutoRace)
        {
            gamePadHandler.AutoRaceBtn(v_IsAutoRace);
        }

        public bool EnableStartBooster()
        {
            return countdownHandler.EnableStartBooster();
        }

        public void SetStartBoosterEF()
        {
            countdownHandler.SetStartBoosterEF();
        }

        public void EnableTweenAlphaAccel(bool v_Enable)
        {
            gamePadHandler.EnableTweenAlphaAccel(v_Enable);
        }

        public void SetNitroButtonState(float v_Rate)
        {
            gamePadHandler.SetNitroButtonState(v_Rate);
        }

        public void SetRaceItemButtonState(Revolt3.Race.Item.Base.TYPE v_Type)
        {
            gamePadHandler.SetRaceItemButtonState(v_Type);
        }

        public void PlayRaceItemIconAni()
        {
            gamePadHandler.PlayRaceItemIconAni();
        }

        public void PlayDriftHelpEffect(Revolt3.UI.Stage.GamePadHandler.DriftType _type)
        {
            gamePadHandler.PlayDriftHelpEffect(_type);
        }

        public void StopDriftHelpEffect()
        {
            gamePadHandler.StopDriftHelpEffect();
        }

        public void SetTargettingUI(GameObject target)
        {
            itemUIHandler.SetTargetMarkerPosition(target);
        }

        public void ReleaseTargettingUI()
        {
            itemUIHandler.SetTargetMarkerPosition(null);
        }

        public void CheckMission(int[] _subRecord)
        {
            bonusMission_.CheckMission(_subRecord);
        }

        /// <summary>
        /// Marker calls are dropped while the status panel is inactive, for example after
        /// ShowResult has hidden it.
        /// </summary>
        public void DisplayItemMarker(bool _show)
        {
            if (!statusHandler.gameObject.activeInHierarchy)
                return;
            statusHandler.DisplayItemMarker(_show);
        }

        public void DisplayWarningMarker(bool _show)
        {
            if (!statusHandler.gameObject.activeInHierarchy)
                return;
            statusHandler.DisplayWarningMarker(_show);
        }

        /// <summary>
        /// The flip button follows the wrong-way marker, but only while the status panel is active.
        /// DisplayFlipButton sets it without that check.
        /// </summary>
        public void DisplayWrongWayMarker(bool _show)
        {
            if (!statusHandler.gameObject.activeInHierarchy)
                return;
            statusHandler.DisplayWrongWayMarker(_show);
            gamePadHandler.SetActiveFlipButton(_show);
        }

        public void DisplayFlipButton(bool _Show)
        {
            gamePadHandler.SetActiveFlipButton(_Show);
        }

        public bool GetActiveFlipButton()
        {
            return gamePadHandler.GetActiveFlipButton();
        }

        /// <summary>
        /// Updates the box count and also plays the countdown handler's item-obtain effect.
        /// </summary>
        public void SetRewardBoxCount(int _count)
        {
            itemUIHandler.SetRewardBoxCount(_count);
            countdownHandler.PlayObtainItem();
        }

        /// <summary>
        /// Restores everything ShowResult hid, reapplies the 2D/3D choice through SetRaceUI and
        /// restarts the bonus-mission countdown. The multiplayer UI is reset only in multiplayer
        /// mode, and background music is restarted at the end.
        /// </summary>
        public void Reset()
        {
            countdownHandler.Reset();
            raceUIHandler2D.Reset();
            if (raceUIHandler3D)
            {
                raceUIHandler3D.Reset();
            }

            SetRaceUI();

            gamePadHandler.Reset();
            itemUIHandler.Reset();
            minimapHandler.Reset();
            hudIconHandler.Reset();

            if (goMiniMap)
            {
                goMiniMap.SetActive(true);
            }

            if (Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
            {
                if (MultiPlayUI != null)
                {
                    MultiPlayUI.Reset();
                }
            }

            nitroStateUI.Reset();
            statusHandler.Reset();
            SetActiveItemEffectCam(false);

            if (tw_FinalLab)
            {
                tw_FinalLab.gameObject.SetActive(false);
            }

            bonusMission_.Set();
            bonusMissionCountDown_.Countdown();

            UIManager.Instance.SetAllowMultiTouch(true);

            TrackSign.SetActive(true);
            Revolt3.UI.Stage.NitroGaugeUI.SetActive(true);

            Revolt3.SoundMgr.Instance.PlayBgm(true);
        }

        /// <summary>
        /// Initializes the minimap and HUD icons and links the gamepad and nitro UI delegates.
        /// </summary>
        public void LinkDelegate()
        {
            minimapHandler.Init();
            hudIconHandler.Init();
            gamePadHandler.LinkDelegate();
            nitroStateUI.LinkDelegate();
        }

        /// <summary>
        /// Once the race manager reports the race as finished, the pause popup is not opened.
        /// </summary>
        public void OnClick_Pause()
        {
            if (Revolt3.GameManager.Instance.RaceManager.IsRaceFinished())
                return;
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PAUSE, null);
        }

        /// <summary>
        /// Ends both race UIs, the minimap, the HUD icons and the speed effect, without setting
        /// IsRaceOver.
        /// </summary>
        public void MoveLobby()
        {
            raceUIHandler2D.RaceOver();
            if (raceUIHandler3D)
            {
                raceUIHandler3D.RaceOver();
            }
            minimapHandler.MoveRobby();
            hudIconHandler.MoveLobby();
            raceUISpeedEFHandler.RaceOver();
        }

        public void SetItemEffectTarget(Transform _trans)
        {
            if (itemUseEffectCam_ == null)
                return;

            itemUseEffectCam_.SetTarget(_trans);
        }


        //아이템 사용 카메라 On/ Off
        public void SetActiveItemEffectCam(bool _active)
        {
            // Does nothing when no item-use camera is assigned, so no timer starts either.
            if (itemUseEffectCam_ == null)
                return;

            //아이템 사용 연출 기능 off
            if (PlayerPrefs.GetInt(Revolt3.Constants.PlayerPrefs.RaceItemCamera, 1) < 1)
                _active = false;

            // The player setting above can force this to false, and with a missing key it defaults
            // to 1, which keeps the camera on.
            itemUseEffectCam_.SetActive(_active);
            itemUIHandler.SetActiveItemUseEffect(_active);

            // Turning the camera on starts a 3-second auto-off timer. A running timer is stopped
            // first, so a repeat call restarts the full 3 seconds instead of stacking timers.
            if (_active)
            {
                if (itemUseEffectOff_)
                    StopCoroutine("ItemUseEffectOff");
                StartCoroutine("ItemUseEffectOff");
            }
        }

        /// <summary>
        /// True while the 3-second auto-off timer is running.
        /// </summary>
        public bool IsUseItemCamera
        {
            get
            {
                return itemUseEffectOff_;
            }
        }

        private bool itemUseEffectOff_ = false;
        /// <summary>
        /// Turns the camera off 3 seconds after its last activation. For example, activations at
        /// t=0 and t=2 turn it off at t=5. The off call here does not start a new timer because it
        /// passes false.
        /// </summary>
        private System.Collections.IEnumerator ItemUseEffectOff()
        {
            itemUseEffectOff_ = true;
            yield return new WaitForSeconds(3);

            SetActiveItemEffectCam(false);

            itemUseEffectOff_ = false;
        }

        /// <summary>
        /// This is the only place raceUIHandler3D is assigned.
        /// </summary>
        public void SetRaceUIHandler(Revolt3.UI.Stage.RaceUIHandler v_RaceUIHandler)
        {
            raceUIHandler3D = v_RaceUIHandler;
        }

        /// <summary>
        /// A repeated value is ignored, and a change switches which race UI is visible.
        /// </summary>
        public void SetRaceUIChange(bool Is2D)
        {
            if (Is2D == isRaceUI2D)
                return;

            isRaceUI2D = Is2D;
            SetRaceUI();
        }

        /// <summary>
        /// Shows the selected race UI and hides the other, skipping whichever one is missing.
        /// </summary>
        private void SetRaceUI()
        {
            if (isRaceUI2D)
            {
                if (raceUIHandler2D != null)
                {
                    raceUIHandler2D.gameObject.SetActive(true);
                }

                if (raceUIHandler3D != null)
                {
                    raceUIHandler3D.gameObject.SetActive(false);
                }
            }
            else
            {
                if (raceUIHandler3D != null)
                {
                    raceUIHandler3D.gameObject.SetActive(true);
                }

                if (raceUIHandler2D != null)
                {
                    raceUIHandler2D.gameObject.SetActive(false);
                }
            }
        }

        public void StartRace()
        {
            if (raceUIHandler2D != null)
            {
                raceUIHandler2D.StartRace();
            }

            if (raceUIHandler3D != null)
            {
                raceUIHandler3D.StartRace();
            }
        }

        /// <summary>
        /// Sets IsRaceOver before ending each race UI that is present.
        /// </summary>
        public void RaceOver()
        {
            IsRaceOver = true;
            if (raceUIHandler2D != null)
            {
                raceUIHandler2D.RaceOver();
            }

            if (raceUIHandler3D != null)
            {
                raceUIHandler3D.RaceOver();
            }
        }
    }
}
