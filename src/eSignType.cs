// Track sign picture (UI/Sign/<name>) and which of the two sign objects shows it.
public enum eSignType
{
	Left,
	Right,
	Left_Right,
	U_Turn,
	U_Turn_Right,
}

public enum eSignOnOffType
{
	On,
	Off,
}
