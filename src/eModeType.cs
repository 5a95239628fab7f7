// Mode ids of RV3_ModeTable as the mode-select buttons name them (same ids as eGameMode).
public enum eModeType
{
	Multi = 1,
	WGP = 2,
	LimitRace = 4,
}
