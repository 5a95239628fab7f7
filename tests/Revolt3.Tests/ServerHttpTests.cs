using System;
using System.Linq;
using System.Threading;
using Boomlagoon.JSON;
using MyData.Data;
using ProudNetClient;
using Revolt3;
using UnityEngine;
using Xunit;

// The stand-in HTTP game server (stubs/Server) answering the client's own HttpController.
[Collection("Player")]
public class ServerHttpTests : IDisposable
{
    readonly GameObject m_Go;
    readonly HttpController m_Http;
    readonly HttpBase m_Protocols;
    readonly string m_OldDbPath = MyData.Common.DbFilePath, m_OldResources = UnityEngine.Player.ResourcesPath;

    public ServerHttpTests()
    {
        UnityEngine.Player.Reset();
        ServerFixture.UseServerTables();
        m_Go = new GameObject("Network");
        HttpScriptLoader loader = m_Go.AddComponent<HttpScriptLoader>();
        loader.Init();
        m_Protocols = loader.GetHttp();
        m_Http = m_Go.AddComponent<HttpController>();
        m_Http.Initialize(ServerFixture.Url, null, 10f);
    }

    public void Dispose()
    {
        DataManager.CloseDB();
        MyData.Common.DbFilePath = m_OldDbPath;
        UnityEngine.Player.ResourcesPath = m_OldResources;
        HttpController.SetAccesstoken(string.Empty);
    }

    (int err, JSONObject json) Call(Action<Listener> send)
    {
        int err = -1;
        JSONObject json = null;
        send(new Listener((e, j) => { err = e; json = j; }));
        for (int i = 0; i < 3000 && err == -1; i++)
        {
            UnityEngine.Player.Frame();
            Thread.Sleep(2);
        }
        return (err, json);
    }

    (int err, JSONObject json) Send(Protocol protocol)
    {
        return Call(l => m_Http.Send(protocol, l, false));
    }

    // New guest as uSelectLogin makes it (guest id, then an account under it), then a login as uLogined does, then the user info.
    JSONObject GuestLogin()
    {
        string guest = Send(m_Protocols.GuestId()).json.GetString("guest_id");
        Assert.Equal(0, Send(m_Protocols.CreateUser(guest, guest, Constants.guest, "{\"nickname\":\"Guest\",\"country\":\"GBR\",\"facebookemail\":\"\"}")).err);
        (int err, JSONObject login) = Call(l => m_Http.Connect(guest, Constants.guest, string.Empty, "device", l.OnReceive));
        Assert.Equal(0, err);
        Assert.Equal(guest, login.GetString(Constants.guest));
        HttpController.SetAccesstoken(login.GetString("accesstoken"));
        (err, login) = Send(m_Protocols.Userinfo(0, string.Empty));
        Assert.Equal(0, err);
        return login;
    }

    [Fact]
    public void GuestLoginGivesAnAccessTokenAndUserInfoThatUserDataLoads()
    {
        JSONObject info = GuestLogin();

        Assert.NotEqual(string.Empty, Protocol.access_token);
        m_Go.AddComponent<LobbyManager>();
        UnityEngine.Object.Instantiate(Resources.Load("Scene/Main/NativeServiceMgr"));
        m_Go.AddComponent<EncryptedPlayerPrefs>();
        Revolt3.User.Data data = m_Go.AddComponent<Revolt3.User.Data>();
        data.LoadFromJson(info);
        RV3_CarJointTable first = DataManager.GetRV3_CarJointTables()[0];
        Assert.Equal(first.ID, data.SelectedCarTableData.CarJointID);
        Assert.Equal((ulong)info.GetObject("userdata").GetNumber("uuid"), data.MyInfo.uuid);
        Assert.Equal(DataManager.GetRV3_EnterResourceTable(eTicketType.Battery).ERMaxCount, data.GetBattery(eTicketType.Battery).Count);
    }

    [Fact]
    public void PartWithoutItsMaterialIsRefusedWithTheGameCode()
    {
        JSONObject car = GuestLogin().GetArray("inventory_cars_parts")[0].Obj;

        (int err, JSONObject json) = Send(m_Protocols.CarUpgrade((int)car.GetNumber("id"), (int)car.GetNumber("operation"), 0, ePartsType.Operation.ToString()));

        Assert.Equal((int)NetworkManager.HttpResult.ERR_NOT_ENOUGH_MATERIAL, err);
        Assert.False(json.ContainsKey("inventory_cars_parts"));
    }

    [Fact]
    public void CoinGoodsCostTheirPriceAndGiveTheirCount()
    {
        JSONObject user = GuestLogin().GetObject("userdata");
        RV3_ShopGoodsTable goods = DataManager.GetRV3_ShopGoodsTables().First(g => g.ShopType == eShopType.CoinShop && g.GoodsPriceType == eCostType.Gem);

        (int err, JSONObject json) = Send(m_Protocols.BuyShop(goods.ShopType.ToString(), goods.ID, 1, "android", string.Empty, "GBR", string.Empty));

        Assert.Equal(0, err);
        JSONObject money = json.GetObject("change_money");
        Assert.Equal(user.GetNumber("gem") - goods.GoodsPrice, money.GetNumber("gem"));
        Assert.Equal(user.GetNumber("gold") + goods.GoodsCount + goods.GoodsCount * goods.GoodsAddRate / 100, money.GetNumber("gold"));
    }
}
