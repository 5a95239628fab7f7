/*
 * Shows a win or lose banner after a race, plays the matching sound, and three seconds later moves
 * on to the next result screen. OnOpen stores the passed value in Value_, and the delayed StartAni
 * and MoveUISuccess read it from there. On a win, the next screen depends on the campaign result's
 * reward lists, checked in a fixed priority order. In battle mode a chapter-clear OK box is shown
 * first, and its callback continues the routing. A loss goes straight to the finish screen.
 */
using UnityEngine;
using System.Collections;

namespace UISystem
{
    /// <summary>
    /// Carries the game mode and win flag into this screen, which hands the same object on to each
    /// screen it opens next; the constructor leaves IsRetire_ false.
    /// </summary>
    public class UIRaceRsultValue : UIValueBase
    {
        public bool IsSuccess;
        public bool IsRetire_;
        public eGameMode GameMode_;

        public UIRaceRsultValue(eGameMode _GameMode, bool _IsSuccess)
        {
            GameMode_ = _GameMode;
            IsSuccess = _IsSuccess;
        }
    }

    public class uRaceRsult_Success_Failed : SubUIBase
    {
        public GameObject goSuccess;
        public GameObject goFailed;

        public AudioClip acSuccess;
        public AudioClip acFailed;

        UIRaceRsultValue Value_;

        /// <summary>
        /// Assigned in Awake and cleared in OnDestroy, so it is null whenever no instance of this
        /// screen is alive.
        /// </summary>
        public static uRaceRsult_Success_Failed Instance;

        /// <summary>
        /// Tracks pause state: false while the application is paused, true after it resumes.
        /// </summary>
        private bool isReActive;

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            Instance = null;
        }
        
        public override eSubUI GetUIType()
        {
            return eSubUI.SU_RACE_RESULT_SUCCESS_FAILED;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Kept in a field because StartAni and MoveUISuccess run later through Invoke and have
            // no parameter to receive it.
            Value_ = _value as UIRaceRsultValue;

            // Each branch sets both objects, so only the matching banner stays visible; the null
            // checks let either object or clip be left unassigned.
            if (Value_.IsSuccess)
            {
                if (goSuccess != null)
                {
                    goSuccess.SetActive(true);
                }

                if(goFailed != null)
                {
                    goFailed.SetActive(false);
                }

                if (acSuccess != null)
                {
                    Revolt3.SoundMgr.Instance.PlayOnce(acSuccess, 1f, 1f, Revolt3.SoundMgr.Type.UI);
                }
            }
            else
            {
                if (goSuccess != null)
                {
                    goSuccess.SetActive(false);
                }

                if(goFailed != null)
                {
                    goFailed.SetActive(true);
                }

                if (acFailed != null)
                {
                    Revolt3.SoundMgr.Instance.PlayOnce(acFailed, 1f, 1f, Revolt3.SoundMgr.Type.UI);
                }

            }

            // Invoke finds the method by its string name, so renaming StartAni requires changing
            // this string; the 3-second delay follows scaled game time.
            Invoke("StartAni", 3);

            // The coroutine ends after one frame; the screen change happens later in StartAni, not
            // here.
            yield return null;
        }

        public override void OnKeyEscape()
        {
        }

        /// <summary>
        /// Applies the same reward-screen priority as MoveUISuccess for a win, but without
        /// StartAni's battle chapter-clear message step.
        /// </summary>
        void TempAni()
        {
            int subUICount = UIManager.Instance.GetSubUICount();

            if (Value_.IsSuccess)
            {
                var ResultInfo_ = Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result;
                
                if (ResultInfo_.BoxReward.Count > 0)
                {
                    UIManager.Instance.CloseSubUI(subUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_BOX_REWARDS, Value_));
                }
                else if (ResultInfo_.RndReward.Count > 0)
                {
                    UIManager.Instance.CloseSubUI(subUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, Value_));
                }
                else if (ResultInfo_.LotteryReward.Reward.Count >= 3)
                {
                    UIManager.Instance.CloseSubUI(subUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2, Value_));
                }
                else
                {
                    Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.OpenRaceResult_LevelRewards(Value_);
                }
            }
            else
            {
                UIManager.Instance.CloseSubUI(subUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
            }
        }

        void StartAni()
        {
            if (Value_.IsSuccess)
            {
                // Only battle mode can show the chapter-clear message; every other mode routes
                // immediately.
                if (Value_.GameMode_ == eGameMode.BATTLE)
                {
                    if (Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance != null
                        && Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result.IsChapterclearMsg)
                    {
                        // Hides the win banner while the message box is on screen.
                        if (goSuccess != null)
                        {
                            goSuccess.SetActive(false);
                        }

                        uMsgBox_Ok.Value msgBoxValue = new uMsgBox_Ok.Value(Revolt3.Constants.STR.VP_ReceiveEventItem_Success_Title,
                                                                          Revolt3.Constants.STR.VP_ReceiveEventItem_Success_Msg);
                        // Routing to the reward screens waits until the OK box invokes this
                        // callback.
                        msgBoxValue.onCallBack_ = MoveUISuccess;
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, msgBoxValue);
                    }
                    else
                    {
                        MoveUISuccess();
                    }
                }
                else
                {
                    MoveUISuccess();
                }
            }
            else
            {
                // A loss skips every reward screen and closes straight to the finish screen.
                int subUICount = UIManager.Instance.GetSubUICount();
                UIManager.Instance.CloseSubUI(subUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
            }
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus == true)
            {
                isReActive = false;
            }
            else
            {
                isReActive = true;
            }
        }

        /// <summary>
        /// Picks the first non-empty reward source in order. For example, with 1 box reward and 5
        /// random rewards, only the box rewards screen opens. With no box or random rewards and 3
        /// lottery rewards, POTENTIAL_REWARDS2 opens.
        /// </summary>
        void MoveUISuccess()
        {
            // The current sub-UI count is read first and passed to CloseSubUI together with the
            // screen to open next.
            int subUICount = UIManager.Instance.GetSubUICount();

            var ResultInfo_ = Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result;

            if (ResultInfo_.BoxReward.Count > 0)
            {
                UIManager.Instance.CloseSubUI(subUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_BOX_REWARDS, Value_));
            }
            else if (ResultInfo_.RndReward.Count > 0)
            {
                UIManager.Instance.CloseSubUI(subUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, Value_));
            }
            else if (ResultInfo_.LotteryReward.Reward.Count >= 3)
            {
                UIManager.Instance.CloseSubUI(subUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2, Value_));
            }
            else
            {
                Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.OpenRaceResult_LevelRewards(Value_);
            }
        }

        /// <summary>
        /// Hides both banners at once, without the null checks OnOpen uses.
        /// </summary>
        public void EffectClose()
        {
            goSuccess.SetActive(false);
            goFailed.SetActive(false);
        }
    }


}
