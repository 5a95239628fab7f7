// Scene light prefab (Light/<name>); races use LT_<map name>.
public enum eLightType
{
	LT_NONE,
	LT_LOBBY,
	Daytime,
	LT_CircuitOn,
	LT_CircuitOff,
	LT_Mart,
	LT_Mountain,
	LT_TownAlley,
	LT_TownAlleySunset,
}
