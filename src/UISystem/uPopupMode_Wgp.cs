/*
 * Fills the world GP popup from GPMgr's current WGP info: a title chosen by the current car rank,
 * the track label, the season, day, timer and reward widgets, and the track info. It also shows
 * the ticket type from mode table row 2 in the lobby. If the open value asks for it, it requests
 * fresh WGP info from the server and fills the widgets again when that succeeds. Race start checks
 * the battery count, sends a start request and, on success, refreshes user data and opens the
 * lobby-to-race main UI. On destroy the lobby ticket display goes back to its small type.
 */
using UnityEngine;
using System.Collections;
using UISystem.Mode.GP;
using UISystem.Mode;
using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;

namespace UISystem
{
	// WGP의 Gpx Popup UI
	public class uPopupMode_Wgp : SubUIBase {
		[SerializeField] private uModeInfo seasonInfo_;
		[SerializeField] private uBottomMenu todayInfo_;
		[SerializeField] private uEndTimer seasonEndTimer_;
		[SerializeField] private uRewardInfo rewardInfo_;

		[SerializeField] private UILabel gpxTitle;
		[SerializeField] private UILabel labValueNo_;
		[SerializeField] private uTrackInfo trackInfo_;
		
		private bool IsRaceStart_;
		
		public Value myValue_ = null;

		// 레이스 로딩 UI로 넘기는 값
		private LobbyToRaceValue uiValue_;
		
		//---public--------------------------------------

		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_MODE_WGP;
		}

		public override System.Collections.IEnumerator OnOpen( UIValueBase _value ) {
			IsRaceStart_ = false;

			gpxTitle.SetDimensions( 300 , 50 );
			// Car ranks other than B, C and D leave the title text as it was.
			switch( GPMgr.Instance.curGpxCarRank ) {
			case MyData.Data.eCarRankType.B:
                gpxTitle.text = GameManager.GetString(10890);
				break;
			case MyData.Data.eCarRankType.C:
                gpxTitle.text = GameManager.GetString(10887);
				break;
			case MyData.Data.eCarRankType.D:
                gpxTitle.text = GameManager.GetString(10774);
				break;
			}
			
			MyData.Data.RV3_ModeTable modeTable = MyData.Data.DataManager.GetRV3_ModeTable(2);

			// Stored in a field because OnClick_RaceStart checks the battery count for this type,
			// so OnOpen must run before any start click.
			ticketType = modeTable.ERType;
			LobbyManager.Instance.SetTicket_BigType(ticketType);

			SetInfo();
			
			// The refresh request is sent after SetInfo, so the widgets first show the cached info
			// and are filled again when the reply arrives.
			if(_value != null)
			{
				myValue_ = _value as Value;
				if( myValue_.bRefreshInfo_ ) {
					RefreshWGPInfo();
				}
			}
			
			return base.OnOpen( _value );
		}
		public override bool IsHideParentUI () { return true; }
		MyData.Data.eTicketType ticketType;

		/// Set data from what the server sended
		private void SetInfo() {
			// When no table row matches the WGP id, the label falls back to the bare track number.
			MyData.Data.RV3_WGPTable info = MyData.Data.DataManager.GetRV3_WGPTable(GPMgr.Instance.WGPInfo_.Id);

			if(info != null)
			{

	            string track = GameManager.GetString(info.TrackStringID);
	            
	            // For example, TrackNum 3 gives "3. " followed by the track's display string.
	            labValueNo_.text = string.Format( "{0}. {1}", GPMgr.Instance.WGPInfo_.TrackNum, track );
			}
			else
			{
	            labValueNo_.text = GPMgr.Instance.WGPInfo_.TrackNum.ToString( "N0" );
			}

			//wgp정보 세팅
			seasonInfo_.Set();
			todayInfo_.Set();
			seasonEndTimer_.Set();
			rewardInfo_.Set();

			//선택되어진 트랙에 대한 정보 검색
			MyData.Data.RV3_TrackTable trackTable = MyData.Data.DataManager.GetRV3_TrackTable(GPMgr.Instance.WGPInfo_.TrackID);

			// The cleared flag is always false here.
			trackInfo_.Set( trackTable, GPMgr.Instance.WGPInfo_.Lap, false );
		}

		private void OnDestroy() {
			LobbyManager.Instance.SetTicket_SmallType();
		}

		
		
		
		//Car select 버튼
		public void OnClick_CarSelect()
		{
			// 자동차 선택
			uPopupCargo_Mode.Value _value = new uPopupCargo_Mode.Value( eGameMode.WGP, null, OnClick_RaceStart);
			UIManager.Instance.OpenSubUI( eSubUI.SU_POPUP_CARGO_MODE, _value );

		}
		
		//Race start 버튼
		public void OnClick_RaceStart()
		{

			// Start 버튼 한번만 클릭 가능(중복 클릭 방지)
			if( IsRaceStart_ )
				return;
			

			// The race starts only when the battery count for the stored ticket type is at least
			// one. Otherwise the ticket refill box opens and IsRaceStart_ stays false, so the
			// player can try again.
			if( !(GameManager.Instance.UserData.MyInfo.battery[ticketType].Count > 0) )
			{
				// Battery 부족
				uTicketCharge.Value _value = new uTicketCharge.Value( eGameMode.WGP, 0 );
				UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_TICKETS_REFRESH, _value );
			}
			else
			{
				// Race Start //
				IsRaceStart_ = true;
				
				// UPDATE :: 서버로부터 온 차량 Data는 무조건 유효한 차량이기에 GetSelectCarData할 필요가 없다.
				GPMgr.Instance.SendWGPRaceStart( ReceiveWGPRaceStart );
			}
			
		}
		private void ReceiveWGPRaceStart( NetworkManager.HttpResult _err,
		                                  Boomlagoon.JSON.JSONObject _json )
		{
			if( _err == NetworkManager.HttpResult.SUCCESS )
			{
				// User data and battery counts are refreshed from the reply before the race UI
				// opens.
				GameManager.Instance.UserData.FromJsonObjectUserData( _json );
				GameManager.Instance.UserData.FromJsonObjectBattery( _json );

				MoveMainUI(); // Goto Main UI
			}
			else
			{
				// Cleared so the start button works again after the error popup.
				IsRaceStart_ = false;
				UIManager.OpenErrorPopup( _err );
			}
		}
		private void MoveMainUI()
		{
			// Created on first use and then reused, with its fields overwritten on each start.
			if( uiValue_ == null )
				uiValue_ = new LobbyToRaceValue();

			//wgp모드 이동
			GameManager.Instance.CurrentGameMode = eGameMode.WGP;
			uiValue_.GameMode_ = eGameMode.WGP;
			// WGP always races with the Speed play type on the WGP info's TrackID.
			uiValue_.raceMode_ = MyData.Data.ePlayType.Speed;
			uiValue_.trackID_ = GPMgr.Instance.WGPInfo_.TrackID;
			uiValue_.LoadingType = uLobbyToRace.eTYPE.Base;
			UIManager.Instance.OpenMainUI( eMainUI.MU_LOBBY_TO_RACE, uiValue_, true, new OpenSubUIValue[0] );
		}

        // WGP 리더보드 버튼
        public void OnClick_Leaderboard()
        {
			// wgp 리더보드 버튼 자동차 레벨 정보 설정.
			Revolt3.UI.Ranking.uSelectCarRank.selectType_ = GPMgr.Instance.curGpxCarRank;	// 모드의 자동차 랭크 정보 
            // The ranking popup gets no value, so the car rank goes through the static
            // selectType_, which must be set before this call.
            UIManager.Instance.OpenSubUI( eSubUI.SU_POPUP_RANKING, null );
        }

		private void ReceiveWGPInfo( NetworkManager.HttpResult _err,
		                             Boomlagoon.JSON.JSONObject _json )
		{
			if( _err == NetworkManager.HttpResult.SUCCESS )
			{
				// On success the stored WGP info is overwritten and the widgets are filled again;
				// on error they keep showing the old info.
				GPMgr.Instance.WGPInfo_.FromJsonObject( _json );
				SetInfo();
			}
			else
			{
				UIManager.OpenErrorPopup( _err );
			}
		}
		
		private void RefreshWGPInfo() {
			// The car rank is sent by its enum name, for example "B".
			GPMgr.Instance.SendWGPInfo( GPMgr.Instance.curGpxCarRank.ToString(), ReceiveWGPInfo );
		}

		//---Class---------------------------------------
		
		// Input : WGP 정보 갱신 여부
		public class Value : UIValueBase {
			/// <summary>
			/// When true, OnOpen requests fresh WGP info from the server.
			/// </summary>
			public bool bRefreshInfo_;
			
			public Value( bool bRefreshInfo ) {
				bRefreshInfo_ = bRefreshInfo;
			}
        }
	}
}
