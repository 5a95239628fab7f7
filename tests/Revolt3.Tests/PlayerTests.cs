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
}
