/*
 * Connects the game to Google Play Games through Unity's Social API. Init activates the platform.
 * Login authenticates, then rebuilds achievement state and clears the cached leaderboard scores
 * held by NativeServiceMgr. Achievement and score calls do nothing while the user is not
 * authenticated, whereas the UI methods retry login first. Additive scores are built on the cached
 * score, which is fetched from the service first when missing.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using MyData.Data;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace Revolt3.NativeService
{
	public class GPGMgr : NativeMgr 
	{
		public string[]	LeaderboardID = new string[8];

		public bool IsLoggedIn { get; private set; }

		/// <summary>
		/// PlayerPrefs key set to 1 after a failed sign-in and 0 after a successful one; the UI
		/// methods delete it to allow a new prompt.
		/// </summary>
		readonly string loginKey = "GPGLogin";

		public GPGMgr() {}

		public override void Init()
		{
			IsLoggedIn = false;

			PlayGamesClientConfiguration conf = new PlayGamesClientConfiguration.Builder().Build(); 
			PlayGamesPlatform.InitializeInstance( conf ); 
			PlayGamesPlatform.Activate();

			Log("GPG Initialize");
		}

		public override void Login( DelegateBool _callback )
		{
			uWaiting.Show( true, this );

			int loginStae = PlayerPrefs.GetInt( loginKey, 0 );
			bool loginEnable = loginStae == 1 ? true : false;

			// Sign-in is attempted only when the user is not authenticated and no earlier failure
			// is stored; otherwise the waiting indicator is hidden and the callback gets the
			// current IsLoggedIn at once.
			if( !Social.localUser.authenticated && !loginEnable )
				Social.localUser.Authenticate
				(
					(_result) =>
					{
						IsLoggedIn = _result;
	
						Log( "Login Result -> " + _result );
						Log( "UserID : " + Social.localUser.id );

						if( _result ){
							// On success the failure flag is cleared, achievement state is
							// reloaded and cached scores are dropped, so additive scores are
							// fetched again for this user.
							PlayerPrefs.SetInt( loginKey, 0 );
							InitAchievement();
							NativeServiceMgr.Instance.leaderboardScore_.Clear();
						}
						else{
							PlayerPrefs.SetInt( loginKey, 1 );
						}

						uWaiting.Show( false, this );
						_callback( IsLoggedIn );
					}
				);
			else
			{
				uWaiting.Show( false, this );
				_callback( IsLoggedIn );
			}
		}

		public override void Logout() {}

		public override void ShowAchievementUI()
		{
			if( !Social.localUser.authenticated )
			{
				// With the key removed, GetInt returns its default 0, so Login prompts even after
				// an earlier failure; the UI opens only if that sign-in succeeds.
				PlayerPrefs.DeleteKey( loginKey );
				
				Login
				(
					delegate( bool _result ) 
					{
						if(_result) Social.ShowAchievementsUI();
					}
				);

				return;
			}

			Social.ShowAchievementsUI();
		}

		public override void ShowLeaderboardUI()
		{
			if( !Social.localUser.authenticated )
			{
				PlayerPrefs.DeleteKey( loginKey );

				Login
				(
					delegate( bool _result )
					{
						if(_result) Social.ShowLeaderboardUI();
					}
				);

				return;
			}

			Social.ShowLeaderboardUI();
		}


		public override void SetAchievementInfo( RV3_AchieveTable _achieveTable )
		{
			if( !Social.localUser.authenticated ) return;

			// Check Reg Achieve
			if( !NativeServiceMgr.Instance.achievementClearState_.ContainsKey( _achieveTable.AchieveID ) ) return;
			// Ids missing from the loaded state are ignored, and achievements already marked
			// complete are not reported again; completion is marked only on success, so a failed
			// report is retried on a later call.
			if( NativeServiceMgr.Instance.achievementClearState_[ _achieveTable.AchieveID ] ) return;

			// Get Achieve
			Social.ReportProgress
			( 
				_achieveTable.AchieveID, 
				100.0f,
				delegate(bool success)
				{
					if( success ) NativeServiceMgr.Instance.achievementClearState_[ _achieveTable.AchieveID ] = true;
				}
			);
		}

		// 업적 상태 동기화
		void InitAchievement()
		{
			NativeServiceMgr.Instance.achievementClearState_.Clear();

			Social.LoadAchievements
			(	
				delegate( IAchievement[] _data ) 
				{
					Debug.Log( "!!! Callback LoadAchievements" );

					if( _data == null ){
						Debug.Log( "!!! LoadAchievements = data is null" );
						return;
					}

					for( int i = 0; i < _data.Length; i++ )
					{
						NativeServiceMgr.Instance.achievementClearState_.Add( _data[i].id, _data[i].completed );

						Log( "!!! SetAchievement : " + _data[i].id + ", " + _data[i].completed );
					}
				}
			);
		}

		public override void SetLeaderboardScore( eLeaderboardType _type, long _score, bool _add )
		{
			if( !Social.localUser.authenticated ) return;

			string leaderboardID = LeaderboardID[(int)_type];

			Log( "SetLeaderboardScore -> " + _type + " : " + leaderboardID + ", " + _score + ", " + _add );

			// Example: a cached 500 and a _score of 20 report 520. With no cached value, the
			// current score is fetched and cached, and this method is called again with the same
			// arguments so that the cached branch runs.
			if( _add )
			{
				long score = _score;

				// 이전 점수와 합산
				if( NativeServiceMgr.Instance.leaderboardScore_.ContainsKey( _type ) ){
					score += NativeServiceMgr.Instance.leaderboardScore_[ _type ];
					SetLeaderboardScore( _type, score, false );
				}
				else{
					// 비교를 위해 현재 점수 획득
					GetLeaderboardScore
					( 
						_type,
						delegate
						{
							SetLeaderboardScore( _type, _score, true );
						}
					);
				}
			}
			else
			{			
				Social.ReportScore
				(
					_score, 
					leaderboardID,
					delegate( bool success ) {
						// The cache is set to the reported score whatever the success flag is, so
						// the next additive call builds on it.
						NativeServiceMgr.Instance.SetLeaderboardScore( _type, _score );
					}
				);

			}
		}

		void GetLeaderboardScore( eLeaderboardType _type, DelegateDefault _callback )
		{
			if( !Social.localUser.authenticated ) return;

			string id = LeaderboardID[(int)_type];

			// Loads a single public, all-time entry centred on the player; if the data is not
			// valid the callback never runs, so a pending additive report is not sent.
			PlayGamesPlatform.Instance.LoadScores
			(
				id, 
				LeaderboardStart.PlayerCentered, 
				1,
				LeaderboardCollection.Public,
				LeaderboardTimeSpan.AllTime,
				( LeaderboardScoreData data ) =>
				{
					if( data.Valid )
					{
						long prevScore = data.PlayerScore != null ? data.PlayerScore.value : 0;
						Log( "Leaderboard ID : " + data.Title + ", " + prevScore + " -> " + id );

						NativeServiceMgr.Instance.SetLeaderboardScore( _type, prevScore );
						_callback();
					}
					
				}
			);
		}

		public override Texture2D GetUserImage()
		{
			if( Social.localUser.authenticated ) return Social.localUser.image;

			return null;
		}

		public override string GetUserImageUrl()
		{
			if( PlayGamesPlatform.Instance != null )
			{
				return PlayGamesPlatform.Instance.GetUserImageUrl();
			}

			return string.Empty;
		}

		public override string GetUserName()
		{
			if( Social.localUser.authenticated ) return Social.localUser.userName;

			return null;
		}

		void Log( string _msg )
		{
			Debug.Log( "GPGMgr : " + _msg );
		}
	}
}
