/*
 * Runs a grand-prix race as a sequence of steps. Construction reads the lap count, disables all
 * players, makes sure a replay manager exists and attaches a RaceInfo to every player. ReadyRace
 * starts the UI countdown, and its callback advances to Start, which activates players, enables
 * the replay update check, stamps the start time and advances again. Update re-sorts and re-ranks
 * cars during the countdown and race steps. When the local car reaches MaxLap or retires, the rule
 * enters Result, hands the local car to AI, fills finish data for unfinished cars and reports
 * results unless replaying.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Revolt3.Library;
using MyData.Data;
//using IngameData;
using UISystem;
using Revolt3.Race.Item;
//using Revolt3.Race.AI;
using Revolt3.Mode;

namespace Revolt3.Race {
	/// <summary>
	/// GP 룰에서 사용되는 클래스.
	/// </summary>
	public class GPRule : IRule {
		private const eRuleStep firstStep = eRuleStep.StartCountDown;
		private const string strStartPoint = "StartPositions";

		#region SerializeField variable
		
		#endregion

		#region non-SerializeField variable

		/// <summary>
		/// 현재 진행상태를 알 수 있게 한다.
		/// </summary>
		private eRuleStep			currentStep;

		/// <summary>
		/// CalculateRank and SetFinishRaceAll re-sort this list in place, so an index is a position
		/// in the latest order, not a fixed player slot.
		/// </summary>
		private List<RaceInfo>		raceInfoList;
		/// <summary>
		/// Shared finishing-position counter; it is pre-incremented before each use, so the first
		/// finisher gets 1, and InitValues resets it to 0.
		/// </summary>
		private int					finalRanking;
		private  bool				isSendGoalIn_ = false;
		
		/// <summary>
		/// Time.time captured in Start; GetCurrentLapTime measures from it, so it spans the whole
		/// race rather than one lap.
		/// </summary>
		private float			RaceStartTime;
		private bool			isRetire_;		// 관전 모드에서 은퇴할지 결정해줌.
		#endregion

		#region constructor

        /// <summary>
        /// 생성자. 변수값들을 초기화한다.
        /// </summary>
        public GPRule() {
			// Restart reuses the same initialisation.
			InitValues();
		}

		/// <summary>
		/// 맥스 랩 수. 경주에 필요한 이 룰에서 사용되는 프로퍼티임으로 레이싱에서만 사용하게 한다.
		/// </summary>
		public int MaxLap { get; private set; }
		#endregion //constructor

		#region public function
		public int GetMaxLap() {
			return MaxLap;
		}

		/// <summary>
		/// 최대 플레이어 수를 받아준다.
		/// </summary>
		public int GetMaxPlayer() {
			// One RaceInfo exists per player, so the list size is the player count.
			return raceInfoList.Count;
		}

		/// <summary>
		/// 현재 랩타임을 받아준다.
		/// UI에서 사용한다.
		/// </summary>
		public float GetCurrentLapTime() {
			// Before the first Start the field is still 0, so this returns Time.time itself.
			return Time.time - RaceStartTime;
		}

		public int GetCurrentLapTimeToServer() {
			// Seconds to whole milliseconds, truncated: 12.3456 s gives 12345.
			return (int)(GetCurrentLapTime() * 1000f);
		}

		/// <summary>
		/// 현재 진행 단계를 알려준다.
		/// </summary>
		public eRuleStep GetCurrentStep() {
			return currentStep;
		}

		/// <summary>
		/// 특정 플레이어의 현재 레이스 정보를 얻을수 있는 함수.
		/// </summary>
		/// <param name="_Slot">플레이어 슬롯</param>
		public RaceInfo GetRaceInfo(int _Slot) {
			// After a sort, index 0 is the current leader; an index past the end yields null.
			if (_Slot < raceInfoList.Count) {
				return raceInfoList[_Slot];
			}
			return null;
		}

		public void SetChangeRanking(OnChangeRanking _Func) {
		}

		/// <summary>
		/// 경주 단계 중간에 돌입.
		/// </summary>
		public void SetRuleStep(eRuleStep _Set) {
			// Sets the step directly without running the Start side effects that MoveToNextStep
			// would trigger.
			currentStep = _Set;
		}

		public void ReadyRace(float _Sec) {
			// CalculateRank right after the countdown starts gives every car an initial position.
			CountDown();
			CalculateRank();
		}

		private void InitValues() {
			// Rule 설정
			MaxLap = Singleton<Mode.GPMgr>.Instance.WGPInfo_.Lap;
			currentStep = eRuleStep.StartCountDown;
            finalRanking = 0;

			// The local car stays under player control, and every car stays inactive until Start
			// re-enables them.
			Singleton<PlayerManager>.Instance.ChangeLocalPlayerControllerToAI(false);
			Singleton<PlayerManager>.Instance.ActivateAll(false);

			// ReplayMgr 생성
			if (ReplayMgr.Ins == null) {
				// The replay manager asset is loaded only when no instance exists yet; its update
				// check stays off until Start.
				GameObject obj = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.ReplayMgr) as GameObject;
				UnityEngine.Object.Instantiate<GameObject>(obj);
			}
			ReplayMgr.Ins.SetUpdateCheck(false);

			// Fresh RaceInfo components replace the list, so a restart begins with new per-car
			// data.
			raceInfoList = Singleton<PlayerManager>.Instance.AddComponentToPlayers_List<RaceInfo>();
			isRetire_ = false;
		}

		public void Restart() {
			InitValues();

			if(Singleton<PlayerManager>.Instance) {
				Singleton<PlayerManager>.Instance.Restart();
			}
			Revolt3.Race.Item.ItemBoxZone[] itemZones = MapManager.Instance.GetItemBox();
			for(int nCnt = 0; nCnt < itemZones.Length; nCnt++) {
				itemZones[nCnt].Reset();
			}
			Revolt3.Race.Item.ItemBoxZone[] rewardZones = MapManager.Instance.GetRewardItemBox();
			for (int j = 0; j < rewardZones.Length; j++) {
				rewardZones[j].Reset();
			}

			for (int nCnt = 0; nCnt < raceInfoList.Count; nCnt++) {
				raceInfoList[nCnt].Restart();
			}

			CalculateRank();

			MapManager.Instance.ShowGoalLineObject(false);
		}

		/// <summary>
		/// Retiring finishes the local car immediately at the current time, then runs the same
		/// end-of-race sequence as a normal local finish, without the rank-specific leaderboard
		/// entries.
		/// </summary>
		public void Retire() {
			isRetire_ = true;

			int slot = 0;

			// If no car matches the local player, slot stays 0; if several match, the last one
			// wins.
			for(int nCnt = 0; nCnt < raceInfoList.Count; nCnt++) {
				if(Singleton<PlayerManager>.Instance.IsLocalPlayer(raceInfoList[nCnt].gameObject)) {
					slot = nCnt;
				}
			}

			RaceInfo localCar = raceInfoList[slot];
			localCar.SetIsFinishRace(++finalRanking, GetCurrentLapTime());
			isSendGoalIn_ = true;

			currentStep = eRuleStep.Result;
			
			UISystem.uStage.UI.RaceOver();
			Singleton<PlayerManager>.Instance.ChangeLocalPlayerControllerToAI(true);

			SetFinishRaceAll();

			// During replay, only the result UI is shown; otherwise the leaderboard and server are
			// told, with distance equal to track length times laps (for example, 1200 × 3 = 3600).
			if(ReplayMgr.Ins.State == ReplayMgr.STATE.Replay) {
				if(UISystem.uStage.UI != null) {
					UISystem.uStage.UI.WGPResult();
				}
			}
			else {
				
				NativeServiceMgr.Instance.SetLeaderboard(localCar);
				Singleton<GPMgr>.Instance.SendWGPRaceEnd(MapManager.Instance.GetTrackLength() * MaxLap, localCar);
			}
		}

		/// <summary>
		/// 이 룰을 메모리 해제한다.
		/// </summary>
		public void Release() {
			for(int i = 0; i < raceInfoList.Count; i++) {
				// Destroying the components detaches them from the players before the list is
				// emptied.
				UnityEngine.Object.Destroy(raceInfoList[i]);
			}
			raceInfoList.Clear();

			currentStep = eRuleStep.End;
		}

		/// <summary>
		/// 다음 단계로 넘어간다.(순서에 관련된 시스템을 도입하지 않았음.)
		/// </summary>
		public void MoveToNextStep() {
			// Advances by numeric enum value, so the enum's declaration order defines the
			// sequence; entering Start calls Start(), which advances once more.
			currentStep = (eRuleStep)(currentStep + 1);

			switch(currentStep) {
				case eRuleStep.Start: Start(); break;
				case eRuleStep.Result: break;
				case eRuleStep.End: break;
			}
		}

		/// <summary>
		/// 룰을 진행한다.
		/// </summary>
		public void Update() {
			// Ranks are recomputed only in these two steps; after Result, only SetFinishRaceAll
			// reorders the list.
			switch(currentStep) {
				case eRuleStep.StartCountDown: CalculateRank(); break;
				case eRuleStep.Race: CalculateRank(); break;
			}
		}

		public bool IsRaceStart() {
			// Both checks rely on the enum being ordered StartCountDown, Start, …, Result, End.
			return currentStep >= eRuleStep.Start;
		}

		/// <summary>
		/// 레이스가 끝났는지 확인한다.
		/// </summary>
		public bool IsRaceFinished() {
			return currentStep >= eRuleStep.End;
		}

		public bool IsSendGoalIn() {
			return isSendGoalIn_;
		}

		public bool IsRetire() {
			return isRetire_;
		}
		#endregion //public function

		#region private function

		private void CountDown() {
			if(UISystem.uStage.UI != null) {
				// CountDownFinish runs when the UI countdown ends; without a UI, nothing advances
				// the rule from here.
				UISystem.uStage.UI.StartCountdown(CountDownFinish, 0f);
			}
		}

		private void CountDownFinish() {
			MoveToNextStep();
		}

		private void Start() {
			// 레이싱 시작시간을 지정
			Singleton<PlayerManager>.Instance.ActivateAll(true);
			ReplayMgr.Ins.SetUpdateCheck(true);
            RaceStartTime = Time.time;
			MoveToNextStep();
		}

		/// <summary>
		/// 순위를 계산할 수 있게 한다.
		/// </summary>
		public void CalculateRank() {
			if(raceInfoList == null) {
				return;
			}

			// Finished cars come first, then lower FinalRanking, then more laps, then higher
			// SumRate; for example, at Lap 2 a car with SumRate 2.7 sorts ahead of one with 2.4.
			// List.Sort is unstable, so exact ties may swap.
			raceInfoList.Sort((RaceInfo _r1, RaceInfo _r2) =>
			{
				if (_r1.GetIsFinishRace() && !_r2.GetIsFinishRace())
				{
					return -1;
				}
				else if(!_r1.GetIsFinishRace() && _r2.GetIsFinishRace()) {
					return 1;
				}
				if(_r1.FinalRanking > _r2.FinalRanking) {
					return 1;
				}
				else if(_r1.FinalRanking < _r2.FinalRanking) {
					return -1;
				}

				if(_r1.Lap > _r2.Lap) {
					return -1;
				}
				else if(_r1.Lap < _r2.Lap) {
					return 1;
				}
				else {
					if(_r1.SumRate > _r2.SumRate) {
						return -1;
					}
					else if(_r1.SumRate < _r2.SumRate) {
						return 1;
					}
				}

				return 0;
			});

			// Only unfinished cars take position index+1; finished cars keep the ranking locked in
			// at their finish.
			for(int nCnt = 0; nCnt < raceInfoList.Count; nCnt++) {
				if(!raceInfoList[nCnt].GetIsFinishRace()) {
					raceInfoList[nCnt].SetRanking(nCnt + 1);
				}
			}

			RaceInfo thisCar = null;

			for(int nCnt = 0; nCnt < raceInfoList.Count; nCnt++) {
				thisCar = raceInfoList[nCnt];

				if(thisCar == null) {
					continue;
				}

				// 랩타임을 비교
				if(thisCar.OldLap < thisCar.Lap) {
					// Old 랩을 바꾸어 줌.
					thisCar.OldLap = thisCar.Lap;
					thisCar.SetBestLapTime(GetCurrentLapTime());
					if(Singleton<PlayerManager>.Instance.IsLocalPlayer(thisCar.gameObject)) {
						UISystem.uStage.UI.ChangeLap(thisCar.OldLap);
					}
				}

				if(Singleton<PlayerManager>.Instance.IsLocalPlayer(thisCar.gameObject)) {
					// On the final lap, the goal line appears once SumRate passes the half-lap
					// mark: with MaxLap 3 and Lap 2, it appears when SumRate exceeds 2.5.
					if(!MapManager.Instance.GetIsShowGoalLine() && thisCar.Lap + 1 == MaxLap) {
						if(thisCar.SumRate > thisCar.Lap + 0.5f) {
							MapManager.Instance.ShowGoalLineObject(true);
						}
					}

					if(!thisCar.GetIsFinishRace() && thisCar.Lap >= MaxLap) {
						
						thisCar.SetIsFinishRace(++finalRanking, GetCurrentLapTime());
						isSendGoalIn_ = true;

						// Entering Result stops ranking in Update, and the AI controller keeps the
						// local car driving after the finish.
						currentStep = eRuleStep.Result;

						UISystem.uStage.UI.RaceOver();
						Singleton<PlayerManager>.Instance.ChangeLocalPlayerControllerToAI(true);

						SetFinishRaceAll();

						if(ReplayMgr.Ins.State == ReplayMgr.STATE.Replay) {
							if(UISystem.uStage.UI != null) {
								UISystem.uStage.UI.WGPResult();
							}
						}
						else {
							

							// Only rank D, C and B races post an extra count of 1 to their own
							// leaderboard.
							if(Singleton<GPMgr>.Instance.curGpxCarRank == MyData.Data.eCarRankType.D)
							{
								NativeServiceMgr.Instance.SetLeaderboard(eLeaderboardType.GP_D, 1);
							}
							else if(Singleton<GPMgr>.Instance.curGpxCarRank == MyData.Data.eCarRankType.C)
							{
								NativeServiceMgr.Instance.SetLeaderboard(eLeaderboardType.GP_C, 1);
							}
							else if(Singleton<GPMgr>.Instance.curGpxCarRank == MyData.Data.eCarRankType.B)
							{
								NativeServiceMgr.Instance.SetLeaderboard(eLeaderboardType.GP_B, 1);
							}
	
							NativeServiceMgr.Instance.SetLeaderboard(thisCar);
							Singleton<GPMgr>.Instance.SendWGPRaceEnd(MapManager.Instance.GetTrackLength() * MaxLap, thisCar);
						}
					}
				}
				else {
					// Other cars only receive the next finishing position; the race keeps going
					// for the local player.
					if(!thisCar.GetIsFinishRace() && thisCar.Lap >= MaxLap) {
						thisCar.SetIsFinishRace(++finalRanking, GetCurrentLapTime());
					}
				}
			}
		}

		/// <summary>
		/// 모든 카트에게 최종 랭킹을 알려준다.
		/// </summary>
		private void SetFinishRaceAll() {
			RaceInfo thisCar = null;
			// A single timestamp is taken so that every unfinished car is estimated against the
			// same moment.
			float nCurTime = GetCurrentLapTime();
            for (int nCnt = 0; nCnt < raceInfoList.Count; nCnt++)
            {
                thisCar = raceInfoList[nCnt];
                if (thisCar == null)
                {
                    continue;
                }
                if(!thisCar.GetIsFinishRace()) {
					thisCar.CalculateFinishLapTime(MaxLap, nCurTime);
				}
			}

			// 다른 카트의 정보들을 잘못 입력했을 경우를 대비해서 정렬한다.
			raceInfoList.Sort((_r1, _r2) => {
				if (_r1.FinishLapTime > _r2.FinishLapTime) {
					return 1;
				}
				else if (_r1.FinishLapTime < _r2.FinishLapTime) {
					return -1;
				}

				if (_r1.GetIsFinishRace() && !_r2.GetIsFinishRace()) {
					return -1;
				}
				else if (!_r1.GetIsFinishRace() && _r2.GetIsFinishRace()) {
					return 1;
				}
				if (_r1.FinalRanking > _r2.FinalRanking) {
					return 1;
				}
				else if (_r1.FinalRanking < _r2.FinalRanking) {
					return -1;
				}
				return 0;
			});
			// Unfinished cars receive positions after all finished ones, following the time-based
			// order just sorted.
			for (int nCnt = 0; nCnt < raceInfoList.Count; nCnt++) {
				thisCar = raceInfoList[nCnt];
				if(thisCar == null) {
					continue;
				}
				if (!thisCar.GetIsFinishRace()) {
					thisCar.SetFinishRanking(++finalRanking);
				}
			}
		}
		#endregion
	}
}
