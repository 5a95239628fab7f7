using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Nettention.Proud;
using Revolt3.Server;
using Xunit;

namespace Revolt3.Tests
{
    // The ProudNet chat and game servers in-process on free ports, reached through the client's NetClient and the generated proxies/stubs.
    public class ServerProudTests : IDisposable
    {
        readonly List<NetClient> m_clients = new List<NetClient>();

        public ServerProudTests()
        {
            ProudServers.Start(0, 0, new GameTables());
        }

        public void Dispose()
        {
            foreach (var c in m_clients)
                c.Dispose();
            ProudServers.Stop();
        }

        NetClient Connect(int port, params object[] attach)
        {
            var client = new NetClient();
            foreach (var a in attach)
            {
                if (a is RmiProxy proxy)
                    client.AttachProxy(proxy);
                else
                    client.AttachStub((RmiStub)a);
            }
            bool joined = false;
            client.JoinServerCompleteHandler = (info, reply) => joined = info.errorType == ErrorType.Ok;
            client.Connect(new NetConnectionParam { serverIP = "203.0.113.10", serverPort = (ushort)port });
            m_clients.Add(client);
            Pump(() => joined);
            return client;
        }

        void Pump(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < 5000)
            {
                foreach (var c in m_clients)
                    c.FrameMove();
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(done());
        }

        static long NewAccount(string nick)
        {
            var a = Accounts.Create();
            lock (Accounts.Sync)
                a.Nick = nick;
            return a.Uid;
        }

        [Fact]
        public void ChatMessageComesBackToAnotherLoggedInClient()
        {
            long uid1 = NewAccount("Alice"), uid2 = NewAccount("Bob");
            var proxy1 = new ChatC2S.Proxy();
            var stub1 = new ChatS2C.Stub();
            var proxy2 = new ChatC2S.Proxy();
            var stub2 = new ChatS2C.Stub();
            var logins = new List<ErrorResult>();
            stub1.Login = (remote, ctx, result) => { logins.Add(result); return true; };
            stub2.Login = (remote, ctx, result) => { logins.Add(result); return true; };
            var heard = new List<string>();
            stub2.Chat = (remote, ctx, nick, msg, level) => { heard.Add(nick + "|" + msg + "|" + level); return true; };

            var c1 = Connect(ProudServers.Chat.Port, proxy1, stub1);
            var c2 = Connect(ProudServers.Chat.Port, proxy2, stub2);
            proxy1.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, uid1, 1);
            proxy2.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, uid2, 1);
            Pump(() => logins.Count == 2);
            Assert.All(logins, r => Assert.Equal(ErrorResult.Result_Ok, r));

            proxy1.Chat(HostID.HostID_Server, RmiContext.SecureReliableSend, uid1, "hello", 0);
            Pump(() => heard.Any(h => h.StartsWith("Alice|")));
            Assert.Contains("Alice|hello|0", heard);
        }

        [Fact]
        public void FriendRequestAcceptedThroughChatMakesBothAccountsFriends()
        {
            long uid1 = NewAccount("Carol"), uid2 = NewAccount("Dave");
            var proxy1 = new ChatC2S.Proxy();
            var stub1 = new ChatS2C.Stub();
            var proxy2 = new ChatC2S.Proxy();
            var stub2 = new ChatS2C.Stub();
            var results = new List<string>();
            int notified = 0;
            stub1.InviteFriend = (remote, ctx, result) => { results.Add("invite " + result); return true; };
            stub2.AcceptFriend = (remote, ctx, result) => { results.Add("accept " + result); return true; };
            stub2.NotifyInviteFriend = (remote, ctx) => { notified++; return true; };
            int logins = 0;
            stub1.Login = stub2.Login = (remote, ctx, result) => { logins++; return true; };
            Connect(ProudServers.Chat.Port, proxy1, stub1);
            Connect(ProudServers.Chat.Port, proxy2, stub2);
            proxy1.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, uid1, 1);
            proxy2.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, uid2, 1);
            Pump(() => logins == 2);

            proxy1.InviteFriend(HostID.HostID_Server, RmiContext.SecureReliableSend, "token1", uid2.ToString());
            Pump(() => results.Count == 1 && notified == 1);
            lock (Accounts.Sync)
                Assert.Equal(new[] { uid1 }, Accounts.Find(uid2).FriendRequests);

            proxy2.AcceptFriend(HostID.HostID_Server, RmiContext.SecureReliableSend, "token2", new List<string> { uid1.ToString() });
            Pump(() => results.Count == 2);
            Assert.Equal(new[] { "invite Result_Ok", "accept Result_Ok" }, results);
            lock (Accounts.Sync)
            {
                Assert.Empty(Accounts.Find(uid2).FriendRequests);
                Assert.Equal(new[] { uid1 }, Accounts.Find(uid2).Friends);
                Assert.Equal(new[] { uid2 }, Accounts.Find(uid1).Friends);
            }
        }

        [Fact]
        public void TwoClientsReservingARankedRaceBothGetTheRaceStart()
        {
            var players = new List<(PacketC2S.Proxy proxy, MultiC2C.Proxy c2c, NetClient client)>();
            var rooms = new List<(List<Multi.RoomPlayer> players, List<Multi.AiPlayer> ais)>();
            int welcomes = 0, loadings = 0, starts = 0;
            var relayed = new List<(HostID from, ulong uuid)>();
            var groups = new HostID[2];
            for (int i = 0; i < 2; i++)
            {
                var proxy = new PacketC2S.Proxy();
                var stub = new PacketS2C.Stub();
                var c2c = new MultiC2C.Proxy();
                var c2cStub = new MultiC2C.Stub();
                stub.WelcomeRaceInfo = (remote, ctx, info) => { welcomes++; return true; };
                stub.EnterRaceRoom = (remote, ctx, list, ais) => { rooms.Add((list, ais)); return false; };
                stub.StartLoading = (remote, ctx) => { loadings++; return true; };
                stub.StartRace = (remote, ctx, serverTime) => { starts++; return true; };
                c2cStub.SendLoadingRaceScene = (remote, ctx, uuid, pct) => { relayed.Add((remote, uuid)); return true; };
                var client = Connect(ProudServers.Game.Port, proxy, stub, c2c, c2cStub);
                int n = i;
                client.P2PMemberJoinHandler = (member, g, count, custom) => groups[n] = g;
                players.Add((proxy, c2c, client));
                proxy.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, 7001 + i, 1);
            }
            Pump(() => welcomes == 2);

            foreach (var p in players)
                p.proxy.ReservedPvpRace(HostID.HostID_Server, RmiContext.SecureReliableSend, Multi.RaceType.Pvp, 100, 0);
            Pump(() => rooms.Count == 2 && groups.All(g => g != HostID.HostID_None));
            foreach (var room in rooms)
            {
                Assert.Equal(new long[] { 7001, 7002 }, room.players.Select(p => p.uuid).OrderBy(u => u));
                // The fill-ins make up the four racers, each driven by one of the two players.
                Assert.Equal(2, room.ais.Count);
                Assert.All(room.ais, ai => Assert.Contains(ai.uuid, new long[] { 7001, 7002 }));
            }

            foreach (var p in players)
                p.proxy.ReadyPvpRace(HostID.HostID_Server, RmiContext.SecureReliableSend);
            Pump(() => loadings == 2);

            // A MultiC2C message to the race's P2P group reaches both members (the sender too).
            var sender = players[0];
            sender.c2c.SendLoadingRaceScene(groups[0], RmiContext.ReliableSend, 7001, 1f);
            Pump(() => relayed.Count == 2);
            Assert.All(relayed, r => Assert.Equal((sender.client.GetLocalHostID(), 7001UL), r));

            foreach (var p in players)
                p.proxy.EndLoading(HostID.HostID_Server, RmiContext.SecureReliableSend);
            Pump(() => starts == 2);
        }

        [Fact]
        public void ALoneReservationRacesTheFillInsAfterTheWait()
        {
            double wait = GameServer.MatchWaitSeconds;
            GameServer.MatchWaitSeconds = 0.2;
            try
            {
                var proxy = new PacketC2S.Proxy();
                var stub = new PacketS2C.Stub();
                List<Multi.RoomPlayer> players = null;
                List<Multi.AiPlayer> ais = null;
                stub.EnterRaceRoom = (remote, ctx, list, aiList) => { players = list; ais = aiList; return false; };
                Connect(ProudServers.Game.Port, proxy, stub);
                proxy.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, 7101, 1);
                proxy.ReservedPvpRace(HostID.HostID_Server, RmiContext.SecureReliableSend, Multi.RaceType.Pvp_Item, 100, 0);
                Pump(() => ais != null);
                Assert.Equal(7101, Assert.Single(players).uuid);
                Assert.Equal(3, ais.Count);
                Assert.All(ais, ai => Assert.Equal(7101, ai.uuid));
                Assert.Equal(3, ais.Select(ai => ai.aiuuid).Distinct().Count());
            }
            finally
            {
                GameServer.MatchWaitSeconds = wait;
            }
        }

        [Fact]
        public void AFriendInvitedToARoomGetsTheInvitationFromChatAndEntersTheRoom()
        {
            long host = NewAccount("Host"), friend = NewAccount("Friend");
            var hostProxy = new PacketC2S.Proxy();
            var hostStub = new PacketS2C.Stub();
            ErrorResult? reserved = null, invited = null;
            Multi.RoomPlayer entered = null;
            hostStub.ReservedFriendRace = (remote, ctx, result, tokens) => { reserved = result; return true; };
            hostStub.InviteFriendRace = (remote, ctx, result, token) => { invited = result; return true; };
            hostStub.EnterRoomPlayer = (remote, ctx, uuid, player) => { entered = player; return true; };
            Connect(ProudServers.Game.Port, hostProxy, hostStub);
            hostProxy.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, host, 1);
            hostProxy.ReservedFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, Multi.RaceType.FriendRace, 100, 5, 3);
            Pump(() => reserved != null);
            hostProxy.InviteFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, friend.ToString());
            Pump(() => invited != null);
            Assert.Equal(ErrorResult.Result_Success, invited);

            var chatProxy = new ChatC2S.Proxy();
            var chatStub = new ChatS2C.Stub();
            int port = 0;
            long from = 0;
            string hostName = null;
            chatStub.GetFriendRaceInvitation = (remote, ctx, ip, p, hostuuid, name, remain) => { port = p; from = hostuuid; hostName = name; return true; };
            Connect(ProudServers.Chat.Port, chatProxy, chatStub);
            chatProxy.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, friend, 1);
            chatProxy.GetFriendRaceInvitation(HostID.HostID_Server, RmiContext.SecureReliableSend);
            Pump(() => hostName != null);
            Assert.Equal((ProudServers.Game.Port, host, "Host"), (port, from, hostName));

            var proxy = new PacketC2S.Proxy();
            var stub = new PacketS2C.Stub();
            List<Multi.RoomPlayer> room = null;
            int map = 0, lap = 0;
            stub.EnterFriendRaceRoom = (remote, ctx, result, m, l, type, list) => { room = list; map = m; lap = l; return true; };
            Connect(port, proxy, stub);
            proxy.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, friend, 1);
            proxy.EnterFriendRaceRoom(HostID.HostID_Server, RmiContext.SecureReliableSend, from);
            Pump(() => room != null && entered != null);
            Assert.Equal((5, 3), (map, lap));
            Assert.Equal(new[] { host, friend }, room.Select(p => p.uuid));
            Assert.Equal(("Friend", false), (entered.nickName, entered.observer));
        }
    }
}
