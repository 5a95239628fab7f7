using System;
using System.IO;
using Revolt3;
using UISystem;
using UnityEngine;
using Xunit;

// Boot and account jobs: the patch, the terms, the logins, the profile, the exit menu.
[Collection("Player")]
public class AccountTests
{
    public AccountTests()
    {
        ServerFixture.Ensure();
    }

    // A new install patched up to the login popup.
    static GameSession AtLogin()
    {
        GameSession game = new GameSession();
        game.Click("OnClick_Ok", 20);
        game.WaitForScreen("SU_POPUP_LOGIN_SNS", 20);
        game.Run("wait 0.5");
        return game;
    }

    // The login popups closed and the lobby open, the account's user info loaded.
    static void AssertLoggedIn(GameSession game, string nickname)
    {
        string screen = game.WaitForScreen("MainUI MU_LOBBY", 30);
        Assert.DoesNotContain("SU_POPUP_LOGIN", screen);
        Assert.Contains("MainUI MU_LOBBY", screen);
        Assert.True(NetworkManager.Instance.IsConnected);
        Assert.Equal(nickname, GameManager.Instance.UserData.Nickname);
    }

    [Fact]
    public void NewInstallDownloadsThePatchAndReachesTheLogin()
    {
        using (GameSession game = new GameSession())
        {
            string ok = game.WaitForScreen("OnClick_Ok", 20);
            Assert.True(ok.Contains("Download 0.0 MB of game data?"), ok);
            game.Click("OnClick_Ok");
            string screen = game.WaitForScreen("SU_POPUP_LOGIN_SNS", 20);
            Assert.Contains("MainUI MU_LOADLOBBY", screen);
            Assert.Contains("button guestLoginBtn_: OnClick_Guest", screen);
            Assert.True(File.Exists(MyData.Common.DbFilePath));
            Assert.NotNull(MyData.Data.DataManager.GetRV3_LanguageTable((int)SystemLanguage.English));
        }
    }

    [Fact]
    public void AnUpToDateInstallGoesToTheLoginWithoutDownloading()
    {
        using (GameSession game = AtLogin())
        {
            game.Restart();
            string screen = game.WaitForScreen("SU_POPUP_LOGIN_SNS", 20);
            Assert.DoesNotContain("Download", screen);
            Assert.Contains("MainUI MU_LOADLOBBY", screen);
        }
    }

    [Fact]
    public void WithoutThePatchServerTheGameSaysSoAndTriesAgain()
    {
        Environment.SetEnvironmentVariable("REVOLT3_PATCH_URL", "http://127.0.0.1:9/patch/");
        try
        {
            using (GameSession game = new GameSession())
            {
                Assert.Contains("Not connected to the current server.", game.WaitForScreen("Not connected", 10));
                Assert.Contains("Trying again to connect to the server.", game.WaitForScreen("Trying again", 15));
                Assert.Contains("MainUI MU_DOWNLOAD", game.Run("screen"));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("REVOLT3_PATCH_URL", null);
        }
    }

    // A device whose country the nation list lacks (a US locale) starts like any other.
    [Fact]
    public void ADeviceFromACountryOutsideTheNationListStarts()
    {
        Environment.SetEnvironmentVariable("REVOLT3_LOCALE", "en_US");
        try
        {
            using (GameSession game = new GameSession())
            {
                Assert.Contains("Download 0.0 MB of game data?", game.WaitForScreen("OnClick_Ok", 20));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("REVOLT3_LOCALE", null);
        }
    }

    [Fact]
    public void AKoreanDeviceAgreesToTheTermsBeforeItsFirstLogin()
    {
        Environment.SetEnvironmentVariable("REVOLT3_LOCALE", "ko_KR");
        try
        {
            using (GameSession game = new GameSession())
            {
                game.Click("OnClick_Ok", 20);
                game.WaitForScreen("SU_POPUP_AGREEMENT", 20);
                game.Click("OnClick_OK");
                Assert.Contains("Error msg do not agree", game.Run("screen"));
                foreach (string target in new[] { "OnClick_Ok", "OnClick_Agree", "OnClick_Collect", "OnClick_OK" })
                {
                    game.Click(target);
                }
                string screen = game.WaitForScreen("SU_POPUP_LOGIN_SNS", 5);
                Assert.Contains("SU_POPUP_LOGIN_SNS", screen);
                Assert.DoesNotContain("SU_POPUP_AGREEMENT", screen);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("REVOLT3_LOCALE", null);
        }
    }

    // a Korean device's lobby offers the community page (the cafe), which opens in the in-app web view.
    [Fact]
    public void AKoreanLobbyOpensTheCafeInTheWebView()
    {
        Environment.SetEnvironmentVariable("REVOLT3_LOCALE", "ko_KR");
        try
        {
            using (GameSession game = new GameSession())
            {
                foreach (string target in new[] { "OnClick_Ok", "OnClick_Agree", "OnClick_Collect", "OnClick_OK", "OnClick_Guest", "OnClick_Yes" })
                {
                    game.Click(target, 20);
                }
                AssertLoggedIn(game, "Guest");
                Assert.Contains("SubUI SU_POPUP_WEBVIEW", game.Run("wait 1", "click OnClick_Cafe", "wait 0.5", "screen"));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("REVOLT3_LOCALE", null);
        }
    }

    [Fact]
    public void AGuestLogsIn()
    {
        using (GameSession game = AtLogin())
        {
            game.Click("OnClick_Guest");
            Assert.Contains("Guest login", game.Run("screen"));
            game.Click("OnClick_Yes");
            AssertLoggedIn(game, "Guest");
            Assert.StartsWith("G", PlayerPrefs.GetString(Constants.PlayerPrefs.GUESTID));
        }
    }

    [Fact]
    public void AFacebookLoginEndsAtTheCancelledLogin()
    {
        using (GameSession game = AtLogin())
        {
            game.Click("OnClick_Facebook");
            string screen = game.Run("wait 1", "screen");
            Assert.Contains("SU_MSGBOX_OK", screen);
            Assert.Contains("SU_POPUP_LOGIN_SNS", screen);
            Assert.False(NetworkManager.Instance.IsConnected);
        }
    }

    [Fact]
    public void ADorsarenLoginChecksTheEmailAndSendsANewAccountToTheProfile()
    {
        using (GameSession game = AtLogin())
        {
            game.Click("OnClick_Ralvanex");
            game.Run("type email_ nope", "type password_ abc12345");
            game.Click("OnClick_Login");
            Assert.Contains("Please enter a valid e-mail address.", game.Run("screen"));
            game.Click("OnClick_Ok");
            game.Run("type email_ newracer@example.com");
            game.Click("OnClick_Login");
            game.Click("OnClick_Ok");
            string screen = game.WaitForScreen("SU_POPUP_PROFILE_REGISTRATION", 5);
            Assert.Contains("input userEmail_: \"newracer@example.com\"", screen);
        }
    }

    [Fact]
    public void ASecondStartLogsTheSavedAccountInAgain()
    {
        using (GameSession game = AtLogin())
        {
            game.Click("OnClick_Guest");
            game.Click("OnClick_Yes");
            AssertLoggedIn(game, "Guest");
            string guest = PlayerPrefs.GetString(Constants.PlayerPrefs.GUESTID);
            game.Restart();
            game.WaitForScreen("SU_POPUP_LOGIN_SNS", 20);
            AssertLoggedIn(game, "Guest");
            Assert.Equal(guest, PlayerPrefs.GetString(Constants.PlayerPrefs.GUESTID));
        }
    }

    [Fact]
    public void ANewDorsarenAccountRegistersItsProfile()
    {
        using (GameSession game = AtLogin())
        {
            game.Click("OnClick_Ralvanex");
            game.Click("OnClick_Create");
            game.WaitForScreen("SU_POPUP_PROFILE_REGISTRATION", 5);
            // The servers may outlive a test run: a new e-mail and nickname each time.
            string nick = "R" + Guid.NewGuid().ToString("N").Substring(0, 8);
            game.Run("type userEmail_ " + nick + "@example.com", "type userName_ " + nick, "type userPassword_ x");
            game.Click("OnClick_Yes");
            Assert.Contains("Please enter a valid password.", game.Run("screen"));
            game.Click("OnClick_Ok");
            game.Run("type userPassword_ abc12345", "set listNation_ Korea");
            game.Click("OnClick_Yes");
            AssertLoggedIn(game, nick);
            Assert.Equal("KOR", GameManager.Instance.UserData.Country);
        }
    }

    [Fact]
    public void AGuestLinksADorsarenAccountAndFacebookEndsCancelled()
    {
        using (GameSession game = AtLogin())
        {
            game.Click("OnClick_Guest");
            game.Click("OnClick_Yes");
            AssertLoggedIn(game, "Guest");
            game.Click("OnClick_Profile");
            game.Click("OnClick_Ralvanex");
            Assert.Contains("SU_MSGBOX_OK_SUB", game.Run("screen"));
            game.Click("OnClick_Ok");
            string nick = "L" + Guid.NewGuid().ToString("N").Substring(0, 8);
            game.Run("type userEmail_ " + nick + "@example.com", "type userName_ " + nick, "type userPassword_ abc12345");
            game.Click("OnClick_Yes");
            string screen = game.Run("wait 1", "screen");
            Assert.DoesNotContain("SU_POPUP_PROFILE_REGISTRATION", screen);
            Assert.Contains("label labLabel_: \"Logged in\"", screen);
            Assert.True(NetworkManager.Instance.IsRalvanexID);
            game.Click("OnClick_Facebook");
            game.Click("OnClick_Ok");
            screen = game.Run("wait 1", "screen");
            Assert.Contains("label labTitle_: \"Error\"", screen);
            Assert.False(FaceBookMgr.IsLoggedIn);
        }
    }

    [Fact]
    public void LoggingOutGoesBackToTheLogin()
    {
        using (GameSession game = AtLogin())
        {
            game.Click("OnClick_Guest");
            game.Click("OnClick_Yes");
            AssertLoggedIn(game, "Guest");
            game.Click("OnClick_Profile");
            game.Click("OnClick_Logout");
            string screen = game.WaitForScreen("SU_POPUP_LOGIN_SNS", 30);
            Assert.Contains("MainUI MU_LOADLOBBY", screen);
            Assert.Contains("SU_POPUP_LOGIN_SNS", screen);
        }
    }

    [Fact]
    public void TheBackKeyOpensTheExitMenu()
    {
        using (GameSession game = GameSession.LoggedIn())
        {
            // the back key first closes the lobby's start popups, one a press
            game.Commands.WaitFor(() => { game.Run("key Escape", "wait 1"); return uExitMenu.Instance.activeSelf; }, 30);
            Assert.True(uExitMenu.Instance.activeSelf);
            game.Run("click OnClick_Continue", "wait 0.5");
            Assert.False(uExitMenu.Instance.activeSelf);
            game.Run("key Escape", "wait 0.5", "click OnClick_Exit");
            Assert.True(UnityEngine.Player.QuitRequested);
        }
    }
}
