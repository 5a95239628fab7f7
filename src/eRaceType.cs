// Race type of a campaign stage (RV3_CampaignModeTable.DefaultRaceSelect).
public enum eRaceType
{
	None,
	Qualifying,
	ItemRace,
}
