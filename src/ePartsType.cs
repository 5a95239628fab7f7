// The parts a car upgrade names (callers use it without a namespace).
public enum ePartsType
{
	Control,
	Operation,
	Tire,
	Engine,
	BodyWork,
	ClassUp
}
