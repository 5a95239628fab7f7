using System;
using System.Text.RegularExpressions;
using Revolt3;
using UISystem;
using Xunit;

/// <summary>A guest logged in (stand-in servers) with the options popup open, shared by the jobs that stay in the popup.</summary>
public sealed class OptionVisit : IDisposable
{
    internal readonly GameSession Game = OptionTests.Open();

    public void Dispose() { Game.Dispose(); }
}

/// <summary>The options, opened from the lobby's top bar.</summary>
[Collection("Player")]
public class OptionTests : IClassFixture<OptionVisit>
{
    readonly GameSession m_Game;

    public OptionTests(OptionVisit visit)
    {
        m_Game = visit.Game;
        // each job starts from the popup as it opens: the options tab
        m_Game.Run("click topMenu__0");
    }

    /// <summary>A new install, patched and logged in as a guest, the options open from the lobby's top bar.</summary>
    internal static GameSession Open()
    {
        GameSession game = GameSession.LoggedIn();
        // the lobby's start popups: the daily reward and its result, the guide's word, the first lobby's story
        game.Click("OnBtnClose");
        game.Click("OnClick_Close");
        game.Click("OnClick_Yes");
        game.Click("OnClick_Yes");
        game.Click("OnClick_Option");
        game.WaitForScreen("SubUI SU_POPUP_OPTION", 10);
        game.Run("wait 0.5");
        return game;
    }

    [Fact]
    public void I1_TheTabsShowTheirMenus()
    {
        Assert.Contains("button btnLanguage_: OnClick_Language", m_Game.Run("screen"));
        string controls = m_Game.Run("click topMenu__1", "wait 0.5", "screen");
        Assert.Contains("button btnAssist_: OnClick_Item", controls);
        Assert.DoesNotContain("OnClick_Language", controls);
        // the controls tab's help button opens the help tab (uPopupOption.OnClick_HelpMenu)
        Assert.Contains("label labTitle_: \"Racing basics\"", m_Game.Run("click OnClick_HelpMenu", "screen"));
    }

    [Fact]
    public void I2_SoundVolumesAreSaved()
    {
        m_Game.Run("set sliderEffectsVolume_ 0.2", "set sliderMusicVolume_ 0.3", "set sliderCarVolume_ 0.4");
        Assert.Equal(0.2f, UnityEngine.PlayerPrefs.GetFloat("SoundVolume"));
        Assert.Equal(0.3f, UnityEngine.PlayerPrefs.GetFloat("BgmVolume"));
        Assert.Equal(0.4f, SoundMgr.Instance.carVolume);
    }

    [Fact]
    public void I3_ButtonSchemesHideTheTiltSliderAndAutoAccelerateLocksHold()
    {
        string screen = m_Game.Run("click topMenu__1", "wait 1", "click Handling both", "screen");
        Assert.Equal(Revolt3.User.ControlInfo.TYPE.ButtonA, GameManager.Instance.OptionInfo.Control.Type);
        Assert.DoesNotContain("tiltSlider_", screen);
        // an auto-accelerate scheme holds the accelerator itself: the hold switch shows Auto and takes no click
        Assert.Contains("label labMsg_: \"Auto\"", screen);
        Assert.Contains("label labMsg_: \"Auto\"", m_Game.Run("click btnAccHold_", "screen"));
    }

    [Fact]
    public void I5_ItemCameraAndPushSwitchesAreSaved()
    {
        m_Game.Run("click btnItemCamera_", "click btnNotify_");
        Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt(Constants.PlayerPrefs.RaceItemCamera, 1));
        Assert.True(GCM.GetNotificationsEnabled());
        m_Game.Run("click btnItemCamera_", "click btnNotify_");
        Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt(Constants.PlayerPrefs.RaceItemCamera, 1));
        Assert.False(GCM.GetNotificationsEnabled());
    }

    [Fact]
    public void I6_AHelpPageShowsItsText()
    {
        string screen = m_Game.Run("click topMenu__3", "click Items", "screen");
        Assert.Contains("label labTitle_: \"Items\"", screen);
        Assert.Contains("\"Drive through an item box to pick up an item.\"", screen);
    }
}

/// <summary>The options' jobs that leave the popup for another screen, each on its own game.</summary>
[Collection("Player")]
public class OptionScreenTests
{
    [Fact]
    public void I3_ATiltSchemeAndItsSensitivityOutliveARestart()
    {
        using (GameSession game = OptionTests.Open())
        {
            game.Run("click topMenu__1", "wait 1", "click Handling tilt", "set tiltSlider_ 0.8", "click btnAssist_");
            bool assist = GameManager.Instance.OptionInfo.Control.IsAssistance;
            game.Restart();
            game.WaitForScreen("MainUI MU_LOADLOBBY", 30);
            // the next race's controls read them from GameManager.OptionInfo, loaded from PlayerPrefs at the start (the tilt
            // sensitivity once the patch check has loaded the tables)
            Assert.Equal(Revolt3.User.ControlInfo.TYPE.TiltA, GameManager.Instance.OptionInfo.Control.Type);
            Assert.Equal(1.6f, GameManager.Instance.OptionInfo.Control.TiltSensitivity, 3);
            Assert.Equal(assist, GameManager.Instance.OptionInfo.Control.IsAssistance);
        }
    }

    [Fact]
    public void I4_TheLanguageChangesTheOpenScreen()
    {
        using (GameSession game = OptionTests.Open())
        {
            string list = game.Run("click OnClick_Language", "wait 0.5", "screen");
            Assert.Contains("SubUI SU_POPUP_SELECT_LANGUAGE", list);
            // the language in use is disabled: a click on it changes nothing
            Assert.Contains("SubUI SU_POPUP_SELECT_LANGUAGE", game.Run("click English", "wait 3", "screen"));
            game.Run("click 한국어");
            // ResetUILanguage re-opens the current MainUI, closing the popups, in the tables of the new language
            string screen = "";
            Regex korean = new Regex("label [^\n]*\"[^\n]*[\uAC00-\uD7A3]");
            Assert.True(game.Commands.WaitFor(() => korean.IsMatch(screen = game.Commands.Screen()) && !screen.Contains("SubUI SU_POPUP_OPTION"), 10), screen);
            Assert.Equal((int)UnityEngine.SystemLanguage.Korean, UnityEngine.PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage));
            Assert.Equal("플레이어 ID", Constants.STR.PlayerID);
        }
    }

    [Fact]
    public void I7_AboutOpensPolicyFeedbackAndCredits()
    {
        using (GameSession game = OptionTests.Open())
        {
            Assert.Contains("SubUI SU_POPUP_AGREEMENT", game.Run("click topMenu__2", "click OnClick_Policy", "wait 0.5", "screen"));
            game.Run("click OnClick_OK", "wait 0.5");
            Assert.Contains("SubUI SU_POPUP_WEBVIEW", game.Run("click OnClick_Feedback", "wait 0.5", "screen"));
            game.Run("click OnClick_CloseButton", "wait 0.5");
            Assert.Contains("REVOLT 3 - made by", game.Run("click OnClick_Credits", "wait 1", "screen"));
            Assert.Contains("MainUI MU_LOBBY", game.Run("click OnClick_Close", "wait 1", "screen"));
        }
    }
}
