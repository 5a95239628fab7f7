// Stand-in for iOS Native (Stan's Assets) GameCenterManager: a device without Game Center; authentication and every request answer through their events with a failed result.
using System;
using System.Collections.Generic;

public static class GameCenterManager
{
    public static event Action<ISN_Result> OnAuthFinished = delegate { };
    public static event Action<ISN_Result> OnAchievementsLoaded = delegate { };
    public static event Action<ISN_Result> OnAchievementsReset = delegate { };
    public static event Action<GK_AchievementProgressResult> OnAchievementsProgress = delegate { };
    public static event Action<GK_LeaderboardResult> OnScoreSubmitted = delegate { };
    public static event Action<GK_LeaderboardResult> OnLeadrboardInfoLoaded = delegate { };

    private static readonly List<GK_AchievementTemplate> sAchievements = new List<GK_AchievementTemplate>();

    public static List<GK_AchievementTemplate> Achievements => sAchievements;

    public static GK_Player Player => null;

    public static void Init()
    {
        OnAuthFinished(new ISN_Result(false));
    }

    public static void RegisterAchievement(string achievementId) { }

    public static void ShowAchievements() { }

    public static void ShowLeaderboards() { }

    public static void LoadAchievements()
    {
        OnAchievementsLoaded(new ISN_Result(false));
    }

    public static void SubmitAchievement(float percent, string achievementId)
    {
        OnAchievementsProgress(new GK_AchievementProgressResult(new GK_AchievementTemplate { Id = achievementId }));
    }

    public static void ReportScore(long score, string leaderboardId)
    {
        OnScoreSubmitted(new GK_LeaderboardResult(new GK_Leaderboard(leaderboardId)));
    }

    public static void LoadLeaderboardInfo(string leaderboardId)
    {
        OnLeadrboardInfoLoaded(new GK_LeaderboardResult(new GK_Leaderboard(leaderboardId)));
    }
}
