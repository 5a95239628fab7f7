// Kind of race reward; parsed from the server's reward names.
public enum eResultRewardType
{
	mainreward,
	subreward,
	rndbox,
	rndItem,
	Lottery,
}
