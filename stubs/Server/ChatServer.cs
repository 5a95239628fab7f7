// Stand-in for the game's ProudNet chat server: login, chat to everyone logged in, channels/regions, notices, friend requests on the shared accounts, the game server's address and friend race invitations (ChatC2S in, ChatS2C out).
using System;
using System.Collections.Generic;
using System.Linq;
using Multi;
using Nettention.Proud;

namespace Revolt3.Server
{
    public sealed class ChatServer : IDisposable
    {
        const int LevelSystem = 2, LevelNotice = 4;     // ChattingMgr.eMSG_LEVEL
        const int RegionFirst = 1, RegionLast = 3;      // ChattingMgr.eREGION: USA, EU, ASIA

        sealed class User
        {
            public long Uuid;
            public bool LoggedIn;
            public int Region = RegionFirst;
        }

        readonly NetServer m_server = new NetServer();
        readonly ChatC2S.Stub m_stub = new ChatC2S.Stub();
        readonly ChatS2C.Proxy m_proxy = new ChatS2C.Proxy();
        readonly GameServer m_game;
        readonly Dictionary<HostID, User> m_users = new Dictionary<HostID, User>();
        readonly List<NoticeMsg> m_notices = new List<NoticeMsg>();
        int m_lastNotice;

        public ChatServer(GameServer game)
        {
            m_game = game;
            m_server.AttachStub(m_stub);
            m_server.AttachProxy(m_proxy);
            m_server.ClientJoinHandler = host => m_users[host] = new User();
            m_server.ClientLeaveHandler = host => m_users.Remove(host);

            m_stub.Login = (remote, ctx, uuid) => Login(remote, uuid);
            m_stub.LoginwithShard = (remote, ctx, uuid, shard) => Login(remote, uuid);
            m_stub.Chat = Chat;
            m_stub.ChannelList = ChannelList;
            m_stub.EnterChannel = EnterChannel;
            m_stub.LeaveChannel = LeaveChannel;
            m_stub.GetPvpServerInfo = GetPvpServerInfo;
            m_stub.GetFriendRaceInvitation = GetFriendRaceInvitation;
            m_stub.InviteFriend = InviteFriend;
            m_stub.AcceptFriend = AcceptFriend;
            m_stub.RejectFriend = RejectFriend;
            m_stub.ChangeRegion = ChangeRegion;
            m_stub.GetNoticeList = GetNoticeList;
            m_stub.AddNotice = AddNotice;
            m_stub.DelNotice = DelNotice;
            m_stub.OnceNotice = OnceNotice;
        }

        public int Port => m_server.Port;

        public void Start(int port) { m_server.Start(port); }

        public void Dispose() { m_server.Stop(); }

        static RmiContext Ctx => RmiContext.SecureReliableSend;

        User Get(HostID remote)
        {
            User u;
            return m_users.TryGetValue(remote, out u) ? u : new User();
        }

        HostID[] LoggedIn(Func<User, bool> where = null) => m_users.Where(kv => kv.Value.LoggedIn && (where == null || where(kv.Value))).Select(kv => kv.Key).ToArray();

        HostID[] HostsOf(long uuid) => LoggedIn(u => u.Uuid == uuid);

        static string Nick(long uuid)
        {
            lock (Accounts.Sync)
            {
                Account a = Accounts.Find(uuid);
                return a != null ? a.Nick : uuid.ToString();
            }
        }

        // The client's Chat handler takes a system line "enter channel <n>" as its region.
        bool Login(HostID remote, long uuid)
        {
            User u = Get(remote);
            u.Uuid = uuid;
            u.LoggedIn = true;
            m_proxy.Login(remote, Ctx, ErrorResult.Result_Ok);
            m_proxy.Chat(remote, Ctx, string.Empty, "Enter Channel " + u.Region, LevelSystem);
            return true;
        }

        bool Chat(HostID remote, RmiContext ctx, long uuid, string chatMsg, int msgLevel)
        {
            User u = Get(remote);
            if (!u.LoggedIn)
            {
                m_proxy.Login(remote, Ctx, ErrorResult.Result_RetryToConnectServer);
                return true;
            }
            m_proxy.Chat(LoggedIn(), Ctx, Nick(u.Uuid), chatMsg, msgLevel);
            return true;
        }

        // No S2C RMI lists channels: the answer is a system line with each channel's number of users.
        bool ChannelList(HostID remote, RmiContext ctx)
        {
            var parts = new List<string>();
            for (int r = RegionFirst; r <= RegionLast; r++)
                parts.Add(r + ":" + LoggedIn(u => u.Region == r).Length);
            m_proxy.SystemMsg(remote, Ctx, string.Empty, string.Join(" ", parts));
            return true;
        }

        bool EnterChannel(HostID remote, RmiContext ctx, int channelNumber)
        {
            User u = Get(remote);
            bool ok = channelNumber >= RegionFirst && channelNumber <= RegionLast;
            if (ok)
                u.Region = channelNumber;
            m_proxy.EnterChannel(remote, Ctx, ok ? ErrorResult.Result_Ok : ErrorResult.Result_BadState);
            return true;
        }

        bool LeaveChannel(HostID remote, RmiContext ctx)
        {
            Get(remote).Region = RegionFirst;
            m_proxy.LeaveChannel(remote, Ctx, ErrorResult.Result_Ok);
            return true;
        }

        bool ChangeRegion(HostID remote, RmiContext ctx, int region)
        {
            User u = Get(remote);
            if (region < RegionFirst || region > RegionLast)
            {
                m_proxy.ChangeRegion(remote, Ctx, ErrorResult.Result_BadState, u.Region);
                return true;
            }
            u.Region = region;
            m_proxy.ChangeRegion(remote, Ctx, ErrorResult.Result_Ok, region);
            return true;
        }

        // The game server is on this machine; the client's NetClient dials REVOLT3_SERVER_HOST with this port.
        bool GetPvpServerInfo(HostID remote, RmiContext ctx, int reqType)
        {
            m_proxy.PvpServerInfo(remote, Ctx, ErrorResult.Result_Ok, "127.0.0.1", m_game.Port);
            return true;
        }

        // The invitation a friend's room host sent through the game server; none gives host 0 (the client shows nothing).
        bool GetFriendRaceInvitation(HostID remote, RmiContext ctx)
        {
            long hostUuid;
            string hostName;
            int remain;
            if (m_game.TakeInvitation(Get(remote).Uuid, out hostUuid, out hostName, out remain))
                m_proxy.GetFriendRaceInvitation(remote, Ctx, "127.0.0.1", m_game.Port, hostUuid, hostName, remain);
            else
                m_proxy.GetFriendRaceInvitation(remote, Ctx, string.Empty, 0, 0, string.Empty, 0);
            return true;
        }

        // A friend's token is the account's uid (the HTTP server's friend lists); the sender is the logged-in account.
        static long Uid(string token)
        {
            long uid;
            return long.TryParse(token, out uid) ? uid : 0;
        }

        bool InviteFriend(HostID remote, RmiContext ctx, string hostToken, string targetToken)
        {
            long me = Get(remote).Uuid, target = Uid(targetToken);
            bool ok;
            lock (Accounts.Sync)
            {
                Account from = Accounts.Find(me), to = Accounts.Find(target);
                ok = from != null && to != null && from != to && !to.Friends.Contains(me);
                if (ok && !to.FriendRequests.Contains(me))
                    to.FriendRequests.Add(me);
            }
            m_proxy.InviteFriend(remote, Ctx, ok ? ErrorResult.Result_Ok : ErrorResult.Result_BadState);
            if (ok)
                m_proxy.NotifyInviteFriend(HostsOf(target), Ctx);
            return true;
        }

        bool AcceptFriend(HostID remote, RmiContext ctx, string token, List<string> friends)
        {
            long me = Get(remote).Uuid;
            var accepted = new List<long>();
            lock (Accounts.Sync)
            {
                Account mine = Accounts.Find(me);
                foreach (long uid in friends.Select(Uid))
                {
                    Account other = Accounts.Find(uid);
                    if (mine == null || other == null || !mine.FriendRequests.Remove(uid))
                        continue;
                    other.FriendRequests.Remove(me);
                    if (!mine.Friends.Contains(uid))
                        mine.Friends.Add(uid);
                    if (!other.Friends.Contains(me))
                        other.Friends.Add(me);
                    accepted.Add(uid);
                }
            }
            m_proxy.AcceptFriend(remote, Ctx, accepted.Count > 0 ? ErrorResult.Result_Ok : ErrorResult.Result_BadState);
            foreach (long uid in accepted)
                m_proxy.NotifyInviteFriend(HostsOf(uid), Ctx);
            return true;
        }

        bool RejectFriend(HostID remote, RmiContext ctx, string token, List<string> friends)
        {
            long me = Get(remote).Uuid;
            int removed = 0;
            lock (Accounts.Sync)
            {
                Account mine = Accounts.Find(me);
                if (mine != null)
                    removed = friends.Select(Uid).Count(uid => mine.FriendRequests.Remove(uid));
            }
            m_proxy.RejectFriend(remote, Ctx, removed > 0 ? ErrorResult.Result_Ok : ErrorResult.Result_BadState);
            return true;
        }

        bool GetNoticeList(HostID remote, RmiContext ctx)
        {
            int region = Get(remote).Region;
            m_proxy.NoticeList(remote, Ctx, m_notices.Where(n => n.region == region).ToList());
            return true;
        }

        bool AddNotice(HostID remote, RmiContext ctx, string notice)
        {
            m_notices.Add(new NoticeMsg { region = Get(remote).Region, idx = ++m_lastNotice, notice = notice });
            m_proxy.AddNotice(remote, Ctx, ErrorResult.Result_Ok);
            return true;
        }

        bool DelNotice(HostID remote, RmiContext ctx, int idx)
        {
            bool removed = m_notices.RemoveAll(n => n.idx == idx) > 0;
            m_proxy.DelNotice(remote, Ctx, removed ? ErrorResult.Result_Ok : ErrorResult.Result_BadState);
            return true;
        }

        // Shown once to everyone logged in to the sender's region.
        bool OnceNotice(HostID remote, RmiContext ctx, string notice)
        {
            int region = Get(remote).Region;
            m_proxy.Chat(LoggedIn(u => u.Region == region), Ctx, string.Empty, notice, LevelNotice);
            m_proxy.OnceNotice(remote, Ctx, ErrorResult.Result_Ok);
            return true;
        }
    }
}
