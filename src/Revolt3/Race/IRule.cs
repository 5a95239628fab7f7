namespace Revolt3.Race
{
    /// <summary>
    /// A race rule (SpeedRule, GPRule, MultiRule) as RaceManager drives it.
    /// </summary>
    public interface IRule
    {
        int GetMaxLap();
        int GetMaxPlayer();
        float GetCurrentLapTime();
        int GetCurrentLapTimeToServer();
        eRuleStep GetCurrentStep();
        RaceInfo GetRaceInfo( int _Slot );

        void SetChangeRanking( OnChangeRanking _Func );
        void SetRuleStep( eRuleStep _Set );

        void ReadyRace( float _Sec );
        void Update();
        void Restart();
        void Retire();
        void Release();
        void CalculateRank();

        bool IsRaceStart();
        bool IsRaceFinished();
        bool IsSendGoalIn();
        bool IsRetire();
    }
}
