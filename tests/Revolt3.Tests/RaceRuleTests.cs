using System.Reflection;
using MyData.Data;
using Revolt3;
using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Mode;
using Revolt3.Race;
using UnityEngine;
using Xunit;

namespace Revolt3.Tests
{
    // A campaign race driven the way RaceManager drives it: SpeedRule for a stage of 2 laps against two
    // AI cars, progress along the track, finish order, and the result handed on to CampaignMgr.
    [Collection("Player")]
    public class RaceRuleTests
    {
        private static void Set(object _obj, string _name, object _value)
        {
            for (System.Type t = _obj.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                FieldInfo f = t.GetField(_name, all);
                if (f != null) { f.SetValue(_obj, _value); return; }
                PropertyInfo p = t.GetProperty(_name, all);
                if (p != null && p.GetSetMethod(true) != null) { p.GetSetMethod(true).Invoke(_obj, new[] { _value }); return; }
            }
            throw new System.MissingMemberException(_obj.GetType().Name, _name);
        }

        private sealed class Race
        {
            public RaceManager Manager;
            public CarController Local, Ai1, Ai2;

            // How far along the track a car is (1.0 = one lap).
            public void Progress(CarController _car, float _laps)
            {
                AITarget target = _car.GetComponent<AITarget>();
                Set(target, "m_SumRate", _laps);
            }
        }

        private static CarController MakeCar(string _name, CarInfo.Control _control, byte _line, string _tag)
        {
            GameObject go = new GameObject(_name);
            go.tag = _tag;
            go.AddComponent<Rigidbody>();
            CarController car = go.AddComponent<CarController>();
            go.AddComponent<UserControl>();
            Set(car, "aIUnityVer", go.AddComponent<Revolt3.AI.AIUnityVer>());
            Set(car, "ControlType", _control);
            Set(car, "StartLineID", _line);
            Set(car, "splinePoint_", go.AddComponent<AITarget>());
            Singleton<PlayerManager>.Instance.Add(go);
            return car;
        }

        private static Race StartCampaignRace(int _laps, int _clearRank)
        {
            GameObject userData = new GameObject("UserData");
            userData.tag = Constants.Tag.UserData;
            userData.AddComponent<Revolt3.User.Data>();
            new GameObject("NetworkManager").AddComponent<NetworkManager>();
            new GameObject("ReplayMgr").AddComponent<ReplayMgr>();
            GameObject analytics = new GameObject("AnalyticsManager");
            Set(analytics.AddComponent<AnalyticsManager>(), "m_GA", analytics.AddComponent<GoogleAnalyticsManager>());
            new GameObject("GameManager").AddComponent<GameManager>();

            RV3_CampaignModeTable stage = new RV3_CampaignModeTable();
            Set(stage, "LapCount", _laps);
            Set(stage, "StageClearBaseType", eStageClearType.Rank);
            Set(stage, "StageClearBaseValue", _clearRank);
            GameManager.Instance.SetCurrentStageTable(stage);

            Singleton<PlayerManager>.Instance.Clear();
            ReplayMgr.Ins.InitCarCount(3);          // as CarManager does before it loads the cars
            Race race = new Race();
            race.Ai1 = MakeCar("Ai1", CarInfo.Control.AI, 0, Constants.Tag.AICar);
            race.Ai2 = MakeCar("Ai2", CarInfo.Control.AI, 1, Constants.Tag.AICar);
            race.Local = MakeCar("Me", CarInfo.Control.LocalPlayer, 2, Constants.Tag.Player);
            Singleton<PlayerManager>.Instance.SetLocalPlayer(race.Local.gameObject);

            GameManager.Instance.CurrentGameMode = eGameMode.CAMPAIGN;
            GameManager.Instance.CurrentRaceMode = ePlayType.Speed;
            race.Manager = GameManager.Instance.RaceManager;
            return race;
        }

        [Fact]
        public void CampaignRaceRanksCarsByProgressAndHandsTheFinishToCampaignMgr()
        {
            Race race = StartCampaignRace(2, 1);
            RaceManager rm = race.Manager;

            Assert.Equal(2, rm.MaxLap);
            Assert.Equal(3, rm.MaxPlayer);
            Assert.False(rm.IsRaceStart());

            rm.ReadyRace(0f);                       // no stage UI: the countdown ends at once
            Assert.True(rm.IsRaceStart());
            Assert.Equal(eRuleStep.Race, rm.GetRaceStep());

            race.Progress(race.Ai1, 1.2f);
            race.Progress(race.Local, 0.9f);
            race.Progress(race.Ai2, 0.5f);
            rm.Update();
            Assert.Equal(1, race.Ai1.RaceInfo.Ranking);
            Assert.Equal(2, race.Local.RaceInfo.Ranking);
            Assert.Equal(3, race.Ai2.RaceInfo.Ranking);
            Assert.Equal(1, race.Ai1.RaceInfo.OldLap);   // lap passed

            race.Progress(race.Ai1, 2.1f);           // AI 1 is through
            race.Progress(race.Local, 1.6f);
            rm.Update();
            Assert.Equal(1, race.Ai1.RaceInfo.FinalRanking);
            Assert.False(rm.IsRaceFinished());

            race.Progress(race.Local, 2.05f);        // the player is through: the race ends
            rm.Update();
            Assert.True(rm.IsRaceFinished());
            Assert.Equal(eRuleStep.Result, rm.GetRaceStep());
            Assert.Equal(2, race.Local.RaceInfo.FinalRanking);
            Assert.Equal(3, race.Ai2.RaceInfo.FinalRanking);   // ranked from its progress
            Assert.Same(race.Local.RaceInfo, rm.GetRaceInfo(1));

            CampaignMgr campaign = Singleton<CampaignMgr>.Instance;
            Assert.Same(race.Local.RaceInfo, campaign.MyRaceInfo_);
            Assert.Equal(2, campaign.Result.MyRank);
            Assert.False(campaign.IsMissionSuccess_);       // the stage asks for first place
        }

        [Fact]
        public void FirstPlaceClearsTheStage()
        {
            Race race = StartCampaignRace(1, 1);
            race.Manager.ReadyRace(0f);
            race.Progress(race.Local, 1.01f);
            race.Progress(race.Ai1, 0.8f);
            race.Manager.Update();

            Assert.True(race.Manager.IsRaceFinished());
            Assert.Equal(1, race.Local.RaceInfo.FinalRanking);
            Assert.True(Singleton<CampaignMgr>.Instance.IsMissionSuccess_);
        }

        [Fact]
        public void RetireEndsTheRaceAndFailsTheMission()
        {
            Race race = StartCampaignRace(2, 3);
            race.Manager.ReadyRace(0f);
            race.Progress(race.Local, 0.4f);
            race.Manager.Update();

            race.Manager.Retire();

            Assert.True(race.Manager.IsRetire());
            Assert.True(race.Manager.IsRaceFinished());
            Assert.True(race.Local.RaceInfo.GetIsFinishRace());
            Assert.False(Singleton<CampaignMgr>.Instance.IsMissionSuccess_);
        }
    }
}
