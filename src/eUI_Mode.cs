// Title mode of the ranking screen.
public enum eUI_Mode
{
	NONE,
	WGP_SEASON,
	WGP_TODAY,
}
