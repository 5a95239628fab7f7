using System.Collections.Generic;

using UnityEngine;

using Revolt3.Library;
using Revolt3.Mode;

namespace Revolt3.Race
{
    /// <summary>
    /// The rule of the single races against AI (campaign, limit, trial): the stage table gives the laps,
    /// the local player's finish ends the race and the result goes to CampaignMgr.
    /// </summary>
    public class SpeedRule : IRule
    {
        private eRuleStep       currentStep;
        private List<RaceInfo>  raceInfoList;
        private int             finalRanking;
        private bool            isSendGoalIn_;
        private bool            isRetire_;
        private float           RaceStartTime;
        private OnChangeRanking onChangeRanking;

        public int MaxLap { get; private set; }

        public SpeedRule()
        {
            InitValues();
        }

        public int GetMaxLap()
        {
            return MaxLap;
        }

        public int GetMaxPlayer()
        {
            return raceInfoList.Count;
        }

        public float GetCurrentLapTime()
        {
            if( currentStep < eRuleStep.Race )
            {
                return 0.0f;
            }
            return Time.time - RaceStartTime;
        }

        public int GetCurrentLapTimeToServer()
        {
            return (int)( GetCurrentLapTime() * 1000.0f );
        }

        public eRuleStep GetCurrentStep()
        {
            return currentStep;
        }

        public RaceInfo GetRaceInfo( int _Slot )
        {
            if( _Slot < raceInfoList.Count )
            {
                return raceInfoList[_Slot];
            }
            return null;
        }

        public void SetChangeRanking( OnChangeRanking _Func )
        {
            onChangeRanking = _Func;
        }

        public void SetRuleStep( eRuleStep _Set )
        {
            currentStep = _Set;
        }

        public void ReadyRace( float _Sec )
        {
            isSendGoalIn_ = false;
            CountDown( _Sec );
            CalculateRank();
        }

        private void InitValues()
        {
            MyData.Data.RV3_CampaignModeTable stage = GameManager.Instance.CurrentStageTable;
            MaxLap = ( stage != null && stage.LapCount > 0 ) ? stage.LapCount : 1;
            currentStep = eRuleStep.StartCountDown;
            finalRanking = 0;
            isSendGoalIn_ = false;

            Singleton<PlayerManager>.Instance.ChangeLocalPlayerControllerToAI( false );
            Singleton<PlayerManager>.Instance.ActivateAll( false );

            if( ReplayMgr.Ins == null )
            {
                GameObject obj = BundleMgr.Ins.LoadAsset( Constants.ResourcePath.ReplayMgr ) as GameObject;
                if( obj != null )
                {
                    UnityEngine.Object.Instantiate<GameObject>( obj );
                }
            }
            if( ReplayMgr.Ins != null )
            {
                ReplayMgr.Ins.SetUpdateCheck( false );
            }

            raceInfoList = Singleton<PlayerManager>.Instance.AddComponentToPlayers_List<RaceInfo>();
            isRetire_ = false;
        }

        public void Restart()
        {
            InitValues();
            Singleton<PlayerManager>.Instance.Restart();
            MapManager.Instance.InitMapObject();

            for( int i = 0; i < raceInfoList.Count; i++ )
            {
                raceInfoList[i].Restart();
            }

            CalculateRank();
        }

        public void Retire()
        {
            isRetire_ = true;

            RaceInfo mine = null;
            for( int i = 0; i < raceInfoList.Count; i++ )
            {
                if( Singleton<PlayerManager>.Instance.IsLocalPlayer( raceInfoList[i].gameObject ) )
                {
                    mine = raceInfoList[i];
                }
            }
            if( mine == null )
            {
                return;
            }

            // a retired car is placed after all the others
            if( mine.GetIsFinishRace() == false )
            {
                mine.SetIsFinishRace( raceInfoList.Count, GetCurrentLapTime() );
            }
            FinishRace( mine );
        }

        public void Release()
        {
            for( int i = 0; i < raceInfoList.Count; i++ )
            {
                UnityEngine.Object.Destroy( raceInfoList[i] );
            }
            raceInfoList.Clear();

            currentStep = eRuleStep.End;
        }

        public void MoveToNextStep()
        {
            currentStep = (eRuleStep)( currentStep + 1 );

            if( currentStep == eRuleStep.Start )
            {
                Start();
            }
        }

        public void Update()
        {
            switch( currentStep )
            {
                case eRuleStep.StartCountDown:
                case eRuleStep.Race:
                    CalculateRank();
                    break;
            }
        }

        public bool IsRaceStart()
        {
            return currentStep >= eRuleStep.Start;
        }

        public bool IsRaceFinished()
        {
            return currentStep >= eRuleStep.Result;
        }

        public bool IsSendGoalIn()
        {
            return isSendGoalIn_;
        }

        public bool IsRetire()
        {
            return isRetire_;
        }

        // With no stage UI there is no countdown to wait for: the race starts at once.
        private void CountDown( float _Sec )
        {
            if( ReplayMgr.Ins != null && ReplayMgr.Ins.State == ReplayMgr.STATE.Replay )
            {
                _Sec = 0.0f;
            }

            if( UISystem.uStage.UI != null )
            {
                UISystem.uStage.UI.StartCountdown( CountDownFinish, _Sec );
            }
            else
            {
                CountDownFinish();
            }
        }

        private void CountDownFinish()
        {
            MoveToNextStep();
        }

        private void Start()
        {
            Singleton<PlayerManager>.Instance.ActivateAll( true );
            if( ReplayMgr.Ins != null )
            {
                ReplayMgr.Ins.SetUpdateCheck( true );
            }
            RaceStartTime = Time.time;
            MoveToNextStep();
        }

        public void CalculateRank()
        {
            if( raceInfoList == null )
            {
                return;
            }

            raceInfoList.Sort( ( RaceInfo _r1, RaceInfo _r2 ) =>
            {
                if( _r1.GetIsFinishRace() != _r2.GetIsFinishRace() )
                {
                    return _r1.GetIsFinishRace() ? -1 : 1;
                }
                if( _r1.FinalRanking != _r2.FinalRanking )
                {
                    return _r1.FinalRanking.CompareTo( _r2.FinalRanking );
                }
                if( _r1.Lap != _r2.Lap )
                {
                    return _r2.Lap.CompareTo( _r1.Lap );
                }
                return _r2.SumRate.CompareTo( _r1.SumRate );
            } );

            for( int i = 0; i < raceInfoList.Count; i++ )
            {
                if( raceInfoList[i].GetIsFinishRace() == false )
                {
                    raceInfoList[i].SetRanking( i + 1 );
                }
            }

            if( onChangeRanking != null )
            {
                onChangeRanking( raceInfoList );
            }

            if( currentStep != eRuleStep.Race )
            {
                return;
            }

            RaceInfo finished = null;
            for( int i = 0; i < raceInfoList.Count; i++ )
            {
                RaceInfo thisCar = raceInfoList[i];
                if( thisCar == null )
                {
                    continue;
                }

                bool isLocal = Singleton<PlayerManager>.Instance.IsLocalPlayer( thisCar.gameObject );

                if( thisCar.OldLap < thisCar.Lap )
                {
                    thisCar.OldLap = thisCar.Lap;
                    thisCar.SetBestLapTime( GetCurrentLapTime() );
                    if( isLocal && UISystem.uStage.UI != null )
                    {
                        UISystem.uStage.UI.ChangeLap( thisCar.OldLap );
                    }
                }

                if( isLocal && thisCar.Lap + 1 == MaxLap && thisCar.SumRate > thisCar.Lap + 0.5f
                    && MapManager.Instance != null && MapManager.Instance.GetIsShowGoalLine() == false )
                {
                    MapManager.Instance.ShowGoalLineObject( true );
                }

                if( thisCar.GetIsFinishRace() == false && thisCar.Lap >= MaxLap )
                {
                    thisCar.SetIsFinishRace( ++finalRanking, GetCurrentLapTime() );
                    if( isLocal )
                    {
                        finished = thisCar;
                    }
                }
            }

            if( finished != null )
            {
                FinishRace( finished );
            }
        }

        // The local player is through (goal or retire): rank the others, stop, hand the result on.
        private void FinishRace( RaceInfo _mine )
        {
            isSendGoalIn_ = true;
            currentStep = eRuleStep.Result;

            if( UISystem.uStage.UI != null )
            {
                UISystem.uStage.UI.RaceOver();
            }
            Singleton<PlayerManager>.Instance.ChangeLocalPlayerControllerToAI( true );

            SetFinishRaceAll();

            if( onChangeRanking != null )
            {
                onChangeRanking( raceInfoList );
            }

            int bossRanking = 0;
            for( int i = 0; i < raceInfoList.Count; i++ )
            {
                if( raceInfoList[i].IsBoss )
                {
                    bossRanking = raceInfoList[i].FinalRanking;
                }
            }

            Singleton<CampaignMgr>.Instance.SendCampaignRaceEnd( _mine, bossRanking );
        }

        // Cars still racing get a finish time from their progress and the places after the finished ones (a retired car
        // keeps the last); the list then runs in the order of the places.
        private void SetFinishRaceAll()
        {
            float curTime = GetCurrentLapTime();
            for( int i = 0; i < raceInfoList.Count; i++ )
            {
                if( raceInfoList[i] != null && raceInfoList[i].GetIsFinishRace() == false )
                {
                    raceInfoList[i].CalculateFinishLapTime( MaxLap, curTime );
                }
            }

            raceInfoList.Sort( ( _r1, _r2 ) =>
            {
                if( _r1.GetIsFinishRace() != _r2.GetIsFinishRace() )
                {
                    return _r1.GetIsFinishRace() ? -1 : 1;
                }
                if( _r1.GetIsFinishRace() )
                {
                    return _r1.FinalRanking.CompareTo( _r2.FinalRanking );
                }
                return _r1.FinishLapTime.CompareTo( _r2.FinishLapTime );
            } );

            for( int i = 0; i < raceInfoList.Count; i++ )
            {
                if( raceInfoList[i] != null && raceInfoList[i].GetIsFinishRace() == false )
                {
                    raceInfoList[i].SetFinishRanking( ++finalRanking );
                }
            }
            raceInfoList.Sort( ( _r1, _r2 ) => _r1.FinalRanking.CompareTo( _r2.FinalRanking ) );
        }
    }
}
