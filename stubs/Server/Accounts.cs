// Stand-in for the game's servers: the accounts the HTTP, chat and game servers share, in memory for the run.
using System.Collections.Generic;
using System.Linq;

namespace Revolt3.Server
{
    public sealed class Account
    {
        public long Uid;
        public string Nick = "";
        public int Level = 1;
        public readonly List<long> Friends = new List<long>();
        public readonly List<long> FriendRequests = new List<long>();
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
    }
}
