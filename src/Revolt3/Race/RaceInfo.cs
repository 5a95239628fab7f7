/*
 * Per-car race state covering ranking, final ranking, best lap time, a projected finish time and
 * six event counters. Awake gets the CarController on the same object, subscribes to its nitro
 * events and then calls Restart. Several properties read straight through to that controller. Each
 * counted event pushes the whole counter array to the stage UI, but only for a car whose
 * ControlType is 0. A non-zero FinalRanking marks the car as finished.
 */
using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Mode;
using static Revolt3.User.Data;
using System.Collections.Generic;
using UnityEngine;
using Revolt3.Race.Skill;

namespace Revolt3.Race
{
	public partial class RaceInfo : MonoBehaviour
	{		
		#region property
		/// <summary>
		/// Backed by a serialized field so it can be seen in the inspector. Only SetRanking, the
		/// finish setters and Restart change it.
		/// </summary>
		public int Ranking
		{
			get
			{
				return ranking;
			}

			private set
			{
				ranking = value;
			}
		}

		/// <summary>
		/// Zero means the car has not finished. Restart sets it to zero and GetIsFinishRace reads
		/// it.
		/// </summary>
		public int FinalRanking
		{
			get;
			private set;
		}

		public List<Time> LapTimes
		{
			get;
			private set;
		}

		public Time TotalTime
		{
			get;
			private set;
		}

		/// <summary>
		/// This and the other forwarding properties need Awake to have assigned carController_
		/// first.
		/// </summary>
		public float SumRate
		{
			get { return carController_.SumRate; }
		}

		public DescInfo DescInfo
		{
			get { return carController_.DescInfo_; }
		}

		public int Lap
		{
			get { return carController_.Lap; }
		}

		public byte StartLineID
		{
			get { return carController_.StartLineID; }
		}
		#endregion

		#region inspector properties
		[SerializeField]
		private int ranking;
		public float FinishLapTime;
		public float BestLapTime;
		public int OldLap;

		/// <summary>
		/// The event handlers below count into indexes 1 to 5. In this file, index 0 is only
		/// cleared by Restart.
		/// </summary>
		public int[] SubRecord = new int[6];//ChŞ
		public bool IsPlayer
		{
			get
			{
				return isPlayer;
			}
		}
		public bool IsBoss
		{
			get { return carController_.IsBoss; }
		}
		#endregion
		#region private
		private CarController carController_;
		private bool isPlayer;
		/// <summary>
		/// Cumulative race time at the last SetBestLapTime call, used to turn the next cumulative
		/// time into a single lap time.
		/// </summary>
		private float prevLapTotalTime_;
		#endregion

		#region impliment variable
		private bool isWaypointBack = true;
		private bool isGoalBack = true;
		#endregion

		///<summary>
		///RXgN^
		///</summary>
		public RaceInfo()
		{
		}

		/// <summary>
		/// Η 
		/// </summary>
		/// <param name="_finalRanking"></param>
		public void SetFinishRanking(int _finalRanking)
		{
			Ranking = FinalRanking = _finalRanking;
		}

		public void SetIsFinishRace(int _finalRanking, float _FinishLapTime)
		{
			this.FinishLapTime = _FinishLapTime;
			Ranking = FinalRanking = _finalRanking;
		}

		#region BestLapTime
		/// <summary>
		/// xXgX^C
		/// </summary>
		/// <param name="_CurrentLapTime">n_bVΑΑ</param>
		public void SetBestLapTime(float _CurrentLapTime)
		{
			// The argument is cumulative time. While BestLapTime is 0 it is taken whole as the
			// first lap. For calls with 30, 58 and 90, the best lap goes to 30, then 28, then
			// stays 28 because 32 is slower.
			if (BestLapTime == 0.0f)
			{
				BestLapTime = _CurrentLapTime;
			}
			else
			{
				float delta = _CurrentLapTime - prevLapTotalTime_;
				if (delta < BestLapTime)
				{
					BestLapTime = delta;
				}
			}
			// Stored after the comparison so the next call measures only its own lap.
			prevLapTotalTime_ = _CurrentLapTime;
		}
		public void CalculateFinishLapTime(int _MaxLap, float _CurrentLapTime)
		{
			// Projects the total time from progress so far. With 3 laps, SumRate 1.5 and 60
			// seconds the result is 60 / 1.5 × 3 = 120. A SumRate above the lap count is clamped,
			// so the current time is returned. A SumRate of zero gives an infinite or NaN result.
			float sumRate = SumRate;
			if (_MaxLap < sumRate)
			{
				sumRate = _MaxLap;
			}
			FinishLapTime = (_CurrentLapTime / sumRate) * _MaxLap;
		}
		#endregion

		public bool GetIsFinishRace()
		{
			return FinalRanking == 0 ? false : true;
		}

		public void Awake()
		{
			// The CarController must be on the same GameObject. The subscriptions are made before
			// Restart so the counters start from zero.
			carController_ = GetComponent<CarController>();

			carController_.Nitro.ChangeStateJump += UpdateStateJump;
			carController_.Nitro.ChangeStateDrift += UpdateStateDrift;
			carController_.Nitro.ChangeStateNearMiss += UpdateStateNearMiss;
			carController_.Nitro.ChangeStatePerfectRace += UpdateStatePerfectRace;
			carController_.Nitro.UseNitro += UpdateUseNitro;

			Restart();

		}

		#region ChaTCΜVKLAΐ
		/// <summary>
		/// gpVK
		/// </summary>
		/// <param name="_Rate"></param>
		private void UpdateUseNitro(float _Rate)
		{
			// Only a rate of at least 1.0 is counted.
			if(_Rate >= 1.0f)
			{
				SubRecord[5]++;
				CheckBonusMission();
			}
		}

		/// <summary>
		/// WvVK
		/// </summary>
		/// <param name="v_State"></param>
		private void UpdateStateJump(bool v_State)
		{
			if (v_State)
			{
				SubRecord[1]++;
				CheckBonusMission();
			}
		}

		/// <summary>
		/// hmtVK
		/// </summary>
		/// <param name="v_State"></param>
		private void UpdateStateDrift(bool v_State)
		{
			if (v_State)
			{
				SubRecord[2]++;
				CheckBonusMission();
			}
		}

		/// <summary>
		/// j[}XVK
		/// </summary>
		/// <param name="v_State"></param>
		private void UpdateStateNearMiss(bool v_State)
		{
			if (v_State)
			{
				SubRecord[3]++;
				CheckBonusMission();
			}
		}

		/// <summary>
		/// p[tFNg[XVK
		/// </summary>
		/// <param name="v_State"></param>
		private void UpdateStatePerfectRace(bool v_State)
		{
			if (v_State)
			{
				SubRecord[4]++;
				CheckBonusMission();
			}
		}

		/// <summary>
		/// RXgp°üA|xρo?[Wς
		/// XVOπθs√ιp
		/// </summary>
		private void CheckBonusMission()
		{
			// Cars with any other ControlType keep counting but do not report to the UI.
			if((int)carController_.ControlType != 0)
			{
				return;
			}
			if(UISystem.uStage.UI != null)
			{
				// The array is passed by reference, so the UI sees the live counters.
				UISystem.uStage.UI.CheckMission(SubRecord);
			}
		}
		#endregion


		/// <summary>
		/// Ό
		/// </summary>
		/// <param name="ranking">Ό</param>
		public void SetRanking(int ranking)
		{
			Ranking = ranking;
		}

		/// <summary>
		/// [ΐ
		/// </summary>
		public void Restart()
		{
			Ranking = 0;
			FinalRanking = 0;
			BestLapTime = 0.0f;
			prevLapTotalTime_ = 0.0f;
			OldLap = 0;
			for (int num = 0; num < SubRecord.Length; ++num)
				SubRecord[num] = 0;
			RaceRewardBoxCount = 0;
			// The player flag comes from the object's tag. Only the tagged player registers itself
			// with the stage UI.
			isPlayer = CompareTag(Constants.Tag.Player);
			if (isPlayer && UISystem.uStage.UI != null)
			{
				UISystem.uStage.UI.SetPlayerRaceInfo(this);
			}

			isWaypointBack = true;

			// Also resets FinishLapTime to zero. The two rankings were already cleared above.
			SetIsFinishRace(0, 0.0f);//GcU[o0[
		}

		/// <summary>
		/// Reset to zero by Restart.
		/// </summary>
		public int RaceRewardBoxCount;
	}
}
