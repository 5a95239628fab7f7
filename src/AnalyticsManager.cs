/*
 * Routes game analytics and interstitial campaign traffic to ValuePotionManager and the serialized
 * m_GA component, with each side gated by m_UseVP or m_UseGA. Awake publishes the static instance,
 * and Init must then run to subscribe the ValuePotionManager callbacks and start m_GA. SendEvent
 * sends every event to both back ends, while SendPaymentEvent and SendPurchaseEvent first turn
 * cost types, shop rows or package sets into event fields and a price. CacheCampain preloads
 * placements for a screen, and the SendCampain coroutine opens one and then waits while
 * IsActiveCampain stays true. That flag is shared with the interstitial callbacks, which clear it,
 * and the reward and purchase callbacks turn campaign payloads into server reward requests, shop
 * popups or purchases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsManager : MonoBehaviour
{
	/// <summary>
	/// Five seconds, the same limit SendCampain applies as a literal while waiting for an open
	/// interstitial to end.
	/// </summary>
	private const float MAX_ACTIVE_CAMPAIN_TIME = 5f;

	/// <summary>
	/// Checked once in Init: if it is null there, m_UseGA is switched off and later calls skip
	/// m_GA.
	/// </summary>
	[SerializeField]
	private GoogleAnalyticsManager m_GA;

	/// <summary>
	/// Set true when an interstitial is requested or reported open, and set false on close, on
	/// failure to open, or by SendCampain's timeout.
	/// </summary>
	private bool m_IsActiveCampain;

	private readonly string VP_ALPHA_ANDROID_ID = "YOUR_VP_ANDROID_APP_ID";

	private readonly string VP_ALPHA_ANDROID_KEY = "YOUR_VP_ANDROID_APP_KEY";

	private readonly string VP_ALPHA_IOS_ID = "YOUR_VP_IOS_APP_ID";

	private readonly string VP_ALPHA_IOS_KEY = "YOUR_VP_IOS_APP_KEY";

	/// <summary>
	/// Every ValuePotionManager call checks this flag except ReqCacheCampain, which relies on
	/// CacheCampain having checked it.
	/// </summary>
	private bool m_UseVP = true;

	private bool m_UseGA = true;

	/// <summary>
	/// Stays null until some instance's Awake runs, and the last Awake to run wins.
	/// </summary>
	private static AnalyticsManager m_Instance;

	public static AnalyticsManager Instance
	{
		get
		{
			return AnalyticsManager.m_Instance;
		}
	}

	public bool IsActiveCampain
	{
		get
		{
			return this.m_IsActiveCampain;
		}
		set
		{
			this.m_IsActiveCampain = value;
		}
	}

	/// <summary>
	/// Assigns the singleton before any Init call, so other code can reach this object through
	/// Instance.
	/// </summary>
	private void Awake()
	{
		AnalyticsManager.m_Instance = this;
	}

	/// <summary>
	/// Must run after Awake and only once, because each call adds one more subscription to every
	/// ValuePotionManager event and each callback would then fire that many times.
	/// </summary>
	public void Init()
	{
		if (this.m_UseVP)
		{
			ValuePotionManager.Initialize();
			ValuePotionManager.OnRequestRewards += new ValuePotionManager.ValuePotionRewardsHandler(this.OnReqRewardCampainValuePotion);
			ValuePotionManager.OnRequestPurchase += new ValuePotionManager.ValuePotionPurchaseHandler(this.OnReqPurchaseCampainValuePotion);
			ValuePotionManager.OnOpenInterstitial += new ValuePotionManager.ValuePotionCommonHandler(this.OnReqOpenInterstitial);
			ValuePotionManager.OnFailToOpenInterstitial += new ValuePotionManager.ValuePotionErrorHandler(this.OnReqFailToOpenInterstitial);
			ValuePotionManager.OnCloseInterstitial += new ValuePotionManager.ValuePotionCommonHandler(this.OnReqCloseInterstitial);
			// Clears any stale flag so the first SendCampain does not wait on an interstitial that
			// was never opened.
			this.IsActiveCampain = false;
		}
		if (this.m_UseGA)
		{
			if (this.m_GA != null)
			{
				this.m_GA.Init();
			}
			else
			{
				this.m_UseGA = false;
			}
		}
	}

	private void OnDestroy()
	{
		if (this.m_UseGA && this.m_GA != null)
		{
			this.m_GA.Rel();
		}
	}

	/// <summary>
	/// Passes level and account type to ValuePotionManager only; m_GA gets no user info.
	/// </summary>
	public void SendUserInfo(int iLevel, string strAccountType)
	{
		if (this.m_UseVP)
		{
			ValuePotionManager.SetUserLevel(iLevel);
			ValuePotionManager.SetUserAccountType(strAccountType);
		}
	}

	/// <summary>
	/// The float value is widened to double for ValuePotionManager and passed unchanged to m_GA.
	/// </summary>
	public void SendEvent(string strCategory, string strAction, string strLabel, float fValue = 1f)
	{
		if (this.m_UseVP)
		{
			ValuePotionManager.TrackEvent(strCategory, strAction, strLabel, (double)fValue);
		}
		if (this.m_UseGA)
		{
			this.m_GA.LogEvent(strCategory, strAction, strLabel, fValue);
		}
	}

	/// <summary>
	/// Maps the cost type to an action, and any cost other than Coin, Gem, BP or Cash returns
	/// without sending anything; the category is always PAYMENT and iItemPrice is not sent.
	/// </summary>
	public void SendPaymentEvent(eANAL_LABEL eLabel, MyData.Data.eCostType eCost, int iItemID, int iItemPrice)
	{
		eANAL_ACTION eaanal_ACTION = eANAL_ACTION.NONE;
		if (eCost != MyData.Data.eCostType.Coin)
		{
			if (eCost != MyData.Data.eCostType.Gem)
			{
				if (eCost != MyData.Data.eCostType.BP)
				{
					if (eCost != MyData.Data.eCostType.Cash)
					{
						return;
					}
					eaanal_ACTION = eANAL_ACTION.CASH;
				}
				else
				{
					eaanal_ACTION = eANAL_ACTION.BP;
				}
			}
			else
			{
				eaanal_ACTION = eANAL_ACTION.GEM;
			}
		}
		else
		{
			eaanal_ACTION = eANAL_ACTION.COIN;
		}
		string text = eLabel.ToString();
		// A negative ID keeps the bare label name. For example SHOP_GEM with ID 42 passes
		// "SHOP_GEM", "_" and "42" to Values.MakeString, while ID -1 sends just "SHOP_GEM".
		if (iItemID >= 0)
		{
			text = Values.MakeString(new string[]
			{
				text,
				"_",
				iItemID.ToString()
			});
		}
		this.SendEvent(eANAL_CATEGORY.PAYMENT.ToString(), eaanal_ACTION.ToString(), text, 1f);
	}

	/// <summary>
	/// Looks up a price for the product, then sends a purchase to ValuePotionManager and a
	/// transaction to m_GA, both labelled with the USD currency constant; if no price is found,
	/// neither back end hears anything.
	/// </summary>
	public void SendPurchaseEvent(string strProductID, string strAndroidOrderID, string striOSOrderID, bool isPackageItem = false)
	{
		bool flag = false;
		double num = 0.0;
		string empty = string.Empty;
		// The Android order ID is what gets passed to ValuePotionManager as the order ID.
		empty = strAndroidOrderID;
		if (!isPackageItem)
		{
			MyData.Data.RV3_ShopGoodsTable[] rv3_ShopGoodsTables = MyData.Data.DataManager.GetRV3_ShopGoodsTables();
			for (int i = 0; i < rv3_ShopGoodsTables.Length; i++)
			{
				// Only Cash-priced rows count, so a coin or gem row whose ID string equals
				// strProductID is skipped and the scan goes on.
				if (rv3_ShopGoodsTables[i].GoodsPriceType.Equals(MyData.Data.eCostType.Cash))
				{
					if (rv3_ShopGoodsTables[i].ID.ToString().Equals(strProductID))
					{
						num = (double)rv3_ShopGoodsTables[i].GoodsPrice;
						flag = true;
						break;
					}
				}
			}
		}
		else
		{
			int num2 = 0;
			// For packages the product ID must parse as an integer set ID; a non-numeric ID or a
			// missing set leaves flag false and ends the method.
			if (int.TryParse(strProductID, out num2))
			{
				MyData.Data.RV3_PackageSET rv3_PackageSET = MyData.Data.DataManager.GetRV3_PackageSET(num2);
				if (rv3_PackageSET != null)
				{
					num = (double)rv3_PackageSET.GoodsPrice;
					flag = true;
				}
			}
		}
		if (!flag)
		{
			return;
		}
		if (this.m_UseVP)
		{
			ValuePotionManager.TrackPurchaseEvent(eANAL_CATEGORY.PAYMENT.ToString(), num, Revolt3.Constants.Ananlytics.Label_Currency_USD, empty, strProductID);
		}
		if (this.m_UseGA)
		{
			this.m_GA.LogTransaction(strProductID, num, Revolt3.Constants.Ananlytics.Label_Currency_USD);
		}
	}

	/// <summary>
	/// Coroutine that may open up to two interstitials, one for mainUI and one for subUI, and then
	/// yields until the active one ends or five seconds pass; it ends at once when m_UseVP is off.
	/// </summary>
	public IEnumerator SendCampain(eMainUI mainUI, eSubUI subUI, UISystem.UIValueBase valueBase = null)
	{
		if (!this.m_UseVP)
		{
			yield break;
		}
		if (!mainUI.Equals(eMainUI.MU_NONE))
		{
			switch (mainUI)
			{
			case eMainUI.MU_LOAD_TUTORIAL_RACE:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Load2Tutorial);
				break;
			case eMainUI.MU_LOBBY_TO_RACE:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Lobby2Race);
				break;
			case eMainUI.MU_RACE_TO_LOBBY:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Race2Lobby);
				break;
			case eMainUI.MU_LOADLOBBY:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Load2Lobby);
				break;
			case eMainUI.MU_CUSTOMIZE:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Customize);
				break;
			case eMainUI.MU_DOWNLOAD:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Download);
				break;
			case eMainUI.MU_LOBBY:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Lobby);
				break;
			case eMainUI.MU_SHOWROOM:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_ShowRoom);
				break;
			case eMainUI.MU_STAGE:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Stage);
				break;
			case eMainUI.MU_UPGRADE:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Upgrade);
				break;
			}
		}
		if (!subUI.Equals(eSubUI.SU_NONE))
		{
			switch (subUI)
			{
			case eSubUI.SU_POPUP_SELECT_WGP_RANK:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_WGPMode);
				break;
			case eSubUI.SU_POPUP_CHAPTER_SELECT:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_CampaignMode);
				break;
			case eSubUI.SU_EFFECT_CLASSUP:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_ClassUp);
				break;
			case eSubUI.SU_POPUP_LIMIT_RACE_SELECT:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_LimitMode);
				break;
			case eSubUI.SU_POPUP_MODE_MULTI:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_MultiMode);
				break;
			case eSubUI.SU_EFFECT_LEVELUP:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_LevelUp);
				break;
			case eSubUI.SU_EFFECT_NEWCAR:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_NewCar);
				break;
			case eSubUI.SU_MSGBOX_VIP_LEVELUP:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_VipLevelUp);
				break;
			case eSubUI.SU_POPUP_CARGO:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Cargo);
				break;
			case eSubUI.SU_POPUP_EXCLUSIVE_ITEMS:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_ExclusiveItem);
				break;
			case eSubUI.SU_POPUP_INVENTORY:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Inventory);
				break;
			case eSubUI.SU_POPUP_LOGIN_SNS:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Login);
				break;
			case eSubUI.SU_POPUP_SELECT_MODE:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_ModeSelect);
				break;
			case eSubUI.SU_POPUP_OPTION:
				this.ReqSendCampain(Revolt3.Constants.Ananlytics.PM_Entry_Option);
				break;
			// Race results need the caller's valueBase, which is cast to UIRaceRsultValue; a value
			// of another type throws InvalidCastException, and a null one opens nothing.
			case eSubUI.SU_RACE_RESULT_SUCCESS_FAILED:
			{
				UISystem.UIRaceRsultValue uiraceRsultValue = null;
				if (valueBase != null)
				{
					uiraceRsultValue = (UISystem.UIRaceRsultValue)valueBase;
				}
				if (uiraceRsultValue != null)
				{
					switch (uiraceRsultValue.GameMode_)
					{
					case eGameMode.CAMPAIGN:
					{
						int currentChapterNum = Revolt3.GameManager.Instance.CurrentChapterNum;
						int currentStageNum = Revolt3.GameManager.Instance.CurrentStageNum;
						// The placement joins the success or fail constant with the current
						// chapter and stage, for example chapter 2, stage 5 gives the constant
						// followed by "_", "2", "_", "5".
						string text = (!uiraceRsultValue.IsSuccess) ? Values.MakeString(new string[]
						{
							Revolt3.Constants.Ananlytics.PM_RaceResult_Campaign_Fail,
							"_",
							currentChapterNum.ToString(),
							"_",
							currentStageNum.ToString()
						}) : Values.MakeString(new string[]
						{
							Revolt3.Constants.Ananlytics.PM_RaceResult_Campaign_Success,
							"_",
							currentChapterNum.ToString(),
							"_",
							currentStageNum.ToString()
						});
						this.ReqSendCampain(text);
						break;
					}
					// Limit mode uses the group number where campaign mode uses the chapter; any
					// other game mode opens no interstitial.
					case eGameMode.LIMIT:
					{
						int currentGroupNum = Revolt3.GameManager.Instance.CurrentGroupNum;
						int currentStageNum2 = Revolt3.GameManager.Instance.CurrentStageNum;
						string text2 = (!uiraceRsultValue.IsSuccess) ? Values.MakeString(new string[]
						{
							Revolt3.Constants.Ananlytics.PM_RaceResult_Limit_Fail,
							"_",
							currentGroupNum.ToString(),
							"_",
							currentStageNum2.ToString()
						}) : Values.MakeString(new string[]
						{
							Revolt3.Constants.Ananlytics.PM_RaceResult_Limit_Success,
							"_",
							currentGroupNum.ToString(),
							"_",
							currentStageNum2.ToString()
						});
						this.ReqSendCampain(text2);
						break;
					}
					}
				}
				break;
			}
			}
		}
		// Elapsed time is read from Time.realtimeSinceStartup and checked every 0.1 s, so a flag
		// set at t=10.0 is forced false at the first poll at or after t=15.0 if no close or fail
		// callback came first.
		if (this.IsActiveCampain)
		{
			float checkTime = Time.realtimeSinceStartup;
			while (this.IsActiveCampain)
			{
				yield return new WaitForSeconds(0.1f);
				if (Time.realtimeSinceStartup - checkTime >= 5f)
				{
					this.IsActiveCampain = false;
				}
			}
		}
		// One extra frame passes before the coroutine ends.
		yield return null;
	}

	/// <summary>
	/// Sets the flag right away, before any open callback, so SendCampain's wait loop starts even
	/// if the open is reported late.
	/// </summary>
	private void ReqSendCampain(string strPlacement)
	{
		if (this.m_UseVP)
		{
			ValuePotionManager.OpenInterstitial(strPlacement);
			this.IsActiveCampain = true;
			Debug.Log("############# ReqSendCampain!! : " + strPlacement);
		}
	}

	/// <summary>
	/// Preloads a fixed list of placements for each screen; MU_LOBBY and MU_RACE_TO_LOBBY share one
	/// list, and main and sub UI lists are both applied when both are set.
	/// </summary>
	public void CacheCampain(eMainUI mainUI, eSubUI subUI)
	{
		if (!this.m_UseVP)
		{
			return;
		}
		if (!mainUI.Equals(eMainUI.MU_NONE))
		{
			switch (mainUI)
			{
			case eMainUI.MU_DOWNLOAD:
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Load2Tutorial);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Load2Lobby);
				break;
			case eMainUI.MU_LOADLOBBY:
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Login);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Lobby);
				break;
			case eMainUI.MU_LOBBY:
			case eMainUI.MU_RACE_TO_LOBBY:
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Load2Lobby);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_ShowRoom);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_VipLevelUp);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Inventory);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Upgrade);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Customize);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Cargo);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_ModeSelect);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Option);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_ExclusiveItem);
				break;
			case eMainUI.MU_STAGE:
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Race2Lobby);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_LevelUp);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_RaceResult_Campaign_Success);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_RaceResult_Campaign_Fail);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_RaceResult_Limit_Success);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_RaceResult_Limit_Fail);
				break;
			case eMainUI.MU_LOBBY_TO_RACE:
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Stage);
				break;
			}
		}
		if (!subUI.Equals(eSubUI.SU_NONE))
		{
			switch (subUI)
			{
			case eSubUI.SU_SCENARIO_NEWCAR:
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_NewCar);
				break;
			case eSubUI.SU_POPUP_CARGO_INFO:
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_NewCar);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_ClassUp);
				break;
			case eSubUI.SU_POPUP_SELECT_MODE:
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_CampaignMode);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_LimitMode);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_WGPMode);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_MultiMode);
				this.ReqCacheCampain(Revolt3.Constants.Ananlytics.PM_Entry_Lobby2Race);
				break;
			}
		}
	}

	/// <summary>
	/// Skips empty placement names and placements ValuePotionManager already reports as cached, so
	/// repeated calls for one screen do not re-request the same interstitial.
	/// </summary>
	private void ReqCacheCampain(string strPlacement)
	{
		if (!strPlacement.Length.Equals(0) && !ValuePotionManager.HasCachedInterstitial(strPlacement))
		{
			ValuePotionManager.CacheInterstitial(strPlacement);
			Debug.Log("############# ReqCacheCampain!! : " + strPlacement);
		}
	}

	/// <summary>
	/// Only the first reward entry is used, and any further entries are logged in the count but
	/// ignored; an empty array does nothing.
	/// </summary>
	private void OnReqRewardCampainValuePotion(string strPlacement, Dictionary<string, object>[] itemDic)
	{
		Debug.Log(string.Concat(new object[]
		{
			"############# OnReqRewardCampainValuePotion!! : ",
			strPlacement,
			"(Count=",
			itemDic.Length,
			")"
		}));
		if (!itemDic.Length.Equals(0))
		{
			// The "quantity" value is unboxed with an int cast, which throws if it is missing or
			// boxed as any other numeric type.
			this.ReqRewardCampainValuePotion(itemDic[0]["campaignId"].ToString(), itemDic[0]["name"].ToString(), (int)itemDic[0]["quantity"]);
		}
	}

	/// <summary>
	/// Lowercases the reward name and compares it with eVPEventItem names. Currency-style rewards
	/// keep item ID 0, while the material names set the Item type plus a fixed item ID. For example
	/// "Iron1" becomes "iron1", giving Item with ID 11001. A name that matches none of them returns
	/// without any request.
	/// </summary>
	private void ReqRewardCampainValuePotion(string strToken, string strName, int iCount)
	{
		string text = strName.ToLower();
		string text2 = MyData.Data.eRewardType.None.ToString();
		int num = 0;
		int num2 = iCount;
		Debug.Log(string.Concat(new object[]
		{
			"############# ReqRewardCampainValuePotion!! : Item=",
			strName,
			" / Quantity=",
			num2
		}));
		if (text.Equals(Revolt3.Constants.eVPEventItem.coin.ToString()))
		{
			text2 = MyData.Data.eRewardType.Coin.ToString();
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.gem.ToString()))
		{
			text2 = MyData.Data.eRewardType.Gem.ToString();
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.token.ToString()))
		{
			text2 = MyData.Data.eRewardType.Token.ToString();
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.ticket.ToString()))
		{
			text2 = MyData.Data.eRewardType.Ticket.ToString();
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.battery.ToString()))
		{
			text2 = MyData.Data.eRewardType.Battery.ToString();
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.iron1.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 11001;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.iron2.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 11002;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.plastic1.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 12001;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.plastic2.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 12002;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.rubber1.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 13001;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.rubber2.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 13002;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.carbon1.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 14001;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.carbon2.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 14002;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.titanium1.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 15001;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.titanium2.ToString()))
		{
			text2 = MyData.Data.eRewardType.Item.ToString();
			num = 15002;
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.vipcard1.ToString()))
		{
			text2 = MyData.Data.eRewardType.VipCard1.ToString();
		}
		else if (text.Equals(Revolt3.Constants.eVPEventItem.vipcard2.ToString()))
		{
			text2 = MyData.Data.eRewardType.VipCard2.ToString();
		}
		else
		{
			if (!text.Equals(Revolt3.Constants.eVPEventItem.vipcard3.ToString()))
			{
				return;
			}
			text2 = MyData.Data.eRewardType.VipCard3.ToString();
		}
		// An empty campaign token or a zero quantity sends nothing; otherwise the server is asked
		// to grant the reward, with RecvRewardCampainValuePotion as the reply handler.
		if (!strToken.Length.Equals(0) && !num2.Equals(0))
		{
			Revolt3.NetworkManager.Instance.SendVPEventItem(strToken, text2, num, num2, new Revolt3.NetworkManager.onCallBack(this.RecvRewardCampainValuePotion));
		}
	}

	/// <summary>
	/// Shows the success message box only on HttpResult.Success; any other result is dropped
	/// silently.
	/// </summary>
	private void RecvRewardCampainValuePotion(Revolt3.NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
	{
		if (_err == Revolt3.NetworkManager.HttpResult.Success)
		{
			UISystem.uMsgBox_Ok.Value value = new UISystem.uMsgBox_Ok.Value(Revolt3.Constants.STR.VP_ReceiveEventItem_Success_Title, Revolt3.Constants.STR.VP_ReceiveEventItem_Success_Msg, null);
			UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
		}
	}

	/// <summary>
	/// Handles a campaign purchase request in three ways: shop-navigation product IDs open the main
	/// shop popup on the matching tab, the BP and AM IDs open the BPAM shop, and any other ID is
	/// looked up as a store product and bought through IABMgr.
	/// </summary>
	public void OnReqPurchaseCampainValuePotion(string strPlacement, string strName, string strProductID, int iQuantity, string strCampainID, string strContentID)
	{
		UISystem.SubUIBase curSubUI = UISystem.UIManager.Instance.GetCurSubUI();
		if (strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Special) || strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Package) || strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_PartPackage) || strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Coin) || strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Gem))
		{
			// Opens the shop only when no race is running and the same shop popup is not already
			// the current sub UI; otherwise the request is ignored without a log.
			if (Revolt3.GameManager.Instance.CurrentRaceMode.Equals(MyData.Data.ePlayType.None) && (curSubUI == null || !curSubUI.GetUIType().Equals(eSubUI.SU_POPUP_SHOP_MAIN)))
			{
				UISystem.uPopupShop_Main.Value value = null;
				if (strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Special))
				{
					value = new UISystem.uPopupShop_Main.Value(eShopMainType.Special);
				}
				else if (strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Package))
				{
					value = new UISystem.uPopupShop_Main.Value(eShopMainType.Package);
				}
				else if (strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_PartPackage))
				{
					value = new UISystem.uPopupShop_Main.Value(eShopMainType.PartsPackage);
				}
				else if (strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Coin))
				{
					value = new UISystem.uPopupShop_Main.Value(eShopMainType.CoinShop);
				}
				else if (strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Gem))
				{
					value = new UISystem.uPopupShop_Main.Value(eShopMainType.GemShop);
				}
				UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN, value);
				Debug.Log("############# OnReqPurchaseCampainValuePotion!! ProductID = " + strProductID);
			}
		}
		else if (strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Bp) || strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Am))
		{
			if (Revolt3.GameManager.Instance.CurrentRaceMode.Equals(MyData.Data.ePlayType.None) && (curSubUI == null || !curSubUI.GetUIType().Equals(eSubUI.SU_POPUP_SHOP_BPAM)))
			{
				UISystem.uPopupShop_BPAM.Value value2 = null;
				if (strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Bp))
				{
					value2 = new UISystem.uPopupShop_BPAM.Value(eShopBPAMType.BPMarket);
				}
				else if (strProductID.Equals(Revolt3.Constants.Ananlytics.IAP_Item_Go_Shop_Am))
				{
					value2 = new UISystem.uPopupShop_BPAM.Value(eShopBPAMType.AfterMarket);
				}
				UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_BPAM, value2);
				Debug.Log("############# OnReqPurchaseCampainValuePotion!! ProductID = " + strProductID);
			}
		}
		else
		{
			// itemID -1 marks "not found"; the other defaults are overwritten whenever a row
			// matches.
			int itemID = -1;
			int itemValue = 0;
			MyData.Data.eShopType shopType = MyData.Data.eShopType.GemShop;
			MyData.Data.eCostType costType = MyData.Data.eCostType.Cash;
			MyData.Data.RV3_ShopGoodsTable[] rv3_ShopGoodsTables = MyData.Data.DataManager.GetRV3_ShopGoodsTables();
			for (int i = 0; i < rv3_ShopGoodsTables.Length; i++)
			{
				// Rows are matched on GoodsAndroidID only, and the first matching row wins.
				string empty = string.Empty;
				empty = rv3_ShopGoodsTables[i].GoodsAndroidID;
				if (empty.Equals(strProductID))
				{
					itemID = rv3_ShopGoodsTables[i].ID;
					shopType = rv3_ShopGoodsTables[i].ShopType;
					costType = rv3_ShopGoodsTables[i].GoodsPriceType;
					itemValue = rv3_ShopGoodsTables[i].GoodsPrice;
					break;
				}
			}
			// When no shop row matches, package sets are tried, using SubID as the item ID and
			// forcing SpecialPackage with Cash cost.
			if (itemID < 0)
			{
				MyData.Data.RV3_PackageSET[] rv3_PackageSETs = MyData.Data.DataManager.GetRV3_PackageSETs();
				for (int j = 0; j < rv3_PackageSETs.Length; j++)
				{
					string empty2 = string.Empty;
					empty2 = rv3_PackageSETs[j].GoodsAndroidID;
					if (empty2.Equals(strProductID))
					{
						itemID = rv3_PackageSETs[j].SubID;
						shopType = MyData.Data.eShopType.SpecialPackage;
						costType = MyData.Data.eCostType.Cash;
						itemValue = rv3_PackageSETs[j].GoodsPrice;
						break;
					}
				}
			}
			if (itemID >= 0)
			{
				// The callback captures shopType, costType, itemID and itemValue, and reports a
				// payment only for Cash purchases of the four listed shop types.
				Revolt3.IABMgr.Instance.BuyItem(shopType, costType, itemID, delegate
				{
					if (costType.Equals(MyData.Data.eCostType.Cash))
					{
						eANAL_LABEL eLabel;
						switch (shopType)
						{
						case MyData.Data.eShopType.Monthly:
							eLabel = eANAL_LABEL.SHOP_SPECIAL;
							break;
						case MyData.Data.eShopType.SpecialPackage:
							eLabel = eANAL_LABEL.SHOP_SPECIALPACK;
							break;
						case MyData.Data.eShopType.PackageShop:
							eLabel = eANAL_LABEL.SHOP_PACK;
							break;
						case MyData.Data.eShopType.GemShop:
							eLabel = eANAL_LABEL.SHOP_GEM;
							break;
						// Returning here leaves the callback, so a Cash purchase from any other
						// shop type records no payment event.
						default:
							return;
						}
						this.SendPaymentEvent(eLabel, MyData.Data.eCostType.Cash, itemID, itemValue);
					}
				});
			}
			else
			{
				Debug.Log("### OnReqPurchaseCampainValuePotion() Failed ### - itemID=" + itemID);
			}
		}
	}

	/// <summary>
	/// Marks an interstitial as showing, which keeps SendCampain's wait loop running until close,
	/// failure or timeout.
	/// </summary>
	private void OnReqOpenInterstitial(string strPlacement)
	{
		this.IsActiveCampain = true;
		Debug.Log("############# OnReqOpenInterstitial!! : " + strPlacement);
	}

	/// <summary>
	/// Clearing the flag on failure lets a waiting SendCampain finish on its next poll instead of
	/// running to the timeout.
	/// </summary>
	private void OnReqFailToOpenInterstitial(string strPlacement, string strError)
	{
		this.IsActiveCampain = false;
		Debug.Log(string.Concat(new string[]
		{
			"############# OnReqFailToOpenInterstitial : !!",
			strPlacement,
			"(ERROR:",
			strError,
			")"
		}));
	}

	/// <summary>
	/// Clearing the flag on close ends SendCampain's wait at its next 0.1 s poll.
	/// </summary>
	private void OnReqCloseInterstitial(string strPlacement)
	{
		this.IsActiveCampain = false;
		Debug.Log("############# OnReqCloseInterstitial!! : " + strPlacement);
	}
}
