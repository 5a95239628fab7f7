using UISystem;
using Xunit;

[Collection("Player")]
public class PlayerTests
{
    [Fact]
    public void TheStartShowsTheLogoThenThePatchScreen()
    {
        using (GameSession game = new GameSession())
        {
            Assert.Contains("MainUI MU_LOGO_DORSAREN", game.Run("wait 1", "screen"));
            Assert.Contains("MainUI MU_DOWNLOAD", game.Run("wait 3", "screen"));
        }
    }

    [Fact]
    public void ClickByMethodNameReachesTheDescriptorsButton()
    {
        using (GameSession game = new GameSession())
        {
            game.Run("wait 1");
            bool called = false;
            UIManager.OpenPopup("Title", "Message", () => called = true);
            Assert.Contains("button BtnOk: OnClick_Ok", game.Run("wait 1", "screen"));
            game.Run("click OnClick_Ok", "wait 1");
            Assert.True(called);
            Assert.DoesNotContain("SU_MSGBOX_OK", game.Run("screen"));
        }
    }
}
