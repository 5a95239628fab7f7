namespace MyData.Data
{
	// The enum types of the game's tables (stored as INT columns).
	public enum eRewardType { None, Coin, Gem, BP, LP, XP, Battery, Ticket, Token, Item, Monthly, VipCard1, VipCard2, VipCard3 }
	// Normal: the friend race's name for the speed race (MultiMgr sets it from the server's FriendRace, RaceManager reads Speed)
	public enum ePlayType { None, Speed, Item, Normal = Speed }
	public enum eCostType { None, Coin, Gem, BP, Cash }
	public enum eMaterialType { None, Coin, Gum, Plastic, Iron, Carbon, Titanium, Gold, Piece, Container, Monthly, MAX }
	public enum eTicketType { Battery, Ticket, Token, Thunder, Max }
	public enum eCarRankType { None, D, C, B }
	public enum eShopType { IAP, CoinShop, GemShop, BPShop, AfterMarket, PackageShop, SpecialPackage, Monthly, Coin__ }
	public enum eBodyType { None, Onroad, Buggy, Monster, ALL }
	public enum eDrawingType { None, Normal, Premium, VIP }
	public enum eNationType { KOR, GBR }
	public enum eNationType2 { }
	public enum eScenarioPosition { Lobby, Chapter, RaceStart, RaceEnd }
	public enum eTalkPosition { LEFT, RIGHT }
	public enum eStageClearSubType { None, Drift, Jump, NearMiss, NitroMaxUse, PerfectRace }
	public enum ePartsPostion { JumpParts }
	public enum eRaceDayType { None, Daily, Weekly }
	public enum eTrackType { Onroad, Offroad }
	// Daily: a plain daily mission, neither the monthly pass's (its reward in the text, uChallengeItem) nor an event's (left off the daily list, uDailyMenu)
	public enum eChallangeType { Monthly, EVENT, Daily }
	public enum eStageClearType { Rank, Boss }
	public enum eStageType { Normal, Boss }
	public enum eTrackLengthType { Short, Middle, Long, RANDOM }
	public enum eAttendanceRewardType { Coin, Gem }
	public enum eGetConditionType { None, CampaignMode, LimitMode, Event, Drawing, BPShop, AfterMarket, PartsPackageShop }
	public enum eLanguageType { KR, EN, JP, CN, TW, DE, FR, ES, IT, PT, RU, TR, PO }
	public enum eMapNameType { CircuitOn, CircuitOff, TownAlley, TownAlleySunset, Mart, Mountain }
	public enum eVipType { Bronze, Silver, Gold }
	public enum eCampaignModeType { Campaign }
	public enum eDeliveryType { Direct }
	public enum eERRechargeType { Charge }
	public enum eOpenSystemType { None, Multiplay, GrandPrix, Limit }
	public enum eCarDriveType { FrontWheelDrive, RealWheelDrive }
	public enum eGroundEffectType { ASPHALT }
	public enum eDirectionType { Normal, MirrorReverse }
	public enum eMarketType { Adroid, Ios }
	public enum eNationGroup { All, Group1, RemainderGroup1 }
	public enum eSaleEventType { }
}
