using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using MyData.Data;
using Revolt3.Car;

namespace Revolt3
{
	// Game-wide constants: keys, tags, layers, paths, texts (from the string tables) and weights (from the global weight tables).
	public static class Constants
	{
		// UI texts: each is the row of RV3_StringEnumTable (current language) keyed by the member name.
		public static class STR
		{
			static string Get(string _id)
			{
				return GameManager.GetEnumString(_id);
			}

			public static string AccAuto { get { return Get("AccAuto"); } }
			public static string AccBoth { get { return Get("AccBoth"); } }
			public static string AccLeft { get { return Get("AccLeft"); } }
			public static string AccRight { get { return Get("AccRight"); } }
			public static string Acceleration { get { return Get("Acceleration"); } }
			public static string Activate { get { return Get("Activate"); } }
			public static string ApplyDecal_Msg { get { return Get("ApplyDecal_Msg"); } }
			public static string ApplyDecal_Title { get { return Get("ApplyDecal_Title"); } }
			public static string AutoRace_Clear { get { return Get("AutoRace_Clear"); } }
			public static string AutoRace_VIP { get { return Get("AutoRace_VIP"); } }
			public static string BATTERYS_REFRESH { get { return Get("BATTERYS_REFRESH"); } }
			public static string BATTERY_REFILL { get { return Get("BATTERY_REFILL"); } }
			public static string Battery { get { return Get("Battery"); } }
			public static string BattingAverage { get { return Get("BattingAverage"); } }
			public static string BonusMission_Jump { get { return Get("BonusMission_Jump"); } }
			public static string BonusMission_NearMiss { get { return Get("BonusMission_NearMiss"); } }
			public static string BonusMission_Nitro { get { return Get("BonusMission_Nitro"); } }
			public static string BonusMission_PerfectRace { get { return Get("BonusMission_PerfectRace"); } }
			public static string BreakBoth { get { return Get("BreakBoth"); } }
			public static string BreakLeft { get { return Get("BreakLeft"); } }
			public static string BreakRight { get { return Get("BreakRight"); } }
			public static string ButtonA { get { return Get("ButtonA"); } }
			public static string ButtonB { get { return Get("ButtonB"); } }
			public static string ButtonC { get { return Get("ButtonC"); } }
			public static string ButtonD { get { return Get("ButtonD"); } }
			public static string BuyCount { get { return Get("BuyCount"); } }
			public static string BuyIt { get { return Get("BuyIt"); } }
			public static string BuyIt_AP { get { return Get("BuyIt_AP"); } }
			public static string BuyIt_Msg_Car { get { return Get("BuyIt_Msg_Car"); } }
			public static string BuyIt_Msg_Car_Trial { get { return Get("BuyIt_Msg_Car_Trial"); } }
			public static string BuyIt_Msg_Coin { get { return Get("BuyIt_Msg_Coin"); } }
			public static string BuyIt_Msg_Gem { get { return Get("BuyIt_Msg_Gem"); } }
			public static string Buyit_PackageItem { get { return Get("Buyit_PackageItem"); } }
			public static string CARBON { get { return Get("CARBON"); } }
			public static string CampaignModeDesc { get { return Get("CampaignModeDesc"); } }
			public static string CampaignTipURL { get { return Get("CampaignTipURL"); } }
			public static string Cancel { get { return Get("Cancel"); } }
			public static string CarChange { get { return Get("CarChange"); } }
			public static string CarCount { get { return Get("CarCount"); } }
			public static string CarInfo_NewCar_OpenMsg { get { return Get("CarInfo_NewCar_OpenMsg"); } }
			public static string CarInfo_Upgrade_OpenMsg { get { return Get("CarInfo_Upgrade_OpenMsg"); } }
			public static string CarUpgrade { get { return Get("CarUpgrade"); } }
			public static string ChapterReward_Clear { get { return Get("ChapterReward_Clear"); } }
			public static string ChapterReward_NotClear { get { return Get("ChapterReward_NotClear"); } }
			public static string CheckServer { get { return Get("CheckServer"); } }
			public static string ClearedMsg_Msg { get { return Get("ClearedMsg_Msg"); } }
			public static string ClearedMsg_Title { get { return Get("ClearedMsg_Title"); } }
			public static string Coin { get { return Get("Coin"); } }
			public static string CommonErrorMsg { get { return Get("CommonErrorMsg"); } }
			public static string CompareValue { get { return Get("CompareValue"); } }
			public static string Completed { get { return Get("Completed"); } }
			public static string ConditionItem_Lock_Campaign_Msg { get { return Get("ConditionItem_Lock_Campaign_Msg"); } }
			public static string ConditionItem_Lock_Campaign_Title { get { return Get("ConditionItem_Lock_Campaign_Title"); } }
			public static string ConditionItem_Lock_Limit_Msg { get { return Get("ConditionItem_Lock_Limit_Msg"); } }
			public static string ConditionItem_Lock_Limit_Title { get { return Get("ConditionItem_Lock_Limit_Title"); } }
			public static string Condition_AfterMarket { get { return Get("Condition_AfterMarket"); } }
			public static string Condition_BpShop { get { return Get("Condition_BpShop"); } }
			public static string Condition_Campaign { get { return Get("Condition_Campaign"); } }
			public static string Condition_Drawing { get { return Get("Condition_Drawing"); } }
			public static string Condition_Limit { get { return Get("Condition_Limit"); } }
			public static string Condition_OnlyEvent { get { return Get("Condition_OnlyEvent"); } }
			public static string Condition_PartsPackage { get { return Get("Condition_PartsPackage"); } }
			public static string Confirm { get { return Get("Confirm"); } }
			public static string ContainerOpen_Msg { get { return Get("ContainerOpen_Msg"); } }
			public static string ContainerOpen_Title { get { return Get("ContainerOpen_Title"); } }
			public static string ControlLvTitle { get { return Get("ControlLvTitle"); } }
			public static string ControllerAuto { get { return Get("ControllerAuto"); } }
			public static string ControllerOff { get { return Get("ControllerOff"); } }
			public static string ControllerOn { get { return Get("ControllerOn"); } }
			public static string DISTANCE_LONG { get { return Get("DISTANCE_LONG"); } }
			public static string DISTANCE_MIDDLE { get { return Get("DISTANCE_MIDDLE"); } }
			public static string DISTANCE_SHORT { get { return Get("DISTANCE_SHORT"); } }
			public static string Desc_Already_Friend { get { return Get("Desc_Already_Friend"); } }
			public static string Desc_DeleteFriend { get { return Get("Desc_DeleteFriend"); } }
			public static string DisConnectMultiServerDesc { get { return Get("DisConnectMultiServerDesc"); } }
			public static string DisConnectMultiServerTitle { get { return Get("DisConnectMultiServerTitle"); } }
			public static string DisibleDailyRewardVipValue { get { return Get("DisibleDailyRewardVipValue"); } }
			public static string DownloadUpdate { get { return Get("DownloadUpdate"); } }
			public static string EmergencyCheck_Desc { get { return Get("EmergencyCheck_Desc"); } }
			public static string EmergencyCheck_Title { get { return Get("EmergencyCheck_Title"); } }
			public static string EnableDailyRewardVipValue { get { return Get("EnableDailyRewardVipValue"); } }
			public static string Error { get { return Get("Error"); } }
			public static string ErrorMsg_DoNotAgree { get { return Get("ErrorMsg_DoNotAgree"); } }
			public static string FBShare_CampaignRaceTime_Desc { get { return Get("FBShare_CampaignRaceTime_Desc"); } }
			public static string FBShare_GPRaceTime_Desc { get { return Get("FBShare_GPRaceTime_Desc"); } }
			public static string FBShare_LimitRaceTime_Desc { get { return Get("FBShare_LimitRaceTime_Desc"); } }
			public static string FBShare_MultiRace_Desc { get { return Get("FBShare_MultiRace_Desc"); } }
			public static string FBShare_RaceReport_Desc { get { return Get("FBShare_RaceReport_Desc"); } }
			public static string FBShare_Showroom_Desc { get { return Get("FBShare_Showroom_Desc"); } }
			public static string FBShare_Success { get { return Get("FBShare_Success"); } }
			public static string FINISHED { get { return Get("FINISHED"); } }
			public static string FormatCount { get { return Get("FormatCount"); } }
			public static string Friends_Total { get { return Get("Friends_Total"); } }
			public static string Friends_TotalAcceptRequest { get { return Get("Friends_TotalAcceptRequest"); } }
			public static string GachaType_Premium { get { return Get("GachaType_Premium"); } }
			public static string GachaType_Standard { get { return Get("GachaType_Standard"); } }
			public static string GachaType_Vip { get { return Get("GachaType_Vip"); } }
			public static string GachaVipClose_Msg { get { return Get("GachaVipClose_Msg"); } }
			public static string GachaVipClose_Title { get { return Get("GachaVipClose_Title"); } }
			public static string Gacha_GiftCard { get { return Get("Gacha_GiftCard"); } }
			public static string GainContainerReward { get { return Get("GainContainerReward"); } }
			public static string GameCenter_Err { get { return Get("GameCenter_Err"); } }
			public static string GameResult_Lose { get { return Get("GameResult_Lose"); } }
			public static string GameResult_Win { get { return Get("GameResult_Win"); } }
			public static string Gem { get { return Get("Gem"); } }
			public static string GetDailyRewardDesc { get { return Get("GetDailyRewardDesc"); } }
			public static string GetVipExp { get { return Get("GetVipExp"); } }
			public static string GiveUp_GoToLobby { get { return Get("GiveUp_GoToLobby"); } }
			public static string GiveUp_GoToSelect { get { return Get("GiveUp_GoToSelect"); } }
			public static string GiveUp_Title { get { return Get("GiveUp_Title"); } }
			public static string GrandPrix { get { return Get("GrandPrix"); } }
			public static string Guide_DailyMission_Msg { get { return Get("Guide_DailyMission_Msg"); } }
			public static string Guide_DailyMission_Title { get { return Get("Guide_DailyMission_Title"); } }
			public static string Guide_FreeGacha_Msg { get { return Get("Guide_FreeGacha_Msg"); } }
			public static string Guide_FreeGacha_Title { get { return Get("Guide_FreeGacha_Title"); } }
			public static string Guide_Upgrade_Msg { get { return Get("Guide_Upgrade_Msg"); } }
			public static string Handling { get { return Get("Handling"); } }
			public static string HandlingBoth { get { return Get("HandlingBoth"); } }
			public static string HandlingCarSliding { get { return Get("HandlingCarSliding"); } }
			public static string HandlingLeft { get { return Get("HandlingLeft"); } }
			public static string HandlingPanelAll { get { return Get("HandlingPanelAll"); } }
			public static string HandlingRight { get { return Get("HandlingRight"); } }
			public static string HandlingTilt { get { return Get("HandlingTilt"); } }
			public static string HandlingWheelSliding { get { return Get("HandlingWheelSliding"); } }
			public static string IRON { get { return Get("IRON"); } }
			public static string ITEM_RACE { get { return Get("ITEM_RACE"); } }
			public static string Info { get { return Get("Info"); } }
			public static string Invalid_Character { get { return Get("Invalid_Character"); } }
			public static string Invalid_Email { get { return Get("Invalid_Email"); } }
			public static string Invalid_Password { get { return Get("Invalid_Password"); } }
			public static string InvitedMultiFriendRaceDesc { get { return Get("InvitedMultiFriendRaceDesc"); } }
			public static string InvitedMultiFriendRaceTitle { get { return Get("InvitedMultiFriendRaceTitle"); } }
			public static string LIMIT_REFRESH { get { return Get("LIMIT_REFRESH"); } }
			public static string Lap { get { return Get("Lap"); } }
			public static string LevelMsg { get { return Get("LevelMsg"); } }
			public static string LimitMode_ChangeCarErr_Msg { get { return Get("LimitMode_ChangeCarErr_Msg"); } }
			public static string LimitMode_ChangeCarErr_Title { get { return Get("LimitMode_ChangeCarErr_Title"); } }
			public static string Login_GuestErr_Msg { get { return Get("Login_GuestErr_Msg"); } }
			public static string Login_GuestErr_Title { get { return Get("Login_GuestErr_Title"); } }
			public static string Lv { get { return Get("Lv"); } }
			public static string Mail_BuyPackageMsg { get { return Get("Mail_BuyPackageMsg"); } }
			public static string Mail_ContainerMsg { get { return Get("Mail_ContainerMsg"); } }
			public static string Mail_ContainerTitle { get { return Get("Mail_ContainerTitle"); } }
			public static string Mail_Delete_Day { get { return Get("Mail_Delete_Day"); } }
			public static string Mail_Delete_Time { get { return Get("Mail_Delete_Time"); } }
			public static string Mail_MonthlyMsg { get { return Get("Mail_MonthlyMsg"); } }
			public static string Mail_MonthlyTitle { get { return Get("Mail_MonthlyTitle"); } }
			public static string Mail_SaveTime { get { return Get("Mail_SaveTime"); } }
			public static string Max { get { return Get("Max"); } }
			public static string MaxCount_InviteFBFriend_Desc { get { return Get("MaxCount_InviteFBFriend_Desc"); } }
			public static string MaxCount_InviteFBFriend_Title { get { return Get("MaxCount_InviteFBFriend_Title"); } }
			public static string MaxLevel { get { return Get("MaxLevel"); } }
			public static string Mgr_BatterysRefresh { get { return Get("Mgr_BatterysRefresh"); } }
			public static string Mgr_LimitRetryRefresh { get { return Get("Mgr_LimitRetryRefresh"); } }
			public static string Mgr_TicketsRefresh { get { return Get("Mgr_TicketsRefresh"); } }
			public static string Mgr_TokensRefresh { get { return Get("Mgr_TokensRefresh"); } }
			public static string MissionNum { get { return Get("MissionNum"); } }
			public static string Mission_BossWin { get { return Get("Mission_BossWin"); } }
			public static string Mission_Clear_Daily { get { return Get("Mission_Clear_Daily"); } }
			public static string Mission_Clear_Event { get { return Get("Mission_Clear_Event"); } }
			public static string Mission_GetEvent { get { return Get("Mission_GetEvent"); } }
			public static string Mission_RankClear { get { return Get("Mission_RankClear"); } }
			public static string MonthlyItem { get { return Get("MonthlyItem"); } }
			public static string Msg_AnotherFaceBookLogin { get { return Get("Msg_AnotherFaceBookLogin"); } }
			public static string Msg_ExitGame { get { return Get("Msg_ExitGame"); } }
			public static string Msg_FaceBookLoginCancel { get { return Get("Msg_FaceBookLoginCancel"); } }
			public static string Msg_FacebookLogin { get { return Get("Msg_FacebookLogin"); } }
			public static string Msg_FriendListFaceBookPlatformBind { get { return Get("Msg_FriendListFaceBookPlatformBind"); } }
			public static string Msg_LeaveMultiFriendRace_Desc { get { return Get("Msg_LeaveMultiFriendRace_Desc"); } }
			public static string Msg_LeaveMultiInvitedFriendRace_Desc { get { return Get("Msg_LeaveMultiInvitedFriendRace_Desc"); } }
			public static string Msg_LeaveMultiInvitedFriendRace_Title { get { return Get("Msg_LeaveMultiInvitedFriendRace_Title"); } }
			public static string Msg_MultiFriendRaceCancel_Title { get { return Get("Msg_MultiFriendRaceCancel_Title"); } }
			public static string Msg_Multi_EnterRace { get { return Get("Msg_Multi_EnterRace"); } }
			public static string Msg_Multi_Matching { get { return Get("Msg_Multi_Matching"); } }
			public static string Msg_Multi_MatchingCancelDesc { get { return Get("Msg_Multi_MatchingCancelDesc"); } }
			public static string Msg_Multi_Matching_Cancel { get { return Get("Msg_Multi_Matching_Cancel"); } }
			public static string Msg_Multi_RaceCancelDesc { get { return Get("Msg_Multi_RaceCancelDesc"); } }
			public static string Msg_Multi_RaceCancelTitle { get { return Get("Msg_Multi_RaceCancelTitle"); } }
			public static string Msg_Multi_leaveUserDesce1 { get { return Get("Msg_Multi_leaveUserDesce1"); } }
			public static string Msg_NotOpenGP { get { return Get("Msg_NotOpenGP"); } }
			public static string Msg_NotOpenLimit { get { return Get("Msg_NotOpenLimit"); } }
			public static string Msg_NotOpenMulti { get { return Get("Msg_NotOpenMulti"); } }
			public static string Msg_NotOpenTrial { get { return Get("Msg_NotOpenTrial"); } }
			public static string Msg_RalvanexLogin { get { return Get("Msg_RalvanexLogin"); } }
			public static string Msg_RalvanexLogin_Sub { get { return Get("Msg_RalvanexLogin_Sub"); } }
			public static string Msg_UploadScreenShotFaceBookPlatformBind { get { return Get("Msg_UploadScreenShotFaceBookPlatformBind"); } }
			public static string MultiCameraScene_1st { get { return Get("MultiCameraScene_1st"); } }
			public static string MultiCameraScene_2nd { get { return Get("MultiCameraScene_2nd"); } }
			public static string MultiCameraScene_3rd { get { return Get("MultiCameraScene_3rd"); } }
			public static string MultiCameraScene_4th { get { return Get("MultiCameraScene_4th"); } }
			public static string MultiCameraScene_ClearCondition { get { return Get("MultiCameraScene_ClearCondition"); } }
			public static string Multi_Title_Friendly { get { return Get("Multi_Title_Friendly"); } }
			public static string Multi_Title_RankRace { get { return Get("Multi_Title_RankRace"); } }
			public static string Multiplay { get { return Get("Multiplay"); } }
			public static string ND { get { return Get("ND"); } }
			public static string NO { get { return Get("NO"); } }
			public static string NeedMoreMsg_Coin { get { return Get("NeedMoreMsg_Coin"); } }
			public static string NeedMoreMsg_Gem { get { return Get("NeedMoreMsg_Gem"); } }
			public static string NeedMore_Bp { get { return Get("NeedMore_Bp"); } }
			public static string NeedMore_Coin { get { return Get("NeedMore_Coin"); } }
			public static string NeedMore_Gem { get { return Get("NeedMore_Gem"); } }
			public static string NewUpdate_Market { get { return Get("NewUpdate_Market"); } }
			public static string NewUpdate_Market2 { get { return Get("NewUpdate_Market2"); } }
			public static string Nitro { get { return Get("Nitro"); } }
			public static string NotDeleteFaceBookFriend { get { return Get("NotDeleteFaceBookFriend"); } }
			public static string Notice_CubeOpen_Desc { get { return Get("Notice_CubeOpen_Desc"); } }
			public static string Notice_CubeOpen_Title { get { return Get("Notice_CubeOpen_Title"); } }
			public static string Offroad { get { return Get("Offroad"); } }
			public static string Onroad { get { return Get("Onroad"); } }
			public static string OpenConditionLevel { get { return Get("OpenConditionLevel"); } }
			public static string OperationLvTitle { get { return Get("OperationLvTitle"); } }
			public static string Option_Default { get { return Get("Option_Default"); } }
			public static string Option_Flipped { get { return Get("Option_Flipped"); } }
			public static string PLASTIC { get { return Get("PLASTIC"); } }
			public static string PeriodicCheck_Desc { get { return Get("PeriodicCheck_Desc"); } }
			public static string PeriodicCheck_Title { get { return Get("PeriodicCheck_Title"); } }
			public static string PlayerID { get { return Get("PlayerID"); } }
			public static string PleaseConnectInternet { get { return Get("PleaseConnectInternet"); } }
			public static string Progress_Chapter { get { return Get("Progress_Chapter"); } }
			public static string Progress_Limit { get { return Get("Progress_Limit"); } }
			public static string PushNotification_FreeGachaTitle { get { return Get("PushNotification_FreeGachaTitle"); } }
			public static string PushNotification_FreePremiumGacha { get { return Get("PushNotification_FreePremiumGacha"); } }
			public static string PushNotification_FreeStandardGacha { get { return Get("PushNotification_FreeStandardGacha"); } }
			public static string PushNotification_FullBattery { get { return Get("PushNotification_FullBattery"); } }
			public static string PushNotification_FullBatteryTitle { get { return Get("PushNotification_FullBatteryTitle"); } }
			public static string Qualify_within_the_top { get { return Get("Qualify_within_the_top"); } }
			public static string RACE_READY { get { return Get("RACE_READY"); } }
			public static string RACE_START { get { return Get("RACE_START"); } }
			public static string RD { get { return Get("RD"); } }
			public static string READY { get { return Get("READY"); } }
			public static string RETIRE { get { return Get("RETIRE"); } }
			public static string RUBBER { get { return Get("RUBBER"); } }
			public static string RaceCount { get { return Get("RaceCount"); } }
			public static string RaceStart { get { return Get("RaceStart"); } }
			public static string Race_Count { get { return Get("Race_Count"); } }
			public static string Ranking_Country { get { return Get("Ranking_Country"); } }
			public static string Ranking_Friend { get { return Get("Ranking_Friend"); } }
			public static string Ranking_Total { get { return Get("Ranking_Total"); } }
			public static string RcBookInfomation { get { return Get("RcBookInfomation"); } }
			public static string RcBook_B_Rank { get { return Get("RcBook_B_Rank"); } }
			public static string RcBook_C_Rank { get { return Get("RcBook_C_Rank"); } }
			public static string RcBook_D_Rank { get { return Get("RcBook_D_Rank"); } }
			public static string Recharge_Tomorrow { get { return Get("Recharge_Tomorrow"); } }
			public static string RefreshMsg { get { return Get("RefreshMsg"); } }
			public static string RefreshOver_Msg { get { return Get("RefreshOver_Msg"); } }
			public static string RefreshOver_Title { get { return Get("RefreshOver_Title"); } }
			public static string RemainDay { get { return Get("RemainDay"); } }
			public static string Remain_Count { get { return Get("Remain_Count"); } }
			public static string Result_CampaignMode { get { return Get("Result_CampaignMode"); } }
			public static string Result_LimitMode { get { return Get("Result_LimitMode"); } }
			public static string Result_WGPRace { get { return Get("Result_WGPRace"); } }
			public static string SEASON_RANKING { get { return Get("SEASON_RANKING"); } }
			public static string SPEED_RACE { get { return Get("SPEED_RACE"); } }
			public static string ST { get { return Get("ST"); } }
			public static string Sale { get { return Get("Sale"); } }
			public static string SaleMsg_Discount { get { return Get("SaleMsg_Discount"); } }
			public static string SaleMsg_More { get { return Get("SaleMsg_More"); } }
			public static string Select_All { get { return Get("Select_All"); } }
			public static string SellItemPrice { get { return Get("SellItemPrice"); } }
			public static string ShopPackage_LimitEnd { get { return Get("ShopPackage_LimitEnd"); } }
			public static string ShopPackage_LimitRemain { get { return Get("ShopPackage_LimitRemain"); } }
			public static string Showroom_ClassUp_Msg { get { return Get("Showroom_ClassUp_Msg"); } }
			public static string Showroom_ClassUp_Title { get { return Get("Showroom_ClassUp_Title"); } }
			public static string Showroom_NewCar_Msg { get { return Get("Showroom_NewCar_Msg"); } }
			public static string Showroom_NewCar_Title { get { return Get("Showroom_NewCar_Title"); } }
			public static string Showroom_SelectedCar { get { return Get("Showroom_SelectedCar"); } }
			public static string Sliding { get { return Get("Sliding"); } }
			public static string Social_LoggedIn { get { return Get("Social_LoggedIn"); } }
			public static string Social_NotLoggedIn { get { return Get("Social_NotLoggedIn"); } }
			public static string StartBtn_BoosterNow { get { return Get("StartBtn_BoosterNow"); } }
			public static string StartBtn_GetReady { get { return Get("StartBtn_GetReady"); } }
			public static string Step { get { return Get("Step"); } }
			public static string StepUpParts_Normal { get { return Get("StepUpParts_Normal"); } }
			public static string StepUpParts_Special { get { return Get("StepUpParts_Special"); } }
			public static string TH { get { return Get("TH"); } }
			public static string TICKETS_REFRESH { get { return Get("TICKETS_REFRESH"); } }
			public static string TITANIUM { get { return Get("TITANIUM"); } }
			public static string TODAY_RANKING { get { return Get("TODAY_RANKING"); } }
			public static string TOKENS_REFRESH { get { return Get("TOKENS_REFRESH"); } }
			public static string TOP_100_RANKING { get { return Get("TOP_100_RANKING"); } }
			public static string TemporaryCheck_Desc { get { return Get("TemporaryCheck_Desc"); } }
			public static string TemporaryCheck_Title { get { return Get("TemporaryCheck_Title"); } }
			public static string Ticket { get { return Get("Ticket"); } }
			public static string TiltA { get { return Get("TiltA"); } }
			public static string TiltB { get { return Get("TiltB"); } }
			public static string TimeD { get { return Get("TimeD"); } }
			public static string TimeH { get { return Get("TimeH"); } }
			public static string TimeM { get { return Get("TimeM"); } }
			public static string TimeS { get { return Get("TimeS"); } }
			public static string TireLvTitle { get { return Get("TireLvTitle"); } }
			public static string Title_DeleteFriend { get { return Get("Title_DeleteFriend"); } }
			public static string Title_FaceBookPlatformBind { get { return Get("Title_FaceBookPlatformBind"); } }
			public static string Title_Multi_EnterRace { get { return Get("Title_Multi_EnterRace"); } }
			public static string Title_Multi_Matching_Cancel { get { return Get("Title_Multi_Matching_Cancel"); } }
			public static string Title_RalvanexLogin { get { return Get("Title_RalvanexLogin"); } }
			public static string Title_UploadScreenShotFaceBookLogin { get { return Get("Title_UploadScreenShotFaceBookLogin"); } }
			public static string Token { get { return Get("Token"); } }
			public static string TopSpeed { get { return Get("TopSpeed"); } }
			public static string Total { get { return Get("Total"); } }
			public static string TotalCount { get { return Get("TotalCount"); } }
			public static string TotalRange { get { return Get("TotalRange"); } }
			public static string TotalRank { get { return Get("TotalRank"); } }
			public static string TrialGetCar { get { return Get("TrialGetCar"); } }
			public static string UnableToPurchase { get { return Get("UnableToPurchase"); } }
			public static string UnableToPurchase_Msg_Gem { get { return Get("UnableToPurchase_Msg_Gem"); } }
			public static string UpgradeTip_Control { get { return Get("UpgradeTip_Control"); } }
			public static string UpgradeTip_Operation { get { return Get("UpgradeTip_Operation"); } }
			public static string UpgradeTip_Tire { get { return Get("UpgradeTip_Tire"); } }
			public static string Upgrade_Piece_Complete { get { return Get("Upgrade_Piece_Complete"); } }
			public static string Upgrade_Piece_Lack { get { return Get("Upgrade_Piece_Lack"); } }
			public static string VIPMsg_Fail { get { return Get("VIPMsg_Fail"); } }
			public static string VIPMsg_MaxLv { get { return Get("VIPMsg_MaxLv"); } }
			public static string VIPMsg_Ok { get { return Get("VIPMsg_Ok"); } }
			public static string VP_ReceiveEventItem_Success_Msg { get { return Get("VP_ReceiveEventItem_Success_Msg"); } }
			public static string VP_ReceiveEventItem_Success_Title { get { return Get("VP_ReceiveEventItem_Success_Title"); } }
			public static string VipLv { get { return Get("VipLv"); } }
			public static string WGPRank_B { get { return Get("WGPRank_B"); } }
			public static string WGPRank_C { get { return Get("WGPRank_C"); } }
			public static string WGPRank_D { get { return Get("WGPRank_D"); } }
			public static string Wheel { get { return Get("Wheel"); } }
			public static string YES { get { return Get("YES"); } }
			public static string YOUR_BEST_TIME { get { return Get("YOUR_BEST_TIME"); } }

			public static string GetAgreeDesc(int _index) { return Get("AgreeDesc_" + _index); }
			public static string GetCollectDesc(int _index) { return Get("CollectDesc_" + _index); }
		}

		public static class Col
		{
			public static readonly Color White = Color.white;
			public static readonly Color Gray = new Color32(128, 128, 128, 255);
			public static readonly Color BlueSlotBG = new Color32(38, 74, 120, 255);
			public static readonly Color BlueSlot2BG = new Color32(30, 58, 96, 255);
			public static readonly Color OrangeSlotBG = new Color32(210, 120, 30, 255);
			public static readonly Color RankMeSlotBG = new Color32(60, 140, 60, 255);
			public static readonly Color RankIn3rdSlotBG = new Color32(150, 110, 30, 255);
			public static readonly Color DarkRankIn3rdSlotBG = new Color32(90, 66, 18, 255);
			public static readonly Color GpIn3rdSlotBG = new Color32(120, 80, 160, 255);
			public static readonly Color OnPessBG = new Color32(255, 200, 0, 255);
			public static readonly Color OnPessTitle = new Color32(40, 40, 40, 255);
			public static readonly Color OnReleaseBG = new Color32(70, 70, 70, 255);
			public static readonly Color OnReleaseTitle = new Color32(200, 200, 200, 255);
			public static readonly Color StringTimeD = new Color32(255, 90, 90, 255);
			public static readonly Color StringTimeH = new Color32(255, 170, 60, 255);
			public static readonly Color StringTimeM = new Color32(255, 230, 90, 255);
			public static readonly Color StringTimeS = new Color32(255, 255, 255, 255);
			public static readonly Color[] CardBackBG = { new Color32(90, 90, 90, 255), new Color32(200, 150, 40, 255), new Color32(150, 60, 200, 255) };
			public static readonly Color[] CardBackOutLineBG = { new Color32(140, 140, 140, 255), new Color32(255, 210, 90, 255), new Color32(210, 120, 255, 255) };
		}

		// Unity tags.
		public static class Tag
		{
			public const string AICar = "AICar";
			public const string NitroMe = "NitroMe";
			public const string NitroRearMissTarget = "NitroRearMissTarget";
			public const string OtherPlayer = "OtherPlayer";
			public const string Player = "Player";
			public const string RaceItemBox = "RaceItemBox";
			public const string RaceUI = "RaceUI";
			public const string UserData = "UserData";
		}

		public static class Vec3
		{
			public static readonly Vector3 Zero = Vector3.zero;
			public static readonly Vector3 One = Vector3.one;
			public static readonly Vector3 Up = Vector3.up;
			public static readonly Vector3 Down = Vector3.down;
			// Lift of things laid on the track so they do not sink into it.
			public static readonly Vector3 AddGroundPos = new Vector3(0f, 0.05f, 0f);
		}

		// Unity layer numbers.
		public static class Layer
		{
			public const int Track = 8;
			public const int Wall = 9;
			public const int CarBody = 10;
			public const int CarBody2 = 11;
			public const int CarColliderBox = 12;
			public const int ItemController = 13;
		}

		// Raycast masks.
		public static class LayerMask
		{
			public const int Default = 1 << 0;
			public const int Track = 1 << Layer.Track;
			public const int Wall = 1 << Layer.Wall;
			public const int CarBody = 1 << Layer.CarBody;
			public const int WallTrack = Wall | Track;
			public const int WallTrackCarColliderBox = WallTrack | (1 << Layer.CarColliderBox);
		}

		// Asset bundle names (or Resources paths) of the loaded assets; a second argument names the asset inside.
		public static class ResourcePath
		{
			public const string CarBooster = "car/booster";
			public const string CarRaceItem = "car/raceitem";
			public const string CarRaceItemElectroPulse = "CarEvent_ElectroPulse";
			public const string CarRaceItemShield = "CarEvent_Shield";
			public const string CarRaceItemStar = "CarEvent_Star";
			public const string ControlInGame = "car/control_ingame";
			public const string ControlOutGame = "car/control_outgame";
			public const string FrameInGame = "car/frame_ingame";
			public const string FrameOutGame = "car/frame_outgame";
			public const string OperationInGame = "car/operation_ingame";
			public const string OperationOutGame = "car/operation_outgame";
			public const string LobbyBG = "lobby/lobbybg";
			public const string MoreGamesImg = "ui/moregames";
			public const string OptionControl = "UI/Option/Control/";
			public const string RaceUI = "ui/raceui";
			public const string ReplayMgr = "race/replaymgr";
			public const string String = "data/string";
			public const string UI3DMainCar = "ui/ui3dmaincar";
			public const string UI3DShowroomCar = "UI/UI 3D Showroom Car";
		}

		// Path prefixes completed with an asset name.
		public static class PrefabPath
		{
			public const string NationFlag = "UI/NationFlag/";
			public const string TrackImg = "UI/TrackImg/";
		}

		// PlayerPrefs keys.
		public static class PlayerPrefs
		{
			public const string Control_IsAccHold = "Control_IsAccHold";
			public const string Control_IsAssistance = "Control_IsAssistance";
			public const string Control_Type = "Control_Type";
			public const string FBID = "FBID";
			public const string FirstLoginPID = "FirstLoginPID";
			public const string GUESTID = "GUESTID";
			public const string InGameCamera = "InGameCamera";
			public const string MyLanguage = "MyLanguage";
			public const string PID = "PID";
			public const string Password = "Password";
			public const string RaceItemCamera = "RaceItemCamera";
			public const string TiltSensitivity = "TiltSensitivity";
			public const string UpgradeAni_Skip = "UpgradeAni_Skip";
			public const string WGID = "WGID";
			public const string user_name = "user_name";
		}

		// Virtual button and axis names of the race controls.
		public static class Input
		{
			public const string Accel = "Accel";
			public const string AutoRace = "AutoRace";
			public const string Brake = "Brake";
			public const string Camera = "Camera";
			public const string Cancel = "Cancel";
			public const string Flip = "Flip";
			public const string Horizontal = "Horizontal";
			public const string Nitro = "Nitro";
			public const string RaceItem = "RaceItem";
			public const string StartBooster = "StartBooster";
		}

		public static class Limit
		{
			public const int MaxStageCount = 10;
		}

		// Analytics screen and event names.
		public static class Ananlytics
		{
			public const string IAP_Item_Go_Shop_Am = "IAP_Item_Go_Shop_Am";
			public const string IAP_Item_Go_Shop_Bp = "IAP_Item_Go_Shop_Bp";
			public const string IAP_Item_Go_Shop_Coin = "IAP_Item_Go_Shop_Coin";
			public const string IAP_Item_Go_Shop_Gem = "IAP_Item_Go_Shop_Gem";
			public const string IAP_Item_Go_Shop_Package = "IAP_Item_Go_Shop_Package";
			public const string IAP_Item_Go_Shop_PartPackage = "IAP_Item_Go_Shop_PartPackage";
			public const string IAP_Item_Go_Shop_Special = "IAP_Item_Go_Shop_Special";
			public const string PM_Entry_CampaignMode = "PM_Entry_CampaignMode";
			public const string PM_Entry_Cargo = "PM_Entry_Cargo";
			public const string PM_Entry_ClassUp = "PM_Entry_ClassUp";
			public const string PM_Entry_Customize = "PM_Entry_Customize";
			public const string PM_Entry_Download = "PM_Entry_Download";
			public const string PM_Entry_ExclusiveItem = "PM_Entry_ExclusiveItem";
			public const string PM_Entry_Inventory = "PM_Entry_Inventory";
			public const string PM_Entry_LevelUp = "PM_Entry_LevelUp";
			public const string PM_Entry_LimitMode = "PM_Entry_LimitMode";
			public const string PM_Entry_Load2Lobby = "PM_Entry_Load2Lobby";
			public const string PM_Entry_Load2Tutorial = "PM_Entry_Load2Tutorial";
			public const string PM_Entry_Lobby = "PM_Entry_Lobby";
			public const string PM_Entry_Lobby2Race = "PM_Entry_Lobby2Race";
			public const string PM_Entry_Login = "PM_Entry_Login";
			public const string PM_Entry_ModeSelect = "PM_Entry_ModeSelect";
			public const string PM_Entry_MultiMode = "PM_Entry_MultiMode";
			public const string PM_Entry_NewCar = "PM_Entry_NewCar";
			public const string PM_Entry_Option = "PM_Entry_Option";
			public const string PM_Entry_Race2Lobby = "PM_Entry_Race2Lobby";
			public const string PM_Entry_ShowRoom = "PM_Entry_ShowRoom";
			public const string PM_Entry_Stage = "PM_Entry_Stage";
			public const string PM_Entry_Upgrade = "PM_Entry_Upgrade";
			public const string PM_Entry_VipLevelUp = "PM_Entry_VipLevelUp";
			public const string PM_Entry_WGPMode = "PM_Entry_WGPMode";
			public const string PM_RaceResult_Campaign_Fail = "PM_RaceResult_Campaign_Fail";
			public const string PM_RaceResult_Campaign_Success = "PM_RaceResult_Campaign_Success";
			public const string PM_RaceResult_Limit_Fail = "PM_RaceResult_Limit_Fail";
			public const string PM_RaceResult_Limit_Success = "PM_RaceResult_Limit_Success";
			public const string Label_Currency_USD = "USD";
		}

		public static class NATIONINFO
		{
			public const string Default = "KOR";
		}

		public static class PrefKEY
		{
			public const string Agreement = "Agreement";
		}

		// Account kinds of NetworkManager.PlatformBind.
		public static class PlatformBind_Type
		{
			public const int FACEBOOK = 0;
			public const int DORSAREN = 1;
		}

		public static class GlobalWeight_INT
		{
			// Values of RV3_GlobalWeightTable_INT, read by Init() from the rows with these ids (id 15 is the WGP points per race).
			public static int AccountCreateBonus;
			public static int CampaignChapterCount;
			public static int ContainerTimePrice;
			public static int DriftAlarmChapter;
			public static int DriftAlarmDuration;
			public static int EasyStepLevel;
			public static int FreeCoinAD_Max;
			public static int FreeCoinReward;
			public static int FreeGemAD_Max;
			public static int FreeGemReward;
			public static int LimitRecharge;
			public static int MailSaveMax;
			public static int MultiImage;
			public static int PackageSalePer;
			public static int PartsMaxLevel;
			public static int SecondLotteryCost;
			public static int StageCount;
			public static int ThirdLotteryCost;
			public static int TrialOpenLevel;
			public static int VipMaxLevel;

			public static void Init()
			{
				AccountCreateBonus = Get(1);
				CampaignChapterCount = Get(2);
				ContainerTimePrice = Get(3);
				DriftAlarmChapter = Get(4);
				DriftAlarmDuration = Get(5);
				EasyStepLevel = Get(6);
				FreeCoinAD_Max = Get(7);
				FreeCoinReward = Get(8);
				FreeGemAD_Max = Get(9);
				FreeGemReward = Get(10);
				LimitRecharge = Get(11);
				MailSaveMax = Get(12);
				MultiImage = Get(13);
				PackageSalePer = Get(14);
				PartsMaxLevel = Get(16);
				SecondLotteryCost = Get(17);
				StageCount = Get(18);
				ThirdLotteryCost = Get(19);
				TrialOpenLevel = Get(20);
				VipMaxLevel = Get(21);
			}

			static int Get(int _id)
			{
				RV3_GlobalWeightTable_INT row = DataManager.GetRV3_GlobalWeightTable_INT(_id);
				return row == null ? 0 : row.Value;
			}
		}

		public static class GlobalWeight_REAL
		{
			// Row ids of RV3_GlobalWeightTable_REAL that callers read themselves.
			public const int AutoFlipTime = 1;
			public const int CenterOfMassY = 2;
			public const int RaceAssistanceAngleRate = 3;
			public const int RaceAssistanceDelayTime = 4;
			public const int RaceSignViewTime = 5;
			public const int RaceUIMaxAngle = 6;
			public const int RaceUIMaxAngleSpeed = 7;
			public const int RaceUIMinAngleSpeed = 8;
			public const int SlidingControlMaxPixel = 9;
			public const int TiltMaxAngle = 10;
			public const int TiltMinAngle = 11;
			public const int WheelControlMaxAngleReal = 12;
			public const int WheelControlMaxAngleView = 13;
			public const int WheelMaxAngle = 14;

			// Values read by Init() from the rows with these ids.
			public static float AccelerationMax_;
			public static float AccelerationMin_;
			public static float FilpSpeedLimit_;
			public static float HandlingMax_;
			public static float HandlingMin_;
			public static float NearMissTimeFlag;
			public static float NitroChargeDirftSpeed_;
			public static float NitroChargeDirftTime_;
			public static float NitroChargeJumpSpeed_;
			public static float NitroChargeJumpTime_;
			public static float NitroChargeNearMissCoolTime_;
			public static float NitroChargeNearMissSpeed_;
			public static float NitroChargePerfectRaceCapacityRatio_;
			public static float NitroMax_;
			public static float NitroMin_;
			public static float RaceUI_Buggy_X;
			public static float RaceUI_Buggy_Y;
			public static float RaceUI_Monster_X;
			public static float RaceUI_Monster_Y;
			public static float RaceUI_OnRoad_X;
			public static float RaceUI_OnRoad_Y;
			public static float ReturnToCenterSpeed;
			public static float TopSpeedMax_;
			public static float TopSpeedMin_;
			public static float TurnSkidSpeed_;

			public static void Init()
			{
				AccelerationMax_ = Get(15);
				AccelerationMin_ = Get(16);
				FilpSpeedLimit_ = Get(17);
				HandlingMax_ = Get(18);
				HandlingMin_ = Get(19);
				NearMissTimeFlag = Get(20);
				NitroChargeDirftSpeed_ = Get(21);
				NitroChargeDirftTime_ = Get(22);
				NitroChargeJumpSpeed_ = Get(23);
				NitroChargeJumpTime_ = Get(24);
				NitroChargeNearMissCoolTime_ = Get(25);
				NitroChargeNearMissSpeed_ = Get(26);
				NitroChargePerfectRaceCapacityRatio_ = Get(27);
				NitroMax_ = Get(28);
				NitroMin_ = Get(29);
				RaceUI_Buggy_X = Get(30);
				RaceUI_Buggy_Y = Get(31);
				RaceUI_Monster_X = Get(32);
				RaceUI_Monster_Y = Get(33);
				RaceUI_OnRoad_X = Get(34);
				RaceUI_OnRoad_Y = Get(35);
				ReturnToCenterSpeed = Get(36);
				TopSpeedMax_ = Get(37);
				TopSpeedMin_ = Get(38);
				TurnSkidSpeed_ = Get(39);
			}

			static float Get(int _id)
			{
				RV3_GlobalWeightTable_REAL row = DataManager.GetRV3_GlobalWeightTable_REAL(_id);
				return row == null ? 0f : row.Value;
			}
		}

		public static class GlobalWeight_TEXT
		{
			// The client reads no text weight; kept for the start-up sequence.
			public static void Init()
			{
			}
		}

		public enum ePatchState { Download, LoadError, GoToMarket, ChoiceMarket, ServerDown }
		public enum eSelGameResult { None, Ok, Cancel }
		public enum eVPEventItem { battery, carbon1, carbon2, coin, gem, iron1, iron2, plastic1, plastic2, rubber1, rubber2, ticket, titanium1, titanium2, token, vipcard1, vipcard2, vipcard3 }

		public const int MaxPlayer = 6;
		public const int EffectCount = 5;
		public const int Total_Friends_Count = 50;
		public const string StrProejctileParentObject = "Projectiles";

		// Account kinds (the pid prefix) and the login json key of a first account.
		public const string facebook = "facebook";
		public const string dorsaren = "dorsaren";
		public const string guest = "guest";
		public const string firstaccount = "firstaccount";

		// Client version shown as Game.High.Low (patch path type) and compared with the patch server.
		public const int LocalGameVersion = 1;
		public const int LocalHighVersion = 0;
		public const int LocalLowVersion = 0;
		public static int PatchPathType = 1;
		public static string APKDownloadURL = string.Empty;
		public const float MaxDelayUpdateCheckTime = 3f;
		public const float MaxRetryUpdateCheckTime = 10f;

		// Scenario (tutorial guide) ids of RV3_ScenarioTable.
		public const int ScenarioID_Trial_Chapter = 1;
		public const int ScenarioID_NewCar = 2;
		public const int ScenarioID_Upgrade = 3;
		public const int ScenarioID_DailyMission = 4;
		public const int ScenarioID_FreeGacha = 5;
		public const int ScenarioID_RcBook = 6;
		public const int ScenarioID_Customize = 7;
		public const int ScenarioID_Limit = 8;
		public const int ScenarioID_WGP = 9;
		public const int ScenarioID_Multiplay = 10;
		public const int ScenarioID_Multiplay_Lobby = 11;
		public const int ScenarioID_Trial_Lobby = 12;

		public static System.Random Random = new System.Random();

		// Speed in km/h from m/s.
		public static float GetSpeedFactor()
		{
			return 3.6f;
		}

		// Start booster judgement from the press timing (1 at the green light): 0 red, 1 yellow, 2 green, 3 none.
		public static int GetStartBoosterResult(float _timing)
		{
			if (_timing < 0f || _timing > 1.2f)
				return 3;
			if (_timing >= 0.9f)
				return 2;
			if (_timing >= 0.7f)
				return 1;
			return 0;
		}

		// Index wrapped into [0, _count).
		public static int GetIndex(int _index, int _count)
		{
			if (_count <= 0)
				return 0;
			return ((_index % _count) + _count) % _count;
		}

		public static string Combine(string _path1, string _path2)
		{
			return AssetBundles.Utility.Combine(_path1, _path2);
		}

		public static bool CheckEmail(string _email)
		{
			return _email != null && Regex.IsMatch(_email, @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}$");
		}

		// 6 to 16 letters and digits, at least one of each.
		public static bool CheckPassword(string _password)
		{
			return _password != null && Regex.IsMatch(_password, @"^(?=.*[A-Za-z])(?=.*[0-9])[A-Za-z0-9]{6,16}$");
		}

		// Turns \uXXXX escapes (as in Facebook answers) into the characters.
		public static string DecodeEncodedNonAsciiCharacters(string _value)
		{
			return Regex.Replace(_value, @"\\u(?<Value>[a-fA-F0-9]{4})", m => ((char)int.Parse(m.Groups["Value"].Value, System.Globalization.NumberStyles.HexNumber)).ToString());
		}

		static readonly string[] m_Grades = { "d", "c", "b", "a", "s" };

		// Class sprite of the car's current grade, lit or not.
		public static string GetCarClassIcon(CarTableData _table, bool _on = true)
		{
			int grade = Mathf.Clamp(_table.BodyTable.BodyStartGrade - 1 + _table.UpgradeLV, 0, m_Grades.Length - 1);
			return "icon_" + m_Grades[grade] + "-class_" + (_on ? "on" : "off");
		}

		public static string GetRewardIconName(eRewardType _type)
		{
			switch (_type)
			{
				case eRewardType.Coin: return "icon-coin";
				case eRewardType.Gem: return "icon-jem";
				default: return "icon-" + _type.ToString().ToLower();
			}
		}

		public static BaseStep GetCarStepInfo(CarTableData _table, ePartsType _type)
		{
			switch (_type)
			{
				case ePartsType.Operation: return _table.OperationStepData;
				case ePartsType.Control: return _table.ControlStepData;
				case ePartsType.Tire: return _table.TireStepData;
				default: return null;
			}
		}

		// Installed parts of the current step of a part type.
		public static int[] GetCarStepPartsInfo(CarTableData _table, ePartsType _type)
		{
			switch (_type)
			{
				case ePartsType.Operation: return _table.operationStep;
				case ePartsType.Control: return _table.controlStep;
				case ePartsType.Tire: return _table.tireStep;
				default: return null;
			}
		}

		// A limit-mode group admits the cars it lists.
		public static bool GetLimitModeOpenState(RV3_LimitGroupTable _group, CarTableData _car)
		{
			return _car != null && GetLimitModeOpenState(_group, _car.CarJointID);
		}

		public static bool GetLimitModeOpenState(RV3_LimitGroupTable _group, int _carJointID)
		{
			if (_group == null)
				return false;
			return _group.EnterCar1 == _carJointID || _group.EnterCar2 == _carJointID || _group.EnterCar3 == _carJointID
				|| _group.EnterCar4 == _carJointID || _group.EnterCar5 == _carJointID || _group.EnterCar6 == _carJointID;
		}

		// Gacha table of a type for the user's level.
		public static RV3_DrawingTable GetMyGachaTable(eDrawingType _type)
		{
			int level = GameManager.Instance.UserData.Level;
			foreach (RV3_DrawingTable table in DataManager.GetRV3_DrawingTables())
			{
				if (table.DrawingType == _type && table.StartLevel <= level && level <= table.EndLevel)
					return table;
			}
			return null;
		}

		// What the camera sees, read back into a texture.
		public static Texture2D GetCaptureTexture(Camera _camera, int _width, int _height)
		{
			RenderTexture rt = new RenderTexture(_width, _height, 24);
			RenderTexture prevTarget = _camera.targetTexture;
			RenderTexture prevActive = RenderTexture.active;
			_camera.targetTexture = rt;
			_camera.Render();
			RenderTexture.active = rt;
			Texture2D tex = new Texture2D(_width, _height, TextureFormat.RGB24, false);
			tex.ReadPixels(new Rect(0, 0, _width, _height), 0, 0);
			tex.Apply();
			_camera.targetTexture = prevTarget;
			RenderTexture.active = prevActive;
			Object.Destroy(rt);
			return tex;
		}

		public static void TextureToFile(Texture2D _texture, string _path)
		{
			File.WriteAllBytes(_path, _texture.EncodeToPNG());
		}
	}
}
