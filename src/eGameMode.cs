// Game mode; the first values are the ids of RV3_ModeTable (campaign 0, WGP 2, limit 4).
public enum eGameMode
{
	NONE = -1,
	CAMPAIGN = 0,
	MULTIPLAY = 1,
	WGP = 2,
	TRIAL = 3,
	LIMIT = 4,
	NORMAL,
	CAREER,
	BATTLE,
}
