namespace Revolt3.Race
{
	public partial class RaceInfo
	{
		// A lap or total race time, as LapTimes and TotalTime hold it (the engine's Time is a static class).
		public struct Time
		{
		}
	}
}
