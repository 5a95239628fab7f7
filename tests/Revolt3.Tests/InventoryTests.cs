using System;
using Xunit;

/// <summary>One new guest account in the lobby for the inventory and rewards jobs (F1-F7), its start popups closed.</summary>
public sealed class InventoryGame : IDisposable
{
    internal readonly GameSession Game;

    public InventoryGame()
    {
        Game = GameSession.LoggedIn();
        Game.Click("OnBtnClose");       // the daily reward's result
        Game.Click("OnClick_Close");    // the attendance board
        Game.Click("OnClick_Yes");      // the guest account's reminder
    }

    public void Dispose()
    {
        Game.Dispose();
    }
}

[Collection("Player")]
public class InventoryTests : IClassFixture<InventoryGame>
{
    readonly GameSession m_Game;

    public InventoryTests(InventoryGame fixture)
    {
        m_Game = fixture.Game;
    }

    // Back to the lobby: the back key closes the popups one by one.
    void ToLobby()
    {
        for (int i = 0; i < 8 && m_Game.Run("screen").Contains("SubUI "); i++)
        {
            m_Game.Run("key Escape", "wait 0.5");
        }
    }

    // F1: the top bar's inventory, a material tab, an item: its info.
    [Fact]
    public void MaterialShowsItsInfo()
    {
        m_Game.Click("OnClick_Inven");
        m_Game.Click("Rubber");
        m_Game.Click("items__0");
        string screen = m_Game.WaitForScreen("SU_POPUP_INVENTORY_INFO", 10);
        Assert.Contains("labValue_MaterialType_: \"Rubber\"", screen);
        Assert.Contains("labClass_: \"Lv.1\"", screen);
        ToLobby();
    }

    // F2: selling more than held: the total is priced, the sell button stays off and nothing is sent.
    [Fact]
    public void SellingMoreThanHeldIsRefusedByTheButton()
    {
        m_Game.Click("OnClick_Inven");
        m_Game.Click("Iron");
        m_Game.Click("items__0");
        m_Game.Click("OnClick_Sell");
        m_Game.WaitForScreen("SU_POPUP_INVENTORY_SELL", 10);
        m_Game.Run("type Input 3", "click OnClick_Button", "wait 2");
        string screen = m_Game.Run("screen");
        Assert.Contains("labValue_Total_: \"30\"", screen);
        Assert.Contains("labValue_Count_: \"0\"", screen);
        Assert.DoesNotContain("SU_MSGBOX", screen);
        ToLobby();
    }

    // F3: the reward cubes tab, one slot a container level (the server's list, the level's row and its item); a new
    // account holds none, so each offers only the lift button, off.
    [Fact]
    public void CubesTabListsTheLevels()
    {
        m_Game.Click("OnClick_Inven");
        m_Game.Run("click topMenu__1", "wait 0.5");
        string screen = m_Game.WaitForScreen("Gold container", 10);
        Assert.Contains("labTitle_: \"Bronze container\"", screen);
        Assert.Contains("labTitle_: \"Silver container\"", screen);
        Assert.DoesNotContain("OnClick_Instantly", screen);
        ToLobby();
    }

    // F4: the day's free standard draw, its card turned over, then again: too few coins, the code's own message.
    [Fact]
    public void FreeGachaThenAgainWithoutCoins()
    {
        m_Game.Click("OnClick_Gacha");
        m_Game.Click("BtnStandard1");
        m_Game.WaitForScreen("Label_Name", 10);
        m_Game.Click("OnClick_Item");
        m_Game.Click("OnClick_BuyAgain");
        string screen = m_Game.WaitForScreen("You need more coins", 10);
        Assert.Contains("SU_MSGBOX_YESNO", screen);
        m_Game.Run("click OnClick_No", "wait 0.5");
        ToLobby();
        m_Game.Click("OnClick_Gacha");
        Assert.Contains("5,000", m_Game.WaitForScreen("SU_POPUP_EXCLUSIVE_ITEMS", 10));
        ToLobby();
    }

    // F5: the missions from the server, the daily tab; nothing finished yet, so accept-all sends nothing.
    [Fact]
    public void MissionsListTheDay()
    {
        m_Game.Click("OnClick_Challenge");
        string screen = m_Game.WaitForScreen("btnSuccess_: OnClick_Success", 10);
        Assert.Contains("btnSuccess_: OnClick_Success", screen);
        m_Game.Run("click OnClick_AcceptAll", "wait 1");
        Assert.DoesNotContain("SU_MSGBOX", m_Game.Run("screen"));
        ToLobby();
    }

    // F6: the mailbox from the server: a new account's is empty.
    [Fact]
    public void MailboxOpensEmpty()
    {
        m_Game.Click("OnClick_Notice");
        string screen = m_Game.WaitForScreen("SU_POPUP_MAIL", 10);
        Assert.DoesNotContain("OnClick_Accept\n", screen);
        ToLobby();
    }

    // F7: options, about, coupon: the typed code goes to the server, which knows no coupon: the game's own message.
    [Fact]
    public void UnknownCouponShowsTheServersRefusal()
    {
        m_Game.Click("OnClick_Option");
        m_Game.Click("topMenu__2");
        m_Game.Click("OnClick_Coupon");
        m_Game.WaitForScreen("SU_POPUP_COUPON", 10);
        m_Game.Run("type inputCode_ RV3-0000", "click OnClick_Ok");
        string screen = m_Game.WaitForScreen("No such coupon.", 10);
        Assert.Contains("SU_MSGBOX_OK", screen);
        ToLobby();
    }
}
