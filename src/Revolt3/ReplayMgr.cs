/*
 * Keeps a race-wide fixed-step counter that stamps recorded events and drives their playback, and
 * holds one replay set per car slot plus the retire and multiplayer-finish info. InitCarCount must
 * run first to size the slots, and cars then register their sets through SetCarInfo. PlayReplay
 * saves the mode results, restarts the race in Replay state, hands each set to the car at the
 * matching start position and restores the results before the countdown.
 */
using System;
using UnityEngine;
using Revolt3.Replay;

namespace Revolt3
{
	public class ReplayMgr : MonoBehaviour
	{
		public enum STATE 
		{
			Idle,
			Recording,
			Replay,
			/// <summary>
			/// Alias of Idle, with the same underlying value.
			/// </summary>
			None = Idle,
		}

		/// <summary>
		/// Set in Awake and cleared in OnDestroy; recorder constructors read the counter through
		/// it.
		/// </summary>
		public static ReplayMgr	Ins;

		private STATE	_state;
		public ushort	fixedCount_ { get; private set; }
		public bool		fixedCheck_ { get; private set; }

		public STATE	State
		{
			get
			{
				return _state;
			}
			set
			{
				Debug.Log( "ReplayState : " + value );
				_state = value;
			}
		}

		Revolt3.Replay.ReplaySet[]	replaySet_;
		ReplayInfo					replayInfo_;
	
		Revolt3.Mode.CampaignMgr.ResultInfo	campaignResult_;
		Revolt3.Mode.GPMgr.ResultInfo 			gpResult_;
		Revolt3.Mode.MultiMgr.ResultInfo 		multiResult_;
		
		public void OnDestroy()
		{
			Ins		= null;
		}

		void Awake()
		{
			Ins		= this;

			State			= STATE.Idle;
			fixedCount_ 	= 0;
			fixedCheck_ 	= false;
		}

		void FixedUpdate()
	    {
			// Replay events are checked before the increment, so an event stored with counter N
			// fires in the fixed step that begins with the counter at N.
			if( State == STATE.Replay && replayInfo_ != null )
			{
				// 리타이어
				if( replayInfo_.IsRetire_ && fixedCount_ == replayInfo_.RetireCount_ )
				{
					GameManager.Instance.RaceManager.Retire();
				}

				// 멀티 한명 골인 체크
				if( replayInfo_.multiFirstFinishStart == fixedCount_ )
				{
					UISystem.uStage.UI.SetEndCountdown_Multi( replayInfo_.multiFirstFinishCount );
				}

			}
			
			// The counter advances only while SetUpdateCheck(true) is in effect, and it wraps as a
			// ushort.
			if( fixedCheck_ ) ++fixedCount_;
		}
		
		public void SetUpdateCheck( bool _check )
		{
			fixedCheck_ = _check;
		}

		public bool CheckRecording()
		{
			if( State == ReplayMgr.STATE.Recording && fixedCheck_ ) return true;

			return false;
		}

		public bool CheckReplay( ushort _fixedCount )
		{
			// True once playback reaches a record's frame: for a record stamped 120 this is false
			// at 119 and true from 120 on.
			if( fixedCount_ >= _fixedCount ) return true;

			return false;
		}

		public void ResetUpdate()
		{
			fixedCount_ 	= 0;
			fixedCheck_		= false;
		}




		// レコーダー初期化
		// 참가 대수
		public void InitCarCount( int _count )
		{
			replaySet_ = null;
			replaySet_ = new Revolt3.Replay.ReplaySet[_count];

			replayInfo_ = new ReplayInfo();
		}

		// レコーダーリセット
		public void ResetRecording()
		{
			int count = replaySet_.Length;
			
			for( int i = 0; i < count; i++ )
			{
				if( replaySet_[i] == null ) continue;

				replaySet_[i].Clear();
			}

			replayInfo_.Reset();
		}

		public void SetCarInfo( ReplaySet _replaySet, int _slot )
		{
			replaySet_[_slot] = _replaySet;
		}

		public void SetRetireInfo()
		{
			// Ignored during playback so that the retire frame recorded in the race is not
			// overwritten.
			if( State == STATE.Replay ) return;

			replayInfo_.IsRetire_ 		= true;
			replayInfo_.RetireCount_ 	= fixedCount_;
		}

		public void SetMultiFirstFinish( int _count )
		{
			replayInfo_.multiFirstFinishCount = _count;
			replayInfo_.multiFirstFinishStart = fixedCount_;
		}

		// 車情報取得
		public Revolt3.Car.CarTableData GetCarData( int _slot )
		{
			return replaySet_[_slot].GetCarTableData();
		}

		public int GetAiCarIndex( int _slot )
		{
			return replaySet_[_slot].aiCarIndex_;
		}

		public int GetAiCarSetting( int _slot )
		{
			return replaySet_[_slot].aiCarSetting;
		}

		public void PlayReplay()
		{
			ReplaySave();

			State = STATE.Replay;

			SoundMgr.Instance.StopBgm( false, true );

			MapManager.Instance.InitMapObject();
			GameManager.Instance. Restart();

			ReplayLoad();

			GameManager.Instance.StartCountDown( 0.0f );
		}

		public void ReplaySave()
		{
			// If slot 0 has no move records, nothing was recorded, so no results are saved.
			if( replaySet_[0].moveRec_.Count < 1 )
			{
				Debug.Log("Return  : " + replaySet_[0].moveRec_.Count );

				return;
			}

			if( Mode.CampaignMgr.Instance != null )
			{
				campaignResult_ = Mode.CampaignMgr.Instance.Result;
			}

			if( Mode.GPMgr.Instance != null )
			{		
				gpResult_ = Mode.GPMgr.Instance.Result_;
			}

			if( Mode.MultiMgr.Instance != null )
			{
				multiResult_ = Mode.MultiMgr.Instance.Result;
			}
	

			replaySet_.Initialize();
		}

		public void ReplayLoad()
		{
			for( int i = 0; i < replaySet_.Length; ++i )
			{
				// Slot i goes to the car under start transform i, so slot indices must follow
				// start-line order.
				MapManager.Instance.GetStartLine().StartTrans( i ).GetComponentInChildren<Car.CarController>().SetReplay( replaySet_[i] );
			}

			if( Mode.CampaignMgr.Instance != null )
			{
				Mode.CampaignMgr.Instance.Result = campaignResult_;
			}

			if( Mode.GPMgr.Instance != null )
			{
				Mode.GPMgr.Instance.Result_ = gpResult_;
			}

			if( Mode.MultiMgr.Instance != null )
			{
				Mode.MultiMgr.Instance.Result = multiResult_;
			}

		}
	}
}
