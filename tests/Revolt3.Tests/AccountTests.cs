using System.IO;
using Xunit;

// Boot and account jobs (issue 20): the patch, the logins, the profile, the links, the log out, the exit menu.
[Collection("Player")]
public class AccountTests
{
    public AccountTests()
    {
        ServerFixture.Ensure();
    }

    [Fact]
    public void A1_NewInstallDownloadsThePatchAndReachesTheLogin()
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
            Assert.NotNull(MyData.Data.DataManager.GetRV3_LanguageTable((int)UnityEngine.SystemLanguage.English));
        }
    }
}
