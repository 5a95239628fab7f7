namespace Multi
{
    public enum RankType
    {
        TodayRank,
        TodayRank_Global,
        TodayRank_Country,
        TodayRank_Friend,
        SeasonRank_Global,
        SeasonRank_Country,
        SeasonRank_Friend,
    }
}
