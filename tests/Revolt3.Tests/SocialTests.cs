using System;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Boomlagoon.JSON;
using Nettention.Proud;
using Revolt3;
using Xunit;

/// <summary>A second player, through the HTTP API as the game sends it (another device).</summary>
sealed class OtherPlayer
{
    static int s_Next;
    public readonly string Email, Nick, Token;

    public OtherPlayer()
    {
        string n = DateTime.Now.ToString("HHmmssfff") + (++s_Next);
        Email = "friend" + n + "@test.com";
        Nick = "Friend" + n;
        JSONObject r = Post("/user/create", "{\"id\":\"" + Email + "\",\"pwd\":\"pw\",\"pid\":\"dorsaren\",\"data\":{\"nickname\":\"" + Nick + "\",\"country\":\"GBR\",\"facebookemail\":\"\"}}", "");
        Token = r.GetString("accesstoken");
    }

    /// <summary>Sends a friend request to the game's own account (named by its access token).</summary>
    public void InviteMe()
    {
        Assert.Equal(0, (int)Post("/friend/invite", "{\"token\":\"" + Protocol.access_token + "\"}", Token).GetNumber("result"));
    }

    /// <summary>The nicknames in this player's list: "friend", or "wait_invate_friend" (requests waiting for its answer).</summary>
    public string List(string list)
    {
        JSONArray a = Post("/friend/list", "{}", Token).GetArray(list);
        return string.Join(",", a.Select(v => v.Obj.GetString("username")));
    }

    /// <summary>This player's uid (its friend token), as the game's account finds it by its Dorsaren ID.</summary>
    public long Uid()
    {
        return long.Parse(Post("/friend/search", "{\"type\":\"dorsaren\",\"id\":\"" + Email + "\"}", Protocol.access_token).GetObject("invite").GetString("id"));
    }

    static JSONObject Post(string path, string body, string token)
    {
        string seed = "1";
        string key;
        using (MD5 md5 = MD5.Create())
        {
            key = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(seed + "." + Revolt3.Server.HttpServer.UrlKey + "." + token)).Select(b => b.ToString("x2")));
        }
        using (HttpClient http = new HttpClient())
        {
            string url = ServerFixture.Url.TrimEnd('/') + path + "?accesstoken=" + token + "&seed=" + seed + "&key=" + key;
            return JSONObject.Parse(http.PostAsync(url, new StringContent(body)).Result.Content.ReadAsStringAsync().Result);
        }
    }
}

// Friends on a new guest account in the lobby (ShopTests.cs's fixture), the other players through the HTTP API.
[Collection("Player")]
public class SocialTests : IClassFixture<ShopLobby>
{
    readonly ShopLobby m_Lobby;

    public SocialTests(ShopLobby lobby)
    {
        m_Lobby = lobby;
    }

    // another player's request shows under the requests tab; accepting it (chat server) makes both friends; deleting
    // (after the yes) ends it on both sides.
    [Fact]
    public void AFriendRequestIsAcceptedThenDeleted()
    {
        OtherPlayer other = new OtherPlayer();
        other.InviteMe();
        m_Lobby.ClickFor("OnClick_Search", "SU_POPUP_FRIEND");
        m_Lobby.ClickFor("topMenu_2", other.Nick);
        m_Lobby.Click("OnClick_AcceptFriend");
        Assert.Contains("Guest", other.List("friend"));
        m_Lobby.ClickFor("topMenu_0", other.Nick);
        // the first row goes first (friends of the other tests may stand before this one)
        for (int i = 0; i < 10 && other.List("friend") != ""; i++)
        {
            m_Lobby.ClickFor("OnClick_DeletFriend", "SU_MSGBOX_YESNO");
            m_Lobby.Click("OnClick_Yes");
        }
        Assert.Equal("", other.List("friend"));
        Assert.DoesNotContain(other.Nick, m_Lobby.Game.Run("screen"));
        m_Lobby.Click("OnBtnClose");
    }

    // of three requests one is rejected, the others accepted at once.
    [Fact]
    public void RequestsAreRejectedOrAllAccepted()
    {
        OtherPlayer rejected = new OtherPlayer(), second = new OtherPlayer(), third = new OtherPlayer();
        rejected.InviteMe();
        second.InviteMe();
        third.InviteMe();
        m_Lobby.ClickFor("OnClick_Search", "SU_POPUP_FRIEND");
        m_Lobby.ClickFor("topMenu_2", third.Nick);
        m_Lobby.Click("OnClick_CancelAccept");
        Assert.DoesNotContain(rejected.Nick, m_Lobby.Game.Run("screen"));
        m_Lobby.Click("OnClick_AllAcceptFriend");
        Assert.Equal("", rejected.List("friend"));
        Assert.Contains("Guest", second.List("friend"));
        Assert.Contains("Guest", third.List("friend"));
        string friends = m_Lobby.ClickFor("topMenu_0", third.Nick);
        Assert.Contains(second.Nick, friends);
        m_Lobby.Click("OnBtnClose");
    }

    // the search finds a player by Dorsaren ID; the add button sends the request (chat server) it waits on.
    [Fact]
    public void APlayerIsFoundAndAsked()
    {
        OtherPlayer other = new OtherPlayer();
        m_Lobby.ClickFor("OnClick_Search", "SU_POPUP_FRIEND");
        m_Lobby.ClickFor("topMenu_1", "OnClick_SearchReadyDorsaren");
        m_Lobby.ClickFor("OnClick_SearchReadyDorsaren", "NewSearchFirend");
        m_Lobby.Game.Run("type NewSearchFirend " + other.Email);
        m_Lobby.ClickFor("OnClick_SearchFriend", other.Nick);
        m_Lobby.Click("OnClick_AddRequestFriend");
        Assert.Equal("Guest", other.List("wait_invate_friend"));
        m_Lobby.Click("OnBtnClose");
    }

    // a friend found again can't be asked again: the game says they are friends already.
    [Fact]
    public void AFriendIsNotAskedAgain()
    {
        OtherPlayer other = new OtherPlayer();
        other.InviteMe();
        m_Lobby.ClickFor("OnClick_Search", "SU_POPUP_FRIEND");
        m_Lobby.ClickFor("topMenu_2", other.Nick);
        m_Lobby.Click("OnClick_AcceptFriend");
        m_Lobby.ClickFor("topMenu_1", "OnClick_SearchReadyDorsaren");
        m_Lobby.ClickFor("OnClick_SearchReadyDorsaren", "NewSearchFirend");
        m_Lobby.Game.Run("type NewSearchFirend " + other.Email);
        m_Lobby.ClickFor("OnClick_SearchFriend", other.Nick);
        m_Lobby.ClickFor("OnClick_AddRequestFriend", "Desc already friend");
        m_Lobby.Click("OnClick_Ok");
        m_Lobby.Click("OnBtnClose");
    }

    // a search for what is no e-mail is refused with the game's message.
    [Fact]
    public void ASearchForNoEmailIsRefused()
    {
        m_Lobby.ClickFor("OnClick_Search", "SU_POPUP_FRIEND");
        m_Lobby.ClickFor("topMenu_1", "OnClick_SearchReadyDorsaren");
        m_Lobby.ClickFor("OnClick_SearchReadyDorsaren", "NewSearchFirend");
        m_Lobby.Game.Run("type NewSearchFirend nobody");
        m_Lobby.ClickFor("OnClick_SearchFriend", "Please enter a valid e-mail address.");
        m_Lobby.Click("OnClick_Ok");
        m_Lobby.Click("OnBtnClose");
    }

    // the friends popup's close opens the lobby leaderboard; a friend's row opens the friend card (/friend/info).
    [Fact]
    public void AFriendsCardOpensFromTheLeaderboard()
    {
        OtherPlayer other = new OtherPlayer();
        other.InviteMe();
        m_Lobby.ClickFor("OnClick_Search", "SU_POPUP_FRIEND");
        m_Lobby.ClickFor("topMenu_2", other.Nick);
        m_Lobby.Click("OnClick_AcceptFriend");
        m_Lobby.Click("OnBtnClose");
        string card = m_Lobby.Game.Run("click OnClick_Info", "wait 1", "screen");
        Assert.Matches("labFriendName_: \"Friend\\d+\"", card);
        m_Lobby.Click("OnClick_Open");
    }

    // a line typed in the lobby's chat popup (Enter sends it) goes through the chat server to the popup and the
    // lobby's ticker.
    [Fact]
    public void AChatLineShowsInThePopupAndTicker()
    {
        m_Lobby.ClickFor("OnClickChatPopup", "SU_POPUP_CHATTING");
        m_Lobby.Game.Run("type mInput hello there");
        Assert.Contains("mLabelMsg: \"hello there\"", m_Lobby.Game.WaitForScreen("mLabelMsg: \"hello there\"", 5));
        // the ticker shows the lines it got in turn
        Assert.Contains("mLabelChat: \"[Gues~] he...\"", m_Lobby.Game.WaitForScreen("mLabelChat: \"[Gues~] he...\"", 15));
        m_Lobby.Click("OnClick_Close");
    }

    // a guest's Facebook invite list asks to bind Facebook first; the Facebook stand-in's login answers cancelled,
    // which the game says.
    [Fact]
    public void FacebookInvitesEndAtTheCancelledLogin()
    {
        m_Lobby.ClickFor("OnClick_Search", "SU_POPUP_FRIEND");
        // an empty search empties the found list, which brings the Facebook button
        m_Lobby.ClickFor("topMenu_1", "OnClick_SearchReadyDorsaren");
        m_Lobby.ClickFor("OnClick_SearchReadyDorsaren", "NewSearchFirend");
        m_Lobby.Game.Run("type NewSearchFirend");
        m_Lobby.ClickFor("OnClick_SearchFriend", "OnClick_InviteFaceBookList");
        m_Lobby.ClickFor("OnClick_InviteFaceBookList", "Msg friend list face book platform bind");
        m_Lobby.ClickFor("OnClick_Yes", "Msg face book login cancel");
        m_Lobby.Click("OnClick_Ok");
        m_Lobby.Click("OnBtnClose");
    }

    // another player's line (its own chat client) shows in the chat popup and the lobby's ticker.
    [Fact]
    public void AnotherPlayersChatLineShows()
    {
        OtherPlayer other = new OtherPlayer();
        long uid = other.Uid();
        ChatC2S.Proxy proxy = new ChatC2S.Proxy();
        ChatS2C.Stub stub = new ChatS2C.Stub();
        bool joined = false, loggedIn = false;
        stub.Login = (remote, ctx, result) => { loggedIn = result == ErrorResult.Result_Ok; return true; };
        using (NetClient chat = new NetClient())
        {
            chat.AttachProxy(proxy);
            chat.AttachStub(stub);
            chat.JoinServerCompleteHandler = (info, reply) => joined = info.errorType == ErrorType.Ok;
            chat.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)Revolt3.Server.Program.ChatPort });
            Pump(chat, () => joined);
            proxy.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, uid, 1);
            Pump(chat, () => loggedIn);
            m_Lobby.ClickFor("OnClickChatPopup", "SU_POPUP_CHATTING");
            proxy.Chat(HostID.HostID_Server, RmiContext.SecureReliableSend, uid, "hi from afar", 0);
            string line = "mLabelMsg: \"hi from afar\"";
            string screen = m_Lobby.Game.WaitForScreen(line, 5);
            Assert.Contains(line, screen);
            Assert.Contains("mLabelChat: \"[" + other.Nick.Substring(0, 4) + "~] hi...\"", screen);
        }
        m_Lobby.Click("OnClick_Close");
    }

    void Pump(NetClient chat, Func<bool> done)
    {
        for (int i = 0; i < 100 && !done(); i++)
        {
            chat.FrameMove();
            m_Lobby.Game.Run("wait 0.05");
        }
        Assert.True(done());
    }
}
