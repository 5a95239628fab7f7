using System;
using Revolt3;
using Xunit;

/// <summary>A new guest account in the lobby (start popups answered), shared by the tests of a class.</summary>
public sealed class ShopLobby : IDisposable
{
    internal readonly GameSession Game;

    public ShopLobby()
    {
        Game = GameSession.LoggedIn();
        // the start popups: the daily reward and its card, the guide
        Click("OnBtnClose", 10);
        Click("OnClick_Close", 10);
        Click("OnClick_Yes", 10);
    }

    /// <summary>Clicks the target once it shows and lets the game answer.</summary>
    public string Click(string target, float seconds = 5)
    {
        Game.WaitForScreen(target, seconds);
        return Game.Run("wait 0.3", "click " + target, "wait 0.5");
    }

    /// <summary>Clicks and waits until the screen shows the text; returns that screen.</summary>
    public string ClickFor(string target, string text, float seconds = 5)
    {
        Click(target);
        string screen = Game.WaitForScreen(text, seconds);
        Assert.True(screen.Contains(text), "no '" + text + "' in:\n" + screen);
        return screen;
    }

    public void Dispose()
    {
        Game.Dispose();
    }
}

/// <summary>Tests on one account of their own: a class a new account, since gems run short.</summary>
public abstract class ShopLobbyTests : IClassFixture<ShopLobby>
{
    protected readonly ShopLobby m_Lobby;

    protected ShopLobbyTests(ShopLobby lobby)
    {
        m_Lobby = lobby;
    }
}

// The shop without spending: browsing, what money buys (the store answers unpaid), packages, the BP shop and after market.
[Collection("Player")]
public class ShopTests : ShopLobbyTests
{
    public ShopTests(ShopLobby lobby) : base(lobby) { }

    // the top bar's shop button opens the shop on its special tab; each tab shows its page.
    [Fact]
    public void TheShopsTabsShowTheirGoods()
    {
        m_Lobby.ClickFor("OnClick_Shop", "Monthly item 30");
        m_Lobby.ClickFor("menu__1", "Racer pack");
        m_Lobby.ClickFor("menu__2", "Parts pack");
        m_Lobby.ClickFor("menu__3", "55,000");
        m_Lobby.ClickFor("menu__4", "Get vip exp 50");
        m_Lobby.Click("OnBtnClose");
    }

    // gems for money go to the store, which answers unpaid: the game says it can't buy.
    [Fact]
    public void GemsForMoneyEndUnpaid()
    {
        m_Lobby.ClickFor("OnClick_Shop", "SU_POPUP_SHOP_MAIN");
        m_Lobby.ClickFor("menu__4", "Get vip exp 10");
        m_Lobby.ClickFor("OnClick_Item", "Buy with gems?");
        m_Lobby.ClickFor("OnClick_Yes", "Unable to purchase.");
        m_Lobby.Click("OnClick_Ok");
        m_Lobby.Click("OnBtnClose");
    }

    // a package (from its card and from its contents) and the monthly pass are cash goods: unpaid; a coin pack is
    // the server's, which refuses it to an account without coins.
    [Fact]
    public void PackagesForMoneyEndUnpaidAndACoinPackWantsCoins()
    {
        m_Lobby.ClickFor("OnClick_Shop", "SU_POPUP_SHOP_MAIN");
        m_Lobby.ClickFor("menu__1", "Starter pack");
        m_Lobby.ClickFor("OnClick_Buy", "Buyit package item");
        m_Lobby.ClickFor("OnClick_Yes", "Unable to purchase.");
        m_Lobby.Click("OnClick_Ok");
        string info = m_Lobby.ClickFor("OnClick_More", "SU_POPUP_SHOP_PACKAGE_INFO");
        Assert.Contains("Rubber Lv.1", info);
        m_Lobby.ClickFor("OnClick_Buy", "Buyit package item");
        m_Lobby.ClickFor("OnClick_Yes", "Unable to purchase.");
        m_Lobby.Click("OnClick_Ok");
        m_Lobby.Click("OnBtnClose");
        m_Lobby.ClickFor("menu__0", "Monthly item 30");
        m_Lobby.ClickFor("OnClick_Buy", "Buyit package item");
        m_Lobby.ClickFor("OnClick_Yes", "Unable to purchase.");
        m_Lobby.Click("OnClick_Ok");
        m_Lobby.ClickFor("menu__2", "Parts pack");
        // the 7-day event's first coins buy one pack
        m_Lobby.ClickFor("OnClick_Buy", "Rubber and plastic for your part upgrades.");
        m_Lobby.Click("OnClick_Buy");
        m_Lobby.Game.Commands.WaitFor(() => GameManager.Instance.UserData.Coin == 0, 5);
        m_Lobby.ClickFor("OnClick_Buy", "Rubber and plastic for your part upgrades.");
        m_Lobby.ClickFor("OnClick_Buy", "Not enough coins.");
        m_Lobby.Click("OnClick_No");
        m_Lobby.Click("OnBtnClose");
    }

    // the BP shop sells its item (for no BP) and refreshes its stock; the after market wants coins the account lacks.
    [Fact]
    public void TheBpShopSellsAndRefreshesAndTheAfterMarketWantsCoins()
    {
        // the inventory's Rubber Lv.2 says where it is got
        m_Lobby.ClickFor("OnClick_Inven", "SU_POPUP_INVENTORY");
        m_Lobby.ClickFor("Rubber", "Lv.2");
        m_Lobby.ClickFor("Lv.2", "Condition bp shop");
        Assert.Contains("labItemCount_: \"01\"", m_Lobby.ClickFor("Condition bp shop", "labItemName_: \"Rubber\""));
        m_Lobby.ClickFor("OnClick_Item", "Rubber Lv.2");
        m_Lobby.ClickFor("OnClick_Yes", "labItemCount_: \"00\"");
        m_Lobby.ClickFor("OnClick_Refresh", "Refresh msg 3 3");
        m_Lobby.ClickFor("OnClick_Confirm", "labItemCount_: \"01\"");
        m_Lobby.ClickFor("menu__1", "labItemName_: \"Plastic\"");
        m_Lobby.ClickFor("OnClick_Item", "Not enough coins.");
        m_Lobby.Click("OnClick_No");
        m_Lobby.Click("OnBtnClose");
        m_Lobby.Click("OnBtnClose");
        m_Lobby.Click("OnBtnClose");
    }
}

// Coins for gems: a new account's gems buy the first coin card, whose coins buy a coin pack; then gems run short.
[Collection("Player")]
public class ShopCoinTests : ShopLobbyTests
{
    public ShopCoinTests(ShopLobby lobby) : base(lobby) { }

    // the membership card, and the coin pack: the membership card and the coins the server answers; too few gems lead to the gem tab.
    [Fact]
    public void GemsBuyCoinsAndCoinsBuyACoinPack()
    {
        m_Lobby.ClickFor("OnClick_Shop", "SU_POPUP_SHOP_MAIN");
        m_Lobby.ClickFor("menu__3", "55,000");
        int coins = GameManager.Instance.UserData.Coin;
        m_Lobby.ClickFor("OnClick_Item", "Buy with coins?");
        Assert.Contains("inputName_: \"Guest\"", m_Lobby.ClickFor("OnClick_Yes", "SU_POPUP_SIGNATURE"));
        Assert.Equal(coins + 10000, GameManager.Instance.UserData.Coin);
        m_Lobby.Click("OnBtnClose");
        m_Lobby.ClickFor("menu__2", "Parts pack");
        m_Lobby.ClickFor("OnClick_Buy", "SU_POPUP_SHOP_COINPACK");
        int rubber = GameManager.Instance.UserData.GetInvenCount(1);
        m_Lobby.Click("OnClick_Buy");
        m_Lobby.Game.Commands.WaitFor(() => GameManager.Instance.UserData.Coin == coins + 9000, 5);
        Assert.Equal(coins + 9000, GameManager.Instance.UserData.Coin);
        Assert.Equal(rubber + 5, GameManager.Instance.UserData.GetInvenCount(1));
        m_Lobby.ClickFor("menu__3", "55,000");
        m_Lobby.ClickFor("OnClick_Item", "Not enough gems.");
        m_Lobby.ClickFor("OnClick_Yes", "Get vip exp 10");
        m_Lobby.Click("OnBtnClose");
    }
}

// Energy for gems.
[Collection("Player")]
public class ShopEnergyTests : ShopLobbyTests
{
    public ShopEnergyTests(ShopLobby lobby) : base(lobby) { }

    // the tickets' shop button: a battery charge adds its 30; the next charge finds too few gems.
    [Fact]
    public void GemsChargeTheBatteryUntilTheyRunShort()
    {
        m_Lobby.ClickFor("OnClick_ShopAP", "SU_POPUP_SHOP_AP");
        m_Lobby.ClickFor("OnClick_BuyBattery", "Buy it ap");
        m_Lobby.ClickFor("OnClick_Yes", "labBigCount_: \"60\"");
        m_Lobby.ClickFor("OnClick_BuyTicket", "Buy it ap");
        m_Lobby.ClickFor("OnClick_Yes", "Not enough gems.");
        m_Lobby.Click("OnClick_No");
        m_Lobby.Click("OnBtnClose");
    }
}
