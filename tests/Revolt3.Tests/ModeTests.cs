using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Revolt3;
using UISystem;
using Xunit;

/// <summary>
/// A guest in the lobby, shared by the mode tests: the game's own patch and HTTP requests against the stand-in HTTP server
/// run in this process on a port of its own (so the tests can read and set the account the server keeps).
/// </summary>
public sealed class ModeLobby : IDisposable
{
    internal readonly GameSession Game;
    public readonly Revolt3.Server.Account Account;

    public ModeLobby()
    {
        InProcessServer.Use(true);
        // the server's DataManager is this process's: let it open the new install's tables, not the last one's
        MyData.Data.DataManager.CloseDB();
        // a new process to the game: NetworkManager takes only the first scene's object (static init) and would keep
        // the one an earlier session in this process destroyed, with that session's server URL
        typeof(NetworkManager).GetField("init", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Game = new GameSession();
        // game time at most four times real time, so the waits leave the server time to answer
        Game.Commands.Pace = UnityEngine.Player.FrameStep / 4;
        Game.WaitForScreen("OnClick_Ok", 20);
        Game.Run("wait 0.3", "click OnClick_Ok");
        Game.WaitForScreen("OnClick_Guest", 20);
        Game.Run("wait 0.3", "click OnClick_Guest");
        Game.WaitForScreen("OnClick_Yes", 10);
        Game.Run("wait 0.3", "click OnClick_Yes");
        // the lobby, by the login's own path; the guest's account on the server; the start popups closed
        Game.WaitForScreen("MainUI MU_LOBBY", 60);
        Account = Revolt3.Server.Accounts.All().First(a => a.Token == Protocol.access_token);
        UIManager.Instance.CloseSubUIAll();
    }

    /// <summary>Back in the lobby with no popup, the account at the level given (the server's, read again by the client).</summary>
    public void Reset(int level)
    {
        UIManager.Instance.CloseSubUIAll();
        Account.Level = level;
        bool done = false;
        NetworkManager.Instance.UserInfo(e => done = true);
        Game.Commands.WaitFor(() => done, 60);
        Game.Run("wait 2");
        UIManager.Instance.CloseSubUIAll();
        Game.Run("wait 1");
    }

    public void Dispose()
    {
        Game.Dispose();
        // the destroyed NetworkManager's reply hook (a static of the game) would answer the next session's requests
        ProudNetClient.Listener.globalCallback = null;
        InProcessServer.Use(false);
    }
}

/// <summary>Runs a class's tests in the order of their names.</summary>
public sealed class ByName : Xunit.Sdk.ITestCaseOrderer
{
    public System.Collections.Generic.IEnumerable<T> OrderTestCases<T>(System.Collections.Generic.IEnumerable<T> testCases) where T : Xunit.Abstractions.ITestCase
    {
        return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
    }
}

// Game modes: one guest in the lobby for the class (a second install in the process doesn't load its user data
// yet), each job from the lobby's race button; a race start leaves the lobby, so the one that starts a race runs last.
[Collection("Player")]
[TestCaseOrderer("ByName", "Revolt3.Tests")]
public class ModeTests : IClassFixture<ModeLobby>
{
    readonly ModeLobby m_Lobby;
    readonly GameSession m_Game;

    public ModeTests(ModeLobby lobby)
    {
        m_Lobby = lobby;
        m_Game = lobby.Game;
    }

    [Fact]
    public void TheLobbyOpensTheModeSelectWithItsTilesLockedByLevel()
    {
        m_Lobby.Reset(3);
        string screen = m_Game.Run("click OnClick_Race", "wait 1", "screen");
        Assert.Contains("SubUI SU_POPUP_SELECT_MODE", screen);
        Assert.Contains("Opens at level 4", screen);
        Assert.DoesNotContain("Opens at level 3", screen);
        // a locked tile answers with the code's own message
        Assert.Contains("SU_MSGBOX_OK", m_Game.Run("click wgpRace_", "wait 1", "screen"));
    }

    [Fact]
    public void TheCampaignTileShowsTheChaptersAndAChaptersReward()
    {
        m_Lobby.Reset(1);
        string screen = m_Game.Run("click OnClick_Race", "wait 1", "click campaignRace_", "wait 1", "screen");
        Assert.Contains("SubUI SU_POPUP_CHAPTER_SELECT", screen);
        Assert.Contains("Chapter 1: Backyard", screen);
        Assert.Contains("Chapter 2: Toy Town", screen);
        screen = m_Game.Run("click OnClick_ChapterReward", "wait 1", "screen");
        Assert.Contains("SubUI SU_POPUP_CHAPTER_REWARD", screen);
        Assert.Contains("Clear every stage to get the reward", screen);
    }

    [Fact]
    public void Z_ALimitStageStartsItsRace()
    {
        m_Lobby.Reset(10);
        m_Game.Run("click OnClick_Race", "wait 1", "click limitRace_", "wait 2");
        Assert.Contains("Buggy Cup", m_Game.Run("click OnClick_Select", "wait 2", "screen"));
        Assert.Contains("SubUI SU_POPUP_LIMIT_MAIN", m_Game.Run("click items__0", "wait 2", "screen"));
        m_Game.Run("click OnClick_RaceStart");
        Assert.Contains("MainUI MU_LOBBY_TO_RACE", m_Game.WaitForScreen("MU_LOBBY_TO_RACE", 5));
        Assert.Equal(eGameMode.LIMIT, GameManager.Instance.CurrentGameMode);
        Assert.Equal(1, m_Lobby.Account.Stages[1001]["play_count"]);
    }

    // the leaderboard opens on the WGP popup's class with today's rows: a class D race's best time (the server's
    // record of it) and 1st place's reward points; the class list asks another class, the D tab its own, the season tab the points.
    [Fact]
    public void AWgpClassShowsItsInfoAndLeaderboard()
    {
        foreach (MyData.Data.RV3_WGPTable row in MyData.Data.DataManager.GetRV3_WGPTables().Where(r => r.RankType == MyData.Data.eCarRankType.D))
        {
            m_Lobby.Account.WgpBest[row.ID] = 19660;
        }
        int points = MyData.Data.DataManager.GetRV3_WGPRewardTables().First(r => r.RankType == MyData.Data.eCarRankType.D && r.RankStart == 1).WGPPoint;
        m_Lobby.Reset(10);
        m_Game.Run("click OnClick_Race", "wait 1", "click wgpRace_", "wait 1");
        string screen = m_Game.Run("click OnClick_WgpRankD", "wait 2", "screen");
        Assert.Contains("SubUI SU_POPUP_MODE_WGP", screen);
        Assert.Contains("Class D", screen);
        screen = m_Game.Run("click OnClick_Leaderboard", "wait 2", "screen");
        Assert.Contains("popup popupList_: \"Class D\"", screen);
        Assert.Contains("Label_LearderboardTitle: \"Today’s ranking\"", screen);
        Assert.Contains("Label_LapTime: \"00:19.66\"", screen);
        Assert.Contains("Label_PosPoint: \"" + points + "\"", screen);
        Assert.DoesNotContain("00:19.66", m_Game.Run("set popupList_ Class C", "wait 2", "screen"));
        // the D tab's rows: 1st place's reward points (the tab read as class D)
        Assert.Contains("Label_PosPoint: \"" + points + "\"", m_Game.Run("click OnClick_D_ClassTab", "wait 2", "screen"));
        screen = m_Game.Run("click OnClick_SeasonRakingTab", "wait 2", "screen");
        Assert.Contains("Season ranking", screen);
        Assert.Contains("label Label_Level: \"10\"", screen);
    }

    // a stage's car button lists the cars the account has (a second car given on the server); a card switches the car.
    [Fact]
    public void TheCarPickShowsTheCarsAndSwitchesTheCarToRaceWith()
    {
        Revolt3.Server.ApiState.AddCar(m_Lobby.Account, MyData.Data.DataManager.GetRV3_CarJointTable(1002));
        m_Lobby.Reset(1);
        m_Game.Run("click OnClick_Race", "wait 1", "click campaignRace_", "wait 1", "click stageBtnArray__0", "wait 1");
        string screen = m_Game.Run("click OnClick_CarSelect", "wait 2", "screen");
        Assert.Contains("SubUI SU_POPUP_CARGO_MODE", screen);
        Assert.Contains("label labCarName_: \"Dash\"", screen);
        Assert.Contains("label labCarName_: \"Mudkicker\"", screen);
        Assert.Contains("SubUI SU_POPUP_CARGO_CHANGE", m_Game.Run("click item__1", "wait 1", "screen"));
        m_Game.Run("click OnClick_Confirm", "wait 2");
        Assert.Equal(1002, m_Lobby.Account.SelectCar);
        Assert.Equal(1002, GameManager.Instance.UserData.SelectedCarTableData.CarJointID);
        // back to the first car (the selected one is listed first) for the other cases
        m_Game.Run("click item__1", "wait 1", "click OnClick_Confirm", "wait 2");
        Assert.Equal(1001, m_Lobby.Account.SelectCar);
    }

    // a limit stage with no tries left offers more for gems; bought, the stage's tries start over.
    [Fact]
    public void ALimitStageOutOfTriesSellsMoreAndThenWaitsForTomorrow()
    {
        // the game's VIP level starts at 1
        MyData.Data.RV3_VIPTable vip = MyData.Data.DataManager.GetRV3_VIPTable(1);
        int tries = vip.VIPLimitRetryCount;
        m_Lobby.Account.Stages[1001] = new System.Collections.Generic.Dictionary<string, int> { { "stageid", 1001 }, { "sucess", 0 }, { "play_count", tries }, { "buy_count", 0 } };
        m_Lobby.Account.Gem = 10;
        m_Lobby.Reset(10);
        m_Game.Run("click OnClick_Race", "wait 1", "click limitRace_", "wait 2", "click OnClick_Select", "wait 2", "click items__0", "wait 2");
        string screen = m_Game.Run("click OnClick_RaceStart", "wait 1", "screen");
        Assert.Contains("SubUI SU_MSGBOX_TICKETS_REFRESH", screen);
        Assert.Contains("Limit refresh", screen);
        m_Game.Run("click OnClick_Continue", "wait 2");
        Assert.Equal(0, m_Lobby.Account.Stages[1001]["play_count"]);
        Assert.Equal(1, m_Lobby.Account.Stages[1001]["buy_count"]);
        Assert.Equal(10 - Revolt3.Constants.GlobalWeight_INT.LimitRecharge, m_Lobby.Account.Gem);
        Assert.DoesNotContain("SU_MSGBOX_TICKETS_REFRESH", m_Game.Run("screen"));

        // the day's purchases used up: the code's own answer, no price
        m_Lobby.Account.Stages[1001]["play_count"] = tries;
        m_Lobby.Account.Stages[1001]["buy_count"] = vip.VIPLimitRechargeCount;
        m_Lobby.Reset(10);
        m_Game.Run("click OnClick_Race", "wait 1", "click limitRace_", "wait 2", "click OnClick_Select", "wait 2", "click items__0", "wait 2");
        screen = m_Game.Run("click OnClick_RaceStart", "wait 1", "screen");
        Assert.Contains("Recharges tomorrow", screen);
        string popup = screen.Substring(screen.IndexOf("SU_MSGBOX_TICKETS_REFRESH"));
        Assert.Contains("button BtnConfirm: Onclick_Cancel", popup);
        Assert.DoesNotContain("OnClick_Continue", popup);
        m_Lobby.Account.Stages[1001]["play_count"] = 0;
        m_Lobby.Account.Stages[1001]["buy_count"] = 0;
    }

    // a race start with the battery short offers a refill for gems (from the car pick's start button); without the
    // gems the game says so.
    [Fact]
    public void AStartShortOfBatteryRefillsItForGems()
    {
        Revolt3.Server.Energy battery = m_Lobby.Account.Energies[MyData.Data.eTicketType.Battery];
        battery.Count = 0;
        m_Lobby.Account.Gem = 10;
        m_Lobby.Reset(1);
        m_Game.Run("click OnClick_Race", "wait 1", "click campaignRace_", "wait 1", "click stageBtnArray__0", "wait 1", "click OnClick_CarSelect", "wait 2");
        string screen = m_Game.Run("click OnClick_RaceStart", "wait 2", "screen");
        Assert.Contains("SubUI SU_MSGBOX_TICKETS_REFRESH", screen);
        Assert.Contains("label labLabel_: \"10\"", screen.Substring(screen.IndexOf("SU_MSGBOX_TICKETS_REFRESH")));
        m_Game.Run("click OnClick_Continue", "wait 2");
        Assert.Equal(30, battery.Count);
        Assert.Equal(0, m_Lobby.Account.Gem);

        // the server's battery spent again: its answer to the start offers the refill, which the gems no longer pay
        battery.Count = 0;
        m_Game.Run("click OnClick_RaceStart", "wait 2");
        screen = m_Game.Run("click OnClick_Continue", "wait 2", "screen");
        Assert.Contains("Not enough gems.", screen);
        Assert.Equal(0, battery.Count);
        battery.Count = 30;
    }

    // the lobby's trial button (from TrialOpenLevel) shows the trial cars and their tracks; the race runs locally (on
    // auto-race, its stage cleared) and its result offers the car, a store purchase that the store stand-in leaves unpaid;
    // back to the trial screen, a second trial (auto-race still on), back to the lobby.
    [Fact]
    public void Y_C18_ATrialRaceEndsInTheOfferOfItsCar()
    {
        m_Lobby.Account.Gem = 10;
        m_Lobby.Reset(1);
        Assert.Contains("Msg not open trial", m_Game.Run("click OnClickTrialMode", "wait 1", "screen"));
        // auto-race in a trial needs the trial map's stage (1-10) cleared
        m_Lobby.Account.Stages[10110] = new System.Collections.Generic.Dictionary<string, int> { { "stageid", 10110 }, { "sucess", 1 }, { "play_count", 1 }, { "buy_count", 0 } };
        m_Lobby.Reset(Revolt3.Constants.GlobalWeight_INT.TrialOpenLevel);
        m_Game.Run("click OnClickTrialMode", "wait 3");
        // the first visit's talk
        for (int i = 0; i < 5 && m_Game.Run("screen").Contains("SU_SCENARIO_CHAPTER"); i++) m_Game.Run("click UpdateTalk", "wait 1");
        string screen = m_Game.Run("wait 3", "screen");
        Assert.Contains("MainUI MU_SHOWROOM_TRIAL", screen);
        Assert.Contains("label mLabelName: \"Titan\"", screen);
        screen = m_Game.Run("click btnCar_02", "wait 4", "click MapItem_2", "wait 1", "screen");
        Assert.Contains("label labName_: \"Titan\"", screen);
        Assert.Contains("label mLabelMapName: \"Town Alley\"", screen);
        // the race's cars start at the origin, where a showroom car left standing would meet them (AICollision threw)
        ExceptionLog log = new ExceptionLog();
        m_Game.Run("click OnClickRaceStart");
        Assert.Contains("MainUI MU_STAGE", m_Game.WaitForScreen("MainUI MU_STAGE", 30));
        Assert.Equal(eGameMode.TRIAL, GameManager.Instance.CurrentGameMode);
        Assert.Equal(1003, CarManager.Instance.iTrialCarJointID);
        m_Game.Run("wait 1", "click OnClick_AutoRace", "wait 0.5");
        Assert.True(GameManager.Instance.IsAutoRace);
        screen = m_Game.WaitForScreen("SubUI SU_RACE_RESULT_FINISH", 150);
        Assert.Equal("", log.Text);
        Assert.Contains("label Label_TrialCarTitle: \"Titan\"", screen);
        m_Game.Run("wait 2", "click OnClickBuyTrialCar", "wait 1");
        Assert.Contains("Unable to purchase.", m_Game.Run("click OnClick_Yes", "wait 3", "screen"));
        Assert.False(m_Lobby.Account.Cars.ContainsKey(1003));
        m_Game.Run("click OnClick_Ok", "wait 1", "click OnClick_Continue");
        Assert.Contains("MainUI MU_SHOWROOM_TRIAL", m_Game.WaitForScreen("MainUI MU_SHOWROOM_TRIAL", 30));
        // leaving the auto-race (which stays on for the next trial, the game's rule) and a second trial log no exception
        m_Game.Run("wait 3");
        Assert.Equal("", log.Text);
        m_Game.Run("click MapItem_2", "wait 1", "click OnClickRaceStart");
        Assert.Contains("MainUI MU_STAGE", m_Game.WaitForScreen("MainUI MU_STAGE", 30));
        m_Game.Run("wait 2");
        Assert.True(GameManager.Instance.IsAutoRace);
        m_Game.WaitForScreen("SubUI SU_RACE_RESULT_FINISH", 150);
        m_Game.Run("wait 2", "click OnClick_Continue");
        Assert.Contains("MainUI MU_SHOWROOM_TRIAL", m_Game.WaitForScreen("MainUI MU_SHOWROOM_TRIAL", 30));
        m_Game.Run("wait 3");
        log.Dispose();
        Assert.Equal("", log.Text);
        m_Game.Run("click OnClickBack");
        Assert.Contains("MainUI MU_LOBBY (", m_Game.WaitForScreen("MainUI MU_LOBBY (", 30));
    }
}
