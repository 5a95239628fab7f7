public struct SingleParam
{
	public string type;
	public int value;
}
