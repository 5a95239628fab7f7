using System.IO;
using System.Linq;
using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Race;
using UnityEngine;
using Xunit;

namespace Revolt3.Tests
{
    // A campaign race run by the game itself on the stand-in: loading (MU_LOBBY_TO_RACE), the intro (MU_CAMERA_SCENE),
    // the countdown and the race (MU_STAGE), driven through the player's commands from a guest's lobby through the campaign
    // popup (LobbyRace also serves the in-race jobs).
    [Collection("Player")]
    public class RaceTests : System.IDisposable
    {
        // NetworkManager lives once per process in the game (a static guard keeps the first one, whose callback sees every reply):
        // the next test finds them as they were.
        static readonly System.Reflection.FieldInfo s_NetworkInit = typeof(NetworkManager).GetField("init", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        readonly object m_NetworkInit = s_NetworkInit.GetValue(null);
        readonly NetworkManager m_Network = NetworkManager.Instance;
        readonly System.Action<Boomlagoon.JSON.JSONObject> m_GlobalCallback = ProudNetClient.Listener.globalCallback;

        public void Dispose()
        {
            s_NetworkInit.SetValue(null, m_NetworkInit);
            NetworkManager.Instance = m_Network;
            ProudNetClient.Listener.globalCallback = m_GlobalCallback;
        }

        // The campaign's first stage from the lobby, as a user picks it: mode select, campaign tile, chapter 1's first stage, its
        // popup's race type (none: the popup's own) and start.
        static void StartCampaignStage(GameSession game, string raceType = "OnClick_SpeedRace")
        {
            game.Run("click OnClick_Race", "wait 1", "click campaignRace_", "wait 1");
            Assert.Contains("SubUI SU_POPUP_MODE_CAMPAIGN", game.Run("click stageBtnArray__0", "wait 1", "screen"));
            if (raceType != null) game.Run("click " + raceType);
            game.Run("click OnClick_RaceStart");
            Assert.Contains("MainUI MU_STAGE", game.WaitForScreen("MainUI MU_STAGE", 30));
        }

        // A new player's first stage opens with a talk: the user reads it to its end, which starts the countdown.
        static void ReadTheTalk(GameSession game)
        {
            game.WaitForScreen("SubUI SU_SCENARIO_RACE", 20);
            for (int i = 0; i < 40 && game.Run("wait 0.5", "screen").Contains("SubUI SU_SCENARIO_RACE"); i++) game.Run("click UpdateTalk");
        }

        // the start reaches the server (it counts the play) and the race opens.
        [Fact]
        public void TheCampaignStageStartsItsRaceOnTheServer()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                lobby.Reset(1);
                StartCampaignStage(lobby.Game);
                Assert.Equal(1, lobby.Account.Stages[GameManager.Instance.CurrentStageID]["play_count"]);
            }
        }

        // a start with no race type picked (a new run: none picked yet) runs the stage's own (RV3_CampaignModeTable
        // DefaultRaceSelect, which the popup selects): the race counts down and runs.
        [Fact]
        public void AStartWithNoRaceTypePickedRunsTheStagesDefaultRace()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                lobby.Reset(1);
                UISystem.Mode.Campaign.uRaceType.PlayType = MyData.Data.ePlayType.None;
                StartCampaignStage(lobby.Game, null);
                ReadTheTalk(lobby.Game);
                Assert.True(lobby.Game.Commands.WaitFor(() => GameManager.Instance.RaceManager.GetRaceStep() >= eRuleStep.Race, 15), "the countdown ends");
                Assert.Equal(MyData.Data.ePlayType.Speed, GameManager.Instance.CurrentRaceMode);
            }
        }

        // the race runs to its finish (the default scheme accelerates by itself); /race/race_end clears the stage on the
        // server, whose first-clear rewards and exp the result reads from its answer: the level reward screen shows the exp;
        // continue goes back to the lobby.
        [Fact]
        public void AFinishedCampaignRaceShowsTheServersRewardsAndReturnsToTheLobby()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                lobby.Reset(1);
                StartCampaignStage(game);
                game.Commands.Pace = UnityEngine.Player.FrameStep / 8;
                ReadTheTalk(game);
                // the race UI counts the laps
                Assert.True(game.Commands.WaitFor(() => Local != null && Local.Lap >= 1, 90), "a lap done");
                Assert.Contains("label NGUI_LapLabel: \"2\"", game.Run("wait 0.2", "screen"));
                string screen = game.WaitForScreen("SubUI SU_RACE_RESULT_SUCCESS_FAILED", 150);
                Assert.Contains("SubUI SU_RACE_RESULT_SUCCESS_FAILED", screen);
                Assert.True(Local.Lap >= GameManager.Instance.RaceManager.MaxLap);
                int stage = GameManager.Instance.CurrentStageID;
                Assert.True(lobby.Account.Stages[stage]["sucess"] == 1, "rank " + Singleton<PlayerManager>.Instance.LocalPlayer.GetComponent<RaceInfo>().FinalRanking);
                // the server's first-clear items, one each, as the result screens read them from its answer
                MyData.Data.RV3_CampaignModeTable table = GameManager.Instance.CurrentStageTable;
                int items = new[] { table.ClearRewardFirstIcon1, table.ClearRewardFirstIcon2, table.ClearRewardFirstIcon3 }.Count(i => i != 0);
                Assert.Equal(items, Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result.MainReward.Count);
                Assert.Equal(items, Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result.TotalRewardValue);
                // the success panel counts the first reward up on screen
                game.Run("wait 1");
                var first = Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result.MainReward[0];
                Assert.Equal(first.Value.ToString("#,0"), UISystem.uRaceRsult_Success_Failed.Instance.goSuccess.GetComponent<Revolt3.UI.RaceResult.uCampaignSuccess>().MainReward.Label_Value.text);
                Assert.Equal(table.EnterBattery, lobby.Account.Exp);
                // the level reward screen counts the exp up, then shows its continue
                string levels = game.WaitForScreen("button ContinueBtn: OnClick_Continue", 20);
                Assert.Contains("SubUI SU_RACE_RESULT_LEVEL_REWARDS", levels);
                Assert.Contains("label Label_Value: \"" + table.EnterBattery + "\"", levels);
                game.Run("click OnClick_Continue");
                Assert.Contains("SubUI SU_RACE_RESULT_FINISH", game.WaitForScreen("SubUI SU_RACE_RESULT_FINISH", 20));
                // the finish panel's big rank is the player's place in the race
                Assert.Contains("label Rank1_3: \"" + Local.GetComponent<RaceInfo>().FinalRanking + "\"", game.WaitForScreen("label Rank1_3: \"", 5));
                game.Run("click OnClick_Continue");
                Assert.Contains("MainUI MU_LOBBY (", game.WaitForScreen("MainUI MU_LOBBY (", 30));
            }
        }

        // level-up: a cleared race that takes the account past its level's NextEXP shows the level-up effect with the new
        // level, then the finish.
        [Fact]
        public void ARaceThatLevelsTheAccountUpShowsTheLevelUpEffect()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                lobby.Account.Exp = MyData.Data.DataManager.GetRV3_UserLevelUpTable(1).NextEXP - 1;
                RaceFromTheLobby(lobby);
                Assert.Contains("SubUI SU_EFFECT_LEVELUP", game.WaitForScreen("SubUI SU_EFFECT_LEVELUP", 150));
                Assert.Equal(2, lobby.Account.Level);
                Assert.Contains("label labLevel_: \"02\"", game.WaitForScreen("button btn_: OnClick_Continue", 10));
                game.Run("click OnClick_Continue");
                Assert.Contains("SubUI SU_RACE_RESULT_FINISH", game.WaitForScreen("SubUI SU_RACE_RESULT_FINISH", 20));
            }
        }

        // continuing after a won stage opens the next stage's popup: after 1-9, the boss stage 1-10's; after 1-10 and the
        // boss's story, chapter 2's first (an account past 1-8 at level 7, no level-up on the way).
        [Fact]
        public void ContinuingAfterAWonStageOpensTheNextStagesPopupAndAfterTheBossChapter2s()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                for (int id = 10101; id <= 10108; id++) lobby.Account.Stages[id] = new System.Collections.Generic.Dictionary<string, int> { { "stageid", id }, { "sucess", 1 }, { "play_count", 1 }, { "buy_count", 0 } };
                lobby.Reset(7);
                ExceptionLog log = new ExceptionLog();
                // steered by tilt (README), to win against the stage's five AI cars
                game.Run("click OnClick_Option", "wait 1", "click topMenu__1", "wait 1", "click Handling tilt", "click OnBtnClose", "wait 0.5", "tilt -0.09 -1 0");
                game.Run("click OnClick_Race", "wait 1", "click campaignRace_", "wait 1", "click stageBtnArray__8", "wait 1");
                foreach (string next in new[] { "labChapter_: \"1\"\n    label labStage_: \"-10\"", "labChapter_: \"2\"\n    label labStage_: \"-1\"" })
                {
                    game.Run("click OnClick_RaceStart");
                    game.WaitForScreen("MainUI MU_STAGE", 30);
                    for (int i = 0; i < 200 && !game.Run("wait 1", "screen").Contains("MainUI MU_LOBBY ("); i++) game.Run("click OnClick_Continue", "click UpdateTalk");
                    Assert.Contains(next, game.WaitForScreen("labStage_", 10));
                }
                log.Dispose();
                Assert.True(log.Text.Length == 0, log.Text);
            }
        }

        static CarController Local { get { return Singleton<PlayerManager>.Instance.LocalPlayer; } }

        // The campaign's first stage (a speed or item race) from a new guest's lobby, once the talk is read (and the countdown is over).
        static void RaceFromTheLobby(ModeLobby lobby, bool countdownOver = true, string raceType = "OnClick_SpeedRace")
        {
            lobby.Reset(1);
            StartCampaignStage(lobby.Game, raceType);
            ReadTheTalk(lobby.Game);
            if (countdownOver) Assert.True(lobby.Game.Commands.WaitFor(() => GameManager.Instance.RaceManager.GetRaceStep() >= eRuleStep.Race, 15), "the countdown ends");
        }

        internal static ModeLobby LobbyRace(bool countdownOver = true, string raceType = "OnClick_SpeedRace")
        {
            ModeLobby lobby = new ModeLobby();
            RaceFromTheLobby(lobby, countdownOver, raceType);
            return lobby;
        }

        // the default control scheme (ButtonA) accelerates by itself: the pad's buttons brake (held at the car's top speed, as
        // a user holds it) and steer.
        [Fact]
        public void TheCarDrivesAlongThePathTheBrakeSlowsItAndSteeringTurnsIt()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                RaceFromTheLobby(lobby);
                Vector3 start = Local.transform.position;
                float progress = Local.SumRate;
                game.Run("wait 1.5");
                Assert.True(Local.CurrentSpeed > 1f, "speed " + Local.CurrentSpeed);
                Assert.True((Local.transform.position - start).magnitude > 1f, "moved " + (Local.transform.position - start));
                Assert.True(Local.SumRate > progress, "progress along the path " + progress + " -> " + Local.SumRate);

                game.Run("wait 4");
                float speed = Local.CurrentSpeed;
                game.Run("press BrakeBtnR", "wait 1");
                Assert.True(Local.CurrentSpeed < speed / 2f, "braked from " + speed + " to " + Local.CurrentSpeed);
                game.Run("release BrakeBtnR", "wait 1");

                float heading = Local.transform.eulerAngles.y;
                game.Run("press leftBtn", "wait 0.5", "release leftBtn");
                Assert.True(Mathf.DeltaAngle(heading, Local.transform.eulerAngles.y) < -5f, "turned left from " + heading + " to " + Local.transform.eulerAngles.y);
            }
        }

        // the AI cars drive, the ranking orders the cars by their progress, and the race UI shows the local car's rank.
        [Fact]
        public void AiCarsDriveAndTheRankingFollowsProgress()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                RaceFromTheLobby(lobby);
                game.Run("wait 4");
                RaceManager race = GameManager.Instance.RaceManager;
                Assert.True(race.MaxPlayer > 1);
                for (int i = 0; i < race.MaxPlayer; i++)
                {
                    RaceInfo a = race.GetRaceInfo(i);
                    CarController car = a.GetComponent<CarController>();
                    if (car.ControlType == CarInfo.Control.AI) Assert.True(a.SumRate > 0.05f, car.name + " drove " + a.SumRate);
                    for (int j = 0; j < race.MaxPlayer; j++)
                    {
                        RaceInfo b = race.GetRaceInfo(j);
                        if (!a.GetIsFinishRace() && !b.GetIsFinishRace() && a.SumRate > b.SumRate + 0.01f) Assert.True(a.Ranking < b.Ranking, "rank " + a.Ranking + " " + a.SumRate + " ahead of " + b.Ranking + " " + b.SumRate);
                    }
                }
                Assert.Contains("label NGUI_rankingLabel: \"" + Local.GetComponent<RaceInfo>().Ranking + "\"", game.Run("wait 0.5", "screen"));
            }
        }

        // back in the lobby after the first clear, the upgrade guide's yes jumps to the upgrade screen.
        [Fact]
        public void AfterTheFirstClearTheUpgradeGuideOpensTheUpgradeScreen()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                RaceFromTheLobby(lobby);
                game.WaitForScreen("button ContinueBtn: OnClick_Continue", 150);
                game.Run("click OnClick_Continue");
                game.WaitForScreen("SubUI SU_RACE_RESULT_FINISH", 20);
                game.Run("click OnClick_Continue");
                Assert.Contains("label labTalk_: \"Upgrade your parts to go faster.\"", game.WaitForScreen("SubUI SU_SCENARIO_GUIDE", 30));
                game.Run("wait 0.5", "click OnClick_Yes");
                Assert.Contains("MainUI MU_UPGRADE", game.WaitForScreen("MainUI MU_UPGRADE", 10));
            }
        }

        // a cleared limit race ends in the lottery: the first card is the race's, one more costs gems after a YesNo.
        [Fact]
        public void AClearedLimitRacesLotteryGivesOneCardFreeAndOneMoreForGems()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                lobby.Reset(10);
                game.Run("click OnClick_Race", "wait 1", "click limitRace_", "wait 2", "click OnClick_Select", "wait 2", "click items__0", "wait 2", "click OnClick_SpeedRace", "click OnClick_RaceStart");
                Assert.Contains("SubUI SU_RACE_RESULT_POTENTIAL_REWARDS2", game.WaitForScreen("SubUI SU_RACE_RESULT_POTENTIAL_REWARDS2", 150));
                int gems = lobby.Account.Gem, items = lobby.Account.Materials.Values.Sum();
                game.Run("wait 6", "click OnClick_RewardCard1", "wait 1");
                Assert.Contains("Try again for 10?", game.Run("click OnClick_RewardCard2", "wait 0.5", "screen"));
                game.Run("click OnClick_Yes", "wait 1");
                Assert.Equal(gems - 10, lobby.Account.Gem);
                Assert.Equal(items + 1, lobby.Account.Materials.Values.Sum());
                Assert.Contains("button ContinueBtn: OnClick_Continue", game.Run("wait 1", "screen"));
            }
        }

        // retrying a given-up race starts the stage again on the server (another play) and the race counts down anew;
        // the given-up race did not clear the stage, and its player is placed last.
        [Fact]
        public void RetryFromTheFailureStartsTheStageAgain()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                RaceFromTheLobby(lobby);
                game.Run("click OnClick_Pause", "wait 0.3", "click OnClick_GiveUp", "wait 0.3", "click OnClick_Yes");
                game.WaitForScreen("OnClick_RetryRace", 30);
                Assert.Equal(0, lobby.Account.Stages[GameManager.Instance.CurrentStageID]["sucess"]);
                // the given-up player is the finish table's last row, in the last place
                int last = GameManager.Instance.RaceManager.MaxPlayer - 1;
                Revolt3.Mode.CampaignMgr.ResultInfo.PlayerInfo row = Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result.RaceInfoList[last];
                Assert.True(row.PlayerType == 1 && row.FinalRanking == last + 1, "last row: type " + row.PlayerType + " place " + row.FinalRanking);
                game.Run("wait 1", "click OnClick_RetryRace");
                Assert.True(game.Commands.WaitFor(() => lobby.Account.Stages[GameManager.Instance.CurrentStageID]["play_count"] == 2, 30), "the second play");
                Assert.True(game.Commands.WaitFor(() => UISystem.UIManager.Instance.GetSubUICount() == 0 && GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 30), "the race runs again");
            }
        }

        // sharing the success to Facebook as a guest ends at the game's own request to bind a Facebook account.
        [Fact]
        public void SharingTheSuccessAsAGuestAsksToBindFacebook()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                RaceFromTheLobby(lobby);
                game.WaitForScreen("SubUI SU_RACE_RESULT_SUCCESS_FAILED", 150);
                Assert.Contains("Msg upload screen shot face book platform bind", game.Run("wait 0.5", "click OnClick_Share", "wait 0.5", "screen"));
            }
        }

        // WGP: a class D grand prix race runs to its result: the server keeps the points the finish shows; continue goes back
        // to the WGP popup.
        [Fact]
        public void AWgpRaceEndsInItsResult()
        {
            using (ModeLobby lobby = new ModeLobby())
            {
                GameSession game = lobby.Game;
                lobby.Reset(10);
                game.Run("click OnClick_Race", "wait 1", "click wgpRace_", "wait 1", "click OnClick_WgpRankD", "wait 2", "click OnClick_RaceStart");
                string screen = game.WaitForScreen("SubUI SU_RACE_RESULT_FINISH", 150);
                Assert.Contains("label Label_NewWGPPoint: \"+10 WGP points\"", screen);
                Assert.Equal(10, lobby.Account.WgpPoints);
                game.Run("click OnClick_Continue");
                Assert.Contains("SubUI SU_POPUP_MODE_WGP", game.WaitForScreen("SubUI SU_POPUP_MODE_WGP", 30));
            }
        }

        // a new player's first start plays the tutorial race: its guides, the race, then the login and the lobby.
        [Fact]
        public void AFirstStartPlaysTheTutorialRaceThenLogsIn()
        {
            InProcessServer.Use(true);
            try
            {
                using (GameSession game = new GameSession(false))
                {
                    game.Click("OnClick_Ok", 20);
                    Assert.Contains("MainUI MU_LOAD_TUTORIAL_RACE", game.WaitForScreen("MU_LOAD_TUTORIAL_RACE", 20));
                    // the guides' talks and pictures, each closed as it comes, while the car drives through the guide gates
                    string talks = "";
                    for (int i = 0; i < 120 && !game.Run("wait 1", "screen").Contains("SU_POPUP_LOGIN_SNS"); i++)
                    {
                        string screen = game.Run("screen");
                        if (screen.Contains("SubUI SU_TUTORIAL_GUIDE (")) { talks += screen; game.Run("click UpdateTalk"); }
                        else if (screen.Contains("SubUI SU_TUTORIAL_GUIDE_DESC")) game.Run("click OnBtnClose");
                    }
                    Assert.Contains("Press the accelerator to drive.", talks);
                    Assert.Contains("Use the nitro to boost.", talks);
                    // the car, handed to the AI past the start, takes the road through the gates: the last guide comes before
                    // the finish, with no lost race's result under it
                    Assert.DoesNotContain("SU_POPUP_RESULT_FAIL", talks);
                    Assert.Equal(1, PlayerPrefs.GetInt("tutorial_clear", 0));
                    game.Click("OnClick_Guest", 20);
                    game.Click("OnClick_Yes", 10);
                    Assert.Contains("MainUI MU_LOBBY", game.WaitForScreen("MainUI MU_LOBBY", 30));
                    // the start popups answered (7-day board, daily reward card and board, guest reminder): the guided
                    // lobby's first step, the first lobby's story
                    game.CloseEventBoard();
                    game.Click("OnBtnClose");
                    game.Click("OnClick_Close");
                    game.Click("OnClick_Yes");
                    Assert.Contains("labTalk_: \"Try the trial race in the showroom.\"", game.WaitForScreen("SubUI SU_SCENARIO_LOBBY", 10));
                }
            }
            finally
            {
                InProcessServer.Use(false);
            }
        }
    }
}
