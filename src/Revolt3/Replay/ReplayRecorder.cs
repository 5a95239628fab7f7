/*
 * Defines the per-frame and per-event records that make up a replay, plus the info on when a
 * recorded race retired or started a multiplayer end countdown. Each record stamps itself with
 * ReplayMgr.Ins.fixedCount_ when constructed, so a ReplayMgr must exist and the record must be
 * created at the fixed step it belongs to. Playback compares that stamp with the running counter.
 */
using UnityEngine;
using Revolt3.Race;
using Revolt3.Replay;

namespace Revolt3.Replay
{
	[System.Serializable]
	public class MoveRecorder	// 入力、移動情報記録用
	{
		public float steering_;							// ハンドル情報
		public float accel_;							// アクセル情報
		public float footbrake_;						// ブレーキ情報
		public bool booster_;							// ブースター情報
		public Revolt3.Car.eDriftState drift_;											// ドリフト情報
		public Vector3 pos_;							// 位置情報
		public Vector3 rot_;							// 回転情報
		/// <summary>
		/// This is a ushort like the manager's counter, so past 65535 fixed steps the stamp wraps
		/// back to 0.
		/// </summary>
		public ushort fixedCount_; 						// フレーム(Fixed)情報

		// コンストラクタ
		public MoveRecorder(float _steering, float _accel, float _footbrake, Revolt3.Car.eDriftState _drift, bool _booster, Vector3 _pos, Vector3 _rot)
		{
			steering_ 		= _steering;				// ハンドル情報
			accel_ 			= _accel;					// アクセル情報
			footbrake_ 		= _footbrake;				// ブレーキ情報
			booster_ 		= _booster;					// ブースター情報
			drift_ 			= _drift;					// ドリフト情報
			pos_ 			= _pos;						// 位置情報
			rot_ 			= _rot;						// 回転情報
			fixedCount_ 	= ReplayMgr.Ins.fixedCount_;	// フレーム(Fixed)情報
		}
	}

	/// <summary>
	/// Event records inherit from this class, so the frame stamp is set before a subclass
	/// constructor body runs.
	/// </summary>
	[System.Serializable]
	public class RecorderBase
	{
		public ushort fixedCount_; 					// フレーム(Fixed)情報
		public RecorderBase()
		{
			fixedCount_ 	= ReplayMgr.Ins.fixedCount_;	// フレーム(Fixed)情報
		}
	}

	[System.Serializable]
	public class ItemEventRecorder : RecorderBase
	{
		public sbyte targetSlot_;
		public Vector3 pos_;							// 位置情報
		public Vector3 rot_;							// 回転情報

		public ItemEventRecorder(sbyte _targetSlot, Vector3 _pos, Vector3 _rot)
		{
			targetSlot_ = _targetSlot;
			pos_ 			= _pos;							// 位置情報
			rot_ 			= _rot;							// 回転情報
		}
	}

	/// <summary>
	/// Unlike the two classes above, this record and those after it carry no Serializable
	/// attribute.
	/// </summary>
	public class ItemGetRecorder : RecorderBase
	{
		public Revolt3.Race.Item.Base.TYPE itemType_;

		public ItemGetRecorder( Race.Item.Base.TYPE _itemType )
		{
			itemType_ = _itemType;
		}
	}

	public class NitroRecorder : RecorderBase
	{
		public NitroRecorder(){}
	}

	public class CarEventRecorder_Explosion : RecorderBase
	{
		public float 	power_;
		public Vector3 	pos_;
		public float 	radius_;
		public float 	upward_;

		public CarEventRecorder_Explosion(float _power, Vector3 _pos, float _radius, float _upward )
		{
			power_					= _power;
			pos_ 						= _pos;
			radius_ 				= _radius;
			upward_ 				= _upward;
		}
	}

	public class VelocityRecorder : RecorderBase
	{
		public UnityEngine.Vector3 velocity;
		
		public VelocityRecorder( Vector3 _velocity )
		{
			velocity = _velocity;
		}
	}

	public class CarEventRecorder_SetMoveState : RecorderBase
	{
		public int 		factorType_;
		public float 	stopTime_;
		public float 	slowTime_;
		public float 	slowRate_;

		public CarEventRecorder_SetMoveState(int _factorType, float _stopTime, float _slowTime, float _slowRate )
		{
			factorType_			= _factorType;
			stopTime_				= _stopTime;
			slowTime_				= _slowTime;
			slowRate_				= _slowRate;
		}
	}

	public class CarEventRecorder_StopMove : RecorderBase
	{
		public float 	time_;

		public CarEventRecorder_StopMove( float _time )
		{
			time_ = _time;
		}
	}

	public class CarEventRecorder_Freeze : RecorderBase
	{
		public float 	freezeTime_;

		public CarEventRecorder_Freeze( float _freezeTime )
		{
			freezeTime_ = _freezeTime;
		}
	}

	public class FlipRecorder : RecorderBase
	{
		public FlipRecorder()
		{
		}
	}
	
	public class ReplayInfo
	{ 
		public bool			IsRetire_;
		public ushort		RetireCount_;

		// 멀티 한명 골인
		public int multiFirstFinishStart;
		public int multiFirstFinishCount;

		public ReplayInfo(){ Reset(); }

		public void Reset()
		{
			IsRetire_ 		= false;
			// RetireCount_ is read only when IsRetire_ is true, so the 0 here has no effect.
			RetireCount_ 	= 0;

			// -1 means no racer has finished. ReplayMgr compares this with a ushort counter, which
			// can never equal -1, so the countdown cannot fire until SetMultiFirstFinish stores a
			// real frame.
			multiFirstFinishStart = -1;
			multiFirstFinishCount = -1;
		}
	}
}
