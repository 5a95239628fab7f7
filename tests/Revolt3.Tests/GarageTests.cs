using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Revolt3.Server;
using UnityEngine;
using Xunit;

/// <summary>A fresh install played up to the lobby against the in-process server.</summary>
public class GarageGame : IDisposable
{
    internal readonly GameSession Game;

    public GarageGame() : this(Gifts)
    {
    }

    /// <summary>What the garage's jobs spend: coins, the first car's kits (class-up), part materials.</summary>
    protected static void Gifts(Account a)
    {
        a.Gold = 100000;
        a.Materials[111] = 5;
        for (int id = 1; id <= 4; id++) a.Materials[id] = 10;
    }

    /// <summary>The account is given what `login` gives it at its login (a new account's own if null).</summary>
    protected GarageGame(Action<Account> login)
    {
        InProcessServer.Use(true);
        InProcessServer.OnInfo = login;
        // the server's DataManager is this process's: let it open the new install's tables, not an earlier test's
        MyData.Data.DataManager.CloseDB();
        Game = new GameSession();
        // GameSession.LoggedIn's clicks, against this server
        Game.Click("OnClick_Ok", 20);
        Game.Click("OnClick_Guest", 20);
        Game.Click("OnClick_Yes", 10);
        Game.WaitForScreen("MainUI MU_LOBBY", 30);
        Game.CloseEventBoard();
        // the lobby's start popups: the daily reward and its result, the guide's word
        Game.Click("OnBtnClose");
        Game.Click("OnClick_Close");
        Game.Click("OnClick_Yes");
    }

    /// <summary>Back to the lobby: the back key closes the popups, the bottom bar leads home.</summary>
    internal void ToLobby()
    {
        for (int i = 0; i < 6 && Game.Run("screen").Contains("SubUI "); i++) Game.Run("key Escape", "wait 1");
        if (!Game.Run("screen").Contains("MainUI MU_LOBBY")) Game.Click("BtnLobby");
        Game.WaitForScreen("MainUI MU_LOBBY", 10);
    }

    /// <summary>Opens the garage sorted by the body type (it keeps the last sort).</summary>
    internal void Garage(string sort)
    {
        Game.Click("OnClick_Garage");
        Game.WaitForScreen("popupList_", 10);
        Game.Run("set popupList_ " + sort, "wait 1");
    }

    /// <summary>Gives the server's account what a job spends (after what the login gives it), then has the client read the
    /// account again, on the screen it is on.</summary>
    internal void Give(Action<Account> give)
    {
        Action<Account> login = InProcessServer.OnInfo;
        InProcessServer.OnInfo = a => { if (login != null) login(a); give(a); };
        bool done = false;
        Revolt3.NetworkManager.Instance.UserInfo(e => done = true);
        Game.Commands.WaitFor(() => done, 30);
        InProcessServer.OnInfo = login;
        Game.Run("wait 1");
    }

    /// <summary>The account the client is logged in as.</summary>
    internal Account Account { get { return Accounts.FindByToken(Protocol.access_token); } }

    public void Dispose()
    {
        Game.Dispose();
        InProcessServer.OnInfo = null;
        InProcessServer.Use(false);
    }
}

[Collection("Player")]
public class GarageTests : IClassFixture<GarageGame>
{
    readonly GarageGame m_Garage;
    readonly GameSession m_Game;

    public GarageTests(GarageGame garage)
    {
        m_Garage = garage;
        m_Game = garage.Game;
        garage.ToLobby();   // each job starts in the lobby
    }

    [Fact]
    public void E1_TheGarageListsTheCarsAndSortsThemByBody()
    {
        m_Game.Click("OnClick_Garage");
        m_Game.WaitForScreen("popupList_", 10);
        string garage = m_Game.Run("set popupList_ ALL", "wait 1", "screen");   // the garage keeps the last sort
        Assert.Contains("SubUI SU_POPUP_CARGO", garage);
        Assert.Contains("\"Dash\"", garage);
        Assert.Contains("\"Mudkicker\"", garage);

        string buggies = m_Game.Run("set popupList_ BUGGY", "wait 1", "screen");
        buggies = buggies.Substring(buggies.IndexOf("SubUI SU_POPUP_CARGO"));
        Assert.Contains("\"Mudkicker\"", buggies);
        Assert.DoesNotContain("\"Dash\"", buggies);
        Assert.DoesNotContain("\"Titan\"", buggies);
    }

    // The garage sorted by the body type, the first car's info card (SU_POPUP_CARGO_INFO, what screen shows of it).
    string InfoCard(string sort)
    {
        m_Game.Run("set popupList_ " + sort, "wait 1", "click BtnInfo");
        string screen = m_Game.WaitForScreen("SubUI SU_POPUP_CARGO_INFO", 10);
        return screen.Substring(screen.IndexOf("SubUI SU_POPUP_CARGO_INFO"));
    }

    [Fact]
    public void E3_TheInfoCardShowsTheClassUpOfAnOwnedCarAndWhatAMissingOneLacks()
    {
        m_Game.Click("OnClick_Garage");
        m_Game.WaitForScreen("popupList_", 10);
        string card = InfoCard("ALL");
        Assert.Contains("\"Dash\"", card);
        Assert.Contains("label labLabel_: \"5/5\"", card);          // the kits its class-up takes, held
        Assert.Contains("button objBtnClassUp_: OnClick_ClassUp", card);
        Assert.Contains("label labLabel_: \"1,000\"", card);        // RV3_CarUpgradeTable's coins

        m_Game.Click("Button_X");
        card = InfoCard("BUGGY");
        Assert.Contains("\"Mudkicker\"", card);
        Assert.Contains("label labLabel_: \"0/20\"", card);
        Assert.Contains(Revolt3.Constants.STR.CarInfo_NewCar_OpenMsg, card);
        Assert.DoesNotContain("objBtnClassUp_", card);
    }

    [Fact]
    public void E4_AssemblingWithoutThePiecesIsRefused()
    {
        m_Game.Click("OnClick_Garage");
        m_Game.WaitForScreen("popupList_", 10);
        InfoCard("BUGGY");
        m_Game.Click("OnClick_NewCar");
        Assert.Contains(Revolt3.GameManager.GetEnumString("ERR_NOT_ENOUGH_CAR_KIT"), m_Game.WaitForScreen("SubUI SU_MSGBOX_OK", 10));
        Assert.False(m_Garage.Account.Cars.ContainsKey(1002));
    }

    [Fact]
    public void E6_ThePartsOfTheSelectedCarOpenOnTheirStep()
    {
        m_Game.Click("BtnUpgrade");
        string upgrade = m_Game.WaitForScreen("MainUI MU_UPGRADE", 10);
        Assert.Contains("label labLevel_: \"1/3\"", upgrade);

        m_Game.Click("operationItem_");
        string parts = m_Game.WaitForScreen("SubUI SU_POPUP_UPGRADE_PARTS", 10);
        Assert.Contains(Revolt3.Constants.STR.UpgradeTip_Operation, parts);
        Assert.Contains("label labStep_Start_: \"1\"", parts);
        Assert.Contains("label labStep_End_: \"2\"", parts);
    }

    [Fact]
    public void E6_APartIsInstalledForItsMaterialAndCoins()
    {
        m_Game.Click("BtnUpgrade");
        m_Game.Click("operationItem_");
        m_Game.Click("item__0");        // the step's first part
        int gold = m_Garage.Account.Gold;
        m_Game.Click("OnClick_Install");
        Assert.True(m_Game.Commands.WaitFor(() => m_Garage.Account.Cars[1001].OperationStep[0] == 1, 10));
        Assert.Equal(10 - 2, m_Garage.Account.Materials[3]);     // RV3_CarOperationStepTable: 2 iron, 100 coins
        Assert.Equal(gold - 100, m_Garage.Account.Gold);
        Assert.Contains("SubUI SU_POPUP_UPGRADE_PARTS", m_Game.WaitForScreen("labStep_Start_", 10));
    }

    [Fact]
    public void E7_ADecalIsBoughtAndAppliedWithItsPaint()
    {
        m_Game.Click("BtnCustomize");
        m_Game.WaitForScreen("MainUI MU_CUSTOMIZE", 10);
        m_Game.Run("click decalItems__1", "click colorItems__3", "click OnClick_Apply");
        m_Game.Click("OnClick_Yes");
        Assert.True(m_Game.Commands.WaitFor(() => Revolt3.GameManager.Instance.UserData.SelectedCarTableData.BodyDecalSlot == 1, 10));
        Assert.Equal(1, m_Garage.Account.Cars[1001].DecalSlot);
        Assert.Contains(1, m_Garage.Account.Cars[1001].DecalBuy);
        Assert.Equal(unchecked((int)0xFFFF0000), m_Garage.Account.Cars[1001].Paint[0][0]);   // red, AARRGGBB
    }

    [Fact]
    public void E8_AMissingCarIsShownInTheShowroomWithThePiecesItLacks()
    {
        m_Garage.Garage("BUGGY");
        m_Game.Run("click OnClick_CarSelect");
        string showroom = m_Game.WaitForScreen("button BtnOK: OnClick_OK", 10);   // once the car is assembled
        showroom = showroom.Substring(showroom.IndexOf("MainUI MU_SHOWROOM"));
        Assert.Contains("label labName_: \"Mudkicker\"", showroom);
        Assert.Contains("label labKitState_: \"Compare value 0 20\"", showroom);

        m_Game.Click("OnClick_OK");
        Assert.Contains("SubUI SU_POPUP_CARGO", m_Game.WaitForScreen("MainUI MU_LOBBY", 10));
    }

    [Fact]
    public void E9_TheRcBookShowsHowMuchOfACollectionIsHeldAndHoldsItsReward()
    {
        m_Game.Click("OnClick_RcBook");
        string book = m_Game.WaitForScreen("labRatio_", 10);
        Assert.Contains("SubUI SU_POPUP_RCBOOK", book);
        Assert.Contains("label labRatio_: \"1/3\"", book);
        Assert.Contains("\"Titan\"", book);
        // its reward waits for the whole collection: the claim is off, nothing is sent
        m_Game.Run("click OnClick_Accept", "wait 1");
        Assert.Empty(m_Garage.Account.Collections);
    }
}

/// <summary>The garage's game with a second car owned (Titan, to change to), the VIP level that installs a step's parts at
/// once and the iron for the parts of either car's step.</summary>
public sealed class GarageShowroomGame : GarageGame
{
    public GarageShowroomGame() : base(a =>
    {
        Gifts(a);
        if (!a.Cars.ContainsKey(1003)) ApiState.AddCar(a, MyData.Data.DataManager.GetRV3_CarJointTable(1003));
        a.VipLevel = 3;
        a.Materials[3] = 20;
    })
    {
    }
}

// The jobs that change which cars the account has or drives, on a game of their own.
[Collection("Player")]
public class GarageShowroomTests : IClassFixture<GarageShowroomGame>
{
    readonly GarageGame m_Garage;

    public GarageShowroomTests(GarageShowroomGame garage)
    {
        m_Garage = garage;
        garage.ToLobby();
    }

    [Fact]
    public void E2_ACarPickedInTheGarageBecomesTheLobbyCar()
    {
        GameSession game = m_Garage.Game;
        m_Garage.Garage("MONSTER");
        game.Run("click OnClick_CarSelect");
        game.WaitForScreen("MainUI MU_SHOWROOM", 10);
        game.Click("Button_Yes");
        Assert.True(game.Commands.WaitFor(() => Revolt3.GameManager.Instance.UserData.SelectedMyCarJoint == 1003, 10));
        Assert.Equal(1003, m_Garage.Account.SelectCar);
        Assert.Contains("label labName_: \"Titan\"", game.WaitForScreen("\"Titan\"", 10));
    }

    [Fact]
    public void E6_AllPartsInstalledAtOnceThenTheStepGoesUp()
    {
        GameSession game = m_Garage.Game;
        Car car = m_Garage.Account.Cars[m_Garage.Account.SelectCar];
        int step = car.Operation;
        game.Click("BtnUpgrade");
        game.Click("operationItem_");
        game.Click("OnClick_Install");      // uAllInstall: the step's parts one after another
        Assert.True(game.Commands.WaitFor(() => car.OperationStep.Take(3).All(i => i == 1), 10));
        Assert.Equal(0, car.OperationStep[3]);  // the jump part is not one of them

        int gold = m_Garage.Account.Gold;
        game.Click("OnClick_StepUp");
        Assert.True(game.Commands.WaitFor(() => car.Operation != step, 10));
        Assert.Equal(new[] { 0, 0, 0, 0 }, car.OperationStep);
        Assert.True(m_Garage.Account.Gold < gold);
        // the step-up animation played, the popup shows the kind's new step
        string level = "label labLevel_: \"" + MyData.Data.DataManager.GetRV3_CarOperationStepTable_ID(car.Operation)[0].Step + "/3\"";
        string parts = game.WaitForScreen(level, 20);
        Assert.Contains(level, parts.Substring(parts.IndexOf("SubUI SU_POPUP_UPGRADE_PARTS")));
    }

    [Fact]
    public void E5_TheClassUpSpendsTheKitsAndCoinsAndShowsTheCar()
    {
        GameSession game = m_Garage.Game;
        m_Garage.Garage("ONROAD");
        game.Run("click BtnInfo");
        int gold = m_Garage.Account.Gold;
        game.Click("OnClick_ClassUp");
        Assert.Contains("SubUI SU_EFFECT_CLASSUP", game.WaitForScreen("SU_EFFECT_CLASSUP", 10));
        Assert.Equal(2, m_Garage.Account.Cars[1001].Upgrade);
        Assert.Equal(0, m_Garage.Account.Materials[111]);
        Assert.Equal(gold - 1000, m_Garage.Account.Gold);
        Assert.Contains("MainUI MU_SHOWROOM", game.WaitForScreen("MainUI MU_SHOWROOM", 10));
        game.Click("OnClick_Yes");
        game.WaitForScreen("MainUI MU_LOBBY", 10);
    }
}

// The jobs that add the Mudkicker to the account (on a game of their own, with the Titan: the RC book's first collection
// lacks only the Mudkicker): assembled from its kits, or held for the collection's reward.
[Collection("Player")]
public class GarageCollectionTests : IClassFixture<GarageShowroomGame>
{
    readonly GarageGame m_Garage;
    readonly GameSession m_Game;

    public GarageCollectionTests(GarageShowroomGame garage)
    {
        m_Garage = garage;
        m_Game = garage.Game;
        garage.ToLobby();
    }

    [Fact]
    public void E4_TheKitsHeldAssembleTheCarFromItsInfoCard()
    {
        m_Game.Click("OnClick_Garage");
        m_Game.WaitForScreen("popupList_", 10);
        // the garage open (the lobby would assemble it by itself), the server gives the car's 20 kits
        m_Garage.Give(a => { a.Cars.Remove(1002); a.Materials[112] = 20; });
        int car = m_Garage.Account.SelectCar;
        m_Game.Run("set popupList_ BUGGY", "wait 1", "click BtnInfo");
        m_Game.Click("OnClick_NewCar");
        m_Game.Click("OnClick_Yes");       // the mechanic's word
        string showroom = m_Game.WaitForScreen("button Button_No: OnClick_No", 10);
        Assert.Contains("MainUI MU_SHOWROOM", showroom);
        Assert.Contains("label labName_: \"Mudkicker\"", showroom);
        Assert.True(m_Garage.Account.Cars.ContainsKey(1002));
        Assert.Equal(0, m_Garage.Account.Materials[112]);

        m_Game.Click("Button_No");  // keep driving the car: back to the screen it was assembled on
        Assert.True(m_Game.Commands.WaitFor(() => !m_Game.Commands.Screen().Contains("MainUI MU_SHOWROOM"), 10));
        Assert.Equal(car, m_Garage.Account.SelectCar);
    }

    [Fact]
    public void E9_AFullCollectionGivesItsRewardOnce()
    {
        m_Garage.Give(a =>
        {
            if (!a.Cars.ContainsKey(1002)) ApiState.AddCar(a, MyData.Data.DataManager.GetRV3_CarJointTable(1002));
            a.Collections.Clear();
        });
        int gold = m_Garage.Account.Gold;
        m_Game.Click("OnClick_RcBook");
        Assert.Contains("label labRatio_: \"3/3\"", m_Game.WaitForScreen("labRatio_", 10));
        m_Game.Click("OnClick_Accept");
        Assert.True(m_Game.Commands.WaitFor(() => m_Garage.Account.Collections.Contains(1), 10));
        Assert.True(m_Garage.Account.Gold > gold);
        Assert.DoesNotContain("OnClick_Accept", m_Game.Run("wait 1", "screen"));
    }
}
