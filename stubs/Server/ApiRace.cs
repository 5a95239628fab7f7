// Stand-in for the game's HTTP server: races (/race/*, limit tickets), WGP, ranks, multiplay containers, missions and the RC book, from the game tables.
using System;
using System.Collections.Generic;
using System.Linq;
using Boomlagoon.JSON;
using MyData.Data;
using static Revolt3.NetworkManager;

namespace Revolt3.Server
{
    public static class ApiRace
    {
        // The race rooms handed out (uLimit_Main keeps the number).
        static int s_Rooms = 0;

        public static void Register()
        {
            HttpServer.Route("/race/race_start", RaceStart);
            HttpServer.Route("/race/race_end", RaceEnd);
            HttpServer.Route("/race/muilt_end", MultiEnd);
            HttpServer.Route("/race/wgp_info", WgpInfo);
            HttpServer.Route("/race/wgp_start", WgpStart);
            HttpServer.Route("/race/wgp_end", WgpEnd);
            HttpServer.Route("/shop/ChoiceRndItem", ChoiceRndItem);
            HttpServer.Route("/shop/buy_limit_ticket", BuyLimitTicket);
            HttpServer.Route("/rank/my_rank", MyRank);
            HttpServer.Route("/rank/list", RankList);
            HttpServer.Route("/multi/join", (a, q, r) => HttpResult.OK);
            HttpServer.Route("/multi/info", MultiInfo);
            HttpServer.Route("/multi/friendrace_invitation_list", (a, q, r) => { r.Add("invitation", new JSONArray()); return HttpResult.OK; });
            HttpServer.Route("/multi/container_list", ContainerList);
            HttpServer.Route("/multi/container_open", ContainerOpen);
            HttpServer.Route("/multi/container_reward", ContainerReward);
            HttpServer.Route("/mission/daily_mission", DailyMission);
            HttpServer.Route("/mission/daily_mission_reward", DailyReward);
            HttpServer.Route("/collection/get", CollectionGet);
            HttpServer.Route("/collection/reward", CollectionReward);
        }

        static Dictionary<string, int> Stage(Account a, int stageId)
        {
            Dictionary<string, int> s;
            if (!a.Stages.TryGetValue(stageId, out s))
            {
                s = a.Stages[stageId] = new Dictionary<string, int> { { "stageid", stageId }, { "sucess", 0 }, { "play_count", 0 }, { "buy_count", 0 } };
            }
            return s;
        }

        static JSONObject StageJson(Dictionary<string, int> s)
        {
            JSONObject o = new JSONObject();
            foreach (KeyValuePair<string, int> v in s)
            {
                o.Add(v.Key, v.Value);
            }
            o.Add("update_date", DateTime.Now.ToString(ApiState.DateFormat));
            o.Add("buy_date", DateTime.Now.ToString(ApiState.DateFormat));
            return o;
        }

        public static JSONArray Stages(Account a)
        {
            JSONArray arr = new JSONArray();
            foreach (Dictionary<string, int> s in a.Stages.Values)
            {
                arr.Add(StageJson(s));
            }
            return arr;
        }

        // A limit stage (of a RV3_LimitGroupTable group) has a number of tries a day; each mode runs on its RV3_ModeTable energy.
        static bool IsLimit(RV3_CampaignModeTable stage)
        {
            return stage != null && stage.GroupNum > 0 && DataManager.GetRV3_LimitGroupTable(stage.GroupNum) != null;
        }

        static eTicketType ModeEnergy(eModeType mode)
        {
            RV3_ModeTable table = DataManager.GetRV3_ModeTable((int)mode);
            return table == null ? eTicketType.Battery : table.ERType;
        }

        static HttpResult TooLittle(eTicketType type)
        {
            return type == eTicketType.Battery ? HttpResult.ERR_NOT_ENOUGH_BATTERY : type == eTicketType.Token ? HttpResult.ERR_NOT_ENOUGH_TOKEN : HttpResult.ERR_NOT_ENOUGH_TICKET;
        }

        // the game counts VIP from level 1 (UserData.Info.ApplyVIPLevel)
        static RV3_VIPTable Vip(Account a)
        {
            return DataManager.GetRV3_VIPTable(Math.Max(1, a.VipLevel));
        }

        // {stageId, batCount, ticketCount, tokenCount}: the stage's EnterBattery of the energy, from EnterLevel on.
        static HttpResult RaceStart(Account a, JSONObject q, JSONObject r)
        {
            int stageId = ApiState.Int(q, "stageId");
            RV3_CampaignModeTable stage = DataManager.GetRV3_CampaignModeTable(stageId);
            if (stage == null)
            {
                return HttpResult.ERR_RESOURCE_CampaignModeTable;
            }
            if (a.Level < stage.EnterLevel)
            {
                return HttpResult.ERR_NOT_ENTER_CAMPAING_LEVEL;
            }
            bool limit = IsLimit(stage);
            Dictionary<string, int> record = Stage(a, stageId);
            RV3_VIPTable vip = Vip(a);
            if (limit && vip != null && record["play_count"] >= vip.VIPLimitRetryCount)
            {
                return HttpResult.ERR_NOT_ENOUGH_LIMIT_RETRY_COUNT;
            }
            eTicketType type = ModeEnergy(limit ? eModeType.LimitRace : (eModeType)0);
            Energy energy = ApiState.Charge(a, type);
            if (energy.Count < stage.EnterBattery)
            {
                return TooLittle(type);
            }
            energy.Count -= stage.EnterBattery;
            record["play_count"]++;
            r.Add("userdata", ApiState.UserData(a));
            r.Add("battery", ApiState.Batteries(a));
            r.Add("room_key", ++s_Rooms);
            r.Add("singlestage", StageJson(record));
            return HttpResult.OK;
        }

        // {stageId, laptime, rank, mission, haveBox, distance, param[{id, count}]}: a cleared stage gives its first-clear items once, then its retry items,
        // and exp: the energy the stage took (EnterBattery), the game data's one measure of a race (levels up by RV3_UserLevelUpTable).
        static HttpResult RaceEnd(Account a, JSONObject q, JSONObject r)
        {
            int stageId = ApiState.Int(q, "stageId"), laptime = ApiState.Int(q, "laptime");
            RV3_CampaignModeTable stage = DataManager.GetRV3_CampaignModeTable(stageId);
            if (stage == null)
            {
                return HttpResult.ERR_RESOURCE_CampaignModeTable;
            }
            Dictionary<string, int> record = Stage(a, stageId);
            // the game decides the clear itself (CampaignMgr.SendCampaignRaceEnd: false on a retire) and sends it as mission
            bool cleared = q.GetBoolean("mission");
            bool first = cleared && record["sucess"] == 0;
            JSONArray reward = new JSONArray();
            if (cleared)
            {
                record["sucess"]++;
                ApiState.AddExp(a, stage.EnterBattery);
                int[] items = first ? new[] { stage.ClearRewardFirstIcon1, stage.ClearRewardFirstIcon2, stage.ClearRewardFirstIcon3 }
                                    : new[] { stage.ClearRewardRetryIcon1, stage.ClearRewardRetryIcon2, stage.ClearRewardRetryIcon3 };
                foreach (int item in items.Where(i => i != 0))
                {
                    ApiState.GiveMaterial(a, item, 1);
                    JSONObject o = new JSONObject();
                    o.Add("rewardtype", eResultRewardType.mainreward.ToString());
                    o.Add("key", eRewardType.Item.ToString());
                    o.Add("value", 1);
                    o.Add("id", item);
                    reward.Add(o);
                }
            }
            // The sub missions reached (param counts against StageClearSubValue1/2) are kept on the record.
            JSONArray param = q.GetArray("param");
            for (int i = 0; param != null && i < param.Length; ++i)
            {
                string sub = param[i].Obj.GetString("id");
                int count = ApiState.Int(param[i].Obj, "count");
                if ((sub == stage.StageClearSubType1.ToString() && count >= stage.StageClearSubValue1) || (sub == stage.StageClearSubType2.ToString() && count >= stage.StageClearSubValue2))
                {
                    record[sub] = 1;
                }
            }
            if (cleared && IsLimit(stage))
            {
                r.Add("rndbox", Lottery(a, stage));
            }
            int oldBest;
            record.TryGetValue("best_time", out oldBest);
            if (cleared && laptime > 0 && (oldBest == 0 || laptime < oldBest))
            {
                record["best_time"] = laptime;
            }
            int best;
            record.TryGetValue("best_time", out best);
            JSONObject bestTime = new JSONObject();
            // the race's rank, which the result shows as the player's (CampaignMgr.Result.MyRank, as without a server)
            bestTime.Add("rank", ApiState.Int(q, "rank"));
            bestTime.Add("best_time", best);
            bestTime.Add("old_best_time", oldBest);

            a.TotalRaceCp++;
            a.TotalRange += (int)q.GetNumber("distance");
            int lastStage = DataManager.GetRV3_CampaignModeTables().Where(s => s.ChapterNum == stage.ChapterNum && s.GroupNum == stage.GroupNum).Max(s => s.StageNum);
            r.Add("userdata", ApiState.UserData(a));
            r.Add("battery", ApiState.Batteries(a));
            r.Add("inventory_materials", ApiState.Materials(a));
            r.Add("singlestage", StageJson(record));
            r.Add("total_race", ApiState.TotalRace(a));
            r.Add("race_best_time", bestTime);
            r.Add("chapterclear", first && stage.StageNum == lastStage);
            r.Add("reward", reward);
            Advance(a, r);
            return HttpResult.OK;
        }

        // The lottery after a cleared limit race (the client shows its cards in limit races): the game data holds no random
        // table of its own, so the three cards are the stage's retry items in a random order. The first card comes with the
        // race; the cards left wait for /shop/ChoiceRndItem.
        static readonly Dictionary<Account, List<int>> s_Lotteries = new Dictionary<Account, List<int>>();

        static JSONObject Lottery(Account a, RV3_CampaignModeTable stage)
        {
            List<int> cards = new[] { stage.ClearRewardRetryIcon1, stage.ClearRewardRetryIcon2, stage.ClearRewardRetryIcon3 }.OrderBy(i => ApiState.Random.Next()).ToList();
            JSONObject box = new JSONObject();
            box.Add("id", stage.StageID);
            box.Add("groupNum", stage.GroupNum);
            for (int i = 0; i < cards.Count; ++i)
            {
                box.Add("RewardType" + (i + 1), eRewardType.Item.ToString());
                box.Add("RewardValue" + (i + 1), 1);
                box.Add("RewardID" + (i + 1), cards[i]);
            }
            ApiState.GiveMaterial(a, cards[0], 1);
            s_Lotteries[a] = cards.Skip(1).ToList();
            return box;
        }

        // {id, idx, first}: one more card of the last lottery, for SecondLotteryCost gems (first) or ThirdLotteryCost.
        static HttpResult ChoiceRndItem(Account a, JSONObject q, JSONObject r)
        {
            List<int> cards;
            if (!s_Lotteries.TryGetValue(a, out cards) || cards.Count == 0)
            {
                return HttpResult.ERR_RESOURCE_RandomTable;
            }
            HttpResult result = ApiState.Pay(a, eCostType.Gem, ApiUser.Weight(q.GetBoolean("first") ? 17 : 19));
            if (result != HttpResult.OK)
            {
                return result;
            }
            ApiState.GiveMaterial(a, cards[0], 1);
            JSONObject item = new JSONObject();
            item.Add("RewardType", eRewardType.Item.ToString());
            item.Add("RewardID", cards[0]);
            item.Add("RewardValue", 1);
            cards.RemoveAt(0);
            r.Add("change_money", ApiState.ChangeMoney(a));
            r.Add("inventory_materials", ApiState.Materials(a));
            r.Add("rnditem", item);
            return HttpResult.OK;
        }

        // {key, seasonId, seasonNum, distance, laptime}: a multiplay race's distance.
        static HttpResult MultiEnd(Account a, JSONObject q, JSONObject r)
        {
            a.TotalRange += (int)q.GetNumber("distance");
            Advance(a, r);
            return HttpResult.OK;
        }

        // {stageId}: a limit stage's tries again, for LimitRecharge gems, VIPLimitRechargeCount times.
        static HttpResult BuyLimitTicket(Account a, JSONObject q, JSONObject r)
        {
            int stageId = ApiState.Int(q, "stageId");
            if (!IsLimit(DataManager.GetRV3_CampaignModeTable(stageId)))
            {
                return HttpResult.ERR_RESOURCE_MODE_TYPE_NOT_LIMIT;
            }
            Dictionary<string, int> record = Stage(a, stageId);
            RV3_VIPTable vip = Vip(a);
            if (vip == null || record["buy_count"] >= vip.VIPLimitRechargeCount)
            {
                return HttpResult.ERR_NOT_FULL_LIMIT_BUY;
            }
            HttpResult result = ApiState.Pay(a, eCostType.Gem, ApiUser.Weight(11));
            if (result != HttpResult.OK)
            {
                return result;
            }
            record["buy_count"]++;
            record["play_count"] = 0;
            r.Add("change_money", ApiState.ChangeMoney(a));
            r.Add("battery", ApiState.Batteries(a));
            r.Add("singlestage", StageJson(record));
            return HttpResult.OK;
        }

        // The WGP row of the day for a car rank (the rows of the rank in turn).
        static RV3_WGPTable WgpRow(string type)
        {
            eCarRankType rank;
            RV3_WGPTable[] rows = DataManager.GetRV3_WGPTables();
            if (Enum.TryParse(type, out rank))
            {
                rows = rows.Where(w => w.RankType == rank).ToArray();
            }
            return rows.Length == 0 ? null : rows[DateTime.Today.DayOfYear % rows.Length];
        }

        static int WgpRank(Account a, int id)
        {
            int best;
            if (!a.WgpBest.TryGetValue(id, out best))
            {
                return 0;
            }
            return 1 + Accounts.All().Count(o => o != a && o.WgpBest.ContainsKey(id) && o.WgpBest[id] < best);
        }

        static void Gpmode(Account a, RV3_WGPTable row, JSONObject r)
        {
            int best, plays;
            a.WgpBest.TryGetValue(row.ID, out best);
            a.WgpPlays.TryGetValue(row.ID, out plays);
            JSONObject o = new JSONObject();
            o.Add("today_rank", WgpRank(a, row.ID));
            o.Add("besttime", best);
            o.Add("seasonRank", 1 + Accounts.All().Count(x => x.WgpPoints > a.WgpPoints));
            o.Add("seasonPoint", a.WgpPoints);
            o.Add("id", row.ID);
            o.Add("trackID", row.TrackID);
            o.Add("lab", row.Lab);
            o.Add("maxTime", row.MaxTime);
            o.Add("aICarGroupID", row.AICarGroupID);
            o.Add("playCount", plays);
            r.Add("gpmode", o);
            r.Add("key", a.RaceKey);
        }

        static HttpResult WgpInfo(Account a, JSONObject q, JSONObject r)
        {
            RV3_WGPTable row = WgpRow(q.GetString("type"));
            if (row == null)
            {
                return HttpResult.ERR_RESOURCE_MODE;
            }
            a.RaceKey = Guid.NewGuid().ToString("N");
            Gpmode(a, row, r);
            return HttpResult.OK;
        }

        // {id, ticketCount, key}: a WGP race takes one of the WGP mode's energy.
        static HttpResult WgpStart(Account a, JSONObject q, JSONObject r)
        {
            if (DataManager.GetRV3_WGPTable(ApiState.Int(q, "id")) == null || q.GetString("key") != a.RaceKey)
            {
                return HttpResult.ERR_URL_PARAM;
            }
            eTicketType type = ModeEnergy(eModeType.WGP);
            Energy ticket = ApiState.Charge(a, type);
            if (ticket.Count < 1)
            {
                return TooLittle(type);
            }
            ticket.Count--;
            r.Add("userdata", ApiState.UserData(a));
            r.Add("battery", ApiState.Batteries(a));
            return HttpResult.OK;
        }

        // {id, distance, laptime, key, selectCar}: the best time, the WGP points per race (GlobalWeight_INT 15) and the day's ranking.
        static HttpResult WgpEnd(Account a, JSONObject q, JSONObject r)
        {
            int id = ApiState.Int(q, "id"), laptime = ApiState.Int(q, "laptime");
            RV3_WGPTable row = DataManager.GetRV3_WGPTable(id);
            if (row == null || q.GetString("key") != a.RaceKey)
            {
                return HttpResult.ERR_URL_PARAM;
            }
            int best;
            if (laptime > 0 && (!a.WgpBest.TryGetValue(id, out best) || laptime < best))
            {
                a.WgpBest[id] = laptime;
            }
            int plays;
            a.WgpPlays.TryGetValue(id, out plays);
            a.WgpPlays[id] = plays + 1;
            int place = WgpRank(a, id), c = (int)row.RankType;
            if (place == 1 || place == 2)
            {
                a.WgpPlaces[c, place - 1]++;
            }
            if (place > 0 && (a.WgpPlaces[c, 2] == 0 || place < a.WgpPlaces[c, 2]))
            {
                a.WgpPlaces[c, 2] = place;
            }
            a.WgpPoints += ApiUser.Weight(15);
            a.TotalRaceDp++;
            a.TotalRange += (int)q.GetNumber("distance");
            Gpmode(a, row, r);
            JSONArray list = new JSONArray();
            foreach (Account o in Accounts.All().Where(x => x.WgpBest.ContainsKey(id)).OrderBy(x => x.WgpBest[id]))
            {
                JSONObject p = new JSONObject();
                p.Add("rank", WgpRank(o, id));
                p.Add("pic_url", o.PicUrl);
                p.Add("uuid", o.Uid);
                p.Add("nickname", o.Nick);
                p.Add("country", o.Country);
                p.Add("laptime", o.WgpBest[id]);
                p.Add("level", o.Level);
                list.Add(p);
            }
            r.Add("playrank", list);
            Advance(a, r);
            return HttpResult.OK;
        }

        static HttpResult MyRank(Account a, JSONObject q, JSONObject r)
        {
            r.Add("rank", 1 + Accounts.All().Count(x => x.WgpPoints > a.WgpPoints));
            r.Add("point", a.WgpPoints);
            return HttpResult.OK;
        }

        // {type: 1 today / 2 season (eRANK_TYPE), kind: the class, eTAB_TYPE (the tab index: 0 D, 1 C, 2 B), top100}: today the users by the
        // class's best WGP time of the day (ms), the season by WGP points.
        static HttpResult RankList(Account a, JSONObject q, JSONObject r)
        {
            RV3_WGPTable row = WgpRow(((eCarRankType)(ApiState.Int(q, "kind") + 1)).ToString());
            bool today = ApiState.Int(q, "type") == 1;
            IEnumerable<Account> users = today ? Accounts.All().Where(x => row != null && x.WgpBest.ContainsKey(row.ID)).OrderBy(x => x.WgpBest[row.ID])
                                               : Accounts.All().OrderByDescending(x => x.WgpPoints);
            JSONArray list = new JSONArray();
            int rank = 0;
            foreach (Account o in users.Take(100))
            {
                JSONObject p = new JSONObject();
                p.Add("uuid", o.Uid);
                p.Add("rank", ++rank);
                p.Add("pic_url", o.PicUrl);
                p.Add("nickname", o.Nick);
                p.Add("country", o.Country);
                p.Add("level", o.Level);
                p.Add("score", today ? o.WgpBest[row.ID] : o.WgpPoints);
                p.Add("carId", o.SelectCar);
                p.Add("race_count", o.TotalRaceDp);
                list.Add(p);
            }
            r.Add("wgp_rank", list);
            return HttpResult.OK;
        }

        static HttpResult MultiInfo(Account a, JSONObject q, JSONObject r)
        {
            r.Add("userdata", ApiState.UserData(a));
            return HttpResult.OK;
        }

        static int ContainerSeconds(Account a, int index)
        {
            RV3_MultiPlayContainerTable table = DataManager.GetRV3_MultiPlayContainerTable(index + 1);
            if (a.ContainerOpen[index] == DateTime.MinValue || table == null)
            {
                return table == null ? 0 : table.ReqTime * 60;
            }
            return Math.Max(0, (int)(a.ContainerOpen[index].AddMinutes(table.ReqTime) - DateTime.Now).TotalSeconds);
        }

        static HttpResult ContainerList(Account a, JSONObject q, JSONObject r)
        {
            JSONArray list = new JSONArray();
            for (int i = 0; i < a.Containers.Length; ++i)
            {
                JSONObject o = new JSONObject();
                o.Add("containerLevel", i + 1);
                o.Add("quantity", a.Containers[i]);
                o.Add("openReqtime", ContainerSeconds(a, i));
                o.Add("isOpen", a.ContainerOpen[i] != DateTime.MinValue);
                list.Add(o);
            }
            r.Add("container", list);
            return HttpResult.OK;
        }

        // {containerLevel}: starts opening one container of the level (ReqTime minutes).
        static HttpResult ContainerOpen(Account a, JSONObject q, JSONObject r)
        {
            int level = ApiState.Int(q, "containerLevel");
            if (level < 1 || level > a.Containers.Length || a.Containers[level - 1] < 1 || a.ContainerOpen[level - 1] != DateTime.MinValue)
            {
                return HttpResult.ERR_NOT_SERVER_STATUS;
            }
            a.ContainerOpen[level - 1] = DateTime.Now;
            r.Add("containerLevel", level);
            r.Add("quantity", a.Containers[level - 1]);
            r.Add("openReqtime", ContainerSeconds(a, level - 1));
            return HttpResult.OK;
        }

        // {containerID: level}: an opened container's drops (RandomDrop1..5 by their rates); before its time, ContainerTimePrice gems.
        static HttpResult ContainerReward(Account a, JSONObject q, JSONObject r)
        {
            int level = ApiState.Int(q, "containerID");
            RV3_MultiPlayContainerTable table = DataManager.GetRV3_MultiPlayContainerTable(level);
            if (table == null || level > a.Containers.Length || a.ContainerOpen[level - 1] == DateTime.MinValue)
            {
                return HttpResult.ERR_NOT_SERVER_STATUS;
            }
            if (ContainerSeconds(a, level - 1) > 0)
            {
                HttpResult result = ApiState.Pay(a, eCostType.Gem, ApiUser.Weight(3));
                if (result != HttpResult.OK)
                {
                    return result;
                }
            }
            a.Containers[level - 1]--;
            a.ContainerOpen[level - 1] = DateTime.MinValue;
            int[,] drops = { { table.RandomDrop1, table.RandomDrop1Rate }, { table.RandomDrop2, table.RandomDrop2Rate }, { table.RandomDrop3, table.RandomDrop3Rate }, { table.RandomDrop4, table.RandomDrop4Rate }, { table.RandomDrop5, table.RandomDrop5Rate } };
            JSONArray reward = new JSONArray();
            for (int i = 0; i < drops.GetLength(0); ++i)
            {
                if (drops[i, 0] != 0 && ApiState.Random.Next(100) < drops[i, 1])
                {
                    ApiState.GiveMaterial(a, drops[i, 0], 1);
                    JSONObject o = new JSONObject();
                    o.Add("itemType", eRewardType.Item.ToString());
                    o.Add("itemID", drops[i, 0]);
                    o.Add("itemQty", 1);
                    reward.Add(o);
                }
            }
            r.Add("UserGem", a.Gem);
            r.Add("UserGold", a.Gold);
            r.Add("reward", reward);
            return HttpResult.OK;
        }

        // Missions: each finished race advances the day's daily missions (RV3_DailyChallangeTable) and challenges (RV3_EventChallangeTable) by one.
        const int ChallengeKey = 100000;

        static void NewDay(Account a)
        {
            if (a.MissionDay != DateTime.Today)
            {
                a.MissionDay = DateTime.Today;
                a.Missions.Clear();
                a.MissionsRewarded.Clear();
            }
        }

        static IEnumerable<KeyValuePair<int, int>> MissionRows()
        {
            foreach (RV3_DailyChallangeTable d in DataManager.GetRV3_DailyChallangeTables())
            {
                yield return new KeyValuePair<int, int>(d.ID, d.DCCount);
            }
            foreach (RV3_EventChallangeTable e in DataManager.GetRV3_EventChallangeTables())
            {
                yield return new KeyValuePair<int, int>(ChallengeKey + e.ID, e.ECCount);
            }
        }

        static int MissionState(Account a, int key, int count)
        {
            int qty;
            a.Missions.TryGetValue(key, out qty);
            return a.MissionsRewarded.Contains(key) ? 2 : qty >= count ? 1 : 0;
        }

        public static int DoneCount(Account a)
        {
            NewDay(a);
            return MissionRows().Count(m => m.Key < ChallengeKey && MissionState(a, m.Key, m.Value) == 1);
        }

        // A finished race: one more use of the selected car, the missions moved on; the ones just done go back as
        // daily_mission (the client's global reader).
        static void Advance(Account a, JSONObject r)
        {
            Car car;
            if (a.Cars.TryGetValue(a.SelectCar, out car))
            {
                car.UseQty++;
            }
            NewDay(a);
            JSONArray done = new JSONArray();
            foreach (KeyValuePair<int, int> m in MissionRows())
            {
                int qty;
                a.Missions.TryGetValue(m.Key, out qty);
                a.Missions[m.Key] = qty + 1;
                if (qty + 1 == m.Value)
                {
                    JSONObject o = new JSONObject();
                    o.Add("type", m.Key % ChallengeKey);
                    o.Add("reward", 1);
                    o.Add("kind", m.Key < ChallengeKey ? 0 : 1);
                    o.Add("flag", 0);
                    done.Add(o);
                }
            }
            r.Add("daily_mission", done);
        }

        static HttpResult DailyMission(Account a, JSONObject q, JSONObject r)
        {
            NewDay(a);
            JSONArray daily = new JSONArray(), challenge = new JSONArray();
            foreach (KeyValuePair<int, int> m in MissionRows())
            {
                int qty;
                a.Missions.TryGetValue(m.Key, out qty);
                JSONObject o = new JSONObject();
                o.Add("id", m.Key % ChallengeKey);
                o.Add("reward", MissionState(a, m.Key, m.Value));
                o.Add("qty", Math.Min(qty, m.Value));
                (m.Key < ChallengeKey ? daily : challenge).Add(o);
            }
            r.Add("daily_mission_list", daily);
            r.Add("daily_challange", challenge);
            return HttpResult.OK;
        }

        // {type: row id (0 all done ones), kind: 0 daily / 1 challenge}: the row's RewardType1/2.
        static HttpResult DailyReward(Account a, JSONObject q, JSONObject r)
        {
            NewDay(a);
            int id = ApiState.Int(q, "type"), kind = ApiState.Int(q, "kind");
            List<int> keys = MissionRows().Where(m => (m.Key < ChallengeKey) == (kind == 0) && (id == 0 || m.Key % ChallengeKey == id) && MissionState(a, m.Key, m.Value) == 1).Select(m => m.Key).ToList();
            if (keys.Count == 0)
            {
                return HttpResult.ERR_LOGIC_ERROR;
            }
            foreach (int key in keys)
            {
                a.MissionsRewarded.Add(key);
                if (key < ChallengeKey)
                {
                    RV3_DailyChallangeTable d = DataManager.GetRV3_DailyChallangeTable(key);
                    ApiState.Give(a, d.RewardType1, d.RewardItemID1, d.RewardCount1);
                    ApiState.Give(a, d.RewardType2, d.RewardItemID2, d.RewardCount2);
                }
                else
                {
                    RV3_EventChallangeTable e = DataManager.GetRV3_EventChallangeTable(key - ChallengeKey);
                    ApiState.Give(a, e.RewardType1, e.RewardItemID1, e.RewardCount1);
                    ApiState.Give(a, e.RewardType2, e.RewardItemID2, e.RewardCount2);
                }
            }
            r.Add("change_money", ApiState.ChangeMoney(a));
            r.Add("battery", ApiState.Batteries(a));
            JSONObject mission = new JSONObject();
            mission.Add("type", id);
            r.Add("dailly_mission", mission);
            r.Add("total_count", keys.Count);
            return HttpResult.OK;
        }

        static HttpResult CollectionGet(Account a, JSONObject q, JSONObject r)
        {
            r.Add("collection", ApiState.IdList("CollectionIdx", a.Collections));
            return HttpResult.OK;
        }

        // {collectionID}: an RC book page whose cars (CollectRC1..15, joint ids) are all owned gives its Reward item set once.
        static HttpResult CollectionReward(Account a, JSONObject q, JSONObject r)
        {
            int id = ApiState.Int(q, "collectionID");
            RV3_RCCollectTable t = DataManager.GetRV3_RCCollectTable(id);
            if (t == null || a.Collections.Contains(id))
            {
                return HttpResult.ERR_LOGIC_ERROR;
            }
            int[] cars = { t.CollectRC1, t.CollectRC2, t.CollectRC3, t.CollectRC4, t.CollectRC5, t.CollectRC6, t.CollectRC7, t.CollectRC8, t.CollectRC9, t.CollectRC10, t.CollectRC11, t.CollectRC12, t.CollectRC13, t.CollectRC14, t.CollectRC15 };
            if (cars.Any(c => c > 0 && !a.Cars.ContainsKey(c)))
            {
                return HttpResult.ERR_LOGIC_ERROR;
            }
            a.Collections.Add(id);
            RV3_ItemSET set = DataManager.GetRV3_ItemSET(t.Reward);
            JSONArray items = new JSONArray();
            if (set != null)
            {
                ApiState.GiveSet(a, set, 1);
                r.Add("Gem", set.Gem);
                r.Add("Coin", set.Coin);
                int[,] list = ApiState.SetItems(set);
                for (int i = 0; i < list.GetLength(0); ++i)
                {
                    if (list[i, 0] != 0)
                    {
                        JSONObject o = new JSONObject();
                        o.Add("itemID", list[i, 0]);
                        o.Add("itemCount", list[i, 1]);
                        items.Add(o);
                    }
                }
            }
            r.Add("items", items);
            return HttpResult.OK;
        }
    }
}
