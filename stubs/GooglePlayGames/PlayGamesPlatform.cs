// Stand-in for Google Play Games plugin 0.9.x (GooglePlayGames.PlayGamesPlatform): a device without Play Games; nobody signed in, score requests answer "not valid".
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform sInstance;

        private PlayGamesPlatform() { }

        public static PlayGamesPlatform Instance => sInstance ??= new PlayGamesPlatform();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            sInstance ??= new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate() => Instance;

        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            callback?.Invoke(new LeaderboardScoreData(leaderboardId));
        }

        public string GetUserImageUrl() => string.Empty;
    }
}
