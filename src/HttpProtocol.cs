/*
 * Builds the JSON request objects the client sends and hands them out through HttpProtocol, a
 * factory derived from HttpBase. Each request class is a Protocol subclass whose constructor does
 * all of its work. It passes an endpoint path to SetUrl, fills a Boomlagoon JSONObject with its
 * arguments under fixed keys, and passes the serialized string to SetBody. Every constructor calls
 * SetUrl before SetBody, and nothing is set afterwards, so a request is complete once built.
 * HttpProtocol's overrides forward their arguments to these constructors, apart from GetCryptoKey,
 * which combines an access token and key with a timestamp.
 */
using UnityEngine;
using System;
using Boomlagoon.JSON;
using System.Text;

public class MsgCheck : Protocol
{
	/// <summary>
	/// Takes no input, but the body is still a one-field object built around a placeholder key
	/// rather than an empty object.
	/// </summary>
	public MsgCheck()
	{
		SetUrl("/user/messageCheck");

		JSONObject jsonBuff = new JSONObject();
		// The placeholder value varies between requests: 1 here and in Daily_mission, 0 in
		// FriendWait, and an empty string in Payload and others. The request carries no data of
		// its own.
		jsonBuff.Add("dummy", 1);
		SetBody(jsonBuff.ToString());
	}
}

public class MsgRead : Protocol
{
	/// <summary>
	/// Takes the message index as UInt64, the same type MsgItemGet and the HttpProtocol factories
	/// use, so callers pass it through without narrowing to int.
	/// </summary>
	public MsgRead(UInt64 index)
	{
		SetUrl("/user/messageRead");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("index" , index);
		SetBody(jsonBuff.ToString());
	}
}

public class MsgItemGet : Protocol
{
	public MsgItemGet(UInt64 index, int pos)
	{
		SetUrl("/user/messageItemGet");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("index" , index);
		// pos goes under the longer key position, while index keeps its own name.
		jsonBuff.Add("position" , pos);
		SetBody(jsonBuff.ToString());
	}
}
public class RaceStart : Protocol
{
	/// <summary>
	/// All four counts are plain ints written under keys equal to their parameter names. There is
	/// no range check, so zero or negative counts reach the body as given.
	/// </summary>
	public RaceStart(int stageId, int batCount, int ticketCount, int tokenCount)
	{
		SetUrl("/race/race_start");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("stageId", stageId);
		jsonBuff.Add("batCount", batCount);
		jsonBuff.Add("ticketCount", ticketCount);
		jsonBuff.Add("tokenCount", tokenCount);
		SetBody(jsonBuff.ToString());
	}
}

public class RaceEnd : Protocol
{
	/// <summary>
	/// Argument order and key order differ. The scalar results come first, and the SingleParam list
	/// is written last as an array under param.
	/// </summary>
	public RaceEnd(int stageId, SingleParam[] param, int laptime, int rank, bool mission, bool haveBox, float distance)
	{
		SetUrl("/race/race_end");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("stageId", stageId);
		jsonBuff.Add("laptime", laptime);
		jsonBuff.Add("rank", rank);
		jsonBuff.Add("mission", mission);
		jsonBuff.Add("haveBox", haveBox);
		jsonBuff.Add("distance", distance);

		JSONArray jsonArray = new JSONArray();
		// A null param is treated like an empty one. The param key is still written, holding an
		// empty array, so the body has the same set of keys either way.
		if (param != null)
		{
			for (int i = 0; i < param.Length; i++)
			{
				// Each SingleParam becomes one object, with its type under id and its value under
				// count. For example, entries (type 3, value 2) and (type 7, value 1) give param
				// [{id:3,count:2},{id:7,count:1}].
				JSONObject obj = new JSONObject();
				obj.Add("id", param[i].type);
				obj.Add("count", param[i].value);
				jsonArray.Add(obj);
			}
		}

		jsonBuff.Add("param", jsonArray);
		SetBody (jsonBuff.ToString());
	}
}

public class MutilRaceEnd : Protocol
{
	/// <summary>
	/// Race end identified by key, seasonId and seasonNum. It sends distance and laptime but,
	/// unlike RaceEnd, no rank, flags or param array.
	/// </summary>
	public MutilRaceEnd(string key, int seasonId, int seasonNum, float distance, int laptime)
	{
		SetUrl("/race/muilt_end");
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("key", key);
		jsonBuff.Add("seasonId", seasonId);
		jsonBuff.Add("seasonNum", seasonNum);
		jsonBuff.Add("distance", distance);
		jsonBuff.Add("laptime", laptime);
		SetBody(jsonBuff.ToString());
	}
}

public class WGPInfo : Protocol
{
	public WGPInfo(string type)
	{
		SetUrl("/race/wgp_info");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("type", type);
		SetBody(jsonBuff.ToString());
	}
}

public class WGPRaceStart : Protocol
{
	/// <summary>
	/// Built by HttpProtocol.WGPStart, not by a method of its own name. The capitalized Id argument
	/// goes under the lowercase key id, and WGPRaceEnd later sends a field with the same key name.
	/// </summary>
	public WGPRaceStart(int Id, int ticketCount, string key)
	{
		SetUrl("/race/wgp_start");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("id", Id);
		jsonBuff.Add("ticketCount", ticketCount);
		jsonBuff.Add("key", key);
		SetBody(jsonBuff.ToString());
	}
}

public class WGPRaceEnd : Protocol
{
	/// <summary>
	/// selectCar is only sent here, not in WGPRaceStart. Id again goes under the lowercase key id.
	/// </summary>
	public WGPRaceEnd(int Id, float distance, int laptime, string key, int selectCar)
	{
		SetUrl("/race/wgp_end");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("id", Id);
		jsonBuff.Add("distance", distance);
		jsonBuff.Add("laptime", laptime);
		jsonBuff.Add("key", key);
		jsonBuff.Add("selectCar", selectCar);
		SetBody(jsonBuff.ToString());
	}
}

public class UserCarInfo : Protocol
{
	public UserCarInfo(string token)
	{
		SetUrl("/user/carinfo");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("token" , token);
		SetBody(jsonBuff.ToString());
	}
}

public class ShopList : Protocol
{
	public ShopList(string country)
	{
		SetUrl("/shop/list");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("country", country);
		SetBody(jsonBuff.ToString());
	}
}

public class BatteryCharge : Protocol
{
	/// <summary>
	/// Each member's numeric value is what goes into the body: Immediately is 0 and Post is 1.
	/// Reordering or inserting members therefore changes the chargetype that is sent.
	/// </summary>
	public enum Type
	{
		Immediately,
		Post,
	};
	
	public BatteryCharge(string _batteryType, Type _type)
	{
		SetUrl("/shop/batterycharge");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("batterytype", _batteryType);
		// The cast to int makes the body carry the member's number rather than its name, so Post
		// becomes chargetype 1. The keys batterytype and chargetype are all lowercase, unlike the
		// parameter names.
		jsonBuff.Add("chargetype", (int)_type);
		SetBody(jsonBuff.ToString());
	}
}

public class BuyShop : Protocol
{
	/// <summary>
	/// The item is identified by shopType and id. The rest of the fields (qty, device, token,
	/// country, receipt) are the same ones BuyPackage sends, and all are added as given.
	/// </summary>
	public BuyShop(string shopType, int id, int qty, string device, string token, string country, string receipt)
	{
		SetUrl("/shop/buyshop");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("shopType", shopType);
		jsonBuff.Add("id", id);
		jsonBuff.Add("qty", qty);
		jsonBuff.Add("device", device);
		jsonBuff.Add("token", token);
		jsonBuff.Add("country", country);	
		jsonBuff.Add("receipt", receipt);
		SetBody(jsonBuff.ToString());
	}
}

public class BuyPackage : Protocol
{
	public BuyPackage(int packageSetID, int qty, string device, string token, string country, string receipt)
	{
		SetUrl("/shop/buy_package");

		JSONObject jsonBuff = new JSONObject();
		// The key is spelled PackageSetID with capitals, unlike the camel-case keys elsewhere.
		// Renaming the parameter does not change this key.
		jsonBuff.Add("PackageSetID", packageSetID);
		jsonBuff.Add("qty", qty);
		jsonBuff.Add("device", device);
		jsonBuff.Add("token", token);
		jsonBuff.Add("country", country);	
		jsonBuff.Add("receipt", receipt);
		SetBody(jsonBuff.ToString());
	}
}

public class ShopReflash : Protocol
{
	public ShopReflash(string shopType)
	{
		SetUrl("/shop/reflash");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("shopType", shopType);
		SetBody(jsonBuff.ToString());
	}
}

public class BuyDecal : Protocol
{
	public BuyDecal(int id, int slot, int decalId)
	{
		SetUrl("/shop/buy_decal");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("id", id);
		jsonBuff.Add("slot", slot);
		jsonBuff.Add("decalId", decalId);
		SetBody(jsonBuff.ToString());
	}
}

public class ChoiceDecal : Protocol
{
	/// <summary>
	/// The four colors are sent as separate ints, rgb1 through rgb4, each passed through unchanged.
	/// Any packing of color channels into an int is up to the caller.
	/// </summary>
	public ChoiceDecal(int id, int decal, int rgb1, int rgb2, int rgb3, int rgb4)
	{
		SetUrl("/user/ChoiceDecal");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("id", id);
		jsonBuff.Add("decal", decal);
		jsonBuff.Add("rgb1", rgb1);
		jsonBuff.Add("rgb2", rgb2);
		jsonBuff.Add("rgb3", rgb3);
		jsonBuff.Add("rgb4", rgb4);
		SetBody(jsonBuff.ToString());
	}
}

public class ChoiceRndItem : Protocol
{
	public ChoiceRndItem(int id, int idx, bool first)
	{
		SetUrl("/shop/ChoiceRndItem");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("id", id);
		jsonBuff.Add("idx", idx);
		// first stays a bool value in the body, unlike FriendInviteConfirm, which converts its
		// flag to 1 or 0.
		jsonBuff.Add("first", first);
		SetBody(jsonBuff.ToString());
	}
}

public class BuyLimitTicket : Protocol
{
	public BuyLimitTicket(int stageId)
	{
		SetUrl("/shop/buy_limit_ticket");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("stageId", stageId);
		SetBody(jsonBuff.ToString());
	}
}

public class Gacha : Protocol
{
	public Gacha(int id ,int flag, int isFree)
	{
		SetUrl("/shop/gacha");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("id", id);
		jsonBuff.Add("flag", flag);
		// isFree is an int, not a bool, and is sent under the shorter key free.
		jsonBuff.Add("free", isFree);
		SetBody(jsonBuff.ToString());
	}
}

public class SellItem : Protocol
{
	public SellItem(string type, int id, int qty)
	{
		SetUrl("/shop/SellItem");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("type", type);
		jsonBuff.Add("id", id);
		jsonBuff.Add("qty", qty);
		SetBody(jsonBuff.ToString());
	}
}
public class Daily_mission : Protocol
{
	public Daily_mission()
	{
		SetUrl("/mission/daily_mission");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("dummy" , 1);
		SetBody(jsonBuff.ToString());
	}
}

public class Daily_reward : Protocol
{
	public Daily_reward(int type,int kind)
	{
		SetUrl("/mission/daily_mission_reward");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("type" , type);
		jsonBuff.Add("kind" , kind);
		SetBody(jsonBuff.ToString());
	}
}

public class Payload : Protocol
{
	public Payload()
	{
		SetUrl("/shop/payload");
		
		JSONObject jsonBuff = new JSONObject();
		// The placeholder is an empty string here, as it is in GuestId, ServerStatus,
		// MultiContainerList and Collection_Get.
		jsonBuff.Add("dummy", string.Empty);
		SetBody(jsonBuff.ToString());
	}
}

public class GuestId : Protocol
{
	public GuestId()
	{
		SetUrl("/user/guest_id");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("dummy", string.Empty);
		SetBody(jsonBuff.ToString());
	}
}

public class PlatformBind : Protocol
{
	/// <summary>
	/// Keys are written in the order pid, id, isnew, pwd, data, not in parameter order. Only data
	/// is handled differently from the other fields.
	/// </summary>
	public PlatformBind(string pid, int isnew, string id, string pwd, string data)
	{
		SetUrl("/etc/platform_bind");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("pid", pid);
		jsonBuff.Add("id", id);
		jsonBuff.Add("isnew", isnew);
		jsonBuff.Add("pwd", pwd);

		// data arrives as JSON text and is parsed into a JSONObject, so it nests as an object
		// instead of being embedded as an escaped string. For example, data {a:1} yields
		// data:{a:1} inside the body, so data has to hold a JSON object.
		JSONObject addData = JSONObject.Parse (data);
		jsonBuff.Add("data", addData);
		SetBody(jsonBuff.ToString());
	}
}

public class ServerStatus : Protocol
{
	public ServerStatus()
	{
		SetUrl("/etc/server_status");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("dummy", string.Empty);
		SetBody(jsonBuff.ToString());
	}
}

public class FriendList : Protocol
{
	public FriendList(int page)
	{
		SetUrl("/friend/list");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("page" , page);
		SetBody(jsonBuff.ToString());
	}
}

public class FriendWait : Protocol
{
	public FriendWait()
	{
		SetUrl("/friend/wait");
		
		JSONObject jsonBuff = new JSONObject();
		// The placeholder here is the number 0.
		jsonBuff.Add("dummy" , 0);
		SetBody(jsonBuff.ToString());
	}
}

public class FriendSearchV2 : Protocol
{
	public FriendSearchV2(string type,string id)
	{
		SetUrl("/friend/search");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("type" , type);
		jsonBuff.Add("id" , id);
		SetBody(jsonBuff.ToString());
	}
}

public class FriendInfo : Protocol
{
	public FriendInfo(string token)
	{
		SetUrl("/friend/info");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("token" , token);
		SetBody(jsonBuff.ToString());
	}
}

public class FriendInvite : Protocol
{
	public FriendInvite(string token)
	{
		SetUrl("/friend/invite");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("token" , token);
		SetBody(jsonBuff.ToString());
	}
}

public class FriendInviteConfirm : Protocol
{
	public FriendInviteConfirm(string target,bool flag)
	{
		SetUrl("/friend/confirm");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("target" , target);
		// flag is converted to 1 for true and 0 for false, so the body carries a number, not a
		// JSON boolean.
		jsonBuff.Add("flag" , flag ? 1 : 0);
		SetBody(jsonBuff.ToString());
	}
}

public class FriendDelete : Protocol
{
	public FriendDelete(string target)
	{
		SetUrl("/friend/delete");
	
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("target" , target);
		SetBody(jsonBuff.ToString());
	}
}

public class ReqFacebook : Protocol
{
	/// <summary>
	/// Built by HttpProtocol.Facebook. Unlike RaceEnd there is no null check, so facebook_uuid must
	/// be non-null, because reading Length on null throws NullReferenceException. An empty array
	/// yields an empty facebook_uuid list.
	/// </summary>
	public ReqFacebook(string[] facebook_uuid)
	{
		SetUrl("/friend/facebook");
		JSONObject jsonBuff = new JSONObject();
		JSONArray jsonArray = new JSONArray();

		for(int i = 0; i < facebook_uuid.Length; i++)
		{
			// Each id is wrapped in a JSONValue, so the array holds strings in input order, and
			// duplicates are kept.
			jsonArray.Add(new JSONValue(facebook_uuid[i]));
		}

		jsonBuff.Add("facebook_uuid" , jsonArray);
		SetBody(jsonBuff.ToString());
	}
}

public class EventItem : Protocol
{
	public EventItem(string token, string type, int itemId, int qty)
	{
		SetUrl("/event/eventItemPush");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("token", token);
		jsonBuff.Add("type", type);
		jsonBuff.Add("itemId", itemId);
		jsonBuff.Add("qty", qty);
		SetBody(jsonBuff.ToString());
	}
}

public class EventCoupon : Protocol
{
	public EventCoupon(string coupon)
	{
		SetUrl("/event/coupon");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("coupon", coupon);
		SetBody(jsonBuff.ToString());
	}
}
public class GF365_Check : Protocol
{
	public GF365_Check()
	{
		SetUrl("/gf365/check");
		
		JSONObject jsonBuff = new JSONObject();
		// The placeholder key is more with an empty string, as in EventMoreGameInfo, rather than
		// dummy.
		jsonBuff.Add("more", string.Empty);
		SetBody(jsonBuff.ToString());
	}
}

public class GF365_Login : Protocol
{
	public GF365_Login(string eventToken)
	{
		SetUrl("/gf365/login");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("eventToken", eventToken);
		SetBody(jsonBuff.ToString());
	}
}

public class GF365_Score : Protocol
{
	public GF365_Score(string evtAuthToken, string ScoreType)
	{
		SetUrl("/gf365/score");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("evtAuthToken", evtAuthToken);
		// The parameter name and key differ: ScoreType goes under gScoreType, while evtAuthToken
		// keeps its name.
		jsonBuff.Add("gScoreType", ScoreType);
		SetBody(jsonBuff.ToString());
	}
}

public class GF365_Payment : Protocol
{
	public GF365_Payment(int storeType, string ReceiptNO, string EvtTime, float Amount, string Currency)
	{
		SetUrl("/gf365/payment");
		
		JSONObject jsonBuff = new JSONObject();
		// Only storeType keeps its name; the other four fields get a g prefix. EvtTime is a
		// preformatted string and Amount a float, and both are sent as given.
		jsonBuff.Add("storeType", storeType);
		jsonBuff.Add("gReceiptNo", ReceiptNO);
		jsonBuff.Add("gEvtTime", EvtTime);
		jsonBuff.Add("gAmount", Amount);
		jsonBuff.Add("gCurrency", Currency);
		SetBody(jsonBuff.ToString());
	}
}

public class EventMoreGame : Protocol
{
	public EventMoreGame(int ID)
	{
		SetUrl("/event/more_game");
		
		JSONObject jsonBuff = new JSONObject();
		// ID is sent under the key moreID.
		jsonBuff.Add("moreID", ID);
		SetBody(jsonBuff.ToString());
	}
}

public class EventMoreGameInfo : Protocol
{
	public EventMoreGameInfo()
	{
		SetUrl("/event/more_game_info");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("more", string.Empty);
		SetBody(jsonBuff.ToString());
	}
}
public class EventADReward : Protocol
{
	public EventADReward(string type)
	{
		SetUrl("/event/adreward");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("type", type);
		SetBody(jsonBuff.ToString());
	}
}
public class ShopList_V2_Goods : Protocol
{
	public ShopList_V2_Goods(string country, int userLV)
	{
		SetUrl("/shop/goods_list");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("country", country);
		// Unlike ShopList, this goods list also sends the user level alongside country.
		jsonBuff.Add("userLV", userLV);
		SetBody(jsonBuff.ToString());
	}
}

public class ShopList_V2_BP : Protocol
{
	public ShopList_V2_BP(string country)
	{
		SetUrl("/shop/shop_bp_list");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("country", country);
		SetBody(jsonBuff.ToString());
	}
}

public class MultiContainerList : Protocol
{
	public MultiContainerList()
	{
		SetUrl("/multi/container_list");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("dummy", string.Empty);
		SetBody(jsonBuff.ToString());
	}
}

public class MultiContainerOpen : Protocol
{
	/// <summary>
	/// Takes a container level, while MultiContainerReward takes a container id as a separate
	/// argument. The two are not interchangeable parameters.
	/// </summary>
	public MultiContainerOpen(int containerLevel)
	{
		SetUrl("/multi/container_open");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("containerLevel", containerLevel);
		SetBody(jsonBuff.ToString());
	}
}

public class MultiContainerReward : Protocol
{
	public MultiContainerReward(int containerID)
	{
		SetUrl("/multi/container_reward");
		
		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("containerID", containerID);
		SetBody(jsonBuff.ToString());
	}
}

public class Collection_Get : Protocol
{
	public Collection_Get()
	{
		SetUrl("/collection/get");

		JSONObject jsonBuff = new JSONObject();
		jsonBuff.Add("dummy", string.Empty);
		SetBody(jsonBuff.ToString());
	}
}

public class Collection_Reward : Protocol
{
	public Collection_Reward(int _CollectionID)
	{
		SetUrl("/collection/reward");
		
		JSONObject jsonBuff = new JSONObject();
		// _CollectionID goes under collectionID with a lowercase c.
		jsonBuff.Add("collectionID", _CollectionID);
		SetBody(jsonBuff.ToString());
	}
}


/// <summary>
/// Concrete HttpBase whose overrides build a new request object on every call. None of them keeps
/// or reuses a request, so each call produces a fresh body.
/// </summary>
public class HttpProtocol: HttpBase {

	public HttpProtocol()
	{
	}

	/// <summary>
	/// Joins the timestamp, key and access token with dots, hashes that string through
	/// CustomFunction.GetMd5Hash, and returns a query-style string with the timestamp as seed and
	/// the hash as key. With ts 1000, key k and token t, the hashed input is 1000.k.t and the
	/// result is seed=1000&amp;key= followed by that hash.
	/// </summary>
	public override string GetCryptoKey(string accesstoken ,string key )
	{
		StringBuilder sb = new StringBuilder();
		// The timestamp is read once and used both in the hashed input and as the seed, so the two
		// match within one call. Separate calls with the same arguments can still produce
		// different results.
		int ts = CustomFunction.GetTimeStamp();

		// The order is timestamp, key, then access token, joined by dots. Changing either the
		// order or the separator changes the hash.
		string json_str = ts.ToString() + "." + key + "." + accesstoken;
		string key_str = CustomFunction.GetMd5Hash(json_str);
		sb.AppendFormat("seed={0}&key={1}", ts , key_str);
		
		return sb.ToString();
	}

	/// <summary>
	/// Each factory forwards its arguments unchanged. Here new CreateUser names the class, not a
	/// same-named method, because only a type can follow new.
	/// </summary>
	public override Protocol CreateUser(string name, string pwd ,string pid, string json)
	{
		return new CreateUser(name, pwd , pid, json);
	}
	
	public override Protocol Userinfo(long ver, string pic_url)
	{
		return new Userinfo(ver , pic_url);
	}
	
	public override Protocol CarUpgrade(int id, int parts, int slot ,string partsType)
	{
		return new CarUpgrade(id, parts, slot, partsType);
	}

	public override Protocol CarBuy(int index)
	{
		return new CarBuy(index);
	}

	public override Protocol Updateuser(int gem, int ver, int vip_level, int vip_exp)
	{
		return new Updateuser(gem , ver, vip_level, vip_exp);
	}
	
	public override Protocol MyRank(string pid,string nick,int point)
	{
		return new MyRank(pid,nick,point);
	}
	
	public override Protocol RankList(int type, int kind, bool top100)
	{
		return new RankList(type, kind, top100);
	}


	public override Protocol MultiJoin(string key)
	{
		return new MultiJoin(key);
	}
	
	public override Protocol CarSelect(int index)
	{
		return new CarSelect(index);
	}
	
	public override Protocol CarMakeUp(MakeUpParam[] param)
	{
		return new CarMakeUp(param);
	}

	public override Protocol RegisterGCM(string token, string device, string lang)
	{
		return new RegisterGCM(token, device, lang);
	}

	public override Protocol MsgList()
	{
		return new MsgList();
	}

	public override Protocol MsgCheck()
	{
		return new MsgCheck();
	}

	public override Protocol MsgRead(UInt64 index)
	{
		return new MsgRead(index);
	}

	public override Protocol MsgItemGet(UInt64 index, int pos)
	{
		return new MsgItemGet(index, pos);
	}

	public override Protocol NickChange(string nickname)
	{
		return new NickChange(nickname);
	}

	public override Protocol MultiInfo(string type)
	{
		return new MultiInfo(type);
	}

	public override Protocol Multifriendraceinvitationlist()
	{
		return new Multifriendraceinvitationlist();
	}

	public override Protocol RaceStart(int stageId, int batCount, int ticketCount, int tokenCount)
	{
		return new RaceStart(stageId, batCount, ticketCount, tokenCount);
	}

	/// <summary>
	/// param is forwarded as-is, including null, which the RaceEnd constructor turns into an empty
	/// array.
	/// </summary>
	public override Protocol RaceEnd(int stageId, SingleParam[] param, int laptime, int rank, bool mission, bool haveBox, float distance)
	{
		return new RaceEnd(stageId, param, laptime, rank, mission, haveBox, distance);
	}

	/// <summary>
	/// _type is the nested BatteryCharge enum, and its int value is what ends up in the body.
	/// </summary>
	public override Protocol BatteryCharge(string _batteryType, BatteryCharge.Type _type)
	{
		return new BatteryCharge(_batteryType, _type);
	}

	public override Protocol MutilRaceEnd(string key, int seasonId, int seasonNum, float distance, int laptime)
	{
		return new MutilRaceEnd(key, seasonId, seasonNum, distance, laptime);
	}

	public override Protocol Receipt()
	{
		return new Receipt();
	}

	public override Protocol ShopList(string country)
	{
		return new ShopList(country);
	}

	public override Protocol ShopList_V2_Goods(string country, int userLV)
	{
		return new ShopList_V2_Goods(country, userLV);
	}

	public override Protocol ShopList_V2_BP(string country)
	{
		return new ShopList_V2_BP(country);
	}

	public override Protocol BuyShop(string shopType, int id, int qty, string device, string token, string country, string receipt)
	{
		return new BuyShop(shopType, id, qty, device, token, country, receipt);
	}

	public override Protocol BuyPackage(int packageSetID, int qty, string device, string token, string country, string receipt)
	{
		return new BuyPackage(packageSetID, qty, device, token, country, receipt);
	}

	public override Protocol UserCarInfo(string token)
	{
		return new UserCarInfo(token);
	}

	public override Protocol ShopReflash(string ShopType)
	{
		return new ShopReflash(ShopType);
	}

	public override Protocol WGPInfo(string type)
	{
		return new WGPInfo(type);
	}
	
	/// <summary>
	/// The method name WGPStart maps to the WGPRaceStart class.
	/// </summary>
	public override Protocol WGPStart(int id, int ticketCount, string key)
	{
		return new WGPRaceStart(id, ticketCount, key);
	}
	
	public override Protocol WGPRaceEnd(int id, float distance, int laptime, string key, int selectCar)
	{
		return new WGPRaceEnd(id, distance, laptime, key, selectCar);
	}

	public override Protocol ChoiceDecal(int id, int decal, int rgb1, int rgb2, int rgb3, int rgb4)
	{
		return new ChoiceDecal(id, decal, rgb1, rgb2, rgb3, rgb4);
	}

	public override Protocol BuyDecal(int id, int slot, int decalId)
	{
		return new BuyDecal(id, slot, decalId);
	}

	public override Protocol ChoiceRndItem(int id, int idx, bool first)
	{
		return new ChoiceRndItem(id, idx, first);
	}

	public override Protocol Gacha(int id ,int flag, int isFree)
	{
		return new Gacha(id, flag, isFree);
	}

	public override Protocol BuyLimitTicket(int stageId)
	{
		return new BuyLimitTicket(stageId);
	}

	public override Protocol Daily_mission()
	{
		return new Daily_mission();
	}

	public override Protocol Daily_reward(int type, int kind)
	{
		return new Daily_reward(type,kind);
	}

	public override Protocol SellItem(string type, int id, int qty)
	{
		return new SellItem(type, id, qty);
	}

	public override Protocol Payload()
	{
		return new Payload();
	}

	public override Protocol GuestId()
	{
		return new GuestId();
	}

	/// <summary>
	/// data is forwarded as text, and parsing happens in the PlatformBind constructor.
	/// </summary>
	public override Protocol PlatformBind(string pid, int isnew, string id, string pwd, string data)
	{
		return new PlatformBind(pid, isnew, id, pwd, data);
	}

	public override Protocol ServerStatus()
	{
		return new ServerStatus();
	}


	public override Protocol FriendInviteConfirm(string target,bool flag)
	{
		return new FriendInviteConfirm(target,flag);
	}
	
	public override Protocol FriendInvite(string token)
	{
		return new FriendInvite(token);
	}
	
	public override Protocol FriendSearchV2(string type,string id)
	{
		return new FriendSearchV2(type,id);
	}
	
	public override Protocol FriendList(int page)
	{
		return new FriendList(page);
	}
	
	public override Protocol FriendWait()
	{
		return new FriendWait();
	}
	
	public override Protocol FriendDelete(string target)
	{
		return new FriendDelete(target);
	}

	/// <summary>
	/// Facebook maps to the ReqFacebook class. A null array is passed on unchanged and throws in
	/// that constructor.
	/// </summary>
	public override Protocol Facebook(string[] facebook_uuid)
	{
		return new ReqFacebook(facebook_uuid);
	}
	
	public override Protocol EventItem(string token, string type, int itemId, int qty)
	{
		return new EventItem(token, type, itemId, qty);
	}

	public override Protocol EventCoupon(string coupon)
	{
		return new EventCoupon(coupon);
	}
	
	public override Protocol GF365_Check()
	{
		return new GF365_Check();
	}
	
	public override Protocol GF365_Login(string eventToken)
	{
		return new GF365_Login(eventToken);
	}
	
	public override Protocol GF365_Score(string evtAuthToken, string ScoreType)
	{
		return new GF365_Score(evtAuthToken, ScoreType);
	}
	
	public override Protocol GF365_Payment(int storeType, string ReceiptNO, string EvtTime, float Amount, string Currency)
	{
		return new GF365_Payment(storeType, ReceiptNO, EvtTime, Amount, Currency);
	}

	public override Protocol EventMoreGame(int ID)
	{
		return new EventMoreGame(ID);
	}
	
	public override Protocol EventMoreGameInfo()
	{
		return new EventMoreGameInfo();
	}

	public override Protocol FriendInfo(string token)
	{
		return new FriendInfo(token);
	}

	public override Protocol EventADReward(string type)
	{
		return new EventADReward(type);
	}

	public override Protocol MultiContainerList()
	{
		return new MultiContainerList();
	}
	
	public override Protocol MultiContainerOpen(int containerLevel)
	{
		return new MultiContainerOpen(containerLevel);
	}
	
	public override Protocol MultiContainerReward(int containerID)
	{
		return new MultiContainerReward(containerID);
	}

	public override Protocol Collection_Get()
	{
		return new Collection_Get();
	}

	/// <summary>
	/// _collectionID is forwarded to Collection_Reward, which sends it as collectionID.
	/// </summary>
	public override Protocol Collection_Reward(int _collectionID)
	{
		return new Collection_Reward(_collectionID);
	}
}
