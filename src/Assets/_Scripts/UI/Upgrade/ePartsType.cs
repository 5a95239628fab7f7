// Car upgrade part; sent to the server by name.
public enum ePartsType
{
	Engine,
	Control,
	Operation,
	Tire,
	BodyWork,
	ClassUp,
}
