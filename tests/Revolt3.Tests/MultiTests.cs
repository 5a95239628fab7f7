using System;
using System.IO;
using System.Linq;
using Nettention.Proud;
using Revolt3;
using Revolt3.Server;
using UISystem;
using Xunit;

/// <summary>
/// A guest in the lobby (ModeLobby: the HTTP stand-in in this process) with the ProudNet chat and game stand-ins in this
/// process too, on free ports the client's fixed chat port is pointed at (REVOLT3_PORT_20360), so they share its accounts.
/// </summary>
public sealed class MultiLobby : IDisposable
{
    const string ChatPortSetting = "REVOLT3_PORT_20360";
    public readonly ModeLobby Lobby;
    public readonly GameServer GameServer;
    public readonly ChatServer ChatServer;
    readonly string m_ChatPort;

    public MultiLobby()
    {
        // the game server's tables: the DB the in-process HTTP stand-in serves (built when it starts)
        _ = InProcessServer.Url;
        MyData.Data.DataManager.CloseDB();
        MyData.Common.DbFilePath = Path.Combine(InProcessServer.DataDir, "SqliteData.db");
        // started as the program starts them (the HTTP stand-in's userdata reads the game server's records), on free ports
        ProudServers.Start(0, 0);
        GameServer = ProudServers.Game;
        ChatServer = ProudServers.Chat;
        m_ChatPort = Environment.GetEnvironmentVariable(ChatPortSetting);
        Environment.SetEnvironmentVariable(ChatPortSetting, ChatServer.Port.ToString());
        // a new process to the game: its managers' singletons start over (an earlier session's race can leave one that an
        // object's OnDestroy made while the world was emptied, alive but outside the world, so never updated)
        ResetSingleton<Revolt3.Mode.MultiMgr>();
        ResetSingleton<ChattingMgr>();
        Lobby = new ModeLobby();
    }

    static void ResetSingleton<T>() where T : UnityEngine.MonoBehaviour
    {
        typeof(Revolt3.Library.Singleton<T>).GetField("m_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
    }

    public void Dispose()
    {
        Lobby.Dispose();
        Environment.SetEnvironmentVariable(ChatPortSetting, m_ChatPort);
        ChatServer.Dispose();
        GameServer.Dispose();
    }
}

/// <summary>A second player (the friend) as a bare game client of the game stand-in, its account made on the shared accounts;
/// its answers kept as lines ("EnterFriendRaceRoom Result_Ok"), its client pumped on a timer.</summary>
public sealed class FriendClient : IDisposable
{
    public readonly long Uid;
    public readonly PacketC2S.Proxy Proxy = new PacketC2S.Proxy();
    public readonly System.Collections.Concurrent.ConcurrentQueue<string> Heard = new System.Collections.Concurrent.ConcurrentQueue<string>();
    readonly PacketS2C.Stub m_Stub = new PacketS2C.Stub();
    readonly MultiC2C.Proxy m_C2C = new MultiC2C.Proxy();
    readonly MultiC2C.Stub m_C2CStub = new MultiC2C.Stub();
    readonly string m_Nick;
    HostID m_Group;
    readonly NetClient m_Client = new NetClient();
    readonly System.Threading.Timer m_Pump;

    public FriendClient(int port, string nick)
    {
        Account a = Accounts.Create();
        lock (Accounts.Sync)
        {
            a.Nick = nick;
        }
        Uid = a.Uid;
        m_Nick = nick;
        m_Stub.ReservedFriendRace = (r, c, result, token) => Hear("ReservedFriendRace " + result);
        m_Stub.EnterFriendRaceRoom = (r, c, result, map, lap, type, players) => Hear("EnterFriendRaceRoom " + result);
        m_Stub.ChangePlayMode = (r, c, result, uuid, observer) => Hear("ChangePlayMode " + uuid + " " + observer);
        m_Stub.ChangeRaceType = (r, c, result, type) => Hear("ChangeRaceType " + type);
        m_Stub.SelectCarFriendRace = (r, c, result) => Hear("SelectCarFriendRace " + result);
        m_Stub.ReadyFriendRace = (r, c, result, uuid) => Hear("ReadyFriendRace " + uuid + " " + result);
        m_Stub.StartLoading = (r, c) => Hear("StartLoading");
        m_Stub.StartRace = (r, c, time) => Hear("StartRace");
        m_Stub.RoomChat = (r, c, name, msg, level) => Hear("RoomChat " + name + ": " + msg);
        m_C2CStub.SendRaceMove = (r, c, info) => Hear("SendRaceMove " + info.Slot);
        m_Client.AttachProxy(Proxy);
        m_Client.AttachStub(m_Stub);
        m_Client.AttachProxy(m_C2C);
        m_Client.AttachStub(m_C2CStub);
        // the other racers' loading checks answered as a loading game does
        m_C2CStub.CheckLoading = (r, c, uuid) => uuid == (ulong)Uid || m_C2C.CheckLoading(m_Group, RmiContext.ReliableSend, (ulong)Uid);
        m_Client.P2PMemberJoinHandler = (member, group, count, custom) => m_Group = group;
        m_Client.JoinServerCompleteHandler = (info, reply) => Hear("Joined " + info.errorType);
        m_Client.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)port });
        m_Pump = new System.Threading.Timer(_ => m_Client.FrameMove(), null, 10, 10);
        WaitFor("Joined");
        Proxy.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, Uid, 1);
    }

    /// <summary>What a racer's game sends once the loading starts: its info (its car: joint 1001) and its loaded race scene to the others
    /// (MultiMgr.C2CSendMyInfo, SendPKLoadingRaceScene), the end of its loading to the server (SendPKLoadComleted).</summary>
    public void Load()
    {
        Multi.UserInfo info = new Multi.UserInfo();
        info.Desc.uuid = (ulong)Uid;
        info.Desc.nickname = m_Nick;
        info.carinfo.jointid = 1001;
        m_C2C.SendMyInfo(m_Group, RmiContext.ReliableSend, info);
        m_C2C.SendLoadingRaceScene(m_Group, RmiContext.ReliableSend, (ulong)Uid, 1f);
        Proxy.EndLoading(HostID.HostID_Server, RmiContext.SecureReliableSend);
    }

    /// <summary>What a racer's game sends when its car is put back on the road (MultiMgr.SendRaceFlip): the car's slot and place.</summary>
    public void Flip(byte slot, UnityEngine.Vector3 position)
    {
        m_C2C.SendRaceFlip(m_Group, RmiContext.ReliableSend, new Multi.MoveInfo { Slot = slot, Position = position });
    }

    bool Hear(string line)
    {
        Heard.Enqueue(line);
        return true;
    }

    /// <summary>Waits (real time) for an answer starting with the text.</summary>
    public bool WaitFor(string start)
    {
        for (int i = 0; i < 500 && !Heard.Any(l => l.StartsWith(start)); i++)
        {
            System.Threading.Thread.Sleep(10);
        }
        return Heard.Any(l => l.StartsWith(start));
    }

    public void Dispose()
    {
        m_Pump.Dispose();
        m_Client.Dispose();
    }
}

// Multiplayer: one guest in the lobby against the stand-in servers,
// each job from the lobby's race button and the multiplay tile (level 3); the ranked race, which ends in its room, runs last.
[Collection("Player")]
[TestCaseOrderer("ByName", "Revolt3.Tests")]
public class MultiTests : IClassFixture<MultiLobby>
{
    readonly MultiLobby m_Multi;
    readonly GameSession m_Game;

    public MultiTests(MultiLobby multi)
    {
        m_Multi = multi;
        m_Game = multi.Lobby.Game;
    }

    /// <summary>The lobby at level 3, the multiplay tile's popup open (its first-time talk read). A test that opens a room
    /// leaves it at its end as a user does (off the game server).</summary>
    string OpenMulti()
    {
        m_Multi.Lobby.Reset(3);
        string screen = m_Game.Run("click OnClick_Race", "wait 1", "click multiplayRace_", "wait 1", "screen");
        for (int i = 0; i < 5 && screen.Contains("UpdateTalk"); i++)
        {
            screen = m_Game.Run("click UpdateTalk", "wait 0.5", "screen");
        }
        return screen;
    }

    /// <summary>A friend room the player hosts, open.</summary>
    void OpenFriendRoom()
    {
        OpenMulti();
        m_Game.Run("click OnClick_SelectedFriendRace");
        m_Game.WaitForScreen("TitleMsg: \"Friend race\"", 10);
    }

    /// <summary>The ranked room: the game server's welcome answered, its race info shown.</summary>
    string OpenRankedRoom()
    {
        Assert.Contains("SubUI SU_POPUP_MODE_MULTI", OpenMulti());
        m_Game.Run("click OnClick_SelectedRankRace");
        m_Game.WaitForScreen("TitleMsg: \"Ranked race\"", 10);
        return m_Game.Run("wait 0.5", "screen");
    }

    [Fact]
    public void ARankedStartWithoutATokenOffersTheRefill()
    {
        Energy token = ApiState.Charge(m_Multi.Lobby.Account, MyData.Data.eTicketType.Token);
        int count = token.Count;
        token.Count = 0;
        token.Since = DateTime.Now;
        try
        {
            OpenRankedRoom();
            // the code's own check: no token, no matching, the refill offered instead
            string screen = m_Game.Run("click OnClick_OpenCarSelect", "wait 1", "click OnClick_RaceStart", "wait 1", "screen");
            Assert.Contains("SubUI SU_MSGBOX_TICKETS_REFRESH", screen);
            Assert.DoesNotContain("SU_POPUP_MULTI_MATCHING_MSG", screen);
            m_Game.Run("click Onclick_Cancel", "wait 0.5", "click OnBtnClose", "wait 0.5", "click OnBtnCloseAll", "wait 1");
        }
        finally
        {
            token.Count = count;
        }
    }

    [Fact]
    public void CancellingTheMatchingBringsBackTheRoom()
    {
        OpenRankedRoom();
        m_Game.Run("click OnClick_OpenCarSelect", "wait 1", "click OnClick_RaceStart", "wait 0.5");
        string screen = m_Game.Run("click OnClick_Cancel", "wait 0.5", "screen");
        Assert.Contains("SubUI SU_MSGBOX_ENTERMULTIRACE", screen);
        Assert.Contains("Title multi matching cancel", screen);
        // the server's answer to the cancel: the code's own message, then the room again
        screen = m_Game.Run("click OnClick_Yes", "wait 1", "screen");
        Assert.Contains("Msg multi matching cancel desc", screen);
        screen = m_Game.Run("click OnClick_Ok", "wait 1", "click OnBtnClose", "wait 1", "screen");
        Assert.DoesNotContain("SU_POPUP_MULTI_MATCHING_MSG", screen);
        Assert.EndsWith("SubUI SU_POPUP_MULTI_MAININFO (uPopupMulti_MainInfo)", Tops(screen));
        m_Game.Run("click OnBtnCloseAll", "wait 1");
    }

    [Fact]
    public void AHostedFriendRaceStartsForBothPlayersAndMirrorsTheirCars()
    {
        OpenMulti();
        m_Game.Run("click OnClick_SelectedFriendRace");
        Assert.Contains("TitleMsg: \"Friend race\"", m_Game.WaitForScreen("TitleMsg: \"Friend race\"", 10));
        long host = m_Multi.Lobby.Account.Uid;
        using (FriendClient friend = new FriendClient(m_Multi.GameServer.Port, "Rex"))
        {
            friend.Proxy.EnterFriendRaceRoom(HostID.HostID_Server, RmiContext.SecureReliableSend, host);
            Heard(friend, "EnterFriendRaceRoom Result_Ok");
            Assert.Contains("Label_Name: \"Rex\"", m_Game.Run("wait 1", "screen"));
            m_Game.Run("click OnClick_ItemRace");
            Heard(friend, "ChangeRaceType FriendRace_Item");
            // the host picks the car once two play; the friend readies, the host starts: the race loads for both
            Assert.Contains("SubUI SU_POPUP_CARGO_MODE", m_Game.Run("wait 0.5", "click OnClick_OpenCarSelect", "wait 1", "screen"));
            Heard(friend, "SelectCarFriendRace Result_Ok");
            friend.Proxy.ReadyFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, host);
            // the host starts once its room shows the friend ready (the server refuses a start before the ready is in)
            Assert.True(m_Game.Commands.WaitFor(() => Revolt3.Mode.MultiMgr.Instance.UserList.Any(u => (long)u.Desc.uuid == friend.Uid && u.IsAccept == Multi.UserInfo.eAcceptState.Accept), 10), "the friend's ready");
            m_Game.Run("wait 1", "click OnClick_RaceStart");
            Heard(friend, "StartLoading");
            friend.Load();
            Assert.Contains("MainUI MU_LOBBY_TO_RACE", m_Game.WaitForScreen("MU_LOBBY_TO_RACE", 20));
            Assert.Equal(MyData.Data.ePlayType.Item, UISystem.Mode.Campaign.uRaceType.PlayType);
            Heard(friend, "StartRace");
            Assert.Contains("MainUI MU_STAGE", m_Game.WaitForScreen("MainUI MU_STAGE", 20));
            // each game's car moves reach the other through the P2P group
            var players = Revolt3.Mode.MultiMgr.Instance.PlayerList;
            Heard(friend, "SendRaceMove " + players.FindIndex(p => p.uuid == GameManager.Instance.UserData.UUID));
            Multi.PlayerInfo his = players.First(p => p.uuid == (ulong)friend.Uid);
            UnityEngine.Vector3 to = his.Handler.Position + new UnityEngine.Vector3(0, 0, 5);
            friend.Flip((byte)players.IndexOf(his), to);
            Assert.True(m_Game.Commands.WaitFor(() => (his.Handler.Position - to).magnitude < 0.5f, 5), "the friend's car at " + his.Handler.Position);
            // the host leaves the race for the lobby
            Assert.Contains("SubUI SU_MSGBOX_YESNO", m_Game.Run("wait 2", "click OnClick_Pause", "wait 0.5", "click OnClick_Lobby", "wait 0.5", "screen"));
            m_Game.Run("click OnClick_Yes");
        }
        Assert.Contains("MainUI MU_LOBBY ", m_Game.WaitForScreen("MainUI MU_LOBBY ", 30));
    }

    [Fact]
    public void TheHostInvitesAFriendFromTheInvitePopup()
    {
        Account friend = Accounts.Create(), first = Accounts.Create();
        // two friendships made while the game runs, each refreshing the list as the chat server's notice does
        foreach (Account f in new[] { first, friend })
        {
            lock (Accounts.Sync)
            {
                f.Nick = f == friend ? "Ivy" : "Ada";
                m_Multi.Lobby.Account.Friends.Add(f.Uid);
            }
            GameManager.Instance.ReSendFriendList();
            m_Game.Run("wait 1");
        }
        OpenFriendRoom();
        string screen = m_Game.Run("wait 0.5", "click OnClick_InviteFriend", "wait 1", "screen");
        Assert.Contains("SubUI SU_POPUP_MULTI_FRIEND_RACE_HOST_INVITE", screen);
        Assert.Contains("Label_Name: \"Ada\"", screen);
        m_Game.Run("click Ivy/BtnInvite", "wait 1");
        long host;
        string name;
        int left;
        Assert.True(m_Multi.GameServer.TakeInvitation(friend.Uid, out host, out name, out left));
        Assert.Equal(m_Multi.Lobby.Account.Uid, host);
        m_Game.Run("click OnBtnClose", "wait 0.5", "click OnBtnCloseAll", "wait 0.5", "click OnClick_Yes", "wait 1");
    }

    /// <summary>Runs the game until the friend's client heard the answer.</summary>
    void Heard(FriendClient friend, string start)
    {
        m_Game.Commands.WaitFor(() => friend.Heard.Any(l => l.StartsWith(start)), 20);
        Assert.True(friend.Heard.Any(l => l.StartsWith(start)), string.Join(" | ", friend.Heard));
    }

    [Fact]
    public void AnInvitedPlayerJoinsTheRoomAndWatchesTheRace()
    {
        OpenMulti();
        m_Game.Run("click OnBtnClose", "wait 0.5");
        long me = m_Multi.Lobby.Account.Uid;
        using (FriendClient friend = new FriendClient(m_Multi.GameServer.Port, "Mia"))
        {
            friend.Proxy.ReservedFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, Multi.RaceType.FriendRace, 100, 3, 2);
            Heard(friend, "ReservedFriendRace Result_Ok");
            friend.Proxy.InviteFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, me.ToString());
            // the lobby polls the chat server for an invitation: the invitation box, then the room as a guest
            Assert.Contains("Invited multi friend race desc Mia", m_Game.WaitForScreen("SubUI SU_MSGBOX_ENTERMULTIRACE", 20));
            m_Game.Run("wait 0.5", "click OnClick_Yes");
            Assert.Contains("TitleMsg: \"Friend race\"", m_Game.WaitForScreen("OnClick_SelectedWatch", 10));
            m_Game.Run("wait 0.5", "click OnClick_SelectedWatch");
            Heard(friend, "ChangePlayMode " + me + " True");
            m_Game.Run("wait 0.5");
            Assert.True(Revolt3.Mode.MultiMgr.Instance.IsMyObserver);
            m_Game.Run("wait 0.5", "click OnClick_SelectedPlay");
            Heard(friend, "ChangePlayMode " + me + " False");
            m_Game.Run("wait 0.5");
            Assert.False(Revolt3.Mode.MultiMgr.Instance.IsMyObserver);
            // watching the race: a third player races the host; the spectator picks the camera and whom it follows
            m_Game.Run("click OnClick_SelectedWatch", "wait 0.5");
            using (FriendClient rex = new FriendClient(m_Multi.GameServer.Port, "Rex"))
            {
                rex.Proxy.EnterFriendRaceRoom(HostID.HostID_Server, RmiContext.SecureReliableSend, friend.Uid);
                Heard(rex, "EnterFriendRaceRoom Result_Ok");
                friend.Proxy.SelectCarFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, friend.Uid);
                Heard(friend, "SelectCarFriendRace Result_Ok");
                rex.Proxy.ReadyFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, friend.Uid);
                // the host starts once it has heard the guest's ready (a start before it is refused)
                Heard(friend, "ReadyFriendRace " + rex.Uid + " Result_Ok");
                friend.Proxy.StartFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, friend.Uid);
                Heard(rex, "StartLoading");
                friend.Load();
                rex.Load();
                Assert.Contains("MainUI MU_STAGE", m_Game.WaitForScreen("MainUI MU_STAGE", 30));
                m_Game.Run("wait 1", "click OnClick_Camera2", "wait 0.5");
                Assert.Equal(eCameraType.CT_RACE_CLOSE, CameraManager.Instance.CurCameraType);
                // following the 1st, then the 2nd: the race's view (its local player) is that racer's car
                Revolt3.Race.RaceManager race = GameManager.Instance.RaceManager;
                foreach (int rank in new[] { 1, 2 })
                {
                    m_Game.Run("wait 2", "click OnClick_Move" + rank, "wait 0.5");
                    Revolt3.Race.RaceInfo followed = Enumerable.Range(0, race.MaxPlayer).Select(i => race.GetRaceInfo(i)).First(r => r != null && r.Ranking == rank);
                    Assert.Same(followed.gameObject, PlayerManager.Instance.LocalPlayer.gameObject);
                }
                m_Game.Run("click OnClick_Pause", "wait 0.5", "click OnClick_Lobby", "wait 0.5", "click OnClick_Yes");
                Assert.Contains("MainUI MU_LOBBY ", m_Game.WaitForScreen("MainUI MU_LOBBY ", 30));
            }
        }
    }

    [Fact]
    public void ChatInAFriendRoomReachesTheOtherPlayer()
    {
        OpenFriendRoom();
        using (FriendClient friend = new FriendClient(m_Multi.GameServer.Port, "Kai"))
        {
            friend.Proxy.EnterFriendRaceRoom(HostID.HostID_Server, RmiContext.SecureReliableSend, m_Multi.Lobby.Account.Uid);
            Heard(friend, "EnterFriendRaceRoom Result_Ok");
            friend.Proxy.RoomChat(HostID.HostID_Server, RmiContext.SecureReliableSend, "ready when you are", 0);
            // the friend's line in the room's ticker and in the chat popup; the popup's input sends to the room
            string screen = m_Game.Run("wait 1", "screen");
            Assert.Contains("mLabelName: \"[Kai]\"", screen);
            Assert.Contains("mLabelMsg: \"ready when..\"", screen);
            screen = m_Game.Run("click OnClick_PopupChat", "wait 1", "screen");
            Assert.Contains("SubUI SU_POPUP_CHATTING", screen);
            Assert.Contains("mLabelMsg: \"ready when you are\"", screen);
            m_Game.Run("type mInput go go go");
            Heard(friend, "RoomChat Guest: go go go");
            m_Game.Run("click OnClick_Close", "wait 0.5", "click OnBtnCloseAll", "wait 0.5", "click OnClick_Yes", "wait 1");
        }
    }

    [Fact]
    public void AGuestWhoLeavesTheRoomIsAnnouncedAndHisSlotEmpties()
    {
        OpenFriendRoom();
        using (FriendClient friend = new FriendClient(m_Multi.GameServer.Port, "Zed"))
        using (FriendClient stays = new FriendClient(m_Multi.GameServer.Port, "Yan"))
        {
            foreach (FriendClient guest in new[] { friend, stays })
            {
                guest.Proxy.EnterFriendRaceRoom(HostID.HostID_Server, RmiContext.SecureReliableSend, m_Multi.Lobby.Account.Uid);
                Heard(guest, "EnterFriendRaceRoom Result_Ok");
            }
            Assert.Contains("Label_Name: \"Zed\"", m_Game.Run("wait 1", "screen"));
            friend.Proxy.LeaveFriendRaceRoom(HostID.HostID_Server, RmiContext.SecureReliableSend, m_Multi.Lobby.Account.Uid);
            string screen = m_Game.Run("wait 1", "screen");
            Assert.DoesNotContain("Label_Name: \"Zed\"", screen);
            Assert.Contains("Zed left.", screen);
            // each member's game sends its own notice: the host's comes back to it only
            Assert.DoesNotContain(stays.Heard, l => l.Contains("left."));
        }
        m_Game.Run("click OnBtnCloseAll", "wait 0.5", "click OnClick_Yes", "wait 1");
    }

    // lobby: the lobby's chat ticker opens the chat popup; a line typed there goes to the chat server, which sends it to
    // everyone in the lobby's channel: it comes back in the popup.
    [Fact]
    public void ChatInTheLobbyGoesToTheChannel()
    {
        m_Multi.Lobby.Reset(3);
        Assert.Contains("SubUI SU_POPUP_CHATTING", m_Game.Run("click OnClickChatPopup", "wait 1", "screen"));
        string screen = m_Game.Run("type mInput hello lobby", "wait 1", "screen");
        Assert.Contains("mLabelMsg: \"hello lobby\"", screen);
        Assert.Contains("label mLabelChat: \"[Gues~] he...\"", screen);
        m_Game.Run("click OnClick_Close", "wait 0.5");
    }

    [Fact]
    public void TheRoomShowsTheRankingsAndTheRewardTables()
    {
        OpenRankedRoom();
        string screen = m_Game.Run("click OnClick_OpenRankingPage", "wait 1", "screen");
        Assert.Contains("SubUI SU_POPUP_RANKING_MULTI", screen);
        Assert.Contains("labTitle_: \"Today’s ranking\"", screen);
        // the game server's page count
        Assert.Contains("labPage_: \"1 / 1\"", screen);
        Assert.Contains("labTitle_: \"Season ranking\"", m_Game.Run("click topMenu__1", "wait 1", "screen"));
        screen = m_Game.Run("click OnBtnClose", "wait 1", "click OnClick_RewardList", "wait 1", "screen");
        Assert.Contains("SubUI SU_POPUP_MODE_REWARDS", screen);
        Assert.Contains("Qualify within the top 10", screen);
        Assert.Contains("labLabel_: \"30,000\"", m_Game.Run("click OnClick_Weekly", "wait 1", "screen"));
        m_Game.Run("click OnBtnClose", "wait 1", "click OnBtnCloseAll", "wait 1");
    }

    [Fact]
    public void TheRoomClosesToTheModePopupOrTheLobby()
    {
        OpenRankedRoom();
        Assert.EndsWith("SubUI SU_POPUP_MODE_MULTI (uPopupMode_Multi)", Tops(m_Game.Run("click OnBtnClose", "wait 1", "screen")));
        m_Game.Run("click OnClick_SelectedRankRace");
        m_Game.WaitForScreen("TitleMsg: \"Ranked race\"", 10);
        m_Game.Run("wait 0.5");
        Assert.DoesNotContain("SubUI ", m_Game.Run("click OnBtnCloseAll", "wait 1", "screen"));
    }

    [Fact]
    public void Z_ARankedMatchFilledWithAiRacesToTheServersResult()
    {
        double wait = GameServer.MatchWaitSeconds;
        GameServer.MatchWaitSeconds = 1;
        try
        {
            OpenRankedRoom();
            Assert.Contains("SubUI SU_POPUP_CARGO_MODE", m_Game.Run("click OnClick_OpenCarSelect", "wait 1", "screen"));
            Assert.Contains("SubUI SU_POPUP_MULTI_MATCHING_MSG", m_Game.Run("click OnClick_RaceStart", "wait 0.5", "screen"));
            // alone, the server fills the race with AI after its wait
            string screen = m_Game.WaitForScreen("SubUI SU_MSGBOX_ENTERMULTIRACE", 10);
            Assert.Contains("SubUI SU_MSGBOX_ENTERMULTIRACE", screen);
            Assert.Equal(4, Revolt3.Mode.MultiMgr.Instance.PlayerList.Count);
            m_Game.Run("wait 0.5", "click OnClick_Yes");
            Assert.Contains("MainUI MU_LOBBY_TO_RACE", m_Game.WaitForScreen("MU_LOBBY_TO_RACE", 10));
            Assert.Equal(eGameMode.MULTIPLAY, GameManager.Instance.CurrentGameMode);
            // the race, the three fill-ins on their lanes (named on the race UI)
            screen = m_Game.WaitForScreen("MainUI MU_STAGE", 20);
            Assert.Equal(3, screen.Split('\n').Count(l => l.Contains("label Label_Name: \"") && !l.Contains("Label_Name: \"\"")));
            // the preloaded finish screen's campaign failure panel stays off: no failure popup over the race
            Assert.DoesNotContain("SubUI SU_POPUP_RESULT_FAIL", screen);
            // multi: the server's record once the race is over, its ranks and LP on the result. The three fill-ins finish;
            // the guest, holding the brake, is retired when the end countdown runs out (no LP, no container)
            m_Game.Commands.Pace = UnityEngine.Player.FrameStep / 8;
            m_Game.Run("press BrakeBtnR");
            // fill-ins: flat out halfway round, each drives at its car's top speed (as campaign AI do), not past it
            m_Game.Run("wait 14");
            foreach (Revolt3.Car.CarController ai in UnityEngine.Object.FindObjectsOfType<Revolt3.Car.CarController>().Where(c => c.ControlType == Revolt3.Car.CarInfo.Control.AI))
            {
                Assert.True(ai.CurrentSpeed <= ai.MaxSpeed + 1f, "a fill-in at " + ai.CurrentSpeed + " km/h, its top speed " + ai.MaxSpeed);
            }
            screen = m_Game.WaitForScreen("SubUI SU_RACE_RESULT_", 200);
            Assert.Contains("SubUI SU_RACE_RESULT_FINISH", screen);
            Assert.Equal(4, Revolt3.Mode.MultiMgr.Instance.Result.RankList.Count);
            Assert.Contains("label Label_Pos: \"3\"", screen);
            Assert.Contains("label Label_LapTime: \"Retire\"", screen);
            Assert.Contains("label AddLP: \"0\"", screen);
            // continue: the lobby with the ranked room again
            m_Game.Run("click OnClick_Continue");
            Assert.EndsWith("SubUI SU_POPUP_MULTI_MAININFO (uPopupMulti_MainInfo)", Tops(m_Game.WaitForScreen("SU_POPUP_MULTI_MAININFO", 20)));
        }
        finally
        {
            GameServer.MatchWaitSeconds = wait;
        }
    }

    // a ranked race finished (steered by the tilt) is the game server's record: a new start of the game logs in, and
    // the login's userdata gives the profile's multiplay page the LP held and the place won.
    [Fact]
    public void Z_Z_ARankedRaceFinishedShowsInTheProfileAfterANewStart()
    {
        double wait = GameServer.MatchWaitSeconds;
        GameServer.MatchWaitSeconds = 1;
        try
        {
            m_Multi.Lobby.Reset(3);
            m_Game.Run("click OnClick_Option", "wait 1", "click topMenu__1", "wait 0.5", "click Handling tilt", "click OnBtnClose", "wait 0.5", "tilt -0.09 -1 0");
            OpenRankedRoom();
            m_Game.Run("click OnClick_OpenCarSelect", "wait 1", "click OnClick_RaceStart");
            m_Game.WaitForScreen("SubUI SU_MSGBOX_ENTERMULTIRACE", 10);
            m_Game.Run("wait 0.5", "click OnClick_Yes");
            m_Game.WaitForScreen("MainUI MU_STAGE", 30);
            // the LP the game holds after an earlier ranked race of the day (the login gives the total as the season's)
            Revolt3.User.Data.Info info = GameManager.Instance.UserData.MyInfo;
            info.multi_todayLP = info.multi_seasonLP = info.multi_totalLP = 10;
            m_Game.WaitForScreen("SubUI SU_RACE_RESULT_FINISH", 300);
            Revolt3.Mode.MultiMgr.ResultInfo result = Revolt3.Mode.MultiMgr.Instance.Result;
            Assert.True(result.NewrewardPoint > result.OldrewardPoint, "LP " + result.NewrewardPoint);
            // the container's panel, if any, then the finish: each continued to the room, where the profile's total has grown
            // by the LP won, as the season's
            for (int i = 0; i < 5 && !m_Game.Run("wait 2", "screen").Contains("OnBtnCloseAll"); i++)
            {
                m_Game.Run("click OnClick_Continue");
            }
            string screen = m_Game.Run("click OnBtnCloseAll", "wait 1", "click OnClick_Profile", "wait 1", "screen");
            Assert.Contains("labSeasonLP_: \"" + result.NewrewardPoint + "\"", screen);
            Assert.Contains("labLabel_: \"" + result.NewrewardPoint + "\"", screen);
            m_Game.Restart();
            m_Game.WaitForScreen("MainUI MU_LOBBY", 60);
            UIManager.Instance.CloseSubUIAll();
            screen = m_Game.Run("wait 1", "click OnClick_Profile", "wait 1", "screen");
            // the server's record: the LP won
            Assert.Contains("labTodayLP_: \"" + (result.NewrewardPoint - result.OldrewardPoint) + "\"", screen);
            Assert.Contains("labRankCount__" + (result.MyRank - 1) + ": \"1\"", screen);
        }
        finally
        {
            GameServer.MatchWaitSeconds = wait;
        }
    }

    /// <summary>The screen's MainUI and SubUI lines (the open screens, top last).</summary>
    static string Tops(string screen)
    {
        return string.Join("\n", screen.Split('\n').Where(l => l.StartsWith("SubUI ") || l.StartsWith("MainUI ")).Select(l => l.TrimEnd()));
    }
}
