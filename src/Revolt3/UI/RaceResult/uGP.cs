/*
 * Shows the WGP race result on its panel. It covers rank or retire, the best-lap record, total and
 * best times as mm:ss.cc, WGP point labels and a rank-change arrow, all read from the GP manager's
 * result and race info. Retry first checks the connection and tickets, then sends a race-start
 * request. On success it refreshes user data and restarts the race in a coroutine once the sub UI
 * has closed. Replay and share hand off to the replay and share managers, with share results
 * reported through popups.
 */
using UnityEngine;
using System;
using MyData.Data;
using Revolt3;
using Revolt3.Library;
using UISystem;

namespace Revolt3.UI.RaceResult
{
	public class uGP : MonoBehaviour
	{
		[SerializeField]
		private uRank Rank = null;
		[SerializeField]
		private uBestLapTime LapTime = null;
		[SerializeField]
		private UILabel	Label_TotalLapTime = null;
		[SerializeField]
		private UILabel	Label_BestLapTime = null;
		
		[SerializeField]
		private GameObject goRankUpIcon = null;
		[SerializeField]
		private UILabel	Label_RankUp = null;
		[SerializeField]
		private UILabel	Label_RaceType = null;
		[SerializeField]
		private UILabel	Label_RaceMode = null;

		[SerializeField]
		private UILabel	Label_NewWGPPoint = null;
		
		[SerializeField]
		private UILabel	Label_PrevWGPPoint = null;
		

		[SerializeField]
		private GameObject goShareBtn = null;
		

		/// <summary>
		/// Set when a retry request is sent and cleared only by a failed response, so later retry
		/// clicks on this instance are ignored once a retry succeeds.
		/// </summary>
		private bool IsRaceStart_ = false;
		
		public void Hide()
		{
			gameObject.SetActive( false );
		}
		
		public void Set( bool _retire )
		{
			// Activates before the GameManager check, so without a GameManager the panel is shown
			// with its labels unchanged.
			gameObject.SetActive( true );

			if ( GameManager.Instance == null )
				return;
			
			Mode.GPMgr.ResultInfo result = Mode.GPMgr.Instance.Result_;
			
			if ( _retire )
			{
				Rank.SetRetire();
			}
			else
			{
				Rank.Set( result.MyRank );
			}
			
			if ( result.IsBestTime )
				LapTime.Set( result.MyBestTime, result.MyOldBestTime );
			else
				LapTime.Hide();

			// Race times are in seconds and are converted to truncated milliseconds.
			int nFinishLapTime = (int)( Mode.GPMgr.Instance.MyRaceInfo_.FinishLapTime * 1000.0f );	// 내 결승기록
			int nBestLapTime = (int)( Mode.GPMgr.Instance.MyRaceInfo_.BestLapTime * 1000.0f );	// 내 베스트랩

			// 총 기록
			int laptimeMin = nFinishLapTime / (1000*60);
			// Example: 83456 ms gives 1 minute, a remainder of 23456, 23 seconds and 456/10 = 45
			// hundredths, so the label reads "01:23.45".
			int laptimeMinRemain = nFinishLapTime % (1000*60);
			int laptime = laptimeMinRemain / 1000;
			int laptimeMillisec = nFinishLapTime % 1000 / 10;
			
			if ( Label_TotalLapTime )
			{
				Label_TotalLapTime.text = string.Format( "{0:00}:{1:00}.{2:00}", laptimeMin, laptime, laptimeMillisec );
			}

			// 베스트 기록
			int bestlaptimeMin = nBestLapTime / (1000*60);
			int bestlaptimeMinRemain = nBestLapTime % (1000*60);
			int bestlaptime = bestlaptimeMinRemain / 1000;
			int bestlaptimeMillisec = nBestLapTime % 1000 / 10;

			if ( Label_BestLapTime )
			{
				Label_BestLapTime.text = string.Format( "{0:00}:{1:00}.{2:00}", bestlaptimeMin, bestlaptime, bestlaptimeMillisec );
			}
			
			if ( _retire )
			{
				// A retired race shows zero earned points and no previous total.
				Label_NewWGPPoint.text = string.Format( GameManager.GetString( 10988 ), 0 );
				Label_PrevWGPPoint.text = "--";
			}
			else
			{
				Label_NewWGPPoint.text = string.Format( GameManager.GetString( 10988 ), RV3Tools.WGPPointPerRace() );
				// The play count is reduced by one and clamped at zero: a count of 4 shows 3
				// races' worth of points, while 0 shows 0.
				int prevPlayCount = Mathf.Max( 0, Mode.GPMgr.Instance.WGPInfo_.playCountOfRecentlyPlayedLeague - 1 );
				Label_PrevWGPPoint.text = string.Format( GameManager.GetString( 10516 ), prevPlayCount * RV3Tools.WGPPointPerRace() );
			}
			
			// The signed rank gap drives the arrow. Positive points it upright, negative turns it
			// 180 degrees and shows the absolute value, and zero hides it. For example, -12 shows
			// a downward arrow with "12".
			int nGap = result.IsRankUp;			
			if ( nGap > 0 )
			{
				goRankUpIcon.SetActive( true );
				goRankUpIcon.transform.localRotation = Quaternion.identity;
				Label_RankUp.text = nGap.ToString( "N0" );
			}
			else
			if ( nGap < 0 )
			{
				goRankUpIcon.SetActive( true );
				goRankUpIcon.transform.localRotation = Quaternion.Euler( 0.0f, 0.0f, 180.0f );
				Label_RankUp.text = (Mathf.Abs( nGap )).ToString( "N0" );
			}
			else
			{
				goRankUpIcon.SetActive( false );
				Label_RankUp.text = String.Empty;
			}

			Label_RaceType.text = ( GameManager.Instance.CurrentRaceMode == ePlayType.Speed ) ? Constants.STR.SPEED_RACE : Constants.STR.ITEM_RACE;
			// The race-mode label is only written in WGP mode; otherwise it keeps its previous
			// text.
			if( GameManager.Instance.CurrentGameMode == eGameMode.WGP )
			{
				Label_RaceMode.text = string.Format( Constants.STR.Result_WGPRace, Mode.GPMgr.Instance.WGPInfo_.Id, String.Empty );
			}
		}
		
		public void OnClick_Replay()
		{
			// The replay starts from the close callback, so it begins only after the sub UI has
			// closed.
			UIManager.Instance.CloseSubUI( () =>
			{
				ReplayMgr.Ins.PlayReplay();
			});
		}
		
		public void OnClick_Share()
		{
			// MyBestTime is already in milliseconds and uses the same mm:ss.cc split as the labels
			// above.
			int bestlaptime = Mode.GPMgr.Instance.Result_.MyBestTime;
			int brMinPart = bestlaptime / (1000*60);
			int brMillisec = bestlaptime % (1000*60);
			int brSecPart = brMillisec / 1000;
			int brMillisecDec = bestlaptime % 1000 / 10;
			string desc = string.Format( "{0:00}:{1:00}.{2:00}", brMinPart, brSecPart, brMillisecDec );
			string carRank = string.Empty;
			// Only car ranks B, C and D get a label; any other rank leaves it empty.
			switch( Mode.GPMgr.Instance.curGpxCarRank )
			{
				case eCarRankType.B : carRank = GameManager.GetString( 10890 );	break ;
				case eCarRankType.C : carRank = GameManager.GetString( 10887 ); break ;
				case eCarRankType.D : carRank = GameManager.GetString( 10774 ); break ;
			}
			
			string msg = string.Format( Constants.STR.FBShare_GPRaceTime_Desc, carRank, GameManager.Instance.UserData.Nickname, desc );
			FaceBookMgr.Ins.UploadScreenShot( msg, CallbackUpload );
		}
		
		public void OnClick_RetryRace()
		{
			if( IsRaceStart_ == true ) return ;

			// Without a server connection or outside WGP mode, the error popup's callback finds
			// the parent uFinish and continues back to the lobby.
			if( NetworkManager.Instance.connectServer_ == true && GameManager.Instance.CurrentGameMode == eGameMode.WGP )
			{
				// A ticket count of zero opens the ticket recharge message box instead of starting
				// the race.
				if( GameManager.Instance.UserData.MyInfo.battery[eTicketType.Ticket].Count > 0 )
				{
					IsRaceStart_ = true;
					Mode.GPMgr.Instance.SendWGPRaceStart( ReceiveWGPRaceStart );
				}
				else
				{				
					uTicketCharge.Value subValue = new uTicketCharge.Value( eGameMode.WGP, 0 );
					UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_TICKETS_REFRESH, subValue );
				}
			}
			else
			{
				UIManager.OpenErrorPopup( NetworkManager.HttpResult.ERR_HTTP_ERROR, () =>
				{
					uFinish finishResult = gameObject.GetComponentInParent<uFinish>();
					if ( finishResult != null )
					{
						finishResult.OnClick_Continue();
					}
				});
			}
		}
		
		private void ReceiveWGPRaceStart( NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json )
		{
			if( _err == NetworkManager.HttpResult.ERR_HTTP_OK )
			{
				// User data and battery are refreshed from the response before the restart.
				GameManager.Instance.UserData.FromJsonObjectUserData( _json );
				GameManager.Instance.UserData.FromJsonObjectBattery( _json );				
				StartCoroutine( RestartRaceCoroutine() );
			}
			else
			{
				IsRaceStart_ = false;
				UIManager.OpenErrorPopup( _err, null );
			}
		}
		
		/// <summary>
		/// CloseSubUI is retried once per end of frame until it reports success. Only then is the
		/// replay set to recording, the music stopped and the map objects reset. The race is
		/// restarted with a zero countdown delay.
		/// </summary>
		private System.Collections.IEnumerator RestartRaceCoroutine()
		{
			while( true )
			{			
				if( UIManager.Instance.CloseSubUI( 1, null ) == true ) 
					break ;
				
				yield return new WaitForEndOfFrame();
			}		

			ReplayMgr.Ins.State = ReplayMgr.STATE.Recording;
			
			SoundMgr.Instance.StopBgm( false, true );
			MapManager.Instance.InitMapObject();
			
			// 레이스 재시작
			GameManager.Instance.Restart();
			GameManager.Instance.StartCountDown( 0.0f );
		}
		
		
		private void CallbackUpload( NetworkManager.HttpResult _err, string _ErrorMsg = "" )
		{
			if ( _err == NetworkManager.HttpResult.ERR_HTTP_OK )
			{
				// A successful upload is logged to analytics, then a success box is shown.
				AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.SHARE.ToString(), eANAL_LABEL.RACE_RESULT.ToString(), 1 );
				
				uMsgBox_Ok.Value okValue = new uMsgBox_Ok.Value( Constants.STR.FBShare_Success, null );
				UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_OK, okValue );
			}
			else
			{	
				// A non-empty error message is shown under the platform-binding title; otherwise a
				// generic error popup is shown for the result code.
				if ( 0 < _ErrorMsg.Length )
				{
					UIManager.OpenPopup( Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg, null );
				}
				else
				{
					UIManager.OpenErrorPopup( _err );
				}
			}
		}
	}
}
