using System;
using System.Linq;
using Revolt3.Server;
using Xunit;

/// <summary>A new guest account in the lobby against the garage's server (the stand-in answering on the game's frames),
/// given nothing at its login.</summary>
public sealed class InventoryGame : GarageGame
{
    public InventoryGame() : base(null)
    {
    }
}

// Inventory and rewards: each test gives the server's account what its job spends.
[Collection("Player")]
public class InventoryTests : IClassFixture<InventoryGame>
{
    readonly InventoryGame m_Inventory;
    readonly GameSession m_Game;

    public InventoryTests(InventoryGame inventory)
    {
        m_Inventory = inventory;
        m_Game = inventory.Game;
    }

    // Back to the lobby: the back key closes the popups one by one.
    void ToLobby()
    {
        for (int i = 0; i < 8 && m_Game.Run("screen").Contains("SubUI "); i++)
        {
            m_Game.Run("key Escape", "wait 0.5");
        }
    }

    // Gives the server's account what a job spends, then has the client read the account and its cubes again (as the
    // lobby's loading does), back in the lobby.
    void Give(Action<Account> give)
    {
        m_Inventory.Give(give);
        Revolt3.NetworkManager.Instance.Container_GetList();
        m_Game.Run("wait 1");
        UISystem.UIManager.Instance.CloseSubUIAll();
        m_Game.Run("wait 0.5");
    }

    // The top bar's inventory, its reward cubes tab.
    void CubesTab()
    {
        m_Game.Click("OnClick_Inven");
        m_Game.Run("click topMenu__1", "wait 0.5");
    }

    // the top bar's inventory, a material tab, an item: its info.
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

    // selling more than held: the total is priced, the sell button stays off and nothing is sent.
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

    // rubber held, three sold: the server takes them and adds their price, the popup closes.
    [Fact]
    public void SellingAddsTheCoins()
    {
        Give(a => a.Materials[1] = 5);
        int gold = m_Inventory.Account.Gold;
        m_Game.Click("OnClick_Inven");
        m_Game.Click("Rubber");
        m_Game.Click("items__0");
        m_Game.Click("OnClick_Sell");
        m_Game.WaitForScreen("SU_POPUP_INVENTORY_SELL", 10);
        m_Game.Run("wait 0.5", "type Input 3", "click OnClick_Button");     // once the popup is open
        Assert.True(m_Game.Commands.WaitFor(() => m_Inventory.Account.Materials[1] == 2, 10));
        Assert.Equal(gold + 3 * 10, m_Inventory.Account.Gold);      // RV3_ItemTable: rubber sells for 10
        Assert.DoesNotContain("SU_POPUP_INVENTORY_SELL", m_Game.Run("wait 1", "screen"));
        Assert.Equal(gold + 30, Revolt3.GameManager.Instance.UserData.MyInfo.gold);
        ToLobby();
    }

    // a bronze cube held: lifted (its timer starts on the server), then opened now for gems: the drops' result popup.
    [Fact]
    public void CubeLiftedThenOpenedForGems()
    {
        Give(a => { a.Containers[0] = 1; a.ContainerOpen[0] = DateTime.MinValue; a.Gem = 100; });
        CubesTab();
        m_Game.Click("OnClick_LiftItem");
        Assert.True(m_Game.Commands.WaitFor(() => m_Inventory.Account.ContainerOpen[0] != DateTime.MinValue, 10));
        m_Game.Click("OnClick_Instantly");
        m_Game.WaitForScreen("SU_MSGBOX_BUYIT", 10);
        m_Game.Click("OnClick_Yes");
        Assert.Contains("SU_POPUP_CUBEBOX_RESULT", m_Game.WaitForScreen("SU_POPUP_CUBEBOX_RESULT", 10));
        Assert.Equal(0, m_Inventory.Account.Containers[0]);
        Assert.True(m_Inventory.Account.Gem < 100);
        ToLobby();
    }

    // a cube lifted longer ago than its time opens for nothing.
    [Fact]
    public void CubeOpensOnceItsTimeIsUp()
    {
        Give(a => { a.Containers[1] = 1; a.ContainerOpen[1] = DateTime.Now.AddHours(-2); });
        int gem = m_Inventory.Account.Gem;
        CubesTab();
        m_Game.Click("OnClick_Open");
        Assert.Contains("SU_POPUP_CUBEBOX_RESULT", m_Game.WaitForScreen("SU_POPUP_CUBEBOX_RESULT", 10));
        Assert.Equal(0, m_Inventory.Account.Containers[1]);
        Assert.Equal(gem, m_Inventory.Account.Gem);
        ToLobby();
    }

    // a bronze cube lifted (ten minutes to go) without the gems to open it now: the code's own message, nothing opened.
    [Fact]
    public void CubeOpenedNowWithoutGemsIsRefused()
    {
        Give(a => { a.Containers[0] = 1; a.ContainerOpen[0] = DateTime.MinValue; a.Gem = 0; });
        CubesTab();
        m_Game.Click("OnClick_LiftItem");
        m_Game.Click("OnClick_Instantly");
        string screen = m_Game.WaitForScreen(Revolt3.Constants.STR.NeedMoreMsg_Gem, 10);
        Assert.Contains("SU_MSGBOX_YESNO", screen);
        Assert.DoesNotContain("SU_MSGBOX_BUYIT", screen);
        Assert.Equal(1, m_Inventory.Account.Containers[0]);
        m_Game.Run("click OnClick_No", "wait 0.5");
        ToLobby();
    }

    // the reward cubes tab, one slot a container level (the server's list, the level's row and its item); an
    // account that holds none sees only the lift button, off.
    [Fact]
    public void CubesTabListsTheLevels()
    {
        Give(a => { Array.Clear(a.Containers, 0, a.Containers.Length); Array.Clear(a.ContainerOpen, 0, a.ContainerOpen.Length); });
        CubesTab();
        string screen = m_Game.WaitForScreen("Gold container", 10);
        Assert.Contains("labTitle_: \"Bronze container\"", screen);
        Assert.Contains("labTitle_: \"Silver container\"", screen);
        Assert.DoesNotContain("OnClick_Instantly", screen);
        ToLobby();
    }

    // the day's free standard draw, its card turned over, then again: too few coins, the code's own message; the
    // draw's panel then offers it for coins, its free count hidden.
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
        string gacha = m_Game.WaitForScreen("SU_POPUP_EXCLUSIVE_ITEMS", 10);
        Assert.Contains("5,000", gacha);
        Assert.DoesNotContain("labRemainCount_", gacha);
        ToLobby();
    }

    // the missions from the server, the daily tab, each with its target; nothing finished yet, so accept-all sends
    // nothing.
    [Fact]
    public void MissionsListTheDay()
    {
        m_Game.Click("OnClick_Challenge");
        string screen = m_Game.WaitForScreen("btnSuccess_: OnClick_Success", 10);
        Assert.Contains("btnSuccess_: OnClick_Success", screen);
        Assert.Contains("label labMsg_: \"Finish 3 races.\"", screen);
        m_Game.Run("click OnClick_AcceptAll", "wait 1");
        Assert.DoesNotContain("SU_MSGBOX", m_Game.Run("screen"));
        ToLobby();
    }

    // the first daily mission done on the server: its claim gives its reward and marks it claimed.
    [Fact]
    public void MissionClaimGivesItsReward()
    {
        MyData.Data.RV3_DailyChallangeTable row = MyData.Data.DataManager.GetRV3_DailyChallangeTable(1);
        Give(a => { a.MissionDay = DateTime.Today; a.Missions[1] = row.DCCount; a.MissionsRewarded.Remove(1); });
        int gold = m_Inventory.Account.Gold;
        m_Game.Click("OnClick_Challenge");
        m_Game.Click("btnSuccess_");
        Assert.True(m_Game.Commands.WaitFor(() => m_Inventory.Account.MissionsRewarded.Contains(1), 10));
        Assert.True(m_Inventory.Account.Gold > gold);
        ToLobby();
    }

    // a mail with coins: accepting it gives them and takes it off the list.
    [Fact]
    public void MailAcceptGivesItsItem()
    {
        Give(a => a.Mails.Add(new Mail { Index = a.NextMail++, Title = "Gift", Msg = "Coins", ItemType = MyData.Data.eRewardType.Coin, Qty = 500, Date = DateTime.Now }));
        int gold = m_Inventory.Account.Gold;
        m_Game.Click("OnClick_Notice");
        m_Game.Click("OnClick_Accept");
        Assert.True(m_Game.Commands.WaitFor(() => m_Inventory.Account.Mails.Count == 0, 10));
        Assert.Equal(gold + 500, m_Inventory.Account.Gold);
        ToLobby();
    }

    // a gifted VIP card: accepting the mail draws from the gacha on the server and shows the cards drawn.
    [Fact]
    public void MailWithAVipCardDrawsTheGacha()
    {
        Give(a => a.Mails.Add(new Mail { Index = a.NextMail++, Title = "Gift", Msg = "Card", ItemType = MyData.Data.eRewardType.VipCard1, Qty = 1, Date = DateTime.Now }));
        int items = m_Inventory.Account.Materials.Values.Sum();
        m_Game.Click("OnClick_Notice");
        m_Game.Click("OnClick_Accept");
        Assert.Contains("SubUI SU_POPUP_EXCLUSIVE_ITEMS_RESULT", m_Game.WaitForScreen("SU_POPUP_EXCLUSIVE_ITEMS_RESULT", 10));
        Assert.Empty(m_Inventory.Account.Mails);
        Assert.Equal(items + 1, m_Inventory.Account.Materials.Values.Sum());
        ToLobby();
    }

    // the mailbox from the server: a new account's is empty.
    [Fact]
    public void MailboxOpensEmpty()
    {
        m_Game.Click("OnClick_Notice");
        string screen = m_Game.WaitForScreen("SU_POPUP_MAIL", 10);
        Assert.Contains("SubUI SU_POPUP_MAIL", screen);
        Assert.DoesNotContain("OnClick_Accept\n", screen);
        ToLobby();
    }

    // options, about, coupon: the typed code goes to the server, which knows no coupon: the game's own message.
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
