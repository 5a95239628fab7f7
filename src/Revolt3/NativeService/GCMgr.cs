/*
 * Connects the Game Center wrapper to the NativeMgr interface for login, achievements and
 * leaderboards. Init subscribes handlers to the wrapper's static events. Login registers each
 * achievement ID from the data tables and starts authentication, and OnAuthFinished reports the
 * outcome to the stored callback. A successful authentication starts loading leaderboard scores
 * and achievement progress, and their handlers fill the shared caches on
 * NativeServiceMgr.Instance. SetAchievementInfo and SetLeaderboardScore read those caches to
 * decide what to submit, and the submit-result handlers write the returned values back into them.
 */
using UnityEngine;
using System;
using MyData.Data;
using Revolt3.NativeService;

namespace Revolt3.NativeService
{
	public class GCMgr : NativeMgr
	{
		/// <summary>
		/// Indexed by the integer value of eLeaderboardType; GetLeaderboardType maps an ID string
		/// back to its index.
		/// </summary>
		public string[]	LeaderboardID = new string[8];

		/// <summary>
		/// Held from Login until OnAuthFinished calls it once and clears it.
		/// </summary>
		DelegateBool loginCallback_;

		/// <summary>
		/// True only after a successful authentication result.
		/// </summary>
		bool isLogined_;
		/// <summary>
		/// True once any authentication result has arrived, whether it succeeded or failed.
		/// </summary>
		bool init_;

		public GCMgr()	{}

		/// <summary>
		/// Must run before Login, because OnAuthFinished has to be subscribed before the wrapper
		/// reports the authentication result or the login callback would never be called.
		/// </summary>
		public override void Init()
		{
			isLogined_ = false;
			init_ = false;

			GameCenterManager.OnAchievementsProgress += HandleOnAchievementsProgress;
			GameCenterManager.OnAchievementsReset += HandleOnAchievementsReset;
			GameCenterManager.OnAchievementsLoaded += OnAchievementsLoaded;

			GameCenterManager.OnScoreSubmitted += OnScoreSubmitted;
			GameCenterManager.OnLeadrboardInfoLoaded += OnLeaderboardInfoLoaded;

			GameCenterManager.OnAuthFinished += OnAuthFinished;
		}

		public override void Login( DelegateBool _callback )
		{
			if( isLogined_ )
			{
				_callback(true);
				return;
			}

			// Authentication already finished without success, so failure is reported at once and
			// authentication is not started again.
			if( init_ )
			{
				_callback(false);
				return;	
			}

			Log("Login");

			RV3_AchieveTable[] achieveTables = DataManager.GetRV3_AchieveTables();
			for( int i = 0; i < achieveTables.Length; i++ )
			{
				GameCenterManager.RegisterAchievement( achieveTables[i].IOSAchieveID );
			}

			// The callback is stored rather than called here; OnAuthFinished calls it when the
			// wrapper reports the result.
			loginCallback_ = _callback;
			GameCenterManager.Init();
		}

		public override void Logout() {}

		public override string GetUserImageUrl()
		{
			return string.Empty;
		}

		public override Texture2D	GetUserImage()
		{
			if( isLogined_ )	return GameCenterManager.Player.BigPhoto;
			else 							return null;
		}

		public override string GetUserName()
		{
			if( isLogined_ )	return GameCenterManager.Player.Alias;
			else 							return string.Empty;
		}

		public override void ShowAchievementUI()
		{
			if( isLogined_ )
			{
				GameCenterManager.ShowAchievements();	
			}
			else
			{
				UISystem.UIManager.Instance.OpenSubUI
				(
					eSubUI.SU_MSGBOX_OK,
					new UISystem.uMsgBox_Ok.Value( Constants.STR.GameCenter_Err, null )
				);
			}
		}

		public override void ShowLeaderboardUI()
		{
			if( isLogined_ )
			{
				GameCenterManager.ShowLeaderboards();	
			}
			else
			{
				UISystem.UIManager.Instance.OpenSubUI
				(
					eSubUI.SU_MSGBOX_OK,
					new UISystem.uMsgBox_Ok.Value( Constants.STR.GameCenter_Err, null )
				);
			}
		}

		void OnAuthFinished( ISN_Result res ) 
		{
			// Also set on failure, which makes every later Login call return false immediately.
			init_ = true;

			if( res.IsSucceeded )
			{
				isLogined_ = true;

				// The results of both loads come back through OnLeaderboardInfoLoaded and
				// OnAchievementsLoaded, which fill the caches that submissions depend on.
				InitLeaderboardScore();
				GameCenterManager.LoadAchievements();

				Log("AuthFinished -> ID: " + GameCenterManager.Player.Id + "\nAlias: " + GameCenterManager.Player.Alias );
			}
			else
			{
				isLogined_ = false;

				Log("AuthFinished -> Player authentication failed");
			}

			// Clearing it after the call keeps a later authentication event from calling the same
			// callback again.
			if( loginCallback_ != null ) loginCallback_(res.IsSucceeded);		
			loginCallback_ = null;
		}

		void OnAchievementsLoaded( ISN_Result result )
		{
			Log("OnAchievementsLoaded -> " + result.IsSucceeded );

			if( result.IsSucceeded )
			{
				for( int i = 0; i < GameCenterManager.Achievements.Count; i++ )
				{
					Log("OnAchievementsLoaded -> " + GameCenterManager.Achievements[i].Id + ":  " + GameCenterManager.Achievements[i].Progress );	

					// An achievement counts as cleared at progress 100 or more, so a progress of
					// 99.5 is stored as false.
					NativeServiceMgr.Instance.achievementClearState_.Add
					(
						GameCenterManager.Achievements[i].Id,
						GameCenterManager.Achievements[i].Progress >= 100.0f
					);
				}
			}

			Log("OnAchievementsLoaded Complete -> " + NativeServiceMgr.Instance.achievementClearState_.Count );
		}

		void HandleOnAchievementsReset( ISN_Result obj )
		{
			Log("All Achievements were reset");
		}

		public override void SetAchievementInfo( RV3_AchieveTable _achieveTable )
		{
			Log( "Check Achieve.. : " + _achieveTable.ID + ", iOS ID : " + _achieveTable.IOSAchieveID + " -> " 
					 + ( NativeServiceMgr.Instance.achievementClearState_.ContainsKey( _achieveTable.IOSAchieveID )
						? NativeServiceMgr.Instance.achievementClearState_[_achieveTable.IOSAchieveID].ToString() : "none" ) );

			// Only achievements that were loaded and are not yet cleared are submitted, so
			// repeated calls for a cleared achievement send nothing.
			if( !NativeServiceMgr.Instance.achievementClearState_.ContainsKey( _achieveTable.IOSAchieveID ) ) return;
			if( NativeServiceMgr.Instance.achievementClearState_[_achieveTable.IOSAchieveID] )	return;

			Log("Submit Achieve " + _achieveTable.IOSAchieveID );

			// Submits full progress, which marks the achievement complete in one step.
			GameCenterManager.SubmitAchievement( 100, _achieveTable.IOSAchieveID );		

		}

		void HandleOnAchievementsProgress( GK_AchievementProgressResult result ) 
		{
			Log( "SubmitAchievement Finish : " + result.IsSucceeded + ", " + result.Achievement.Id + " , " + result.Achievement.Progress );

			if( result.IsSucceeded )
			{
				GK_AchievementTemplate achievement = result.Achievement;
				Debug.Log( achievement.Id + ":  " + achievement.Progress );		
				
				// Updates only IDs already in the cache; an ID missing from it is not added here.
				if( NativeServiceMgr.Instance.achievementClearState_.ContainsKey( achievement.Id ) )
				{
					NativeServiceMgr.Instance.achievementClearState_[achievement.Id] = achievement.Progress >= 100.0f;
				}

			}

		}

		public override void SetLeaderboardScore( eLeaderboardType _type, long _score, bool _add )
		{
			long score = _score;
			string leaderboardID = LeaderboardID[(int)_type];

			// Example: with 1200 cached for this type and _score 300, the reported score is 1500.
			if( _add )
			{
				// 이전 점수와 합산
				if( NativeServiceMgr.Instance.leaderboardScore_.ContainsKey( _type ) ){
					score += NativeServiceMgr.Instance.leaderboardScore_[ _type ];
				}
				else{
					// With no cached score for this type, the new value is reported on its own.
					Debug.Log("GCMgr : ERROR -> SetLeaderboardScore");
				}
			}

			Log( "SetLeaderboardScore -> " + _type + " : " + leaderboardID + ", " + _score + ", " + _add );

			GameCenterManager.ReportScore( score, leaderboardID );
		}

		void OnScoreSubmitted( GK_LeaderboardResult result ) 
		{
			if( result.IsSucceeded )
			{
				// Reads back the player's all-time global score after the report and stores it as
				// the cache value that the next summed report builds on.
				GK_Score score = result.Leaderboard.GetCurrentPlayerScore (
					GK_TimeSpan.ALL_TIME,
					GK_CollectionType.GLOBAL
				);

				Log("Leaderboard OnScoreSubmitted... " + score.LeaderboardId + ", " + score.LongScore );

				NativeServiceMgr.Instance.SetLeaderboardScore( GetLeaderboardType(score.LeaderboardId), score.LongScore );
			}
		}

		void InitLeaderboardScore()
		{
			// Loads only entries 1 through 4 of LeaderboardID; other types start with no cached
			// score until a report succeeds.
			for( int i = 1; i <= 4; i++ )
			{
				GameCenterManager.LoadLeaderboardInfo( LeaderboardID[i] );
			}
		}

		void OnLeaderboardInfoLoaded( GK_LeaderboardResult result ) 
		{
			if( result.IsSucceeded ) {

				GK_Score score = result.Leaderboard.GetCurrentPlayerScore (
					GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL
				);

				Log("Leaderboard Load... " + score.LeaderboardId + ", " + score.LongScore );

				NativeServiceMgr.Instance.SetLeaderboardScore( GetLeaderboardType(score.LeaderboardId), score.LongScore );
			}
			else
			{
				Log( "OnLeaderboardInfoLoaded Fail" );
			}
		}

		/// <summary>
		/// Returns the index of the first matching ID as the enum value, or eLeaderboardType.Max
		/// when no entry matches.
		/// </summary>
		eLeaderboardType GetLeaderboardType( string _leaderboardID )
		{
			for( int i = 0; i < LeaderboardID.Length; i++ )
			{
				if( _leaderboardID.Equals( LeaderboardID[i] ) ){
					return (eLeaderboardType)i;
				}
			}

			return eLeaderboardType.Max;
		}

		void Log( string _msg )
		{
			Debug.Log( "GCMgr : " + _msg );
		}
	}
}
