/*
 * Scene singleton that fronts a platform service component and holds the shared achievement and
 * leaderboard caches. Awake instantiates the service prefab under this object, keeps its NativeMgr
 * component and initializes it. The login, display and submit calls are forwarded to that
 * component. The service fills achievementClearState_ and leaderboardScore_. CheckAchievement
 * waits for achievements to be loaded, and summed leaderboard reports build on the cached scores.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MyData.Data;
using Revolt3.NativeService;

namespace Revolt3
{
	public class NativeServiceMgr : MonoBehaviour 
	{
		public static NativeServiceMgr	Instance = null;

		[SerializeField] GameObject objGCMgr;
		[SerializeField] GameObject objGPGMgr;
		
		NativeMgr	nativeMgr_;

		/// <summary>
		/// Keyed by platform achievement ID, with true meaning cleared; GCMgr fills it after
		/// achievements load.
		/// </summary>
		public Dictionary<string,bool>	achievementClearState_ = new Dictionary<string, bool>();
		public Dictionary<eLeaderboardType,long>	leaderboardScore_ = new Dictionary<eLeaderboardType, long>();

		void Awake()
		{
			Instance = this;

			// The instance is parented under this object, and its GPGMgr component becomes the
			// NativeMgr that all calls go to.
			Transform trans = (Instantiate( objGPGMgr ) as GameObject ).transform;
			trans.parent = this.transform;
			nativeMgr_ = trans.GetComponent<GPGMgr>();

			nativeMgr_.Init();

			achievementClearState_.Clear();
		}

		void OnDestroy()
		{
			Instance = null;
		}

		#region Login / Logout
		// _callback( bool _success );
		public void Login( DelegateBool _callback )
		{
			nativeMgr_.Login( _callback );
		}

		public void Logout()
		{
			nativeMgr_.Logout();
		}

		public string GetUserImageUrl()
		{
			return nativeMgr_.GetUserImageUrl();
		}

		public string GetUserName()
		{
			return nativeMgr_.GetUserName();
		}

		#endregion

		#region Achievement
		public void ShowAchievement() 
		{
			nativeMgr_.ShowAchievementUI();
		}

		void CheckAchievement( int[] _id, int _value )
		{
			Log( "Check AchieveClearState Count : " + achievementClearState_.Count );
			// An empty cache means achievement progress has not loaded, so nothing is submitted
			// yet.
			if( achievementClearState_.Count < 1 ) return;

			// Tries the IDs in the listed order and submits only the first one whose AchieveCount
			// is reached. Example: if 105 and 104 need more than _value but 103 does not, only 103
			// is submitted.
			for( int i = 0; i < _id.Length; ++ i )
			{
				RV3_AchieveTable table = DataManager.GetRV3_AchieveTable( _id[i] );
				Log( "Check Achieve Value : " + table.ID + ", " + _value + " -> " + table.AchieveCount );

				if( _value >= table.AchieveCount )
				{
					nativeMgr_.SetAchievementInfo( table );
					break;
				}
			}
		}

		public void SetAchieve_Campaign( int _count )
		{
			int[] idArray = { 105, 104, 103, 102, 101 };

			CheckAchievement( idArray, _count );
		}

		public void SetAchieve_Limit( int _count )
		{
			int[] idArray = { 205, 204, 203, 202, 201 };

			CheckAchievement( idArray, _count );
		}

		public void SetAchieve_Coin( int _count )
		{
			int[] idArray = { 305, 304, 303, 302, 301 };

			CheckAchievement( idArray, _count );
		}

		public void SetAchieve_Level( int _level ) 
		{
			int[] idArray = { 405, 404, 403, 402, 401 };

			CheckAchievement( idArray, _level );
			
		}

		public void SetAchieve_GP( int _count ) 
		{
			int[] idArray = { 505, 504, 503, 502, 501 };

			CheckAchievement( idArray, _count );
		}

		public void SetAchieve_Car( int _count ) 
		{
			int[] idArray = { 605, 604, 603, 602, 601 };

			CheckAchievement( idArray, _count );
		}

		#endregion

		#region Leaderboard
		public void ShowLeaderboard()
		{
			nativeMgr_.ShowLeaderboardUI();
		}

		public void SetLeaderboardScore( eLeaderboardType _type, long _score )
		{
			// Replaces the cached score for the type or adds it.
			if( leaderboardScore_.ContainsKey( _type ) )  leaderboardScore_[ _type ] 	= _score;
			else																					leaderboardScore_.Add( _type, _score );
		}

		public void SetLeaderboard( eLeaderboardType _type, int _score )
		{
			// Types whose numeric value is 1 through 7 are reported as the sum with the cached
			// score; all other types report _score as given.
			bool add = (int)_type >= 1 && (int)_type <= 7;

			nativeMgr_.SetLeaderboardScore( _type, _score, add );
		}

		public void SetLeaderboard( Revolt3.Race.RaceInfo _raceInfo )
		{
			// Each record goes through SetLeaderboard(type, int), so the numeric value of each
			// type decides whether it is summed.
			SetLeaderboard( eLeaderboardType.Jump, 	 	_raceInfo.SubRecord[1] );
			SetLeaderboard( eLeaderboardType.PerfectRace, _raceInfo.SubRecord[4] );
			SetLeaderboard( eLeaderboardType.Nitro,		 	_raceInfo.SubRecord[5] );
			SetLeaderboard( eLeaderboardType.Drift, 	 	_raceInfo.SubRecord[2] );
		}


		#endregion
		
		void Log( string _msg )
		{
			Debug.Log( "NativeServiceMgr : " + _msg );
		}
	}
}
