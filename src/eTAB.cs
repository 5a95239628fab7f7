// Tabs of the friend popup (slot index).
public enum eTAB
{
	Friend_Ingame,
	Search,
}
