// Stand-in for the game's HTTP server: the garage (/car/*, decals) and the shops (/shop/*), prices and goods from the game tables.
using System;
using System.Collections.Generic;
using System.Linq;
using Boomlagoon.JSON;
using MyData.Data;
using static Revolt3.NetworkManager;

namespace Revolt3.Server
{
    public static class ApiGarage
    {
        public static void Register()
        {
            HttpServer.Route("/car/upgrade", Upgrade);
            HttpServer.Route("/car/buy", Buy);
            HttpServer.Route("/car/select", Select);
            HttpServer.Route("/car/makeup", MakeUp);
            HttpServer.Route("/user/ChoiceDecal", ChoiceDecal);
            HttpServer.Route("/shop/buy_decal", BuyDecal);
            HttpServer.Route("/shop/goods_list", GoodsList);
            HttpServer.Route("/shop/list", GoodsList);
            HttpServer.Route("/shop/shop_bp_list", BpList);
            HttpServer.Route("/shop/reflash", Reflash);
            HttpServer.Route("/shop/buyshop", BuyShop);
            HttpServer.Route("/shop/buy_package", (a, q, r) => ApiState.Pay(a, eCostType.Cash, 0));
            HttpServer.Route("/shop/payload", Payload);
            HttpServer.Route("/shop/receipt", (a, q, r) => HttpResult.OK);
            HttpServer.Route("/shop/batterycharge", BatteryCharge);
            HttpServer.Route("/shop/gacha", Gacha);
            HttpServer.Route("/shop/SellItem", SellItem);
        }

        static Car OwnCar(Account a, int id)
        {
            Car car;
            return a.Cars.TryGetValue(id, out car) ? car : null;
        }

        static HttpResult CarReply(Account a, Car car, JSONObject r)
        {
            r.Add("inventory_cars_parts", ApiState.Cars(new[] { car }));
            ApiState.Money(a, r);
            return HttpResult.OK;
        }

        // {id: joint, parts: step level, slot: -1 step up / the part's index, partsType: Operation|Control|Tire|ClassUp}.
        static HttpResult Upgrade(Account a, JSONObject q, JSONObject r)
        {
            Car car = OwnCar(a, ApiState.Int(q, "id"));
            if (car == null)
            {
                return HttpResult.ERR_DB_NOT_FOUND_INVENTORY_CAR_PARTS;
            }
            ePartsType type = (ePartsType)Enum.Parse(typeof(ePartsType), q.GetString("partsType"));
            HttpResult result;
            if (type == ePartsType.ClassUp)
            {
                // The upgrade row: CarUpgradeValue kits of the body and CarUpgradeCostValue coins to the next level.
                RV3_CarUpgradeTable up = DataManager.GetRV3_CarUpgradeTable(car.Upgrade);
                RV3_CarBodyTable body = DataManager.GetRV3_CarBodyTable(DataManager.GetRV3_CarJointTable(car.Id).BodyID);
                if (up == null || up.NextLv == 0 || body == null)
                {
                    return HttpResult.ERR_NOT_STEP_UP;
                }
                int kits;
                a.Materials.TryGetValue(body.CarKitID, out kits);
                if (kits < up.CarUpgradeValue)
                {
                    return HttpResult.ERR_NOT_ENOUGH_CAR_KIT;
                }
                if ((result = ApiState.Pay(a, eCostType.Coin, up.CarUpgradeCostValue)) != HttpResult.OK)
                {
                    return result;
                }
                ApiState.TakeMaterial(a, body.CarKitID, up.CarUpgradeValue);
                car.Upgrade = up.NextLv;
                return CarReply(a, car, r);
            }

            int[] installed = type == ePartsType.Operation ? car.OperationStep : type == ePartsType.Control ? car.ControlStep : car.TireStep;
            int level = type == ePartsType.Operation ? car.Operation : type == ePartsType.Control ? car.Control : car.Tire;
            int[][] parts = StepParts(type, level);
            int slot = ApiState.Int(q, "slot");
            if (parts.Length == 0)
            {
                return HttpResult.ERR_RESOURCE_CarStepTable;
            }
            if (slot < 0)
            {
                // Step up: every part of the step but the jump part installed, the step's StepUpCost in coins.
                int next = parts[0][0];
                if (next == 0 || Enumerable.Range(0, Math.Min(parts.Length, installed.Length)).Any(i => parts[i][5] != Revolt3.Car.BaseStep.JumpPosition && installed[i] == 0))
                {
                    return HttpResult.ERR_NOT_STEP_UP;
                }
                if ((result = ApiState.Pay(a, eCostType.Coin, parts[0][1])) != HttpResult.OK)
                {
                    return result;
                }
                Array.Clear(installed, 0, installed.Length);
                if (type == ePartsType.Operation) car.Operation = next;
                else if (type == ePartsType.Control) car.Control = next;
                else car.Tire = next;
                return CarReply(a, car, r);
            }

            // Install the step's slot-th part: its material (MaterialType x MaterialCost) and CoinCost coins.
            if (slot >= parts.Length || slot >= installed.Length)
            {
                return HttpResult.ERR_URL_PARAM;
            }
            if (installed[slot] != 0)
            {
                return HttpResult.ERR_SAME_CAR_PART;
            }
            int material = parts[slot][2], cost = parts[slot][3], have;
            a.Materials.TryGetValue(material, out have);
            if (have < cost)
            {
                return HttpResult.ERR_NOT_ENOUGH_MATERIAL;
            }
            if ((result = ApiState.Pay(a, eCostType.Coin, parts[slot][4])) != HttpResult.OK)
            {
                return result;
            }
            ApiState.TakeMaterial(a, material, cost);
            installed[slot] = 1;
            return CarReply(a, car, r);
        }

        // The parts of a step (the step table's rows of the id, in order, as the client's BaseStep holds them): NextID, StepUpCost, MaterialType, MaterialCost, CoinCost, PartsPosition.
        static int[][] StepParts(ePartsType type, int id)
        {
            if (type == ePartsType.Operation)
            {
                return (DataManager.GetRV3_CarOperationStepTable_ID(id) ?? new RV3_CarOperationStepTable[0]).Select(p => new[] { p.NextID, p.StepUpCost, p.MaterialType, p.MaterialCost, p.CoinCost, (int)p.PartsPosition }).ToArray();
            }
            if (type == ePartsType.Control)
            {
                return (DataManager.GetRV3_CarControlStepTable_ID(id) ?? new RV3_CarControlStepTable[0]).Select(p => new[] { p.NextID, p.StepUpCost, p.MaterialType, p.MaterialCost, p.CoinCost, (int)p.PartsPosition }).ToArray();
            }
            return (DataManager.GetRV3_CarTireStepTable_ID(id) ?? new RV3_CarTireStepTable[0]).Select(p => new[] { p.NextID, p.StepUpCost, p.MaterialType, p.MaterialCost, p.CoinCost, (int)p.PartsPosition }).ToArray();
        }

        // {index: body id}: a new car of the body for CarKitValue of its kit.
        static HttpResult Buy(Account a, JSONObject q, JSONObject r)
        {
            int bodyId = ApiState.Int(q, "index");
            RV3_CarBodyTable body = DataManager.GetRV3_CarBodyTable(bodyId);
            RV3_CarJointTable joint = DataManager.GetRV3_CarJointTables().FirstOrDefault(j => j.BodyID == bodyId);
            if (body == null || joint == null)
            {
                return HttpResult.ERR_RESOURCE_RV3_CarBodyTable;
            }
            if (a.Cars.ContainsKey(joint.ID))
            {
                return HttpResult.ERR_DB_ADD_INVENTORY_CAR_PARTS;
            }
            if (ApiState.TakeMaterial(a, body.CarKitID, body.CarKitValue) != HttpResult.OK)
            {
                return HttpResult.ERR_NOT_ENOUGH_CAR_KIT;
            }
            return CarReply(a, ApiState.AddCar(a, joint), r);
        }

        static HttpResult Select(Account a, JSONObject q, JSONObject r)
        {
            int id = ApiState.Int(q, "index");
            if (OwnCar(a, id) == null)
            {
                return HttpResult.ERR_DB_NOT_FOUND_INVENTORY_CAR_PARTS;
            }
            a.SelectCar = id;
            return HttpResult.OK;
        }

        // {param: [{id, decal, rgb[]}]}: decal slot and paint of several cars.
        static HttpResult MakeUp(Account a, JSONObject q, JSONObject r)
        {
            List<Car> cars = new List<Car>();
            JSONArray param = q.GetArray("param");
            for (int i = 0; param != null && i < param.Length; ++i)
            {
                JSONObject p = param[i].Obj;
                Car car = OwnCar(a, ApiState.Int(p, "id"));
                if (car == null)
                {
                    return HttpResult.ERR_DB_NOT_FOUND_INVENTORY_CAR_PARTS;
                }
                int[] rgb = p.GetArray("rgb").Select(v => (int)v.Number).ToArray();
                HttpResult result = Paint(car, ApiState.Int(p, "decal"), rgb);
                if (result != HttpResult.OK)
                {
                    return result;
                }
                cars.Add(car);
            }
            r.Add("inventory_cars_parts", ApiState.Cars(cars));
            return HttpResult.OK;
        }

        static HttpResult Paint(Car car, int decal, int[] rgb)
        {
            if (decal != 0 && !car.DecalBuy.Contains(decal))
            {
                return HttpResult.ERR_LOGIC_ERROR;
            }
            car.DecalSlot = decal;
            Array.Copy(rgb, car.Paint[0], Math.Min(rgb.Length, car.Paint[0].Length));
            return HttpResult.OK;
        }

        static HttpResult ChoiceDecal(Account a, JSONObject q, JSONObject r)
        {
            Car car = OwnCar(a, ApiState.Int(q, "id"));
            if (car == null)
            {
                return HttpResult.ERR_DB_NOT_FOUND_INVENTORY_CAR_PARTS;
            }
            HttpResult result = Paint(car, ApiState.Int(q, "decal"), new[] { ApiState.Int(q, "rgb1"), ApiState.Int(q, "rgb2"), ApiState.Int(q, "rgb3"), ApiState.Int(q, "rgb4") });
            if (result == HttpResult.OK)
            {
                r.Add("inventory_cars_parts", ApiState.Cars(new[] { car }));
            }
            return result;
        }

        // {id: joint, slot, decalId: the body's decal group}: the tables give decals no price.
        static HttpResult BuyDecal(Account a, JSONObject q, JSONObject r)
        {
            Car car = OwnCar(a, ApiState.Int(q, "id"));
            int slot = ApiState.Int(q, "slot");
            if (car == null)
            {
                return HttpResult.ERR_DB_NOT_FOUND_INVENTORY_CAR_PARTS;
            }
            if (slot == 0 || car.DecalBuy.Contains(slot))
            {
                return HttpResult.ERR_ALREADY_BUY_DECAL;
            }
            car.DecalBuy.Add(slot);
            r.Add("change_money", ApiState.ChangeMoney(a));
            r.Add("inventory_cars_parts", ApiState.Cars(new[] { car }));
            return HttpResult.OK;
        }

        static JSONArray GoodsIds(eShopType type)
        {
            return ApiState.IdList("id", DataManager.GetRV3_ShopGoodsTables().Where(g => g.ShopType == type).Select(g => g.ID));
        }

        // The shop's goods by kind (RV3_ShopGoodsTable).
        static HttpResult GoodsList(Account a, JSONObject q, JSONObject r)
        {
            r.Add("monthly", GoodsIds(eShopType.Monthly));
            r.Add("coin", GoodsIds(eShopType.CoinShop));
            r.Add("gem", GoodsIds(eShopType.IAP));
            r.Add("package", GoodsIds(eShopType.PackageShop));
            JSONObject pack = new JSONObject();
            pack.Add("packageBuyList", new JSONArray());
            r.Add("packagePack", pack);
            return HttpResult.OK;
        }

        // The BP shop sells items the tables get from the BP shop for BP, the after market those from the after market for coins, at their SellPrice.
        static List<ShopSlot> Stock(Account a, bool bp)
        {
            List<ShopSlot> list = bp ? a.BpShop : a.AfterShop;
            if (list.Count == 0)
            {
                eGetConditionType from = bp ? eGetConditionType.BPShop : eGetConditionType.AfterMarket;
                RV3_ItemTable[] items = DataManager.GetRV3_ItemTables().Where(i => i.GetCondition1 == from || i.GetCondition2 == from || i.GetCondition3 == from || i.GetCondition4 == from).ToArray();
                for (int i = 0; i < Math.Min(6, items.Length); ++i)
                {
                    RV3_ItemTable item = items[ApiState.Random.Next(items.Length)];
                    list.Add(new ShopSlot { Id = i + 1, ItemId = item.ID, Qty = 1, Price = item.SellPrice, PriceType = bp ? eCostType.BP : eCostType.Coin });
                }
            }
            return list;
        }

        static JSONObject SlotJson(ShopSlot s)
        {
            JSONObject o = new JSONObject();
            o.Add("id", s.Id);
            o.Add("itemId", s.ItemId);
            o.Add("sold", s.Sold);
            o.Add("count", s.Sold ? 0 : 1);
            o.Add("qty", s.Qty);
            o.Add("total", 1);
            o.Add("price", s.Price);
            o.Add("price_type", s.PriceType.ToString());
            o.Add("more", 0);
            o.Add("sale", 0);
            return o;
        }

        static JSONArray StockJson(Account a, bool bp)
        {
            JSONArray arr = new JSONArray();
            foreach (ShopSlot s in Stock(a, bp))
            {
                arr.Add(SlotJson(s));
            }
            return arr;
        }

        static JSONObject ShopCfg(Account a, bool bp)
        {
            RV3_ShopTable shop = DataManager.GetRV3_ShopTables().FirstOrDefault(s => s.ShopType == (bp ? eShopType.BPShop : eShopType.AfterMarket));
            JSONObject o = new JSONObject();
            // the unix time of the next refresh (the client's ToDateTime)
            o.Add("refresh_time", DateTimeOffset.UtcNow.ToUnixTimeSeconds() + (long)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds);
            o.Add("count", Math.Max(0, (shop == null ? 0 : shop.ShopRefreshCount) - (bp ? a.BpRefresh : a.AfterRefresh)));
            o.Add("shopRefreshType", eCostType.Gem.ToString());
            o.Add("price", 0);
            return o;
        }

        static HttpResult BpList(Account a, JSONObject q, JSONObject r)
        {
            r.Add("bp", StockJson(a, true));
            r.Add("after", StockJson(a, false));
            r.Add("bp_shop_cfg", ShopCfg(a, true));
            r.Add("after_shop_cfg", ShopCfg(a, false));
            return HttpResult.OK;
        }

        // {shopType}: a new stock, up to the shop's ShopRefreshCount a day.
        static HttpResult Reflash(Account a, JSONObject q, JSONObject r)
        {
            bool bp = q.GetString("shopType") == eShopType.BPShop.ToString();
            RV3_ShopTable shop = DataManager.GetRV3_ShopTables().FirstOrDefault(s => s.ShopType == (bp ? eShopType.BPShop : eShopType.AfterMarket));
            int used = bp ? a.BpRefresh : a.AfterRefresh;
            if (shop == null || used >= shop.ShopRefreshCount)
            {
                return HttpResult.ERR_NOT_SERVER_STATUS;
            }
            if (bp) a.BpRefresh++; else a.AfterRefresh++;
            (bp ? a.BpShop : a.AfterShop).Clear();
            r.Add(bp ? "bp" : "after", StockJson(a, bp));
            r.Add("reflash_count", shop.ShopRefreshCount - used - 1);
            r.Add("change_money", ApiState.ChangeMoney(a));
            return HttpResult.OK;
        }

        // {shopType, id, qty, ...}: shop goods at their GoodsPrice (GoodsPriceType), or a BP shop / after market slot at its price.
        static HttpResult BuyShop(Account a, JSONObject q, JSONObject r)
        {
            eShopType type = (eShopType)Enum.Parse(typeof(eShopType), q.GetString("shopType"));
            int id = ApiState.Int(q, "id"), qty = Math.Max(1, ApiState.Int(q, "qty"));
            HttpResult result;
            if (type == eShopType.BPShop || type == eShopType.AfterMarket)
            {
                ShopSlot slot = Stock(a, type == eShopType.BPShop).FirstOrDefault(s => s.Id == id);
                if (slot == null || slot.Sold)
                {
                    return type == eShopType.BPShop ? HttpResult.ERR_NOT_BUY_BP_ID : HttpResult.ERR_NOT_BUY_AFTER_ID;
                }
                if ((result = ApiState.Pay(a, slot.PriceType, slot.Price)) != HttpResult.OK)
                {
                    return result;
                }
                slot.Sold = true;
                ApiState.GiveMaterial(a, slot.ItemId, slot.Qty);
                r.Add(type == eShopType.BPShop ? "BPShop" : "after", SlotJson(slot));
                ApiState.Money(a, r);
                return HttpResult.OK;
            }

            RV3_ShopGoodsTable goods = DataManager.GetRV3_ShopGoodsTable(id);
            if (goods == null)
            {
                return HttpResult.ERR_RESOURCE_SHOPGOODS;
            }
            if ((result = ApiState.Pay(a, goods.GoodsPriceType, goods.GoodsPrice * qty)) != HttpResult.OK)
            {
                return result;
            }
            int count = (goods.GoodsCount + goods.GoodsCount * goods.GoodsAddRate / 100) * qty;
            if (goods.ShopType == eShopType.GemShop)
            {
                ApiState.Give(a, eRewardType.Gem, 0, count);
            }
            else if (goods.ShopType == eShopType.PackageShop)
            {
                ApiState.GiveSet(a, DataManager.GetRV3_ItemSET(goods.GoodsCount), qty);
            }
            else if (goods.ShopType == eShopType.Monthly)
            {
                a.MonthlyUntil = (a.MonthlyUntil > DateTime.Now ? a.MonthlyUntil : DateTime.Now).AddDays(goods.MonthlyTerm * qty);
                r.Add("monthly_fixed_amount", a.MonthlyUntil.ToString(ApiState.DateFormat));
            }
            else
            {
                ApiState.Give(a, eRewardType.Coin, 0, count);
            }
            AddVip(a, goods.VIPPoint * qty);
            ApiState.Money(a, r);
            return HttpResult.OK;
        }

        // VIP points raise the VIP level to the last row whose VIPTotalExp they reach.
        static void AddVip(Account a, int points)
        {
            a.VipExp += points;
            foreach (RV3_VIPTable vip in DataManager.GetRV3_VIPTables())
            {
                if (vip.VIPLevel > a.VipLevel && a.VipExp >= vip.VIPTotalExp)
                {
                    a.VipLevel = vip.VIPLevel;
                }
            }
        }

        static HttpResult Payload(Account a, JSONObject q, JSONObject r)
        {
            r.Add("payload", Guid.NewGuid().ToString("N"));
            return HttpResult.OK;
        }

        // {batterytype, chargetype}: BuyERRechargeCount more for ERRechargeCostCount (ERRechargeCostType).
        static HttpResult BatteryCharge(Account a, JSONObject q, JSONObject r)
        {
            eTicketType type;
            if (!Enum.TryParse(q.GetString("batterytype"), out type))
            {
                return HttpResult.ERR_USER_BATTERY_TYPE_NOT;
            }
            RV3_EnterResourceTable table = DataManager.GetRV3_EnterResourceTable(type);
            if (table == null)
            {
                return HttpResult.ERR_USER_BATTERY_TYPE_NOT;
            }
            HttpResult result = ApiState.Pay(a, table.ERRechargeCostType, table.ERRechargeCostCount);
            if (result != HttpResult.OK)
            {
                return result;
            }
            ApiState.Charge(a, type).Count += table.BuyERRechargeCount;
            ApiState.Money(a, r);
            return HttpResult.OK;
        }

        public static JSONObject FreeGacha(Account a)
        {
            RV3_DrawingTable[] rows = DataManager.GetRV3_DrawingTables();
            RV3_DrawingTable normal = rows.FirstOrDefault(d => d.DrawingType == eDrawingType.Normal);
            RV3_DrawingTable premium = rows.FirstOrDefault(d => d.DrawingType == eDrawingType.Premium);
            JSONObject o = new JSONObject();
            o.Add("gachfree_normal_count", Math.Max(0, (normal == null ? 0 : normal.FreeDrawingDailyCount) - a.GachaFreeNormal));
            o.Add("gachfree_premium_count", Math.Max(0, (premium == null ? 0 : premium.FreeDrawingDailyCount) - a.GachaFreePremium));
            o.Add("gachfree_normal_time", a.GachaFreeNormalTime.ToString(ApiState.DateFormat));
            o.Add("gachfree_premium_time", a.GachaFreePremiumTime.ToString(ApiState.DateFormat));
            return o;
        }

        // {id: drawing row (or the mail index when flag is 2), flag: 1 bundle / 2 gift, free}: draws items the tables get from drawing.
        static HttpResult Gacha(Account a, JSONObject q, JSONObject r)
        {
            int id = ApiState.Int(q, "id"), flag = ApiState.Int(q, "flag");
            int draws;
            if (flag == 2)
            {
                Mail mail = a.Mails.FirstOrDefault(m => m.Index == id);
                if (mail == null)
                {
                    return HttpResult.ERR_LOGIC_ERROR;
                }
                a.Mails.Remove(mail);
                draws = Math.Max(1, mail.Qty);
                r.Add("message_read", ApiState.IdList("index", new[] { id }));
            }
            else
            {
                RV3_DrawingTable table = DataManager.GetRV3_DrawingTable(id);
                if (table == null)
                {
                    return HttpResult.ERR_RESOURCE_DrawingTable;
                }
                bool premium = table.DrawingType != eDrawingType.Normal;
                if ((premium ? a.GachaFreePremiumTime : a.GachaFreeNormalTime) < DateTime.Today)
                {
                    if (premium) a.GachaFreePremium = 0; else a.GachaFreeNormal = 0;
                }
                int freeUsed = premium ? a.GachaFreePremium : a.GachaFreeNormal;
                if (ApiState.Int(q, "free") == 1 && flag != 1)
                {
                    if (freeUsed >= table.FreeDrawingDailyCount)
                    {
                        return HttpResult.ERR_FREE_GACHA_HACK;
                    }
                    if (premium) { a.GachaFreePremium++; a.GachaFreePremiumTime = DateTime.Now; } else { a.GachaFreeNormal++; a.GachaFreeNormalTime = DateTime.Now; }
                    draws = 1;
                }
                else
                {
                    HttpResult result = flag == 1 ? ApiState.Pay(a, table.BundleDrawingPriceType, table.BundleDrawingPrice) : ApiState.Pay(a, table.BasicDrawingPriceType, table.BaiscDrawingPrice);
                    if (result != HttpResult.OK)
                    {
                        return result;
                    }
                    draws = flag == 1 ? Math.Max(1, table.BundleDrawingCount) : 1;
                }
            }
            RV3_ItemTable[] pool = DataManager.GetRV3_ItemTables().Where(i => i.GetCondition1 == eGetConditionType.Drawing || i.GetCondition2 == eGetConditionType.Drawing || i.GetCondition3 == eGetConditionType.Drawing || i.GetCondition4 == eGetConditionType.Drawing).ToArray();
            JSONArray reward = new JSONArray();
            for (int i = 0; i < draws && pool.Length > 0; ++i)
            {
                RV3_ItemTable item = pool[ApiState.Random.Next(pool.Length)];
                ApiState.GiveMaterial(a, item.ID, 1);
                JSONObject o = new JSONObject();
                o.Add("type", eRewardType.Item.ToString());
                o.Add("value", 1);
                o.Add("id", item.ID);
                reward.Add(o);
            }
            r.Add("reward", reward);
            r.Add("free_gacha", FreeGacha(a));
            ApiState.Money(a, r);
            return HttpResult.OK;
        }

        // {type: "material", id, qty}: the item's SellPrice in coins each.
        static HttpResult SellItem(Account a, JSONObject q, JSONObject r)
        {
            int id = ApiState.Int(q, "id"), qty = ApiState.Int(q, "qty");
            RV3_ItemTable item = DataManager.GetRV3_ItemTable(id);
            if (item == null || qty <= 0)
            {
                return HttpResult.ERR_URL_PARAM;
            }
            HttpResult result = ApiState.TakeMaterial(a, id, qty);
            if (result != HttpResult.OK)
            {
                return result;
            }
            ApiState.Give(a, eRewardType.Coin, 0, item.SellPrice * qty);
            ApiState.Money(a, r);
            return HttpResult.OK;
        }
    }
}
