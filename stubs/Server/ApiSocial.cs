// Stand-in for the game's HTTP server: friends (/friend/*) and the mailbox (/user/message*); a friend's "token" is the account's uid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Boomlagoon.JSON;
using MyData.Data;
using static Revolt3.NetworkManager;

namespace Revolt3.Server
{
    public static class ApiSocial
    {
        public static void Register()
        {
            HttpServer.Route("/friend/list", FriendList);
            HttpServer.Route("/friend/wait", FriendWait);
            HttpServer.Route("/friend/search", FriendSearch);
            HttpServer.Route("/friend/info", FriendInfo);
            HttpServer.Route("/friend/invite", FriendInvite);
            HttpServer.Route("/friend/confirm", FriendConfirm);
            HttpServer.Route("/friend/delete", FriendDelete);
            HttpServer.Route("/friend/facebook", Facebook);
            HttpServer.Route("/user/messageCheck", MsgCheck);
            HttpServer.Route("/user/messageList", MsgList);
            HttpServer.Route("/user/messageRead", MsgRead);
            HttpServer.Route("/user/messageItemGet", MsgRead);
        }

        /// <summary>The account a friend token names: the uid the friend lists give, or an access token.</summary>
        public static Account ByFriendToken(string token)
        {
            long uid;
            return long.TryParse(token, NumberStyles.Integer, CultureInfo.InvariantCulture, out uid) ? Accounts.Find(uid) : Accounts.FindByToken(token);
        }

        static JSONObject FriendJson(Account f)
        {
            JSONObject o = new JSONObject();
            o.Add("token", f.Uid.ToString(CultureInfo.InvariantCulture));
            o.Add("id", f.Uid.ToString(CultureInfo.InvariantCulture));
            o.Add("username", f.Nick);
            o.Add("country", f.Country);
            o.Add("level", f.Level);
            o.Add("exp", f.Exp);
            o.Add("vip_level", f.VipLevel);
            o.Add("lastlogin", f.LastLogin.ToString(ApiState.DateFormat));
            o.Add("pic_url", f.PicUrl);
            int last = f.Stages.Values.Where(s => s["sucess"] > 0).Select(s => s["stageid"]).DefaultIfEmpty(0).Max();
            o.Add("laststage", last);
            return o;
        }

        static JSONArray FriendArray(IEnumerable<long> uids)
        {
            JSONArray arr = new JSONArray();
            foreach (long uid in uids)
            {
                Account f = Accounts.Find(uid);
                if (f != null)
                {
                    arr.Add(FriendJson(f));
                }
            }
            return arr;
        }

        // Friends, the requests this user sent (invite_friend) and the ones waiting for its answer (wait_invate_friend).
        static HttpResult FriendList(Account a, JSONObject q, JSONObject r)
        {
            r.Add("friend", FriendArray(a.Friends));
            r.Add("invite_friend", FriendArray(Accounts.All().Where(o => o.FriendRequests.Contains(a.Uid)).Select(o => o.Uid)));
            r.Add("wait_invate_friend", FriendArray(a.FriendRequests));
            return HttpResult.OK;
        }

        static HttpResult FriendWait(Account a, JSONObject q, JSONObject r)
        {
            r.Add("wait_invate_friend", FriendArray(a.FriendRequests));
            return HttpResult.OK;
        }

        // {type: the login kind, id}: the account with that login (or that nickname).
        static HttpResult FriendSearch(Account a, JSONObject q, JSONObject r)
        {
            string id = q.GetString("id");
            Account f = Accounts.FindByLogin(q.GetString("type"), id) ?? Accounts.FindByNick(id);
            if (f == null || f == a)
            {
                return HttpResult.ERR_USER_SEARCH_NOT_FOUND;
            }
            r.Add("invite", FriendJson(f));
            return HttpResult.OK;
        }

        static HttpResult FriendInfo(Account a, JSONObject q, JSONObject r)
        {
            Account f = ByFriendToken(q.GetString("token"));
            if (f == null)
            {
                return HttpResult.ERR_USER_NOT_FOUND;
            }
            r.Add("singlestage", ApiRace.Stages(f));
            r.Add("inventory_cars_parts", ApiState.Cars(f.Cars.Values));
            return HttpResult.OK;
        }

        /// <summary>A friend request from a to f (the chat server's InviteFriend goes the same way).</summary>
        public static HttpResult Invite(Account a, Account f)
        {
            if (f == null || f == a)
            {
                return HttpResult.ERR_USER_NOT_FOUND;
            }
            if (a.Friends.Contains(f.Uid))
            {
                return HttpResult.ERR_ALREADY_FRIEND;
            }
            if (f.FriendRequests.Contains(a.Uid))
            {
                return HttpResult.ERR_ALREADY_INVITE;
            }
            f.FriendRequests.Add(a.Uid);
            return HttpResult.OK;
        }

        /// <summary>a answers f's request: accepted, both become friends; either way the request is gone.</summary>
        public static HttpResult Confirm(Account a, Account f, bool accept)
        {
            if (f == null || !a.FriendRequests.Remove(f.Uid))
            {
                return HttpResult.ERR_USER_NOT_FOUND;
            }
            if (accept && !a.Friends.Contains(f.Uid))
            {
                a.Friends.Add(f.Uid);
                f.Friends.Add(a.Uid);
            }
            return HttpResult.OK;
        }

        static HttpResult FriendInvite(Account a, JSONObject q, JSONObject r)
        {
            return Invite(a, ByFriendToken(q.GetString("token")));
        }

        static HttpResult FriendConfirm(Account a, JSONObject q, JSONObject r)
        {
            return Confirm(a, ByFriendToken(q.GetString("target")), ApiState.Int(q, "flag") == 1);
        }

        static HttpResult FriendDelete(Account a, JSONObject q, JSONObject r)
        {
            Account f = ByFriendToken(q.GetString("target"));
            if (f == null || !a.Friends.Remove(f.Uid))
            {
                return HttpResult.ERR_USER_NOT_FOUND;
            }
            f.Friends.Remove(a.Uid);
            return HttpResult.OK;
        }

        // {facebook_uuid[]}: the players among the user's facebook friends, their facebook id as "id".
        static HttpResult Facebook(Account a, JSONObject q, JSONObject r)
        {
            JSONArray list = new JSONArray();
            JSONArray ids = q.GetArray("facebook_uuid");
            for (int i = 0; ids != null && i < ids.Length; ++i)
            {
                Account f = Accounts.FindByLogin(Constants.facebook, ids[i].Str);
                if (f != null)
                {
                    JSONObject o = FriendJson(f);
                    o.Add("id", f.LoginId);
                    list.Add(o);
                }
            }
            r.Add("facebook", list);
            return HttpResult.OK;
        }

        // The monthly goods send their gems by mail once a day while they run.
        static void Deliver(Account a)
        {
            if (a.MonthlyUntil <= DateTime.Now || a.MonthlyMailDay == DateTime.Today)
            {
                return;
            }
            a.MonthlyMailDay = DateTime.Today;
            RV3_ShopGoodsTable monthly = DataManager.GetRV3_ShopGoodsTables().FirstOrDefault(g => g.ShopType == eShopType.Monthly);
            if (monthly != null)
            {
                a.Mails.Add(new Mail { Index = a.NextMail++, Type = 0, Title = eShopType.Monthly.ToString(), ItemType = eRewardType.Gem, Qty = monthly.GoodsCount, Date = DateTime.Today.AddDays(1) });
            }
        }

        static HttpResult MsgCheck(Account a, JSONObject q, JSONObject r)
        {
            Deliver(a);
            r.Add("msgcount", a.Mails.Count);
            return HttpResult.OK;
        }

        static HttpResult MsgList(Account a, JSONObject q, JSONObject r)
        {
            Deliver(a);
            JSONArray list = new JSONArray();
            foreach (Mail m in a.Mails)
            {
                JSONObject o = new JSONObject();
                o.Add("index", m.Index);
                o.Add("type", m.Type);
                o.Add("title", m.Title);
                o.Add("msg", m.Msg);
                o.Add("item_type", m.ItemType.ToString());
                o.Add("item_Id", m.ItemId);
                o.Add("qty", m.Qty);
                o.Add("date", m.Date.ToString(ApiState.DateFormat));
                list.Add(o);
            }
            r.Add("messages", list);
            return HttpResult.OK;
        }

        // {index: a mail, 0 every one}: takes the mails' rewards.
        static HttpResult MsgRead(Account a, JSONObject q, JSONObject r)
        {
            int index = ApiState.Int(q, "index");
            List<Mail> mails = a.Mails.Where(m => index == 0 || m.Index == index).ToList();
            if (mails.Count == 0)
            {
                return HttpResult.ERR_LOGIC_ERROR;
            }
            foreach (Mail m in mails)
            {
                a.Mails.Remove(m);
                ApiState.Give(a, m.ItemType, m.ItemId, m.Qty);
            }
            ApiState.Money(a, r);
            r.Add("message_read", ApiState.IdList("index", mails.Select(m => m.Index)));
            return HttpResult.OK;
        }
    }
}
