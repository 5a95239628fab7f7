public struct MakeUpParam
{
	public int id;
	public int decal;
	public int[] rgb;
}
