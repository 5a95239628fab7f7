// Platform leaderboards, in the order of the leaderboard id tables.
public enum eLeaderboardType
{
	Nitro,
	Drift,
	Jump,
	PerfectRace,
	RaceDistance,
	GP_D,
	GP_C,
	GP_B,
	Max,
}
