// Stand-in for Google Play Games plugin 0.9.x (GooglePlayGames.BasicApi): configuration builder, leaderboard enums and an always-invalid LeaderboardScoreData.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2,
    }

    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2,
    }

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }

    public class LeaderboardScoreData
    {
        internal LeaderboardScoreData(string leaderboardId)
        {
            Id = leaderboardId;
        }

        public string Id { get; }

        public bool Valid => false;

        public string Title => string.Empty;

        public IScore PlayerScore => null;
    }
}
