/*
 * Shows a scenario's dialogue rows one at a time on the race screen, then decides where the game
 * goes once the rows run out. OnOpen loads the rows for the scenario ID in ScenarioRaceUIValue,
 * resets the cursor and shows the first row. Each UpdateTalk call fills the portrait, name and
 * text for the row at the cursor, sizes the window and advances. When no rows remain, NextAction
 * runs at most once per opening. It either closes the sub UI, starts the race countdown, or opens
 * the lobby with a chapter scenario popup or a campaign popup.
 */
using System.Collections;
using UnityEngine;
using MyData.Data;
using Revolt3; // GameManager 참조용

namespace UISystem
{
    public class uScenario_Race : SubUIBase
    {
        [SerializeField]
        private UITexture img_ = null;
        [SerializeField]
        private UILabel    name_ = null;
        [SerializeField]
        private UILabel    talk_ = null;
        [SerializeField]
        private UISprite talkWindow_ = null;

        private ScenarioRaceUIValue value_;

        private RV3_ScenarioTable[] scenarioDatas = null;
        /// <summary>
        /// Set once NextAction proceeds and cleared in OnOpen, so repeated calls after the last row
        /// cannot trigger a second transition.
        /// </summary>
        bool playNextAction = false;
        /// <summary>
        /// Index of the next row to display, not of the row on screen.
        /// </summary>
        private int curTalkID_ = 0;

        /// <summary>
        /// The window keeps this height while the label fits in talkMsgSize_ (three lines), and
        /// grows by any excess beyond that.
        /// </summary>
        private int talkDefaultSize_ = 175;
        private int talkMsgSize_ = 104; // 3줄 메시지 기준

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_SCENARIO_RACE;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            value_ = _value as ScenarioRaceUIValue;

            scenarioDatas = DataManager.GetRV3_ScenarioTable_ScenarioID(value_.scenarioID_);
            playNextAction = false;
            curTalkID_ = 0;
            // Shows the first row before the base open coroutine is returned, so the text is
            // already filled in.
            UpdateTalk();
            return base.OnOpen(_value);
        }

        /// <summary>
        /// Empty override, so the escape key does nothing while this UI is open.
        /// </summary>
        public override void OnKeyEscape()
        {
        }


        public void UpdateTalk()
        {
            // Also covers an empty table. The cursor stays at the end, so later calls keep landing
            // here and rely on NextAction's guard.
            if (curTalkID_ >= scenarioDatas.Length)
            {
                NextAction();
                return;
            }

            img_.mainTexture = ResourceManager.Instance.LoadCharImg(scenarioDatas[curTalkID_].CharName);
            name_.text = GameManager.GetEnumString(scenarioDatas[curTalkID_].CharName.ToString());
            // With NickName set to 1, Talk is a format string and the player's nickname fills
            // argument {0}.
            if (scenarioDatas[curTalkID_].NickName == 1)
            {
                talk_.text = string.Format(scenarioDatas[curTalkID_].Talk, GameManager.Instance.UserData.Nickname);
            }
            else
            {
                talk_.text = scenarioDatas[curTalkID_].Talk;
            }
            // Resizes the label to its text, so its height reflects the line count before the
            // window is sized.
            talk_.MakePixelPerfect();
            if (talk_.height > talkMsgSize_)
            {
                // A label 140 high gives 175 + (140 - 104) = 211.
                talkWindow_.height = talkDefaultSize_ + (talk_.height - talkMsgSize_);
            }
            else
            {
                talkWindow_.height = talkDefaultSize_;
            }
            curTalkID_++;
        }



        public void NextAction()
        {
            // While the UI manager is locked the flag stays false, so a later call can still
            // proceed.
            if (playNextAction || UIManager.Instance.IsSubUILock)
                return;

            playNextAction = true;

            if (ScenarioViewer.Instance != null)
            {
                // When a ScenarioViewer instance exists, this only closes the sub UI, whatever
                // nextAction_ holds.
                UIManager.Instance.CloseSubUI(1);
            }
            else
            {
                if (value_.nextAction_ == ScenarioRaceUIValue.eNextAction.NA_RACE_START)
                {
                    // 1. 시나리오 종료
                    // 2. 레이스 시작
                    this.OnBtnClose();
                    GameManager.Instance.StartCountDown();
                }
                else
                {
                    // Any value other than NA_RACE_START, including NONE, takes the chapter route.
                    GoToChapterScenario();
                }
            }
        }

        private void GoToChapterScenario()
        {
            if (CheckLobbyScenario())
            {
                UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY);
                return;
            }
            int chapter = GameManager.Instance.UserData.ProgressChapterNum;
            int stage = GameManager.Instance.UserData.ProgressStageNum;

            eScenarioPosition pos = eScenarioPosition.Chapter;

            // The chapter select popup opens only if this chapter scenario is unplayed and has a
            // table row. Otherwise the next campaign stage is offered.
            bool isExist = GameManager.Instance.UserData.IsProgressedScenario(
                    chapter, stage, pos);
            if (isExist == false)
            {
                var table = MyData.Data.DataManager.GetRV3_ScenarioChapterTable(chapter, stage, pos);
                if (table != null)
                {
                    OpenSubUIValue subValue = new OpenSubUIValue(eSubUI.SU_POPUP_CHAPTER_SELECT);
                    uRaceToLobby.Value value = new uRaceToLobby.Value(subValue);
                    UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, value);
                    return;
                }
            }

            GoToChaterSelect();
        }

        private void GoToChaterSelect()
        {
            int curChapterId = GameManager.Instance.CurrentChapterNum;
            int curStageId = GameManager.Instance.CurrentStageNum;
            int chapterId = GameManager.Instance.UserData.ProgressChapterNum;
            int stageId = GameManager.Instance.UserData.ProgressStageNum;

            if (chapterId <= curChapterId)
            {
                // The current stage advances only when progress equals it. For example, current
                // 2-10 with progress 2-10 becomes 3-1, while 10-10 stays unchanged. If progress is
                // behind, the current stage is kept.
                if (curChapterId == chapterId && stageId <= curStageId)
                {
                    if (curStageId < 10)
                        curStageId++;
                    else if (curChapterId < 10)
                    {
                        curChapterId++;
                        curStageId = 1;
                    }
                }
            }


            int stageID = Values.MakeCampaignModeIndex(curChapterId, curStageId);
            var temp = DataManager.GetRV3_CampaignModeTable(stageID);

            uPopupMode_Campaign.CampaignModeValue campaignValue
                                                    = new uPopupMode_Campaign.CampaignModeValue(temp, false);
            OpenSubUIValue subValue = new OpenSubUIValue(eSubUI.SU_POPUP_MODE_CAMPAIGN, campaignValue);
            uRaceToLobby.Value value = new uRaceToLobby.Value(subValue);
            UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, value);
        }

        private bool CheckLobbyScenario()
        {
            // Checks run in order and the first match wins. A true result sends NextAction's
            // chapter route straight to the lobby without a popup.
            int chapter = GameManager.Instance.UserData.ProgressChapterNum;
            int stage = GameManager.Instance.UserData.ProgressStageNum;

            // 1-1 보상 처리 이후
            if (chapter == 1 && stage == 1 && GameManager.Instance.UserData.IsProgressedGuide(Revolt3.Constants.ScenarioID_Upgrade) == false)
            {
                return true;
            }
            // 1-X 레벨업 처리 이후
            if (GameManager.Instance.UserData.IsLevelUp)
            {
                // A null row means this level has no scenario, so the check falls through.
                var va = DataManager.GetRV3_ScenarioLevelTable(GameManager.Instance.UserData.Level);

                if (va != null && GameManager.Instance.UserData.IsProgressedGuide(va.ScenarioID) == false)
                {
                    return true;
                }
            }
            // 1-2 보상 처리 이후
            if (chapter == 1 && stage == 2 && GameManager.Instance.UserData.IsProgressedGuide(Revolt3.Constants.ScenarioID_DailyMission) == false)
            {
                return true;
            }
            // 1-3 종료 후
            if (GameManager.Instance.UserData.fullKitList_.Count > 0)
            {
                return true;
            }

            return false;
        }
    }



    /// <summary>
    /// Carries the scenario ID whose rows are shown and the route that NextAction takes afterwards.
    /// </summary>
    public class ScenarioRaceUIValue : UIValueBase
    {
        public int scenarioID_;
        public eNextAction nextAction_ = eNextAction.NONE;

        public enum eNextAction : int
        {
            NONE = 0,
            NA_RACE_START,
            NA_CHAPTER_SELECT,
        }

        public ScenarioRaceUIValue(int _scenarioID,
                                eNextAction _nextAction)
        {
            scenarioID_ = _scenarioID;
            nextAction_ = _nextAction;
        }
    }
}
