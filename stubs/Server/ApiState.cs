// Stand-in for the game's HTTP server: an account's state as the replies carry it, and the costs and rewards the game tables give.
using System;
using System.Collections.Generic;
using System.Linq;
using Boomlagoon.JSON;
using MyData.Data;
using static Revolt3.NetworkManager;

namespace Revolt3.Server
{
    public static class ApiState
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        public static readonly Random Random = new Random();

        /// <summary>A new account as the tables start it: the first car joint (the client's FirstCarSetting), every energy at its max, the level-1 reward.</summary>
        public static void Start(Account a)
        {
            RV3_CarJointTable[] joints = DataManager.GetRV3_CarJointTables();
            if (joints.Length > 0)
            {
                AddCar(a, joints[0]);
                a.SelectCar = joints[0].ID;
            }
            foreach (RV3_EnterResourceTable e in DataManager.GetRV3_EnterResourceTables())
            {
                a.Energies[e.ERType] = new Energy { Count = e.ERMaxCount };
            }
            RV3_UserLevelUpTable first = DataManager.GetRV3_UserLevelUpTables().FirstOrDefault(l => l.Level == 1);
            if (first != null)
            {
                Give(a, first.RewardType, 0, first.RewardValue);
            }
        }

        public static Car AddCar(Account a, RV3_CarJointTable joint)
        {
            Car car = new Car { Id = joint.ID, Operation = joint.OperationStepID, Control = joint.ControlStepID, Tire = joint.TireStepID, Upgrade = joint.UpgradeLV };
            a.Cars[car.Id] = car;
            return car;
        }

        /// <summary>The energy of a kind after its recharge: one recharge per ERRechargeTime minutes up to ERMaxCount.</summary>
        public static Energy Charge(Account a, eTicketType type)
        {
            Energy e;
            if (!a.Energies.TryGetValue(type, out e))
            {
                e = a.Energies[type] = new Energy();
            }
            RV3_EnterResourceTable table = DataManager.GetRV3_EnterResourceTable(type);
            if (table == null || table.ERRechargeTime <= 0 || e.Count >= table.ERMaxCount)
            {
                e.Since = DateTime.Now;
                return e;
            }
            int steps = (int)((DateTime.Now - e.Since).TotalMinutes / table.ERRechargeTime);
            e.Count = Math.Min(table.ERMaxCount, e.Count + steps * Math.Max(1, table.ERRechargeCount));
            e.Since = e.Since.AddMinutes(steps * table.ERRechargeTime);
            return e;
        }

        public static JSONArray Batteries(Account a)
        {
            JSONArray arr = new JSONArray();
            foreach (eTicketType type in a.Energies.Keys.ToList())
            {
                Energy e = Charge(a, type);
                JSONObject o = new JSONObject();
                o.Add("key", type.ToString());
                o.Add("count", e.Count);
                o.Add("remain_time", (int)(DateTime.Now - e.Since).TotalSeconds);
                arr.Add(o);
            }
            return arr;
        }

        public static JSONObject UserData(Account a)
        {
            JSONObject u = new JSONObject();
            u.Add("uuid", a.Uid);
            u.Add("gold", a.Gold);
            u.Add("gem", a.Gem);
            u.Add("bp", a.Bp);
            u.Add("vip_level", a.VipLevel);
            u.Add("vip_exp", a.VipExp);
            u.Add("selectCar", a.SelectCar);
            u.Add("ver", a.Ver);
            u.Add("username", a.Nick);
            u.Add("country", a.Country);
            u.Add("level", a.Level);
            u.Add("exp", a.Exp);
            u.Add("pic_url", a.PicUrl);
            u.Add("total_race_limit", a.TotalRaceLimit);
            u.Add("total_race_cp", a.TotalRaceCp);
            u.Add("total_race_dp", a.TotalRaceDp);
            u.Add("total_coin", a.TotalCoin);
            for (eCarRankType c = eCarRankType.D; c <= eCarRankType.B; ++c)
            {
                for (int i = 0; i < 3; ++i)
                {
                    u.Add(c.ToString().ToLower() + "rank_" + (i + 1), a.WgpPlaces[(int)c, i]);
                }
            }
            ProudServers.Game?.AddRecord(a.Uid, u);
            return u;
        }

        /// <summary>The race distance the profile and the RaceDistance leaderboard show (metres).</summary>
        public static JSONObject TotalRace(Account a)
        {
            JSONObject total = new JSONObject();
            total.Add("range", a.TotalRange);
            return total;
        }

        public static JSONObject ChangeMoney(Account a)
        {
            JSONObject m = new JSONObject();
            m.Add("gold", a.Gold);
            m.Add("gem", a.Gem);
            m.Add("bp", a.Bp);
            m.Add("vip_level", a.VipLevel);
            m.Add("vip_exp", a.VipExp);
            m.Add("total_coin", a.TotalCoin);
            return m;
        }

        public static JSONArray Materials(Account a)
        {
            JSONArray arr = new JSONArray();
            foreach (KeyValuePair<int, int> m in a.Materials)
            {
                JSONObject o = new JSONObject();
                o.Add("id", m.Key);
                o.Add("count", m.Value);
                arr.Add(o);
            }
            return arr;
        }

        public static JSONArray Cars(IEnumerable<Car> cars)
        {
            JSONArray arr = new JSONArray();
            foreach (Car c in cars)
            {
                JSONObject o = new JSONObject();
                o.Add("id", c.Id);
                o.Add("operation", c.Operation);
                o.Add("control", c.Control);
                o.Add("tire", c.Tire);
                o.Add("upgrade", c.Upgrade);
                o.Add("use_qty", c.UseQty);
                o.Add("decal_slot", c.DecalSlot);
                o.Add("operation_step", Ints(c.OperationStep));
                o.Add("control_step", Ints(c.ControlStep));
                o.Add("tire_step", Ints(c.TireStep));
                for (int i = 0; i < c.Paint.Length; ++i)
                {
                    o.Add("paint" + i, Ints(c.Paint[i]));
                }
                o.Add("decal_buy", Ints(c.DecalBuy));
                arr.Add(o);
            }
            return arr;
        }

        /// <summary>[{key: id}, ...], the form the replies list ids in.</summary>
        public static JSONArray IdList(string key, IEnumerable<int> ids)
        {
            JSONArray arr = new JSONArray();
            foreach (int id in ids)
            {
                JSONObject o = new JSONObject();
                o.Add(key, id);
                arr.Add(o);
            }
            return arr;
        }

        public static JSONArray Ints(IEnumerable<int> values)
        {
            JSONArray arr = new JSONArray();
            foreach (int v in values)
            {
                arr.Add(v);
            }
            return arr;
        }

        /// <summary>Adds the money, energy, inventory and cars fields every reply that changes them carries.</summary>
        public static void Money(Account a, JSONObject r)
        {
            r.Add("change_money", ChangeMoney(a));
            r.Add("battery", Batteries(a));
            r.Add("inventory_materials", Materials(a));
        }

        /// <summary>Takes a price; the game's error when the account has too little.</summary>
        public static HttpResult Pay(Account a, eCostType type, int price)
        {
            switch (type)
            {
                case eCostType.Coin:
                    if (a.Gold < price) return HttpResult.ERR_NOT_ENOUGH_GOLD;
                    a.Gold -= price;
                    break;
                case eCostType.Gem:
                    if (a.Gem < price) return HttpResult.ERR_NOT_ENOUGH_GEM;
                    a.Gem -= price;
                    break;
                case eCostType.BP:
                    if (a.Bp < price) return HttpResult.ERR_NOT_ENOUGH_BP;
                    a.Bp -= price;
                    break;
                case eCostType.Cash:
                    // Paid in the store: billing never pays here, so there is no receipt to accept.
                    return HttpResult.ERR_IN_APP_HEACK;
            }
            return HttpResult.OK;
        }

        public static HttpResult TakeMaterial(Account a, int id, int count)
        {
            int have;
            a.Materials.TryGetValue(id, out have);
            if (have < count) return HttpResult.ERR_NOT_ENOUGH_MATERIAL;
            a.Materials[id] = have - count;
            return HttpResult.OK;
        }

        /// <summary>Gives a reward of the tables' kinds; id is the item of an Item reward.</summary>
        public static void Give(Account a, eRewardType type, int id, int count)
        {
            switch (type)
            {
                case eRewardType.Coin: a.Gold += count; a.TotalCoin += count; break;
                case eRewardType.Gem: a.Gem += count; break;
                case eRewardType.BP: a.Bp += count; break;
                case eRewardType.XP: AddExp(a, count); break;
                case eRewardType.Battery: Charge(a, eTicketType.Battery).Count += count; break;
                case eRewardType.Ticket: Charge(a, eTicketType.Ticket).Count += count; break;
                case eRewardType.Token: Charge(a, eTicketType.Token).Count += count; break;
                case eRewardType.Item: GiveMaterial(a, id, count); break;
            }
        }

        public static void GiveMaterial(Account a, int id, int count)
        {
            if (id == 0 || count == 0) return;
            int have;
            a.Materials.TryGetValue(id, out have);
            a.Materials[id] = have + count;
        }

        /// <summary>The items, money and energy of an RV3_ItemSET row.</summary>
        public static void GiveSet(Account a, RV3_ItemSET set, int times)
        {
            if (set == null) return;
            Give(a, eRewardType.Gem, 0, set.Gem * times);
            Give(a, eRewardType.Coin, 0, set.Coin * times);
            Give(a, eRewardType.Battery, 0, set.Battery * times);
            Give(a, eRewardType.Ticket, 0, set.Ticket * times);
            Give(a, eRewardType.Token, 0, set.Token * times);
            int[,] items = SetItems(set);
            for (int i = 0; i < items.GetLength(0); ++i)
            {
                GiveMaterial(a, items[i, 0], items[i, 1] * times);
            }
        }

        public static int[,] SetItems(RV3_ItemSET set)
        {
            return new[,] { { set.ItemID1, set.ItemCount1 }, { set.ItemID2, set.ItemCount2 }, { set.ItemID3, set.ItemCount3 }, { set.ItemID4, set.ItemCount4 }, { set.ItemID5, set.ItemCount5 },
                             { set.ItemID6, set.ItemCount6 }, { set.ItemID7, set.ItemCount7 }, { set.ItemID8, set.ItemCount8 }, { set.ItemID9, set.ItemCount9 }, { set.ItemID10, set.ItemCount10 } };
        }

        /// <summary>Adds exp (the exp within the level, as the client counts it): each NextEXP reached moves the account a level up and gives that level's reward.</summary>
        public static void AddExp(Account a, int exp)
        {
            a.Exp += exp;
            RV3_UserLevelUpTable[] levels = DataManager.GetRV3_UserLevelUpTables();
            RV3_UserLevelUpTable row = levels.FirstOrDefault(l => l.Level == a.Level), next;
            while (row != null && row.NextEXP > 0 && a.Exp >= row.NextEXP && (next = levels.FirstOrDefault(l => l.Level == a.Level + 1)) != null)
            {
                a.Exp -= row.NextEXP;
                a.Level++;
                Give(a, next.RewardType, 0, next.RewardValue);
                row = next;
            }
        }

        public static int Int(JSONObject q, string key)
        {
            return (int)q.GetNumber(key);
        }
    }
}
