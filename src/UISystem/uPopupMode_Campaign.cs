using UnityEngine;
using UISystem.Mode.Campaign;
using Revolt3;
using Revolt3.Mode;
using Revolt3.Library;

namespace UISystem
{
	// 캠페인 모드 메뉴
	public class uPopupMode_Campaign : SubUIBase {
		#region components to be managed
		/// Chapter 정보
		[SerializeField] private uModeInfo info_;

		/// Stage 정보
		[SerializeField] private Mode.uTrackInfo trackInfo_;

		/// 보상 정보
		[SerializeField] private uRewards rewards_;

		/// 메뉴 버튼(?)
		[SerializeField] private uBottomMenu bottomMenu_;

		/// Chapter 번호
		[SerializeField] private UILabel labChapter_;

		/// Stage 번호
		[SerializeField] private UILabel labStage_;
		#endregion

		#region Values

		// injected Values
		private CampaignModeValue campaignValue_;

		// 트랙 종류를 저장
		private	MyData.Data.eTrackType trackType_;

		// Start 버튼 중복 클릭 방지
		private bool IsRaceStart_;

		// 레이스 로딩 UI로 넘기는 값
		private LobbyToRaceValue uiValue_;
		#endregion

		//---public--------------------------------------

		public override eSubUI GetUIType() { return eSubUI.SU_POPUP_MODE_CAMPAIGN; }

		/// <summary>
		/// Resets the double-start guard so a reopened popup accepts Start again. The cast requires
		/// a CampaignModeValue, and SetInfo reads its modeTable_ right away.
		/// </summary>
		public override System.Collections.IEnumerator OnOpen( UIValueBase _value ) {
			IsRaceStart_ = false;
			campaignValue_ = (CampaignModeValue)_value;

			// 캠페인에서 사용하는 데이터를 대입
			SetInfo();

			// 튜토리얼 가이드 영역 세팅
			if( uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_CAR_SELECT ||
				uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_CAR_SELECT2nd ||
				uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_CAR_SELECT3rd ){
				uTutorialMgr.Instance.SetGuide( transform.FindChild("Popup_Bg/Btn_RaceStart"),
				                               uTutorialBlockTouch.eAnchor.RIGHT,
				                               uTutorialBlockTouch.eCoordinateType.LEFT );
			}

			// The ticket display comes from mode table row 0, not from the campaign value.
			// OnDestroy sets it back to the small type.
			MyData.Data.RV3_ModeTable modeTable = MyData.Data.DataManager.GetRV3_ModeTable(0);
			LobbyManager.Instance.SetTicket_BigType(modeTable.ERType);

			return base.OnOpen( _value );
		}
		public override bool IsHideParentUI () { return true; }

		// 캠페인에서 사용하는 데이터를 대입
		private void SetInfo() {
			int _chapter = campaignValue_.modeTable_.ChapterNum;
			int _stage = campaignValue_.modeTable_.StageNum;

			labChapter_.text = _chapter.ToString();
			labStage_.text = Values.MakeString( "-", _stage.ToString() );

			// 이미 진행한 스테이지인지 검사
			bool _isCleared = false;
			// A stage counts as cleared if the user is past its chapter, or on the same chapter at
			// or beyond it. With progress 3-5, stages 3-5 and 2-9 are cleared and 3-6 is not.
			if( GameManager.Instance.UserData.ProgressChapterNum > _chapter ) {
				_isCleared = true;
			} else if( GameManager.Instance.UserData.ProgressChapterNum == _chapter &&
			           GameManager.Instance.UserData.ProgressStageNum >= _stage ) {
				_isCleared = true;
			}

			// The track type always comes from the speed track ID, even when MoveMainUI later
			// picks the item track. The offroad warning depends on this type.
			MyData.Data.RV3_TrackTable trackTable = MyData.Data.DataManager.GetRV3_TrackTable(campaignValue_.modeTable_.TrackIDSpeed);
			trackType_ = trackTable.TrackType;

			info_.Set( campaignValue_.modeTable_ );

			trackInfo_.Set( trackTable , campaignValue_.modeTable_.LapCount, _isCleared );

			rewards_.Set( campaignValue_.modeTable_, _isCleared );

			bottomMenu_.Set( campaignValue_.modeTable_, campaignValue_.IsTutorial_ );
		}

		/// 자동차 선택 창(?)을 여는 메소드
		public void OnClick_CarSelect() {
			// Passing OnClick_RaceStart as the callback means a start from car selection still
			// goes through the guard and entry checks.
			uPopupCargo_Mode.Value _value = new uPopupCargo_Mode.Value( eGameMode.CAMPAIGN, campaignValue_ , OnClick_RaceStart);
			UIManager.Instance.OpenSubUI( eSubUI.SU_POPUP_CARGO_MODE, _value );
		}

		/// 스테이지 시작 메소드
		public void OnClick_RaceStart()
		{
			// Start 버튼 한번만 클릭 가능(중복 클릭 방지)
			if( IsRaceStart_ )
				return;

			// 캠페인 입장 조건 검사 //플레이어의 입장 레벨, 정비율을 체크해서 조건에 미달 될 시 에러메시지 팝업을 띄우도록
			if(GameManager.Instance.IsCampaignEnter == false)
			{
				// Entry checks are skipped when IsCampaignEnter is set. The vehicle score is
				// checked before the level, so only the first unmet condition shows an error.
				if(campaignValue_.modeTable_.EnterRC >GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.TotalScore)
				{
					UIManager.OpenErrorPopup(	NetworkManager.HttpResult.ERR_NOT_ENOUGH_VEHICLE_CONDITION_TO_CAMPAIGN	);
					return;
				}
				if(campaignValue_.modeTable_.EnterLevel > GameManager.Instance.UserData.MyInfo.level)
				{
					UIManager.OpenErrorPopup(	NetworkManager.HttpResult.ERR_NOT_ENTER_CAMPAING_LEVEL	);
					return;
				}
			}

			//선택한 자동차의 바디 타입이 오프로드 캠페인 경우 차량 타입과 맞지 않는 경고창을 띄우도록
			var curBodyType	= GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyType;

			//캠페인이 오프로드이면서 차가 온로드에 차량일 경우(온로드에서는 모든 차량이 가능)
			if( trackType_ == MyData.Data.eTrackType.Offroad && curBodyType == MyData.Data.eBodyType.Onroad )
			{
				string _msg = GameManager.GetString( 11296 );	// 차량 종류가 다릅니다.
				uMsgBox_YesNo.Value _value = new uMsgBox_YesNo.Value( _msg,
				                                                     eCautionButtonType.YES_NO,
				                                                     RaceStart , null );
				_value.msg_ = GameManager.GetString( 11297 );	// 온로드 차량은 진행 상황에 따라 제한될 수 있으며 일부 스테이지는 승리가 불가할 수 있습니다. 그래도 진행하시겠습니까?
				UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_YESNO, _value );
			}
			else
			{
				RaceStart();
			}
		}
		private void RaceStart()
		{
			if( NetworkManager.Instance.connectServer_ )
			{
				// IsRaceStart_ is set only after the battery check passes, so a shortfall leaves
				// Start clickable.
				if( GameManager.Instance.UserData.CheckBattery(MyData.Data.eTicketType.Battery, campaignValue_.modeTable_.EnterBattery) )
				{
					// 플레이 정보(서버로 보냄)
					GameManager.Instance.UserData.LastPlayChapterNum = campaignValue_.modeTable_.ChapterNum;
					GameManager.Instance.UserData.LastPlayStageNum = campaignValue_.modeTable_.StageNum;

					// Race Start //
					IsRaceStart_ = true;
					// LastPlay chapter and stage are stored before the request goes out.
					CampaignMgr.Instance.SendCampaignRaceStart( campaignValue_.modeTable_.StageID , ReceiveCampaignRaceStart );
				}
				else
				{
					// Battery 부족
					uTicketCharge.Value _value = new uTicketCharge.Value( eGameMode.CAMPAIGN, 0 );
					UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_TICKETS_REFRESH, _value );
				}
			}
			else
			{
				// Without a server connection, the battery check and the request are skipped.
				IsRaceStart_ = true;
				MoveMainUI();
			}
		}
		private void ReceiveCampaignRaceStart( NetworkManager.HttpResult _err,
		                                      Boomlagoon.JSON.JSONObject _json )
		{
			if( _err == NetworkManager.HttpResult.SUCCESS )
			{
				// User data and battery are both refreshed from the response before the race UI
				// opens.
				GameManager.Instance.UserData.FromJsonObjectUserData( _json );	// UserData 정보 갱신
				GameManager.Instance.UserData.FromJsonObjectBattery( _json );

				MoveMainUI();	// Goto Main UI
			}
			else
			{
				// Any failure clears the guard so the user can retry. A server-side battery
				// shortage opens the same charge popup as the local check.
				IsRaceStart_ = false;

				// 에러 처리
				if( _err == NetworkManager.HttpResult.ERR_NOT_ENOUGH_BATTERY )
				{
					// Battery 부족
					uTicketCharge.Value _value = new uTicketCharge.Value( eGameMode.CAMPAIGN, 0 );
					UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_TICKETS_REFRESH, _value );
				}
				else
				{
					UIManager.OpenErrorPopup( _err );
				}
			}
		}
		private void MoveMainUI()
		{
			// uiValue_ is created once and reused, so every field is overwritten on each call.
			if( uiValue_ == null )
				uiValue_ = new LobbyToRaceValue();

			uiValue_.GameMode_ = eGameMode.CAMPAIGN;
			uiValue_.raceMode_ = uRaceType.PlayType;
			uiValue_.stageID_ = campaignValue_.modeTable_.StageID;

			// 플레이 타입에 맞는 트랙 선택
			if( uiValue_.raceMode_ == MyData.Data.ePlayType.Item )
				uiValue_.trackID_ = campaignValue_.modeTable_.TrackIDItem;
			else
				uiValue_.trackID_ = campaignValue_.modeTable_.TrackIDSpeed;

			UIManager.Instance.OpenMainUI( eMainUI.MU_LOBBY_TO_RACE, uiValue_, true, new OpenSubUIValue[0] );
		}

		public void OnClick_Skip() {
			
		}

		/// <summary>
		/// Restores the small ticket display set in OnOpen.
		/// </summary>
		private void OnDestroy() {
			LobbyManager.Instance.SetTicket_SmallType();
		}

		//---Class---------------------------------------

		// Input : Campaign Mode Info
		public class CampaignModeValue : UIValueBase {
			public MyData.Data.RV3_CampaignModeTable modeTable_;
			public bool IsTutorial_;

			/// <summary>
			/// isTutorial defaults to false, which bottomMenu_ receives in SetInfo.
			/// </summary>
			public CampaignModeValue( MyData.Data.RV3_CampaignModeTable _modeTable
			                         , bool _isTutorial = false ) {
				modeTable_ = _modeTable;
				IsTutorial_ = _isTutorial;
			}
		}
	}
}
