// Stand-in for the game's HTTP server: accounts and login (/user/*, /etc/*), events and the GF365 promotion (/event/*, /gf365/*).
using System;
using System.Linq;
using Boomlagoon.JSON;
using MyData.Data;
using static Revolt3.NetworkManager;

namespace Revolt3.Server
{
    public static class ApiUser
    {
        static int s_NextGuest = 0;

        public static void Register()
        {
            HttpServer.Route("/user/guest_id", GuestId);
            HttpServer.Route("/user/create", Create);
            HttpServer.Route("/user/login", Login);
            HttpServer.Route("/user/info", Info);
            HttpServer.Route("/user/update", Update);
            HttpServer.Route("/user/register_gcm", (a, q, r) => HttpResult.OK);
            HttpServer.Route("/user/nick_change", NickChange);
            HttpServer.Route("/user/carinfo", CarInfo);
            HttpServer.Route("/etc/platform_bind", PlatformBind);
            HttpServer.Route("/etc/server_status", (a, q, r) => HttpResult.OK);
            HttpServer.Route("/event/coupon", (a, q, r) => HttpResult.ERR_NOT_COUPON);
            HttpServer.Route("/event/more_game_info", MoreGameInfo);
            HttpServer.Route("/event/more_game", MoreGame);
            HttpServer.Route("/event/adreward", AdReward);
            HttpServer.Route("/event/eventItemPush", EventItem);
            // GF365 is a promotion of another publisher's portal: no event runs here.
            HttpServer.Route("/gf365/check", (a, q, r) => HttpResult.ERR_NOT_SERVER_STATUS);
            HttpServer.Route("/gf365/login", (a, q, r) => HttpResult.ERR_NOT_SERVER_STATUS);
            HttpServer.Route("/gf365/score", (a, q, r) => HttpResult.ERR_NOT_SERVER_STATUS);
            HttpServer.Route("/gf365/payment", (a, q, r) => HttpResult.ERR_NOT_SERVER_STATUS);
        }

        public static int Weight(int id)
        {
            RV3_GlobalWeightTable_INT row = DataManager.GetRV3_GlobalWeightTable_INT(id);
            return row == null ? 0 : row.Value;
        }

        static HttpResult GuestId(Account a, JSONObject q, JSONObject r)
        {
            string id;
            do
            {
                id = "G" + DateTime.Now.ToString("yyMMddHHmmss") + (++s_NextGuest);
            }
            while (Accounts.FindByLogin(Constants.guest, id) != null);
            r.Add("guest_id", id);
            return HttpResult.OK;
        }

        static string NewToken(Account a)
        {
            a.Token = Guid.NewGuid().ToString("N");
            a.LastLogin = DateTime.Now;
            return a.Token;
        }

        // {id, pwd, pid, data{nickname, country, facebookemail}} → accesstoken.
        static HttpResult Create(Account a, JSONObject q, JSONObject r)
        {
            string pid = q.GetString("pid"), id = q.GetString("id");
            JSONObject data = q.GetObject("data") ?? new JSONObject();
            string nick = data.GetString("nickname");
            if (Accounts.FindByLogin(pid, id) != null)
            {
                return pid == Constants.facebook ? HttpResult.ERR_ALREADY_FACEBOOK_USER : HttpResult.ERR_ALREADY_DORSAREN_USER;
            }
            if (pid != Constants.guest && Accounts.FindByNick(nick) != null)
            {
                return HttpResult.ERR_ALREADY_NICKNAME;
            }
            a = Accounts.Create();
            a.Pid = pid;
            a.LoginId = id;
            a.Pwd = q.GetString("pwd");
            a.Nick = nick;
            a.Country = data.GetString("country");
            ApiState.Start(a);
            if (pid != Constants.guest)
            {
                a.Gem += Weight(1);   // AccountCreateBonus, shown on the SNS login popup
            }
            r.Add("accesstoken", NewToken(a));
            return HttpResult.OK;
        }

        // {id, pid, pwd, device} → accesstoken, pid, the first account's kind and id; an unknown account is NEW_USER.
        static HttpResult Login(Account a, JSONObject q, JSONObject r)
        {
            string pid = q.GetString("pid");
            a = Accounts.FindByLogin(pid, q.GetString("id"));
            if (a == null)
            {
                return HttpResult.NEW_USER;
            }
            if (pid == Constants.dorsaren && a.Pwd != q.GetString("pwd"))
            {
                return HttpResult.ERR_PASSWORD_FAIL;
            }
            r.Add("accesstoken", NewToken(a));
            r.Add("pid", a.Pid);
            r.Add("shard_num", 0);
            r.Add(Constants.firstaccount, a.Pid);
            r.Add(a.Pid, a.LoginId);
            return HttpResult.OK;
        }

        // {ver, pic_url} → the whole user info UserData.LoadFromJson reads.
        static HttpResult Info(Account a, JSONObject q, JSONObject r)
        {
            if (q.ContainsKey("pic_url"))
            {
                a.PicUrl = q.GetString("pic_url");
            }
            Attend(a, r);
            r.Add("userdata", ApiState.UserData(a));
            r.Add("battery", ApiState.Batteries(a));
            r.Add("inventory_materials", ApiState.Materials(a));
            r.Add("inventory_cars_parts", ApiState.Cars(a.Cars.Values));
            r.Add("singlestage", ApiRace.Stages(a));
            r.Add("free_gacha", ApiGarage.FreeGacha(a));
            r.Add("ad", Ads(a));
            r.Add("dailyreward", ApiRace.DoneCount(a));
            r.Add("total_race", ApiState.TotalRace(a));
            return HttpResult.OK;
        }

        // The first info of a day moves the attendance one row on and gives its reward.
        static void Attend(Account a, JSONObject r)
        {
            RV3_AttendanceTable[] rows = DataManager.GetRV3_AttendanceTables();
            if (a.AttendanceDay == DateTime.Today || rows.Length == 0)
            {
                return;
            }
            a.AttendanceDay = DateTime.Today;
            AttendEvents(a, r);
            RV3_AttendanceTable row = rows[a.Attendance % rows.Length];
            a.Attendance++;
            int value = row.RewardValue * (row.VIPDoubleLevel > 0 && a.VipLevel >= row.VIPDoubleLevel ? 2 : 1);
            ApiState.Give(a, row.RewardType == eAttendanceRewardType.Gem ? eRewardType.Gem : eRewardType.Coin, 0, value);
            JSONObject o = new JSONObject();
            o.Add("key", row.ID.ToString());
            o.Add("rewordType", row.RewardType.ToString());
            o.Add("rewardIndex", row.RewardIndex);
            o.Add("rewardValue", value);
            r.Add("attendance", o);
        }

        // Each running event (RV3_Eventschedule between its dates) counts the day and gives its RV3_EventAttendance row
        // (StartAttendaceID on), until its last row: {eventID, attendance: days attended}.
        static void AttendEvents(Account a, JSONObject r)
        {
            JSONArray list = new JSONArray();
            foreach (RV3_Eventschedule e in DataManager.GetRV3_Eventschedules())
            {
                DateTime start, end;
                int days;
                a.EventAttendance.TryGetValue(e.ID, out days);
                if (!DateTime.TryParse(e.StartDate, out start) || !DateTime.TryParse(e.EndDate, out end) || DateTime.Now < start || DateTime.Now > end
                    || e.StartAttendaceID + days > e.EndAttendaceID)
                {
                    continue;
                }
                a.EventAttendance[e.ID] = ++days;
                RV3_EventAttendance row = DataManager.GetRV3_EventAttendance(e.StartAttendaceID + days - 1);
                if (row != null)
                {
                    ApiState.Give(a, row.RewardType, row.RewardID, row.RewardCount);
                }
                JSONObject o = new JSONObject();
                o.Add("eventID", e.ID);
                o.Add("attendance", days);
                list.Add(o);
            }
            r.Add("event_attendance", list);
        }

        // Free ad rewards taken (UserData.FromJsonObjectFreeAds; the client shows FreeCoinAD_Max / FreeGemAD_Max less these).
        static JSONObject Ads(Account a)
        {
            JSONObject o = new JSONObject();
            o.Add("ad_coin_reward_count", a.AdsCoin);
            o.Add("ad_gem_reward_count", a.AdsGem);
            o.Add("ad_coin_reward_date", DateTime.Today.AddDays(1).ToString(ApiState.DateFormat));
            o.Add("ad_gem_reward_date", DateTime.Today.AddDays(1).ToString(ApiState.DateFormat));
            return o;
        }

        static HttpResult AdReward(Account a, JSONObject q, JSONObject r)
        {
            bool gem = q.GetString("type").IndexOf("Gem", StringComparison.OrdinalIgnoreCase) >= 0;
            if (gem ? a.AdsGem >= Weight(9) : a.AdsCoin >= Weight(7))
            {
                return HttpResult.ERR_NOT_AD_REWARD;
            }
            if (gem)
            {
                a.AdsGem++;
                ApiState.Give(a, eRewardType.Gem, 0, Weight(10));
            }
            else
            {
                a.AdsCoin++;
                ApiState.Give(a, eRewardType.Coin, 0, Weight(8));
            }
            r.Add("change_money", ApiState.ChangeMoney(a));
            r.Add("ad", Ads(a));
            return HttpResult.OK;
        }

        // {gem, ver, vip_level, vip_exp}: the client's own save of these values.
        static HttpResult Update(Account a, JSONObject q, JSONObject r)
        {
            a.Gem = ApiState.Int(q, "gem");
            a.Ver = ApiState.Int(q, "ver");
            a.VipLevel = ApiState.Int(q, "vip_level");
            a.VipExp = ApiState.Int(q, "vip_exp");
            r.Add("change_money", ApiState.ChangeMoney(a));
            return HttpResult.OK;
        }

        static HttpResult NickChange(Account a, JSONObject q, JSONObject r)
        {
            string nick = q.GetString("nickname");
            if (nick.Length == 0)
            {
                return HttpResult.ERR_URL_PARAM;
            }
            Account other = Accounts.FindByNick(nick);
            if (other != null && other != a)
            {
                return HttpResult.ERR_ALREADY_NICKNAME;
            }
            a.Nick = nick;
            r.Add("nickanem", nick);
            return HttpResult.OK;
        }

        // {token}: another user's cars.
        static HttpResult CarInfo(Account a, JSONObject q, JSONObject r)
        {
            Account other = Accounts.FindByToken(q.GetString("token")) ?? ApiSocial.ByFriendToken(q.GetString("token"));
            if (other == null)
            {
                return HttpResult.ERR_USER_NOT_FOUND;
            }
            r.Add("inventory_cars_parts", ApiState.Cars(other.Cars.Values));
            return HttpResult.OK;
        }

        // {pid, id, isnew, pwd, data{nickname, country}}: links a guest account to a dorsaren or facebook login.
        static HttpResult PlatformBind(Account a, JSONObject q, JSONObject r)
        {
            string pid = q.GetString("pid"), id = q.GetString("id");
            Account other = Accounts.FindByLogin(pid, id);
            if (other != null && other != a)
            {
                return pid == Constants.facebook ? HttpResult.ERR_ALREADY_FACEBOOK_USER : HttpResult.ERR_ALREADY_DORSAREN_USER;
            }
            JSONObject data = q.GetObject("data") ?? new JSONObject();
            string nick = data.GetString("nickname");
            if (nick.Length > 0)
            {
                Account byNick = Accounts.FindByNick(nick);
                if (byNick != null && byNick != a)
                {
                    return HttpResult.ERR_ALREADY_NICKNAME;
                }
                a.Nick = nick;
            }
            if (data.GetString("country").Length > 0)
            {
                a.Country = data.GetString("country");
            }
            bool first = a.Pid == Constants.guest;
            a.Pid = pid;
            a.LoginId = id;
            a.Pwd = q.GetString("pwd");
            if (first)
            {
                a.Gem += Weight(1);
            }
            JSONObject account = new JSONObject();
            account.Add("pid", a.Pid);
            account.Add("id", a.LoginId);
            account.Add("country", a.Country);
            account.Add("nickname", a.Nick);
            account.Add("pwd", a.Pwd);
            r.Add("account", account);
            r.Add("change_money", ApiState.ChangeMoney(a));
            return HttpResult.OK;
        }

        // More games: each game's reward once (RV3_ADTable.RewardGem).
        static HttpResult MoreGameInfo(Account a, JSONObject q, JSONObject r)
        {
            r.Add("more_list", ApiState.IdList("more_id", a.MoreGames));
            return HttpResult.OK;
        }

        static HttpResult MoreGame(Account a, JSONObject q, JSONObject r)
        {
            int id = ApiState.Int(q, "moreID");
            RV3_ADTable ad = DataManager.GetRV3_ADTable(id);
            if (ad == null || a.MoreGames.Contains(id))
            {
                return HttpResult.ERR_NOT_AD_REWARD;
            }
            a.MoreGames.Add(id);
            ApiState.Give(a, eRewardType.Gem, 0, ad.RewardGem);
            r.Add("change_money", ApiState.ChangeMoney(a));
            return HttpResult.OK;
        }

        // {token, type, itemId, qty}: an ad network's reward campaign item (eVPEventItem names).
        static HttpResult EventItem(Account a, JSONObject q, JSONObject r)
        {
            string type = q.GetString("type");
            int qty = ApiState.Int(q, "qty");
            eRewardType reward;
            if (Enum.TryParse(type, true, out reward))
            {
                ApiState.Give(a, reward, ApiState.Int(q, "itemId"), qty);
            }
            else
            {
                ApiState.GiveMaterial(a, ApiState.Int(q, "itemId"), qty);
            }
            return HttpResult.OK;
        }
    }
}
