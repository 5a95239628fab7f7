// Where a car model is shown.
public enum eModelType
{
	UI,
	InGame,
	MultiTarget,
}
