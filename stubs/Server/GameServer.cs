// Stand-in for the game's ProudNet game server: login, ranked matchmaking with AI fill-ins, friend rooms, the race (loading, start, finish, record), rankings, tokens and room chat (PacketC2S in, PacketS2C out).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Boomlagoon.JSON;
using Multi;
using Nettention.Proud;

namespace Revolt3.Server
{
    public sealed class GameServer : IDisposable
    {
        const int MaxRacePlayer = 4;            // MultiMgr.MaxRacePlayer
        const int RankPageSize = 20;
        const double EndCountdownSeconds = 10;  // the clients' end countdown after the first finish (uStage.SetEndCountdown_Multi(10))
        const int InvitationSeconds = 60;       // MultiMgr.SendInviteFriendRace: the same friend again after 60 s

        /// <summary>Seconds a ranked reservation waits for another client of the same kind of race before it races the fill-ins alone.</summary>
        public static double MatchWaitSeconds = 10;

        sealed class Player
        {
            public HostID Host;
            public long Uuid;
            public int RcPoint;
            public Room Room;
            public bool Waiting, Ready, Loaded, Observer;
            public RaceType WaitType;
            public int WaitMap;
            public DateTime WaitSince;
        }

        // A racer: a player (AiUuid 0) or a fill-in driven by the player Uuid.
        sealed class Entry
        {
            public long Uuid, AiUuid, Time, Rank;
            public bool Finished;
        }

        sealed class Room
        {
            public bool Ranked, CarSelect, Started, Racing;
            public long HostUuid;
            public RaceType Type;
            public int Map, Lap, Finishes;
            public HostID Group;
            public DateTime? FirstFinish;
            public readonly List<Player> Members = new List<Player>();
            public List<AiPlayer> Ais = new List<AiPlayer>();
            public readonly List<Entry> Entries = new List<Entry>();
        }

        // What the server keeps of an account across its connections.
        sealed class Record
        {
            public long Uuid;
            public bool Raced;
            public int TodayLP, SeasonLP, Tokens;
            public DateTime TokenSince;
            public readonly Dictionary<int, long> Best = new Dictionary<int, long>();
            // the ranked races by place
            public readonly int[] Places = new int[MaxRacePlayer];
        }

        sealed class Invitation
        {
            public long HostUuid;
            public string HostName;
            public DateTime Until;
        }

        readonly NetServer m_server = new NetServer();
        readonly PacketC2S.Stub m_stub = new PacketC2S.Stub();
        readonly PacketS2C.Proxy m_proxy = new PacketS2C.Proxy();
        readonly GameTables m_tables;
        readonly Random m_random = new Random();
        readonly Dictionary<HostID, Player> m_players = new Dictionary<HostID, Player>();
        // read by the HTTP server too (AddRecord)
        readonly ConcurrentDictionary<long, Record> m_records = new ConcurrentDictionary<long, Record>();
        readonly Dictionary<long, Invitation> m_invitations = new Dictionary<long, Invitation>();
        readonly List<Player> m_waiting = new List<Player>();
        readonly List<Room> m_rooms = new List<Room>();
        long m_lastAiUuid;
        Timer m_tick;

        public GameServer(GameTables tables)
        {
            m_tables = tables;
            m_server.AttachStub(m_stub);
            m_server.AttachProxy(m_proxy);
            m_server.ClientJoinHandler = host => m_players[host] = new Player { Host = host };
            m_server.ClientLeaveHandler = OnLeave;

            m_stub.Login = (remote, ctx, uuid) => Login(remote, uuid);
            m_stub.LoginwithShard = (remote, ctx, uuid, shard) => Login(remote, uuid);
            m_stub.Rank = Rank;
            m_stub.ReservedPvpRace = ReservedPvpRace;
            m_stub.CancelReservedPvpRace = CancelReservedPvpRace;
            m_stub.ReadyPvpRace = ReadyPvpRace;
            m_stub.CancelPvpRace = CancelPvpRace;
            m_stub.EndLoading = EndLoading;
            m_stub.Finished = Finished;
            m_stub.Test = Test;
            m_stub.ReservedFriendRace = ReservedFriendRace;
            m_stub.ChangeCar = ChangeCar;
            m_stub.ChangeMap = ChangeMap;
            m_stub.ChangeRaceType = ChangeRaceType;
            m_stub.InviteFriendRace = InviteFriendRace;
            m_stub.EnterFriendRaceRoom = EnterFriendRaceRoom;
            m_stub.ChangePlayMode = ChangePlayMode;
            m_stub.LeaveFriendRaceRoom = LeaveFriendRaceRoom;
            m_stub.ReadyFriendRace = ReadyFriendRace;
            m_stub.CancelFriendRace = CancelFriendRace;
            m_stub.SelectCarFriendRace = SelectCarFriendRace;
            m_stub.StartFriendRace = StartFriendRace;
            m_stub.RechargeToken = RechargeToken;
            m_stub.RoomChat = RoomChat;
        }

        public int Port => m_server.Port;

        public void Start(int port)
        {
            m_server.Start(port);
            m_tick = new Timer(_ => Tick(), null, 200, 200);
        }

        public void Dispose()
        {
            m_tick?.Dispose();
            m_server.Stop();
        }

        /// <summary>The friend race invitation waiting for the account (the chat server's GetFriendRaceInvitation), taken once.</summary>
        public bool TakeInvitation(long uuid, out long hostUuid, out string hostName, out int remainSeconds)
        {
            lock (m_server.SyncRoot)
            {
                hostUuid = 0;
                hostName = string.Empty;
                remainSeconds = 0;
                Invitation inv;
                if (!m_invitations.TryGetValue(uuid, out inv))
                    return false;
                m_invitations.Remove(uuid);
                remainSeconds = (int)(inv.Until - DateTime.UtcNow).TotalSeconds;
                if (remainSeconds <= 0)
                    return false;
                hostUuid = inv.HostUuid;
                hostName = inv.HostName;
                return true;
            }
        }

        /// <summary>The account's multiplay record as the HTTP server's userdata carries it: its LP (no season ends here, so the total
        /// is the season's) and its ranked races by place. Called under Accounts.Sync, which the game server's handlers take inside
        /// SyncRoot: it reads without SyncRoot.</summary>
        public void AddRecord(long uuid, JSONObject u)
        {
            Record r;
            if (!m_records.TryGetValue(uuid, out r))
                r = new Record();
            u.Add("total_lp", r.SeasonLP);
            u.Add("today_lp", r.TodayLP);
            u.Add("season_lp", r.SeasonLP);
            for (int i = 0; i < r.Places.Length; i++)
                u.Add("multi_rank_" + (i + 1), r.Places[i]);
        }

        static RmiContext Ctx => RmiContext.ReliableSend;

        Player Get(HostID remote)
        {
            Player p;
            return m_players.TryGetValue(remote, out p) ? p : new Player { Host = remote };
        }

        Record Rec(long uuid)
        {
            Record r;
            if (!m_records.TryGetValue(uuid, out r))
            {
                r = new Record { Uuid = uuid, Tokens = m_tables.TokenMax, TokenSince = DateTime.UtcNow };
                m_records[uuid] = r;
            }
            return r;
        }

        static string Nick(long uuid)
        {
            lock (Accounts.Sync)
            {
                Account a = Accounts.Find(uuid);
                return a != null ? a.Nick : uuid.ToString();
            }
        }

        static HostID[] Hosts(Room room) => room.Members.Select(m => m.Host).ToArray();

        static List<Player> Playing(Room room) => room.Members.Where(m => !m.Observer).ToList();

        RoomPlayer RoomPlayerOf(Player p) => new RoomPlayer { uuid = p.Uuid, aiuuid = 0, nickName = Nick(p.Uuid), profileUrl = string.Empty, country = string.Empty, observer = p.Observer };

        // ---- login, rankings, tokens ----

        bool Login(HostID remote, long uuid)
        {
            Player p = Get(remote);
            p.Uuid = uuid;
            Record r = Rec(uuid);
            m_proxy.Login(remote, Ctx, ErrorResult.Result_Success, (short)r.TodayLP, Tokens(r));
            int week = ISOWeek.GetWeekOfYear(DateTime.UtcNow);
            GameTables.Map map = m_tables.Maps.Count > 0 ? m_tables.Maps[week % m_tables.Maps.Count] : null;
            m_proxy.WelcomeRaceInfo(remote, Ctx, new WelcomeRaceDesc { weekIOS = week, trackid = map != null ? map.TrackID : 0, lap = map != null ? map.Lap : 0 });
            return true;
        }

        bool Rank(HostID remote, RmiContext ctx, RankType type, int page)
        {
            Player p = Get(remote);
            bool today = type <= RankType.TodayRank_Friend;
            bool friends = type == RankType.TodayRank_Friend || type == RankType.SeasonRank_Friend;
            var among = new HashSet<long> { p.Uuid };
            if (friends)
            {
                lock (Accounts.Sync)
                {
                    Account a = Accounts.Find(p.Uuid);
                    if (a != null)
                        among.UnionWith(a.Friends);
                }
            }
            var rows = m_records.Values.Where(r => r.Raced && (!friends || among.Contains(r.Uuid)))
                .OrderByDescending(r => today ? r.TodayLP : r.SeasonLP).ThenBy(r => r.Uuid).ToList();
            int totalPage = Math.Max(1, (rows.Count + RankPageSize - 1) / RankPageSize);
            page = Math.Min(Math.Max(page, 1), totalPage);
            var list = new List<RankDesc>();
            for (int i = (page - 1) * RankPageSize; i < Math.Min(rows.Count, page * RankPageSize); i++)
            {
                Record r = rows[i];
                list.Add(new RankDesc { uuid = r.Uuid, type = type, ranking = i + 1, profileUrl = string.Empty, nickName = Nick(r.Uuid), contry = string.Empty, carName = 0, point = (short)(today ? r.TodayLP : r.SeasonLP) });
            }
            m_proxy.Rank(remote, Ctx, (int)type, totalPage, page, list);
            return true;
        }

        int Tokens(Record r)
        {
            if (m_tables.TokenRechargeMinutes > 0 && r.Tokens < m_tables.TokenMax)
            {
                var period = TimeSpan.FromMinutes(m_tables.TokenRechargeMinutes);
                int n = (int)((DateTime.UtcNow - r.TokenSince).Ticks / period.Ticks);
                r.Tokens = Math.Min(m_tables.TokenMax, r.Tokens + n);
                r.TokenSince += TimeSpan.FromTicks(period.Ticks * n);
            }
            return r.Tokens;
        }

        // UserData.FromJsonObjectBattery: count, and the seconds the recharge has run (Battery.FromJsonObject).
        string TokenJson(Record r)
        {
            int count = Tokens(r);
            long ran = count < m_tables.TokenMax ? (long)(DateTime.UtcNow - r.TokenSince).TotalSeconds : 0;
            return "[{\"key\":\"Token\",\"count\":" + count + ",\"remain_time\":" + ran + "}]";
        }

        bool RechargeToken(HostID remote, RmiContext ctx, long uuid)
        {
            Record r = Rec(Get(remote).Uuid);
            r.Tokens = m_tables.TokenMax;
            r.TokenSince = DateTime.UtcNow;
            m_proxy.SpentTokenInfo(remote, Ctx, TokenJson(r));
            return true;
        }

        bool ChangeCar(HostID remote, RmiContext ctx, int rcpoint)
        {
            Get(remote).RcPoint = rcpoint;
            m_proxy.ChangeCar(remote, Ctx, ErrorResult.Result_Success);
            return true;
        }

        bool Test(HostID remote, RmiContext ctx, string temp)
        {
            Player p = Get(remote);
            m_proxy.Test(remote, Ctx, temp, FillIns(MaxRacePlayer - 1, p.RcPoint, new List<Player> { p }));
            return true;
        }

        // ---- ranked matchmaking ----

        bool ReservedPvpRace(HostID remote, RmiContext ctx, RaceType type, int rcpoint, int map)
        {
            Player p = Get(remote);
            int tokens = Tokens(Rec(p.Uuid));
            if (p.Room != null || p.Waiting || tokens < 1)
            {
                m_proxy.ReservedPvpRace(remote, Ctx, ErrorResult.Result_BadState, tokens);
                return true;
            }
            p.Waiting = true;
            p.WaitType = type;
            p.WaitMap = map;
            p.RcPoint = rcpoint;
            p.WaitSince = DateTime.UtcNow;
            m_waiting.Add(p);
            m_proxy.ReservedPvpRace(remote, Ctx, ErrorResult.Result_Success, tokens);
            var same = m_waiting.Where(w => w.WaitType == type).Take(MaxRacePlayer).ToList();
            if (same.Count >= 2)
                StartRanked(same);
            return true;
        }

        bool CancelReservedPvpRace(HostID remote, RmiContext ctx)
        {
            Player p = Get(remote);
            bool waiting = p.Waiting;
            p.Waiting = false;
            m_waiting.Remove(p);
            m_proxy.CancelReservedPvpRace(remote, Ctx, waiting ? ErrorResult.Result_Success : ErrorResult.Result_BadState);
            return true;
        }

        void StartRanked(List<Player> players)
        {
            var room = new Room { Ranked = true, Type = players[0].WaitType, Map = players[0].WaitMap };
            foreach (Player p in players)
            {
                m_waiting.Remove(p);
                p.Waiting = p.Ready = p.Loaded = p.Observer = false;
                p.Room = room;
                room.Members.Add(p);
            }
            room.Group = m_server.CreateP2PGroup(Hosts(room));
            room.Ais = FillIns(MaxRacePlayer - players.Count, (int)players.Average(p => p.RcPoint), players);
            m_rooms.Add(room);
            m_proxy.EnterRaceRoom(Hosts(room), Ctx, room.Members.Select(RoomPlayerOf).ToList(), room.Ais);
        }

        // Fill-ins from RV3_MultiPlayAITable nearest the players' RC, each driven by one of the players (MultiMgr.IsMyAI).
        List<AiPlayer> FillIns(int count, int rcpoint, List<Player> drivers)
        {
            var rows = m_tables.Ais.OrderBy(a => Math.Abs(a.RC - rcpoint)).ToList();
            var names = m_tables.AiNames.OrderBy(n => m_random.Next()).ToList();
            var list = new List<AiPlayer>();
            for (int i = 0; i < count; i++)
            {
                GameTables.Ai row = rows.Count > 0 ? rows[i % rows.Count] : null;
                list.Add(new AiPlayer
                {
                    uuid = drivers[i % drivers.Count].Uuid,
                    aiuuid = ++m_lastAiUuid,
                    carPartsJointID = row != null ? row.CarJointID : 0,
                    carSetting = row != null ? row.CarSetting : 0,
                    nickMame = names.Count > 0 ? names[i % names.Count] : string.Empty,
                    contry = m_tables.AiNations.Count > 0 ? m_tables.AiNations[m_random.Next(m_tables.AiNations.Count)] : string.Empty,
                    hudIcon = m_tables.MultiImage > 0 ? m_random.Next(m_tables.MultiImage) : 0,
                });
            }
            return list;
        }

        bool ReadyPvpRace(HostID remote, RmiContext ctx)
        {
            Player p = Get(remote);
            Room room = p.Room;
            if (room == null || !room.Ranked || room.Started)
            {
                m_proxy.ReadyPvpRace(remote, Ctx, ErrorResult.Result_BadState, p.Uuid);
                return true;
            }
            p.Ready = true;
            m_proxy.ReadyPvpRace(Hosts(room), Ctx, ErrorResult.Result_Success, p.Uuid);
            if (room.Members.All(m => m.Ready))
                StartLoading(room);
            return true;
        }

        bool CancelPvpRace(HostID remote, RmiContext ctx)
        {
            Player p = Get(remote);
            Room room = p.Room;
            if (room == null || !room.Ranked || room.Started)
            {
                m_proxy.CancelPvpRace(remote, Ctx, ErrorResult.Result_BadState, p.Uuid);
                return true;
            }
            m_proxy.CancelPvpRace(Hosts(room), Ctx, ErrorResult.Result_Success, p.Uuid);
            Close(room);
            return true;
        }

        // ---- the race: loading, start, finish, record ----

        void StartLoading(Room room)
        {
            room.Started = true;
            room.Entries.Clear();
            foreach (Player m in room.Members)
                m.Loaded = false;
            foreach (Player m in Playing(room))
                room.Entries.Add(new Entry { Uuid = m.Uuid });
            foreach (AiPlayer ai in room.Ais)
                room.Entries.Add(new Entry { Uuid = ai.uuid, AiUuid = ai.aiuuid });
            m_proxy.StartLoading(Hosts(room), Ctx);
        }

        bool EndLoading(HostID remote, RmiContext ctx)
        {
            Player p = Get(remote);
            if (p.Room == null || !p.Room.Started || p.Room.Racing)
                return true;
            p.Loaded = true;
            CheckAllLoaded(p.Room);
            return true;
        }

        void CheckAllLoaded(Room room)
        {
            // spectators load the race too: it starts once every member has
            if (room.Racing || !room.Members.All(m => m.Loaded))
                return;
            room.Racing = true;
            foreach (Player m in Playing(room))
            {
                Record r = Rec(m.Uuid);
                r.Raced = true;
                if (!room.Ranked)
                    continue;
                if (Tokens(r) >= m_tables.TokenMax)
                    r.TokenSince = DateTime.UtcNow;
                r.Tokens = Math.Max(0, r.Tokens - 1);
                m_proxy.SpentTokenInfo(m.Host, Ctx, TokenJson(r));
            }
            m_proxy.StartRace(Hosts(room), Ctx, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        }

        bool Finished(HostID remote, RmiContext ctx, long uuid, long aiuuid, long myRank, long finishedTime)
        {
            Room room = Get(remote).Room;
            if (room == null || !room.Racing)
                return true;
            Entry e = room.Entries.FirstOrDefault(x => x.Uuid == uuid && x.AiUuid == aiuuid && !x.Finished);
            if (e == null)
                return true;
            e.Finished = true;
            e.Time = finishedTime;
            e.Rank = ++room.Finishes;
            if (room.FirstFinish == null)
                room.FirstFinish = DateTime.UtcNow;
            m_proxy.FinishedRace(Hosts(room), Ctx, uuid, aiuuid, finishedTime, e.Rank);
            CheckRaceOver(room);
            return true;
        }

        // Over when every racer still driven by a connected player has finished.
        void CheckRaceOver(Room room)
        {
            var connected = new HashSet<long>(room.Members.Select(m => m.Uuid));
            if (room.Entries.All(e => e.Finished || !connected.Contains(e.Uuid)))
                SendRecord(room);
        }

        void SendRecord(Room room)
        {
            var list = new List<RecordReward>();
            int rank = room.Finishes;
            foreach (Entry e in room.Entries.OrderBy(x => x.Finished ? x.Rank : long.MaxValue))
            {
                var rr = new RecordReward { uuid = e.Uuid, ai = e.AiUuid, ranking = e.Finished ? e.Rank : ++rank, laptime = e.Finished ? e.Time : 0 };
                if (e.AiUuid == 0)
                {
                    Record r = Rec(e.Uuid);
                    if (room.Ranked)
                        r.Places[rr.ranking - 1]++;
                    long best;
                    r.Best.TryGetValue(room.Map, out best);
                    rr.bestlaptime = best;
                    if (e.Finished && (best == 0 || e.Time < best))
                        r.Best[room.Map] = e.Time;
                    GameTables.LpReward lp = room.Ranked && e.Finished ? m_tables.LpRewards.FirstOrDefault(x => x.Rank == e.Rank) : null;
                    if (lp != null)
                    {
                        rr.rewardPoint = (short)lp.LP;
                        r.TodayLP += lp.LP;
                        r.SeasonLP += lp.LP;
                        rr.rewardContainerID = Roll(lp);
                    }
                }
                list.Add(rr);
            }
            m_proxy.Record(Hosts(room), Ctx, list);
            Close(room);
        }

        // One of the LP row's containers by their rates (out of 100), or none.
        int Roll(GameTables.LpReward lp)
        {
            int roll = m_random.Next(100);
            for (int i = 0; i < lp.Containers.Length; i++)
            {
                if (roll < lp.Rates[i])
                    return lp.Containers[i];
                roll -= lp.Rates[i];
            }
            return 0;
        }

        void Close(Room room)
        {
            foreach (Player m in room.Members)
            {
                m.Room = null;
                m.Ready = m.Loaded = false;
            }
            m_server.DestroyP2PGroup(room.Group);
            m_rooms.Remove(room);
        }

        void Tick()
        {
            lock (m_server.SyncRoot)
            {
                DateTime now = DateTime.UtcNow;
                foreach (Player p in m_waiting.Where(w => (now - w.WaitSince).TotalSeconds >= MatchWaitSeconds).ToList())
                    if (p.Waiting)
                        StartRanked(new List<Player> { p });
                foreach (Room room in m_rooms.Where(r => r.Racing && r.FirstFinish != null && (now - r.FirstFinish.Value).TotalSeconds >= EndCountdownSeconds + 1).ToList())
                    SendRecord(room);
                foreach (long k in m_invitations.Where(i => i.Value.Until < now).Select(i => i.Key).ToList())
                    m_invitations.Remove(k);
            }
        }

        void OnLeave(HostID host)
        {
            Player p;
            if (!m_players.TryGetValue(host, out p))
                return;
            m_players.Remove(host);
            m_waiting.Remove(p);
            Room room = p.Room;
            if (room == null)
                return;
            room.Members.Remove(p);
            p.Room = null;
            if (room.Members.Count == 0)
            {
                Close(room);
                return;
            }
            if (!room.Started)
            {
                if (room.Ranked)
                {
                    m_proxy.CancelPvpRace(Hosts(room), Ctx, ErrorResult.Result_Success, p.Uuid);
                    Close(room);
                }
                else
                    LeaveFriendRoom(room, p);
            }
            else if (!room.Racing)
                CheckAllLoaded(room);
            else
                CheckRaceOver(room);
        }

        // ---- friend rooms ----

        Room FriendRoom(Player p) => p.Room != null && !p.Room.Ranked ? p.Room : null;

        bool ReservedFriendRace(HostID remote, RmiContext ctx, RaceType type, int rcpoint, int map, int lap)
        {
            Player p = Get(remote);
            int tokens = Tokens(Rec(p.Uuid));
            if (p.Room != null || p.Waiting)
            {
                m_proxy.ReservedFriendRace(remote, Ctx, ErrorResult.Result_BadState, tokens);
                return true;
            }
            var room = new Room { HostUuid = p.Uuid, Type = type, Map = map, Lap = lap };
            p.RcPoint = rcpoint;
            p.Ready = p.Observer = false;
            p.Room = room;
            room.Members.Add(p);
            room.Group = m_server.CreateP2PGroup(new[] { p.Host });
            m_rooms.Add(room);
            m_proxy.ReservedFriendRace(remote, Ctx, ErrorResult.Result_Success, tokens);
            return true;
        }

        // The host's room before the race, or null.
        Room HostedRoom(Player p)
        {
            Room room = FriendRoom(p);
            return room != null && room.HostUuid == p.Uuid && !room.Started ? room : null;
        }

        bool ChangeMap(HostID remote, RmiContext ctx, int map, int lap)
        {
            Player p = Get(remote);
            Room room = HostedRoom(p);
            if (room == null)
            {
                m_proxy.ChangeMap(remote, Ctx, ErrorResult.Result_BadState, p.Room != null ? p.Room.Map : 0, p.Room != null ? p.Room.Lap : 0);
                return true;
            }
            room.Map = map;
            room.Lap = lap;
            m_proxy.ChangeMap(Hosts(room), Ctx, ErrorResult.Result_Success, map, lap);
            return true;
        }

        bool ChangeRaceType(HostID remote, RmiContext ctx, RaceType raceType)
        {
            Player p = Get(remote);
            Room room = HostedRoom(p);
            if (room == null)
            {
                m_proxy.ChangeRaceType(remote, Ctx, ErrorResult.Result_BadState, raceType);
                return true;
            }
            room.Type = raceType;
            m_proxy.ChangeRaceType(Hosts(room), Ctx, ErrorResult.Result_Success, raceType);
            return true;
        }

        // The friend's token is the account's uid (the HTTP server's friend lists).
        bool InviteFriendRace(HostID remote, RmiContext ctx, string token)
        {
            Player p = Get(remote);
            Room room = FriendRoom(p);
            long target;
            if (room == null || room.Started || !long.TryParse(token, out target) || target == p.Uuid)
            {
                m_proxy.InviteFriendRace(remote, Ctx, ErrorResult.Result_BadState, token);
                return true;
            }
            m_invitations[target] = new Invitation { HostUuid = room.HostUuid, HostName = Nick(room.HostUuid), Until = DateTime.UtcNow.AddSeconds(InvitationSeconds) };
            m_proxy.InviteFriendRace(remote, Ctx, ErrorResult.Result_Success, token);
            return true;
        }

        bool EnterFriendRaceRoom(HostID remote, RmiContext ctx, long hostuuid)
        {
            Player p = Get(remote);
            Room room = m_rooms.FirstOrDefault(r => !r.Ranked && r.HostUuid == hostuuid && !r.Started && !r.CarSelect);
            if (room == null || p.Room != null || p.Waiting)
            {
                m_proxy.EnterFriendRaceRoom(remote, Ctx, ErrorResult.Result_BadState, 0, 0, RaceType.FriendRace, new List<RoomPlayer>());
                return true;
            }
            m_invitations.Remove(p.Uuid);
            p.Ready = false;
            p.Observer = Playing(room).Count >= MaxRacePlayer;
            HostID[] others = Hosts(room);
            p.Room = room;
            room.Members.Add(p);
            m_server.JoinP2PGroup(p.Host, room.Group);
            m_proxy.EnterFriendRaceRoom(remote, Ctx, ErrorResult.Result_Success, room.Map, room.Lap, room.Type, room.Members.Select(RoomPlayerOf).ToList());
            m_proxy.EnterRoomPlayer(others, Ctx, p.Uuid, RoomPlayerOf(p));
            return true;
        }

        bool ChangePlayMode(HostID remote, RmiContext ctx, long uuid, bool observer)
        {
            Player p = Get(remote);
            Room room = FriendRoom(p);
            if (room == null || room.Started || (!observer && p.Observer && Playing(room).Count >= MaxRacePlayer))
            {
                m_proxy.ChangePlayMode(remote, Ctx, ErrorResult.Result_BadState, p.Uuid, p.Observer);
                return true;
            }
            p.Observer = observer;
            m_proxy.ChangePlayMode(Hosts(room), Ctx, ErrorResult.Result_Success, p.Uuid, observer);
            return true;
        }

        bool LeaveFriendRaceRoom(HostID remote, RmiContext ctx, long hostuuid)
        {
            Player p = Get(remote);
            Room room = FriendRoom(p);
            if (room == null)
            {
                m_proxy.LeaveFriendRaceRoom(remote, Ctx, ErrorResult.Result_BadState);
                return true;
            }
            room.Members.Remove(p);
            p.Room = null;
            m_server.LeaveP2PGroup(p.Host, room.Group);
            m_proxy.LeaveFriendRaceRoom(remote, Ctx, ErrorResult.Result_Success);
            if (room.Members.Count == 0)
                Close(room);
            else if (room.Racing)
                CheckRaceOver(room);
            else if (room.Started)
                CheckAllLoaded(room);
            else
                LeaveFriendRoom(room, p);
            return true;
        }

        // p has left the room before the race: the others hear of it; the room closes when its host leaves.
        void LeaveFriendRoom(Room room, Player p)
        {
            m_proxy.LeaveRoomPlayer(Hosts(room), Ctx, p.Uuid);
            if (p.Uuid == room.HostUuid)
                Close(room);
        }

        bool ReadyFriendRace(HostID remote, RmiContext ctx, long hostuuid)
        {
            Player p = Get(remote);
            Room room = FriendRoom(p);
            if (room == null || room.Started)
            {
                m_proxy.ReadyFriendRace(remote, Ctx, ErrorResult.Result_BadState, p.Uuid);
                return true;
            }
            p.Ready = true;
            m_proxy.ReadyFriendRace(Hosts(room), Ctx, ErrorResult.Result_Success, p.Uuid);
            return true;
        }

        bool CancelFriendRace(HostID remote, RmiContext ctx, long hostuuid)
        {
            Player p = Get(remote);
            Room room = FriendRoom(p);
            if (room == null || room.Started)
            {
                m_proxy.CancelFriendRace(remote, Ctx, ErrorResult.Result_BadState, p.Uuid);
                return true;
            }
            p.Ready = false;
            m_proxy.CancelFriendRace(Hosts(room), Ctx, ErrorResult.Result_Success, p.Uuid);
            return true;
        }

        // The host moves the room to car selection; it takes two players.
        bool SelectCarFriendRace(HostID remote, RmiContext ctx, long hostuuid)
        {
            Player p = Get(remote);
            Room room = HostedRoom(p);
            if (room == null || Playing(room).Count < 2)
            {
                m_proxy.SelectCarFriendRace(remote, Ctx, ErrorResult.Result_BadState);
                return true;
            }
            room.CarSelect = true;
            foreach (Player m in room.Members)
                m.Ready = false;
            m_proxy.SelectCarFriendRace(Hosts(room), Ctx, ErrorResult.Result_Success);
            return true;
        }

        // The host starts once every other player is ready; the client shows StartFriendRace's result as an error.
        bool StartFriendRace(HostID remote, RmiContext ctx, long hostuuid)
        {
            Player p = Get(remote);
            Room room = HostedRoom(p);
            if (room == null || !room.CarSelect || Playing(room).Count < 2 || Playing(room).Any(m => m != p && !m.Ready))
            {
                m_proxy.StartFriendRace(remote, Ctx, ErrorResult.Result_BadState);
                return true;
            }
            room.Ais = new List<AiPlayer>();
            StartLoading(room);
            return true;
        }

        bool RoomChat(HostID remote, RmiContext ctx, string chatMsg, int msgLevel)
        {
            Player p = Get(remote);
            // a system line is a member's own notice of the room's change (each member sends one): back to its sender only
            HostID[] to = p.Room != null && msgLevel != (int)ChattingMgr.eMSG_LEVEL.SYSTEM ? Hosts(p.Room) : new[] { remote };
            m_proxy.RoomChat(to, Ctx, Nick(p.Uuid), chatMsg, msgLevel);
            return true;
        }
    }
}
