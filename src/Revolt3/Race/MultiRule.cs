/*
 * Runs a multiplayer race's rule steps and standings. The constructor resets state, gives every
 * player a RaceInfo and keeps players inactive. ReadyRace starts the UI countdown, and its
 * callback moves the step forward; reaching Start activates players, starts the clock and steps
 * once more. Update re-sorts the standings each frame during the countdown, race and end
 * countdown. Each pass also records finishers with the next place number and reports the goal to
 * the MultiMgr.
 */
using System.Collections.Generic;
using Revolt3.Library;
using UnityEngine;
using Revolt3.Mode;

namespace Revolt3.Race
{
	/// <summary>
	/// Ro[[
	/// </summary>
	public class MultiRule : IRule
	{
		private const eRuleStep firstStep = eRuleStep.StartCountDown;
		private const string strStartPoint = "StartPositions";

		//private
		private eRuleStep currentStep;
		private List<RaceInfo> raceInfoList;
		/// <summary>
		/// The last place number handed out; each finisher gets it plus one, so places follow the
		/// order in which cars are seen crossing the line.
		/// </summary>
		private int finalRanking;
		private bool isSendGoalIn_;
		/// <summary>
		/// Set by Start from realtime, so lap times ignore time scaling.
		/// </summary>
		private float RaceStartTime;
		private bool isRetire_;

		/// <summary>
		/// Ζε³
		/// </summary>
		public int MaxLap
		{
			get;
			private set;
		}

		/// <summary>
		/// reubN
		/// </summary>
		public OnChangeRanking onChangeRanking;

		/// <summary>
		/// RXgN^
		/// </summary>
		public MultiRule()
		{
			InitValues();
			this.MaxLap = Singleton<MultiMgr>.Instance.Lap;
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
			return Time.realtimeSinceStartup - RaceStartTime;
		}

		public int GetCurrentLapTimeToServer()
		{
			// Elapsed race time in whole milliseconds, truncated: 12.3456 s sends 12345.
			return (int)(GetCurrentLapTime() * 1000.0f);
		}

		public eRuleStep GetCurrentStep()
		{
			return currentStep;
		}

		/// <summary>
		/// RXΜCaol
		/// </summary>
		/// <returns>CaolXg</returns>
		public RaceInfo GetRaceInfo(int _Slot)
		{
			if(_Slot < raceInfoList.Count)
			{
				return raceInfoList[_Slot];
			}
			return null;
		}

		/// <summary>
		/// XeNbvύXΙZbg·ιreubNΦΜischange
		/// </summary>
		/// <param name="_Func"></param>
		public void SetChangeRanking(OnChangeRanking _Func)
		{
			onChangeRanking = _Func;
		}

		public void SetRuleStep(eRuleStep _Set)
		{
			currentStep = _Set;
		}

		/// <summary>
		/// Prepares the race item box and starts the countdown
		/// </summary>
		/// <param name="_Sec">b</param>
		public void ReadyRace(float _Sec)
		{
			isSendGoalIn_ = false;

			if (UISystem.Mode.Campaign.uRaceType.PlayType == MyData.Data.ePlayType.Item)
			{
				GameObject raceItemBox = GameObject.FindGameObjectWithTag(Constants.Tag.RaceItemBox);
				Singleton<MultiMgr>.Instance.SetRaceItemBox(raceItemBox);
			}
			else
			{
				Singleton<MultiMgr>.Instance.SetRaceItemBox(null);
			}

			// With no stage UI the countdown is not started, so its callback never moves the step
			// forward.
			CountDown(_Sec);
			// Ranks players once before the first Update, so the initial order is ready right
			// away.
			CalculateRank();
		}


		/// <summary>
		/// XeAbv
		/// </summary>
		public void MoveToNextStep()
		{
			// Relies on the eRuleStep values being ordered, since the next step is just the
			// current value plus one.
			this.currentStep += 1;
			switch (currentStep)
			{
				case eRuleStep.Start:
					Start();
					break;
				case eRuleStep.Result:
					break;
				case eRuleStep.End:
					break;
			}
		}

		/// <summary>
		/// XVobVO
		/// </summary>
		public void Update()
		{
			switch (currentStep)
			{
				case eRuleStep.StartCountDown:
					CalculateRank();
					break;
				case eRuleStep.Race:
					CalculateRank();
					break;
				case eRuleStep.EndCountDown:
					CalculateRank();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Xe[wΰonCgΔ¨θΤͺsΙIΈ©ΗΈ©π·
		/// </summary>
		/// <returns>true</returns>
		public bool IsRaceStart()
		{
			// Numeric comparison: every step at or after Start counts as started.
			return (int)currentStep >= (int)eRuleStep.Start;
		}

		/// <summary>
		/// [XͺIΉΈ©ΗΈ©π·
		/// </summary>
		/// <returns>true</returns>
		public bool IsRaceFinished()
		{
			return (int)currentStep >= (int)eRuleStep.Result;
		}

		/// <summary>
		/// ΪWTCh
		/// </summary>
		/// <returns></returns>
		public bool IsSendGoalIn()
		{
			return isSendGoalIn_;
		}

		/// <summary>
		/// TCh
		/// </summary>
		public bool IsRetire()
		{
			return isRetire_;
		}
		#region private
		/// <summary>
		/// JEg_E΅½π΅½ηStartCountDown
		/// </summary>
		/// <param name="_Sec">b</param>
		private void CountDown(float _Sec)
		{
			if(ReplayMgr.Ins.State == ReplayMgr.STATE.Replay)
			{
				// A replay skips the countdown wait.
				_Sec = 0.0f;
			}
			if (UISystem.uStage.UI != null)
			{
				UISystem.uStage.UI.StartCountdown(FinishStartCountDown, _Sec);
			}
		}

		/// <summary>
		/// JEg_E
		/// </summary>
		private void FinishStartCountDown()
		{
			Singleton<MultiMgr>.Instance.State = MultiMgr.eSTATE.StartRace;
			MoveToNextStep();
		}

		private void InitValues()
		{
			currentStep = eRuleStep.StartCountDown;
			finalRanking = 0;

			if(Singleton<MultiMgr>.Instance.IsMyObserver == false)
			{
				Singleton<PlayerManager>.Instance.ChangeLocalPlayerControllerToAI(false);
			}
			// Players stay inactive until Start turns them on after the countdown.
			Singleton<PlayerManager>.Instance.ActivateAll(false);

			if(ReplayMgr.Ins == null)
			{
				// Creates the ReplayMgr from its bundle asset if none exists yet, since the next
				// line and Start use it.
				GameObject replayLoad = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.ReplayMgr, null) as GameObject;
				Object.Instantiate(replayLoad);
			}
			ReplayMgr.Ins.SetUpdateCheck(false);
			// Gives each player a RaceInfo; the list is re-sorted in place by CalculateRank, so
			// slot order follows the standings and not the join order.
			raceInfoList = Singleton<PlayerManager>.Instance.AddComponentToPlayers_List<RaceInfo>();
			isRetire_ = false;
		}

		/// <summary>
		/// Ή[XΰΎθlΚΜIniValues()ΜΔJ|
		/// </summary>
		public void Restart()
		{
			InitValues();
			Singleton<PlayerManager>.Instance.Restart();

			//{bNXItemBoxZoneΜ [gΜ
			Revolt3.Race.Item.ItemBoxZone[] boxZones = MapManager.Instance.GetItemBox();
			for (int num = 0; num < boxZones.Length; ++num)
			{
				boxZones[num].Reset();
			}
			Revolt3.Race.Item.ItemBoxZone[] rewardBoxZones = MapManager.Instance.GetRewardItemBox();
			for (int num = 0; num < rewardBoxZones.Length; ++num)
			{
				rewardBoxZones[num].Reset();
			}

			//width Ishes Ζ
			for (int num = 0; num < raceInfoList.Count; ++num)
			{
				raceInfoList[num].Restart();
			}
			CalculateRank();
		}

		public void Retire()
		{
			isRetire_ = true;
		}

		/// <summary>
		/// ξό
		/// </summary>
		public void Release()
		{
			for (int num = 0; num < raceInfoList.Count; ++num)
			{
				// Destroys the RaceInfo components only, not the players, and End marks the rule
				// as finished.
				Object.Destroy(raceInfoList[num]);
			}
			raceInfoList.Clear();
			currentStep = eRuleStep.End;
		}

		/// <summary>
		/// CΉ
		/// </summary>
		private void Start()
		{
			Singleton<PlayerManager>.Instance.ActivateAll(true);
			ReplayMgr.Ins.SetUpdateCheck(true);
			RaceStartTime = Time.realtimeSinceStartup;
			// Advances once more past Start, so Start is never the step left in place.
			MoveToNextStep();
		}

		/// <summary>
		/// ΤωJv½Ιοΐsι
		/// </summary>
		public void CalculateRank()
		{
			if(raceInfoList == null)
			{
				return;
			}

			// Order: active cars first, then finished cars, then lower final place, then more
			// laps, then more track progress (SumRate). Example: two active, unfinished cars on
			// lap 2 with SumRate 2.4 and 2.7 put the 2.7 car first.
			raceInfoList.Sort
			(
				(_r1, _r2) =>
				{
					if (_r1.gameObject.activeSelf && !_r2.gameObject.activeSelf)
					{
						return -1;
					}
					else if (!_r1.gameObject.activeSelf && _r2.gameObject.activeSelf)
					{
						return 1;
					}
					//#####
					if (_r1.GetIsFinishRace() && !_r2.GetIsFinishRace())
					{
						return -1;
					}
					else if (!_r1.GetIsFinishRace() && _r2.GetIsFinishRace())
					{
						return 1;
					}
					if (_r1.FinalRanking > _r2.FinalRanking)
					{
						return 1;
					}
					else if (_r1.FinalRanking < _r2.FinalRanking)
					{
						return -1;
					}
					//#####
					if (_r1.Lap > _r2.Lap)
					{
						return -1;
					}
					else if (_r1.Lap < _r2.Lap)
					{
						return 1;
					}
					if (_r1.SumRate > _r2.SumRate)
					{
						return -1;
					}
					else if (_r1.SumRate < _r2.SumRate)
					{
						return 1;
					}
					return 0;
				}
			);

			//CALC Rank
			for (int num = 0; num < raceInfoList.Count; ++num)
			{
				// Finished cars keep the final place they were given; only racing cars get the
				// live position from their slot.
				if (raceInfoList[num].GetIsFinishRace() == false)
				{
					raceInfoList[num].SetRanking(num + 1);
				}
			}

			if (onChangeRanking != null)
			{
				onChangeRanking(raceInfoList);
			}

			RaceInfo info = null;
			for (int num = 0; num < raceInfoList.Count; ++num)
			{
				info = raceInfoList[num];
				if(info == null)
				{
					continue;
				}


				// OldLap lags behind Lap, so a newly completed lap is handled once. The best lap
				// call gets the total time since race start, not a single lap's time.
				if (info.OldLap < info.Lap)
				{
					info.OldLap = info.Lap;
					info.SetBestLapTime(GetCurrentLapTime());

					if (Singleton<PlayerManager>.Instance.IsLocalPlayer(info.gameObject))
					{
						UISystem.uStage.UI.ChangeLap(info.OldLap);
					}
				}

				if (Singleton<PlayerManager>.Instance.IsLocalPlayer(info.gameObject))
				{
					// Shows the goal line once the local car is on its last lap and past its
					// halfway mark: with MaxLap 3, Lap 2 and SumRate 2.6, 2 + 1 = 3 and 2.6 > 2.5.
					if (MapManager.Instance.GetIsShowGoalLine() == false && info.Lap + 1 == MaxLap && info.SumRate > info.Lap + 0.5f)
					{
						MapManager.Instance.ShowGoalLineObject(true);
					}
					if (info.GetIsFinishRace() == false)
					{
						if (info.Lap >= MaxLap)
						{
							// The pre-increment in the argument gives this car the next place, and
							// finalRanking keeps that number for the report to the server.
							info.SetIsFinishRace(finalRanking += 1, GetCurrentLapTime());
							isSendGoalIn_ = true;
							// Only the local player's finish ends this player's race view, moving
							// the step to Result.
							currentStep = eRuleStep.Result;

							UISystem.uStage.UI.RaceOver();

							// Leaderboard
							NativeServiceMgr.Instance.SetLeaderboard(info);

							// PKNG
							Singleton<MultiMgr>.Instance.SendPKGoalIn(info.StartLineID, finalRanking, GetCurrentLapTimeToServer(), true);
						}
					}
				}
				else // ManΜPKGoalIn
				{
					if (info.GetIsFinishRace() == false)
					{
						if (info.Lap >= MaxLap)
						{
							info.SetIsFinishRace(finalRanking += 1, GetCurrentLapTime());
							// Remote finishes are still ranked and reported, with the final flag
							// false to mark a car other than the local player.
							Singleton<MultiMgr>.Instance.SendPKGoalIn(info.StartLineID, finalRanking, GetCurrentLapTimeToServer(), false);
						}
					}
				}
			}
		}

		#endregion
	}
}
