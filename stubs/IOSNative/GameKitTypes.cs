// Stand-in for iOS Native (Stan's Assets) result and GameKit types (ISN_Result, GK_*): plain data, results always failed.
using UnityEngine;

public class ISN_Result
{
    public ISN_Result(bool isSucceeded)
    {
        IsSucceeded = isSucceeded;
    }

    public bool IsSucceeded { get; }

    public bool IsFailed => !IsSucceeded;
}

public enum GK_TimeSpan
{
    TODAY = 0,
    WEEK = 1,
    ALL_TIME = 2,
}

public enum GK_CollectionType
{
    FRIENDS = 0,
    GLOBAL = 1,
}

public class GK_Score
{
    public GK_Score(string leaderboardId, long score)
    {
        LeaderboardId = leaderboardId;
        LongScore = score;
    }

    public string LeaderboardId { get; }

    public long LongScore { get; }
}

public class GK_Leaderboard
{
    public GK_Leaderboard(string leaderboardId)
    {
        Id = leaderboardId;
    }

    public string Id { get; }

    public GK_Score GetCurrentPlayerScore(GK_TimeSpan timeSpan, GK_CollectionType collection) => new GK_Score(Id, 0);
}

public class GK_LeaderboardResult : ISN_Result
{
    public GK_LeaderboardResult(GK_Leaderboard leaderboard) : base(false)
    {
        Leaderboard = leaderboard;
    }

    public GK_Leaderboard Leaderboard { get; }
}

public class GK_AchievementTemplate
{
    public string Id = string.Empty;
    public float Progress;
}

public class GK_AchievementProgressResult : ISN_Result
{
    public GK_AchievementProgressResult(GK_AchievementTemplate achievement) : base(false)
    {
        Achievement = achievement;
    }

    public GK_AchievementTemplate Achievement { get; }
}

public class GK_Player
{
    public string Id => string.Empty;

    public string Alias => string.Empty;

    public Texture2D BigPhoto => null;
}
