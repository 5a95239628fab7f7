using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Revolt3;
using Revolt3.Server;
using UISystem;
using Xunit;

/// <summary>
/// A guest's first lobby visit: a fresh install patched and logged in as a guest (GameSession.LoggedIn) against the
/// HTTP stand-in of this worktree, MU_LOBBY open with its start popups up (the daily reward first, after the 7-day event's
/// board GameSession.LoggedIn closed).
/// </summary>
public sealed class LobbyVisit : IDisposable
{
    internal readonly GameSession Game;

    public LobbyVisit()
    {
        InProcessServer.Use(true);
        Game = GameSession.LoggedIn();
        Reach("SubUI SU_POPUP_DAILYREWARD");
    }

    // Waits (up to two minutes of game time, a loaded machine answers slowly) until the screen shows the text.
    void Reach(string text)
    {
        string screen = Game.WaitForScreen(text, 120);
        if (!screen.Contains(text)) throw new InvalidOperationException("the lobby visit did not reach '" + text + "':\n" + screen);
    }

    /// <summary>The start popups as they came: the board, the board after a close before its card, the card, the reminder.</summary>
    public string Board, BoardClosedEarly, Card, Reminder;

    /// <summary>Answers the start popups (daily reward and its card, the guest's reminder) and the first lobby's story once,
    /// keeping what the popups showed.</summary>
    public void PassStartPopups()
    {
        if (Board != null) return;
        Board = Game.Run("wait 0.5", "screen");
        BoardClosedEarly = Game.Run("click OnClick_Close", "wait 0.5", "screen");
        Card = Game.WaitForScreen("SU_POPUP_DAILYREWARD_RESULT", 5);
        Game.Run("wait 0.5", "click OnBtnClose", "wait 1", "click OnClick_Close", "wait 1");
        Reminder = Game.WaitForScreen("SU_SCENARIO_GUIDE", 5);
        Game.Run("wait 0.5", "click OnClick_Yes", "wait 1");
        Game.WaitForScreen("SU_SCENARIO_LOBBY", 5);
        Game.Run("wait 0.5", "click OnClick_Yes", "wait 1");
    }

    public void Dispose()
    {
        Game.Dispose();
        InProcessServer.Use(false);
    }
}

[Collection("Player")]
public class LobbyTests : IClassFixture<LobbyVisit>
{
    readonly LobbyVisit m_Visit;
    readonly GameSession m_Game;

    public LobbyTests(LobbyVisit visit)
    {
        m_Visit = visit;
        m_Game = visit.Game;
        visit.PassStartPopups();
    }

    static string Label(string screen, string name)
    {
        string line = screen.Split('\n').First(l => l.TrimStart().StartsWith("label " + name + ": "));
        return line.Substring(line.IndexOf('"') + 1).TrimEnd('"');
    }

    // the day's first visit showed the attendance board, today's card (the gems already on the account), the
    // board closing only after its card, then the guest's reminder; all answered, the lobby is free.
    [Fact]
    public void FirstVisitShowsTheDailyRewardThenTheGuestReminder()
    {
        Assert.Contains("label label_CheckNum: \"1\"", m_Visit.Board);
        Assert.Contains("SU_POPUP_DAILYREWARD (", m_Visit.BoardClosedEarly);
        Assert.Contains("label msg_: \"Get daily reward desc Gem 5\"", m_Visit.Card);
        Assert.Contains("label labTalk_: \"You are playing as a guest. Link your account so your progress is kept.\"", m_Visit.Reminder);
        string lobby = m_Game.Run("screen");
        Assert.Contains("button BtnShop: OnClick_Shop", lobby);
        Assert.DoesNotContain("SubUI", lobby);
    }

    // the running 7-day event's board came first, its first day marked with its coins, the day counted on the
    // account.
    [Fact]
    public void FirstVisitShowsTheSevenDayEventsFirstDay()
    {
        Assert.Contains("label label_CheckNum: \"1\"", m_Game.EventBoard);
        Assert.Contains("label msg_: \"Get daily reward desc Coin 1,000\"", m_Game.EventBoard);
        Assert.Equal(1, Accounts.Find((long)GameManager.Instance.UserData.UUID).EventAttendance[1]);
    }

    // the showroom view hides the lobby's UI and shows its own; dragging spins the camera pivot around the car.
    [Fact]
    public void ShowroomHidesTheLobbyAndTheDragSpinsTheCamera()
    {
        string showroom = m_Game.Run("click SetShowroom", "wait 0.5", "screen");
        Assert.Contains("button BtnBack: SetShowroom", showroom);
        Assert.DoesNotContain("OnClick_Shop", showroom);
        float before = UIMainCar.Ins.CamPos.localEulerAngles.y;
        m_Game.Run("drag spinMouse_ 100 0");
        Assert.NotEqual(before, UIMainCar.Ins.CamPos.localEulerAngles.y);
        Assert.Contains("OnClick_Shop", m_Game.Run("click SetShowroom", "wait 0.5", "screen"));
    }

    // a guest's share asks first to bind the account to Facebook (no screenshot without it).
    [Fact]
    public void ShareAsAGuestAsksToBindFacebook()
    {
        string ask = m_Game.Run("click SetShowroom", "wait 0.5", "click OnClick_Share", "wait 1", "screen");
        Assert.Contains("label labMsg_: \"[A7A4A4FF]Msg upload screen shot face book platform bind\"", ask);
        string lobby = m_Game.Run("click OnClick_No", "wait 1", "click SetShowroom", "wait 0.5", "screen");
        Assert.Contains("button BtnShop: OnClick_Shop", lobby);
        Assert.DoesNotContain("SubUI", lobby);
    }

    // the community page is offered on Korean devices only: an English one has no cafe button.
    [Fact]
    public void CafeIsOfferedOnKoreanDevicesOnly()
    {
        string lobby = m_Game.Run("screen");
        Assert.Contains("button BtnShowroom: SetShowroom", lobby);
        Assert.DoesNotContain("OnClick_Cafe", lobby);
    }

    // a new account's menu offers the day's videos (FreeCoinAD_Max, FreeGemAD_Max); the free coin video that the ad
    // network never plays gives nothing and leaves the count of videos.
    [Fact]
    public void FreeCoinVideoThatNeverPlaysGivesNothing()
    {
        string before = m_Game.Run("click OnClick_MenuButton", "wait 1", "screen");
        Assert.Equal("5 left", Label(before, "labFreeCoinReward_"));
        Assert.Equal("3 left", Label(before, "labFreeGemReward_"));
        string after = m_Game.Run("click OnClick_FreeCoinVideo", "wait 2", "screen");
        Assert.Equal(Label(before, "labCoin_"), Label(after, "labCoin_"));
        Assert.Equal(Label(before, "labFreeCoinReward_"), Label(after, "labFreeCoinReward_"));
        m_Game.Run("click OnClick_MenuButton", "wait 1");
    }

    // a cross-promoted game's card opens its store page and, the first time, gives its gems; a second visit only
    // opens the page.
    [Fact]
    public void MoreGamesCardOpensTheStoreAndRewardsTheFirstVisit()
    {
        int gems = int.Parse(Label(m_Game.Run("screen"), "labGem_"));
        string list = m_Game.Run("click OnClick_MoreGames", "wait 2", "screen");
        Assert.Contains("SubUI SU_POPUP_MOREGAMES", list);
        Assert.Contains("label labMsg_: \"[A7A4A4FF]Install the game to get the reward.\"", m_Game.Run("click OnClick", "wait 1", "screen"));
        m_Game.Run("click OnClick_Yes", "wait 6");
        Assert.Equal(gems + 10, int.Parse(Label(m_Game.Run("screen"), "labGem_").Replace(",", "")));
        m_Game.Run("click OnClick", "wait 1", "click OnClick_Yes", "wait 6");
        Assert.Equal(gems + 10, int.Parse(Label(m_Game.Run("screen"), "labGem_").Replace(",", "")));
        m_Game.Run("click OnBtnClose", "wait 1");
    }

    // the profile shows the guest's id, level, race records and total races / distance; its VIP button pages
    // through the VIP levels (no page before the first).
    [Fact]
    public void ProfileShowsTheGuestAndItsVipPagesTurn()
    {
        string profile = m_Game.Run("click OnClick_Profile", "wait 1", "screen");
        Assert.Contains("label labUID_: \"Player ID G", profile);
        Assert.Contains("label labTitle_: \"Class D Grand Prix\"", profile);
        Assert.Contains("label labMsg_: \"Chapter 0-0\"", profile);
        Assert.Contains("label labTotalCount_: \"Total 0\"", profile);
        Assert.Contains("label labTotalRange_: \"Total range 0\"", profile);
        string first = m_Game.Run("click OnClick_Vip", "wait 1", "screen");
        Assert.Contains("label labLv_: \"Lv.0\"", first);
        Assert.DoesNotContain("OnClick_Left", first);
        string next = m_Game.Run("click OnClick_Right", "wait 1", "screen");
        Assert.Contains("label labLv_: \"Lv.1\"", next);
        Assert.Contains("OnClick_Left", next);
        m_Game.Run("click OnBtnClose", "wait 1", "click OnBtnClose", "wait 1");
    }

    // without Play Games the achievements button tries the sign-in, which fails: the lobby stays as it was.
    [Fact]
    public void AchievementsWithoutPlayGamesLeaveTheLobby()
    {
        string lobby = m_Game.Run("click OnClick_Achievement", "wait 2", "click OnClick_Leaderboard", "wait 2", "screen");
        Assert.Contains("button BtnShop: OnClick_Shop", lobby);
        Assert.DoesNotContain("SubUI", lobby);
    }

    // The trial mode waits for its level: a new guest gets the code's "not open" message.
    [Fact]
    public void TrialModeBeforeItsLevelSaysItIsNotOpen()
    {
        Assert.Contains("label labMsg_: \"Msg not open trial\"", m_Game.Run("click OnClickTrialMode", "wait 1", "screen"));
        m_Game.Run("click OnClick_Ok", "wait 1");
    }
}
