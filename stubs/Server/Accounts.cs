// Stand-in for the game's servers: the accounts the HTTP, chat and game servers share, in memory for the run.
using System;
using System.Collections.Generic;
using System.Linq;
using MyData.Data;

namespace Revolt3.Server
{
    public sealed class Account
    {
        public long Uid;
        public string Nick = "";
        public int Level = 1;
        public readonly List<long> Friends = new List<long>();
        public readonly List<long> FriendRequests = new List<long>();

        // Login: the account kind (guest, dorsaren, facebook), its id and password, and the access token of the last login.
        public string Pid = "";
        public string LoginId = "";
        public string Pwd = "";
        public string Token = "";
        public string Country = "";
        public string PicUrl = "";
        public DateTime LastLogin = DateTime.Now;

        public int Gold, Gem, Bp, VipLevel, VipExp, Exp, TotalCoin;
        public int SelectCar;
        public long Ver;
        public int TotalRaceCp, TotalRaceLimit, TotalRaceDp;

        public readonly Dictionary<int, Car> Cars = new Dictionary<int, Car>();
        public readonly Dictionary<int, int> Materials = new Dictionary<int, int>();
        public readonly Dictionary<eTicketType, Energy> Energies = new Dictionary<eTicketType, Energy>();
        // Campaign records by stage id: stageid, sucess, play_count, buy_count, the best lap time and the cleared sub missions.
        public readonly Dictionary<int, Dictionary<string, int>> Stages = new Dictionary<int, Dictionary<string, int>>();
        public readonly List<Mail> Mails = new List<Mail>();
        public int NextMail = 1;
        // Progress of the daily missions and challenges (key: kind * 100000 + row id), and the ones rewarded.
        public readonly Dictionary<int, int> Missions = new Dictionary<int, int>();
        public readonly HashSet<int> MissionsRewarded = new HashSet<int>();
        public DateTime MissionDay;
        public readonly List<int> Collections = new List<int>();
        public readonly List<int> MoreGames = new List<int>();
        public readonly int[] Containers = new int[5];
        public readonly DateTime[] ContainerOpen = new DateTime[5];
        public string RaceKey = "";
        public int Attendance;
        // Days attended of each 7-day event (RV3_Eventschedule id).
        public readonly Dictionary<int, int> EventAttendance = new Dictionary<int, int>();
        public int AdsCoin, AdsGem, GachaFreeNormal, GachaFreePremium, BpRefresh, AfterRefresh;
        public DateTime MonthlyUntil, MonthlyMailDay;
        // The last free draws (gachfree_*_time: the client counts FreeDrawingTime from it and a new day's count from its date).
        public DateTime GachaFreeNormalTime, GachaFreePremiumTime;
        public int TotalRange, WgpPoints;
        // Best WGP lap time and plays by WGP row id.
        public readonly Dictionary<int, int> WgpBest = new Dictionary<int, int>(), WgpPlays = new Dictionary<int, int>();
        // WGP places by car class (eCarRankType): the races ranked 1st and 2nd on the day's ranking, and the best ranking.
        public readonly int[,] WgpPlaces = new int[4, 3];
        public readonly List<ShopSlot> BpShop = new List<ShopSlot>(), AfterShop = new List<ShopSlot>();
        public DateTime AttendanceDay;
    }

    /// <summary>One car the user owns: its joint id, the step of each part kind with the parts installed, the upgrade, paint and decals.</summary>
    public sealed class Car
    {
        public int Id, Operation, Control, Tire, Upgrade, DecalSlot, UseQty;
        public int[] OperationStep = new int[4], ControlStep = new int[4], TireStep = new int[4];
        public int[][] Paint = { new int[4], new int[4], new int[4] };
        public readonly List<int> DecalBuy = new List<int>();
    }

    /// <summary>An energy kind (battery, ticket, token): the count, recharged one a period up to the table's max since Since.</summary>
    public sealed class Energy
    {
        public int Count;
        public DateTime Since = DateTime.Now;
    }

    /// <summary>A slot of the BP shop or the after market: an item sold for a price.</summary>
    public sealed class ShopSlot
    {
        public int Id, ItemId, Qty, Price;
        public eCostType PriceType;
        public bool Sold;
    }

    public sealed class Mail
    {
        public int Index;
        public int Type;
        public string Title = "", Msg = "";
        public eRewardType ItemType;
        public int ItemId, Qty;
        public DateTime Date;
    }

    public static class Accounts
    {
        /// <summary>Lock this while reading or changing any account.</summary>
        public static readonly object Sync = new object();
        static readonly Dictionary<long, Account> s_ByUid = new Dictionary<long, Account>();
        static long s_NextUid = 1000;

        public static Account Create()
        {
            lock (Sync)
            {
                Account a = new Account { Uid = ++s_NextUid };
                s_ByUid[a.Uid] = a;
                return a;
            }
        }
        public static Account Find(long uid) { lock (Sync) { Account a; return s_ByUid.TryGetValue(uid, out a) ? a : null; } }
        public static Account FindByNick(string nick) { lock (Sync) { return s_ByUid.Values.FirstOrDefault(a => a.Nick == nick); } }
        public static List<Account> All() { lock (Sync) { return s_ByUid.Values.ToList(); } }
        public static Account FindByToken(string token) { lock (Sync) { return string.IsNullOrEmpty(token) ? null : s_ByUid.Values.FirstOrDefault(a => a.Token == token); } }
        public static Account FindByLogin(string pid, string id) { lock (Sync) { return s_ByUid.Values.FirstOrDefault(a => a.Pid == pid && a.LoginId == id); } }
    }
}
