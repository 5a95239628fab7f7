// Scenario character (RV3_ScenarioTable.CharName); the name picks the portrait.
public enum eCharName
{
	Melissa,
}
