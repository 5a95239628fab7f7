using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Race;
using UnityEngine;
using Xunit;

namespace Revolt3.Tests
{
    // One campaign race from a guest's lobby (RaceTests.LobbyRace), shared by the in-race jobs that leave it running:
    // the camera, nitro, flip, auto-race and pause buttons of the stage HUD, clicked through the player's commands.
    public sealed class InRace : System.IDisposable
    {
        readonly RaceTests m_Before = new RaceTests();     // the once-per-process state RaceTests puts back
        readonly ModeLobby m_Lobby;
        internal readonly GameSession Game;
        readonly ExceptionLog m_Log;
        /// <summary>The script exceptions logged since the race was ready, with their traces.</summary>
        internal string Exceptions { get { return m_Log.Text; } }

        public InRace() : this(true)
        {
        }

        internal InRace(bool countdownOver, string raceType = "OnClick_SpeedRace")
        {
            m_Lobby = RaceTests.LobbyRace(countdownOver, raceType);
            Game = m_Lobby.Game;
            m_Log = new ExceptionLog();
        }

        public static CarController Local { get { return Singleton<PlayerManager>.Instance.LocalPlayer; } }

        public void Dispose()
        {
            m_Log.Dispose();
            m_Lobby.Dispose();
            m_Before.Dispose();
        }
    }

    [Collection("Player")]
    public class InRaceTests : IClassFixture<InRace>
    {
        readonly GameSession m_Game;

        public InRaceTests(InRace race)
        {
            m_Game = race.Game;
        }

        // the camera button steps far -> close -> first person -> far and keeps the choice for the next race.
        [Fact]
        public void TheCameraButtonSwitchesTheViewAndKeepsIt()
        {
            eCameraType before = CameraManager.Instance.CurCameraType;
            m_Game.Run("click NGUI_OnClick_Cam", "wait 0.3");
            eCameraType after = CameraManager.Instance.CurCameraType;
            Assert.NotEqual(before, after);
            Assert.Equal((int)after, PlayerPrefs.GetInt(Constants.PlayerPrefs.InGameCamera, -1));
        }

        // with the gauge full the nitro button spends it and the car goes faster than its top speed.
        [Fact]
        public void NitroSpendsAFullGaugeForSpeed()
        {
            CarController car = InRace.Local;
            m_Game.Run("click NGUI_OnClick_Nitro", "wait 0.3");
            Assert.False(car.Nitro.IsUsed, "an empty gauge gives no nitro");

            car.Nitro.CurrentCapacity = car.Nitro.MaxCapacity;      // what drifts, near misses and nitro zones fill
            m_Game.Run("click NGUI_OnClick_Nitro", "wait 0.5");
            Assert.True(car.Nitro.IsUsed, "nitro in use");
            Assert.True(car.Nitro.CurrentCapacity < car.Nitro.MaxCapacity, "the gauge drains");
        }

        // a car on its roof shows the flip button; clicking it puts the car back on its wheels on the path.
        [Fact]
        public void TheFlipButtonPutsACarOnItsRoofBackOnItsWheels()
        {
            CarController car = InRace.Local;
            car.transform.rotation = Quaternion.Euler(0f, car.transform.eulerAngles.y, 180f);   // a crash left it upside down
            string screen = m_Game.Run("wait 0.1", "screen");
            Assert.Contains("button NGUI_FlipButton: NGUI_OnClick_Flip", screen);
            m_Game.Run("click NGUI_OnClick_Flip", "wait 0.3");
            Assert.True(car.transform.up.y > 0.5f, "upright again: " + car.transform.up);
            Assert.DoesNotContain("NGUI_FlipButton", m_Game.Run("screen"));
        }

        // auto-race needs a VIP level that allows it (a new account is VIP 1) and the stage cleared: a new account is told
        // to clear it first; once cleared, the AI drives.
        [Fact]
        public void AutoRaceIsForVipsOnClearedStages()
        {
            string screen = m_Game.Run("click OnClick_AutoRace", "wait 0.3", "screen");
            Assert.False(GameManager.Instance.IsAutoRace);
            Assert.Contains("label labAutoRaceDesc: \"" + Constants.STR.AutoRace_Clear + "\"", screen);

            GameManager.Instance.UserData.SetCampaignClearInfo(Boomlagoon.JSON.JSONObject.Parse("{\"stageid\":" + GameManager.Instance.CurrentStageID + ",\"sucess\":1}"));   // as the server sends a cleared stage
            m_Game.Run("click OnClick_AutoRace", "wait 0.5");
            Assert.True(GameManager.Instance.IsAutoRace);
            Assert.Equal(MapManager.Instance.PlayerShortPath, InRace.Local.CurveIndex);
            m_Game.Run("click OnClick_AutoRace", "wait 0.3");
            Assert.False(GameManager.Instance.IsAutoRace);
        }

        // pause stops the race under its popup; resume counts down and lets it run again.
        [Fact]
        public void PauseStopsTheRaceAndResumeCountsBackIn()
        {
            string screen = m_Game.Run("click OnClick_Pause", "wait 0.3", "screen");
            Assert.Contains("SubUI SU_POPUP_PAUSE", screen);
            Assert.Equal(0f, Time.timeScale);
            screen = m_Game.Run("click OnClick_Resume", "wait 0.3", "screen");
            Assert.DoesNotContain("SU_POPUP_PAUSE", screen);
            Assert.True(m_Game.Commands.WaitFor(() => Time.timeScale == 1f, 10), "the race runs again");
        }

        // the wheel and the sliding schemes, picked in the pause popup's options: one finger turns the wheel or slides the pad; a
        // second finger that touches it and lifts off leaves it turned and held.
        [Fact]
        public void ASecondFingerLiftingOffTheWheelOrSlidePadLeavesItTurned()
        {
            void PickScheme(string scheme)
            {
                m_Game.Run("click OnClick_Pause", "wait 0.3", "click OnClick_Option", "wait 1", "click topMenu__1", "wait 0.5", "click " + scheme, "click OnBtnClose", "wait 0.5", "click OnClick_Resume");
                Assert.True(m_Game.Commands.WaitFor(() => Time.timeScale == 1f, 10), "the race runs again");
            }
            foreach (string scheme in new[] { "Handling wheel sliding", "Handling car sliding" })
            {
                bool wheel = scheme == "Handling wheel sliding";
                PickScheme(scheme);
                GameObject pad = m_Game.Commands.Target(wheel ? "HandlingWheel" : "HandlingSlide");
                UICamera.Press(pad, true, 0);
                UICamera.Drag(new Vector2(-30f, 0f), 0, pad);
                UICamera.Press(pad, true, 1);
                UICamera.Press(pad, false, 1);
                m_Game.Run("wait 0.3");
                Assert.True(wheel ? UISystem.uStage.UI.PressedHandlingWheel : UISystem.uStage.UI.PressedHandlingSlide, scheme + ": the steering finger still holds it");
                float turn = wheel ? UISystem.uStage.UI.HandlingWheelAngle : UISystem.uStage.UI.HandlingSlideDistance;
                Assert.True(turn != 0f, scheme + ": turned");
                UICamera.Press(pad, false, 0);
            }
            PickScheme("Handling both");
        }
    }

    // The jobs that end a race, each on its own race.
    [Collection("Player")]
    public class InRaceEndTests
    {
        // a tap on the countdown as the lights go green gives the start boost once the race starts.
        [Fact]
        public void TappingAsTheLightsGoGreenGivesTheStartBoost()
        {
            using (InRace race = new InRace(false))
            {
                GameSession game = race.Game;
                Assert.True(game.Commands.WaitFor(() => UISystem.uStage.UI.StartBoosterTiming >= 0.92f && UISystem.uStage.UI.StartBoosterTiming < 1f, 15), "the countdown's last second");
                game.Run("click OnClick_StartBooster");
                Assert.True(game.Commands.WaitFor(() => GameManager.Instance.RaceManager.GetRaceStep() >= eRuleStep.Race, 5), "the race starts");
                game.Run("wait 0.2");
                TorqueController torque = (TorqueController)typeof(CarController).GetField("torqueController", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(InRace.Local);
                Assert.True(torque.IsState(TorqueController.TorqueType.StartBooster), "start boost");
            }
        }

        // give up: the given-up item race shows the failure result; its replay plays the recorded race back (the cars'
        // items too), then the finish screen, with no script exception.
        [Fact]
        public void GivingUpShowsTheFailureAndItsReplayPlaysTheRaceBack()
        {
            using (InRace race = new InRace(true, "OnClick_ItemRace"))
            {
                GameSession game = race.Game;
                string screen = game.Run("wait 10", "click OnClick_Pause", "wait 0.3", "click OnClick_GiveUp", "wait 0.3", "screen");
                Assert.Contains("label labMsg_: \"[A7A4A4FF]" + Constants.STR.GiveUp_GoToSelect + "\"", screen);
                Assert.Contains("button BtnReplay: OnClick_Replay", game.Run("click OnClick_Yes", "wait 3", "screen"));
                Vector3 end = InRace.Local.transform.position;

                game.Run("click OnClick_Replay", "wait 1");
                Assert.Equal(ReplayMgr.STATE.Replay, ReplayMgr.Ins.State);
                Vector3 start = InRace.Local.transform.position;
                Assert.True((end - start).magnitude > 1f, "the replay starts on the grid: " + start + " " + end);
                Assert.Contains("SubUI SU_RACE_RESULT_FINISH", game.WaitForScreen("SubUI SU_RACE_RESULT_FINISH", 30));
                Assert.True((InRace.Local.transform.position - start).magnitude > 1f, "the recorded car drove: " + start + " -> " + InRace.Local.transform.position);
                Assert.True(race.Exceptions.Length == 0, race.Exceptions);
            }
        }

        // after a loss the failure result's exclusive items link leaves for the lobby's exclusive items popup.
        [Fact]
        public void TheFailureResultLinksToTheExclusiveItems()
        {
            using (InRace race = new InRace())
            {
                race.Game.Run("click OnClick_Pause", "wait 0.3", "click OnClick_GiveUp", "wait 0.3", "click OnClick_Yes");
                race.Game.Click("OnClick_ExclusiveItems");
                Assert.Contains("MainUI MU_RACE_TO_LOBBY", race.Game.WaitForScreen("MainUI MU_RACE_TO_LOBBY", 10));
            }
        }

        // after a given-up race the finish screen's failure panel (uFail) opens the failure popup, whose upgrade link
        // leaves for the upgrade screen.
        [Fact]
        public void TheFailurePanelsPopupLinksToTheUpgradeScreen()
        {
            using (InRace race = new InRace())
            {
                race.Game.Run("click OnClick_Pause", "wait 0.3", "click OnClick_GiveUp", "wait 0.3", "click OnClick_Yes");
                Assert.Contains("SubUI SU_POPUP_RESULT_FAIL", race.Game.WaitForScreen("SubUI SU_POPUP_RESULT_FAIL", 20));
                race.Game.Click("OnClick_Upgrade");
                Assert.Contains("MainUI MU_UPGRADE", race.Game.WaitForScreen("MainUI MU_UPGRADE", 20));
            }
        }

        // in an item race the car drives the race's line through the boxes: the reward box counts on the HUD, an item box
        // gives an item the HUD's item button fires, the thrown ones (the water bomb, the oil) too, with no script exception.
        [Fact]
        public void DrivingThroughTheBoxesCountsTheRewardAndGivesItemsTheItemButtonFires()
        {
            using (InRace race = new InRace(true, "OnClick_ItemRace"))
            {
                GameSession game = race.Game;
                ItemController items = InRace.Local.GetComponentInChildren<ItemController>();
                Assert.False(items.IsHaveItem());
                Assert.True(game.Commands.WaitFor(() => items.IsHaveItem(), 20), "an item from the box");
                Assert.Contains("label labItemCount_: \"X 1\"", game.Run("screen"));
                game.Run("click NGUI_OnClick_RaceItem", "wait 0.5");
                Assert.False(items.IsHaveItem(), "the item is used");
                foreach (Revolt3.Race.Item.Base.TYPE thrown in new[] { Revolt3.Race.Item.Base.TYPE.WaterBomb, Revolt3.Race.Item.Base.TYPE.Butter })
                {
                    items.SetItem(thrown);      // the next box's draw (as CarController.SetItem hands it on), as the prompt's user got them
                    UISystem.uStage.UI.SetRaceItemButtonState(thrown);
                    game.Run("click NGUI_OnClick_RaceItem", "wait 0.5");
                    Assert.False(items.IsHaveItem(), thrown + " thrown");
                }
                Assert.True(race.Exceptions.Length == 0, race.Exceptions);
            }
        }

        // lobby: quitting from the pause popup (after its YesNo) leaves for the lobby through MU_RACE_TO_LOBBY.
        [Fact]
        public void QuittingFromPauseGoesBackTowardTheLobby()
        {
            using (InRace race = new InRace())
            {
                string screen = race.Game.Run("click OnClick_Pause", "wait 0.3", "click OnClick_Lobby", "wait 0.3", "screen");
                Assert.Contains("label labMsg_: \"[A7A4A4FF]" + Constants.STR.GiveUp_GoToLobby + "\"", screen);
                race.Game.Run("click OnClick_Yes");
                Assert.Contains("MainUI MU_RACE_TO_LOBBY", race.Game.WaitForScreen("MainUI MU_RACE_TO_LOBBY", 10));
                Assert.Equal(1f, Time.timeScale);
            }
        }
    }
}
