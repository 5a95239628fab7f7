/*
 * Builds the end-of-race results screen for every game mode. Each setup entry point records the
 * mode, shows only the matching result panel and hides the rest. It then fills the per-slot player
 * rows from that mode's result data and sets the Animator parameters before enabling it. The
 * public Play methods and the Continue handler branch on the stored mode. In campaign mode,
 * Continue runs a chain through OpenScenario, GoToChapterScenario and GoToChaterSelect, which may
 * show a pending scenario or guide before picking the next stage. Because GameMode_ and isSuccess_
 * are only written by the setup methods, one of them must run before any Play method or Continue
 * is used.
 */
using UnityEngine;
using UISystem;
using Revolt3.Library;
using MyData.Data;

namespace Revolt3.UI.RaceResult
{
	public class uFinish : MonoBehaviour
	{
		/// <summary>
		/// Written by whichever setup ran last. Every Play method and OnClick_Continue branch on
		/// it, so before any setup runs it holds the enum's default value.
		/// </summary>
		private eGameMode GameMode_;

		/// <summary>
		/// Only read inside CampaignSet, where it is passed on to the campaign panel.
		/// </summary>
		private ePlayType ModeType_;

		public uMulti MultiResult = null;
		public uCampaign CampaignResult = null;
		public uGP GPResult = null;
		public uTrial TrialResult = null;
        
		[SerializeField]
		private Animator AniEF = null;
		/// <summary>
		/// One row per race slot, indexed by slot number. The setup loops call into each element
		/// without a null check, so every slot up to Constants.MaxPlayer is expected to be
		/// assigned.
		/// </summary>
		public uPlayer[] Players = new uPlayer[Constants.MaxPlayer];
		[SerializeField]
		private GameObject goContinueBtn;
		/// <summary>
		/// Read later by OpenScenario and GoToChaterSelect to decide whether a race-end scenario
		/// can play and whether the stage advances.
		/// </summary>
		private bool isSuccess_ = false;

		/// <summary>
		/// Only CAMPAIGN and LIMIT forward the call; in every other mode it does nothing.
		/// </summary>
		public void PlaySubChallenge1()
		{
			switch( GameMode_ )
			{
				case eGameMode.CAMPAIGN:
				case eGameMode.LIMIT:
					CampaignResult.PlaySubChallenge1();
					break;
			}
		}

		public void PlaySubChallenge2()
		{
			switch( GameMode_ )
			{
				case eGameMode.CAMPAIGN:
				case eGameMode.LIMIT:
					CampaignResult.PlaySubChallenge2();
					break;
			}
		}

		public void PlayMainRewardAniEF()
		{
			switch( GameMode_ )
			{
				case eGameMode.CAMPAIGN:
				case eGameMode.LIMIT:
					CampaignResult.PlayMainRewardAniEF();
					break;
			}
		}

		public void PlayTotalRewardAniEF()
		{
			switch ( GameMode_ )
			{
				case eGameMode.CAMPAIGN:
				case eGameMode.LIMIT:
				CampaignResult.PlayTotalRewardAniEF();
			    break;
			}
		}

		/// <summary>
		/// An empty or inactive slot triggers no row effect; instead the animator is raised to
		/// speed 10. The speed &lt; 2 test leaves an already raised speed, such as 10 from
		/// OnClick_Skip, as it is.
		/// </summary>
		public void PlayPlayerAniEF( int _Slot )
		{
			if (Players[_Slot] == null || !Players[_Slot].IsActive)
			{
				if(AniEF.speed < 2f)
					AniEF.speed = 10.0f;
				return;
			}
			Players[_Slot].PlayAniEF();
		}

		public void CampaignSet( bool _IsSuccess )
		{

			if ( GameManager.Instance != null)
			{
				GameMode_ = GameManager.Instance.CurrentGameMode;
				ModeType_ = GameManager.Instance.RaceManager.Mode;

				CampaignResult.Set( _IsSuccess, GameMode_, ModeType_, GameManager.Instance.RaceManager.IsRetire()  );
			}
			else
			{
				// Fallback used when no GameManager exists: CAMPAIGN/Speed with the retire flag
				// passed as true. The player rows below are then left untouched.
				GameMode_ = eGameMode.CAMPAIGN;
				ModeType_ = ePlayType.Speed;

				CampaignResult.Set( _IsSuccess, GameMode_, ModeType_, true );
			}

			MultiResult.Hide();
			GPResult.Hide();
			TrialResult.Hide();
            

			if ( GameManager.Instance != null)
			{
				// PlayerType -1 hides the slot, and 1 fills the row from the local user's profile.
				// Type 2 passes true as the last argument, and any other type passes false. Lap
				// time goes from seconds to truncated milliseconds, e.g. 83.4567 s becomes 83456.
				for ( int i = 0; i < Constants.MaxPlayer; ++i )
				{
					Mode.CampaignMgr.ResultInfo.PlayerInfo pInfo = Mode.CampaignMgr.Instance.Result.RaceInfoList[i];
					if ( pInfo.PlayerType == -1 )
					{
						Players[i].Hide();
					}
					else
					{
						if ( pInfo.PlayerType == 1 )
						{
							Players[i].Set( GameManager.Instance.UserData.UUID, pInfo.FinalRanking, GameManager.Instance.UserData.PicUrl, GameManager.Instance.UserData.Country, GameManager.Instance.UserData.Nickname, (int)(pInfo.FinishLapTime*1000.0f), false ); 
						}
						else if ( pInfo.PlayerType == 2 )
						{
							Players[i].Set( 0, pInfo.FinalRanking, pInfo.pic_url, pInfo.country, pInfo.nickname, (int)(pInfo.FinishLapTime*1000.0f), true );
						}
						else
						{
							Players[i].Set( 0, pInfo.FinalRanking, pInfo.pic_url, pInfo.country, pInfo.nickname, (int)(pInfo.FinishLapTime*1000.0f), false );
						}
					}

				}
			}

			isSuccess_ = _IsSuccess;

			{
				// The campaign result is read here even on the no-GameManager path. GameType 0
				// marks campaign; the other setups use 3, 1 and 5. Unlike those, this method does
				// not activate the GameObject itself.
				Mode.CampaignMgr.ResultInfo result = Mode.CampaignMgr.Instance.Result;
				AniEF.SetBool( "IsBestLapTime", result.IsBestTime );
				AniEF.SetInteger( "GameType", 0 );
				AniEF.SetBool( "IsSuccess", _IsSuccess );
				AniEF.enabled = true;
			}
		}

		/// <summary>
		/// Assumes GameManager.Instance is non-null, unlike CampaignSet and TrialSet.
		/// </summary>
		public void MultiSet()
		{
			GameMode_ = eGameMode.MULTIPLAY;
			ModeType_ = GameManager.Instance.RaceManager.Mode;

			CampaignResult.Hide();
			MultiResult.Set();
			GPResult.Hide();
			TrialResult.Hide();

			{
				Mode.MultiMgr.ResultInfo result = Mode.MultiMgr.Instance.Result;

				for ( int i = 0; i < Constants.MaxPlayer; ++i )
				{
					// Slots past the end of RankList are hidden; for example, with 3 ranks, slots
					// 3 and up hide. Disconnected players go through SetReTire, which takes no lap
					// time. The last argument is true for non-AI players.
					if ( i < result.RankList.Count )
					{
						Mode.MultiMgr.ResultRank rankData = result.RankList[i];
						if ( rankData.IsDisconnect ) // retire
						{
							Players[i].SetReTire( rankData.uuid, rankData.rank, rankData.TexPic, rankData.TexNation, rankData.nickname, !rankData.IsAI );
						}
						else			
						{
							Players[i].Set( rankData.uuid, rankData.rank, rankData.TexPic, rankData.TexNation, rankData.nickname, rankData.laptime, !rankData.IsAI );	
						}
						
					}
					else
						Players[i].Hide();
				}

				AniEF.SetBool("IsBestLapTime", result.IsBestTime);
				AniEF.SetInteger ("GameType", 3);
				// SubChallengType is 1 for RankRace and 0 for any other multiplayer mode type.
				if (Mode.MultiMgr.Instance.ModeType == Mode.MultiMgr.eMODETYPE.RankRace)
					AniEF.SetInteger("SubChallengType", 1);
				else
					AniEF.SetInteger("SubChallengType", 0);
				AniEF.SetBool("IsObserver", Mode.MultiMgr.Instance.IsMyObserver);

				gameObject.SetActive(true);
				AniEF.enabled = true;
			}
		}

		public void WGPSet()
		{

			GameMode_ = eGameMode.WGP;
			ModeType_ = GameManager.Instance.RaceManager.Mode;

			CampaignResult.Hide();
			MultiResult.Hide();
			GPResult.Set( GameManager.Instance.RaceManager.IsRetire() );
			TrialResult.Hide();

			{
				Mode.GPMgr.ResultInfo result = Mode.GPMgr.Instance.Result_;

				int i = 0;

				// Entries beyond Constants.MaxPlayer are dropped by the break. In that case i
				// already equals MaxPlayer, so the hide loop below runs zero times.
				for( i = 0; i < result.RankList.Count ; i ++ )
				{
					Mode.GPMgr.ResultRank rankData = result.RankList[i];
					if( i >= Constants.MaxPlayer )
						break ;

					// Ranks 1 to 3 are flagged with SetIn3rd before the row is filled.
					if( rankData.rank <= 3 )
						Players[i].SetIn3rd();

					Players[i].Set( rankData.uuid, rankData.rank, rankData.pic_url, rankData.country, rankData.nickname, rankData.laptime, false );					
				}
				
				// Carries on from the i left by the fill loop, hiding every remaining slot.
				for( ; i < Constants.MaxPlayer ; i ++ )					
					Players[i].Hide();					

				gameObject.SetActive(true);
				AniEF.SetInteger ("GameType", 1);
				AniEF.enabled = true;

			}
		}

		public void TrialSet( bool _IsSuccess )
		{	
			// Trial uses Setup rather than Set, and its panel is the one not hidden here.
			TrialResult.Setup();
			GameMode_ = eGameMode.TRIAL;
			
			CampaignResult.Hide();
			MultiResult.Hide();
			GPResult.Hide();
			
			if ( GameManager.Instance != null)
			{
				// Copies each slot's race info from the RaceManager into the campaign result list
				// first. The fill loop below then reads that list exactly as CampaignSet does.
				for( int i = 0; i < Constants.MaxPlayer ; i ++ )
				{
					Mode.CampaignMgr.Instance.Result.RaceInfoList[i].Set(GameManager.Instance.RaceManager.GetRaceInfo(i));
				}

				for ( int i = 0; i < Constants.MaxPlayer; ++i )
				{
					Mode.CampaignMgr.ResultInfo.PlayerInfo pInfo = Mode.CampaignMgr.Instance.Result.RaceInfoList[i];
					if ( pInfo.PlayerType == -1 )
					{
						Players[i].Hide();
					}
					else
					{
						if ( pInfo.PlayerType == 1 )
						{
							Players[i].Set( GameManager.Instance.UserData.UUID, pInfo.FinalRanking, GameManager.Instance.UserData.PicUrl, GameManager.Instance.UserData.Country, GameManager.Instance.UserData.Nickname, (int)(pInfo.FinishLapTime * 1000.0f), false ); 
						}
						else if ( pInfo.PlayerType == 2 )
						{
							Players[i].Set( 0, pInfo.FinalRanking, pInfo.pic_url, pInfo.country, pInfo.nickname, (int)(pInfo.FinishLapTime * 1000.0f), true ); 
						}
						else
						{
							Players[i].Set( 0, pInfo.FinalRanking, pInfo.pic_url, pInfo.country, pInfo.nickname, (int)(pInfo.FinishLapTime * 1000.0f), false ); 
						}
					}
					
				}
			}
			
			isSuccess_ = _IsSuccess;
			
			{
				// Trial always reports no best-lap record to the animator, with GameType 5.
				AniEF.SetBool( "IsBestLapTime", false );
				AniEF.SetInteger( "GameType", 5);
				gameObject.SetActive(true);
				AniEF.enabled = true;
			}
		}

		/// <summary>
		/// Only deactivates the screen; the stored mode and success flag keep their values for the
		/// next setup.
		/// </summary>
		public void Reset()
		{
			gameObject.SetActive(false);
		}


		/// <summary>
		/// Fast-forwards the result animation. Nothing in this class sets the speed back down.
		/// </summary>
		public void OnClick_Skip()
		{
			AniEF.speed = 10.0f;
		}

		/// <summary>
		/// Modes not matched below make the button do nothing.
		/// </summary>
		public void OnClick_Continue()
		{
			if ( GameMode_ == eGameMode.MULTIPLAY )
			{
				Mode.MultiMgr.Instance.MoveMainMultiLobbyUI();
			}
			else if ( GameMode_ == eGameMode.CAMPAIGN )
			{
				// The tutorial step advances only after the scenario or lobby UI has been
				// requested, and only from either of the two result-OK steps.
				OpenScenario();

				if ( uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.RACE_RESULT_OK || uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.RACE_RESULT_OK2nd )
					++uTutorialMgr.Instance.CurStep;
			}
			else if ( GameMode_ == eGameMode.LIMIT )
			{
				// Returns to the lobby with the limit stage-select popup opened for the current
				// stage's group.
				RV3_LimitGroupTable groupTable = DataManager.GetRV3_LimitGroupTable( GameManager.Instance.CurrentStageTable.GroupNum );

				uLimit_StageSelect.Value stageValue = new uLimit_StageSelect.Value( groupTable );
				OpenSubUIValue selectValue = new OpenSubUIValue( eSubUI.SU_POPUP_LIMIT_STAGE_SELECT, stageValue );
				uRaceToLobby.Value goToLobbyValue = new uRaceToLobby.Value( selectValue );
				UIManager.Instance.OpenMainUI( eMainUI.MU_RACE_TO_LOBBY, goToLobbyValue );
			}
			else if( GameMode_ == eGameMode.WGP )
			{
				uPopupMode_Wgp.Value stageValue = new uPopupMode_Wgp.Value( true );
				OpenSubUIValue selectValue = new OpenSubUIValue( eSubUI.SU_POPUP_MODE_WGP, stageValue );
				uRaceToLobby.Value goToLobbyValue = new uRaceToLobby.Value( selectValue );
				UIManager.Instance.OpenMainUI( eMainUI.MU_RACE_TO_LOBBY , goToLobbyValue );
			}
			else if( GameMode_ == eGameMode.TRIAL )
			{
				// Trial returns to the trial showroom for the car the trial used, instead of a
				// lobby popup.
				TrialModeValue stageValue = new TrialModeValue(  CarManager.Instance.iTrialCarJointID ,true );
				OpenMainUIValue selectValue = new OpenMainUIValue( eMainUI.MU_SHOWROOM_TRIAL , stageValue );
				uRaceToLobby.Value goToLobbyValue = new uRaceToLobby.Value( selectValue );
				UIManager.Instance.OpenMainUI( eMainUI.MU_RACE_TO_LOBBY, goToLobbyValue );
			}
		}

		public bool ContinueBtnState()
		{
			// activeSelf reports the button's own flag, so it reads true even while a parent is
			// inactive.
			return goContinueBtn.activeSelf;
		}

		/// <summary>
		/// A failed race goes straight to stage selection with the stage unchanged. A won race may
		/// first play its race-end scenario.
		/// </summary>
		private void OpenScenario()
		{
			if ( false == isSuccess_ )
			{
				GoToChaterSelect();
				return;
			}
			
			int chapterNum = GameManager.Instance.CurrentChapterNum;
			int stageNum = GameManager.Instance.CurrentStageNum;

			eScenarioPosition scenarioPos = eScenarioPosition.RaceEnd;

			bool isProgressedScenario = GameManager.Instance.UserData.IsProgressedScenario( chapterNum, stageNum, scenarioPos );
			
			if ( false == isProgressedScenario )
			{
				RV3_ScenarioChapterTable tableData = DataManager.GetRV3_ScenarioChapterTable( chapterNum, stageNum, scenarioPos );
				if ( null != tableData )
				{
					// The scenario is marked as progressed before it opens, so it plays only once
					// even if the flow is re-entered.
					GameManager.Instance.UserData.AddToProgressScenario( chapterNum, stageNum, scenarioPos );
					
					int scenarioID = tableData.ScenarioID;
					
					ScenarioRaceUIValue value = new ScenarioRaceUIValue( scenarioID, ScenarioRaceUIValue.eNextAction.NA_CHAPTER_SELECT );
					UIManager.Instance.OpenSubUI( eSubUI.SU_SCENARIO_RACE, value );
					
					return; 
				}
			}
			
			GoToChapterScenario();
		}
		
		/// <summary>
		/// Pending lobby guides take priority and return to the lobby with no popup. Next, the
		/// chapter-start scenario is checked for the player's progress position, not the stage just
		/// raced. Unlike OpenScenario, this branch does not mark that scenario as progressed.
		/// </summary>
		private void GoToChapterScenario()
		{
			if ( CheckLobbyScenario() )
			{
				UIManager.Instance.OpenMainUI( eMainUI.MU_RACE_TO_LOBBY, null );
				return;
			}
			
			int chapterNum = GameManager.Instance.UserData.ProgressChapterNum;
			int stageNum = GameManager.Instance.UserData.ProgressStageNum;
			
			eScenarioPosition scenarioPos = eScenarioPosition.Chapter;
			
			bool isProgressedScenario = GameManager.Instance.UserData.IsProgressedScenario( chapterNum, stageNum, scenarioPos );
			
			if ( false == isProgressedScenario )
			{
				RV3_ScenarioChapterTable tableData = DataManager.GetRV3_ScenarioChapterTable( chapterNum, stageNum, scenarioPos );
				if ( null != tableData )
				{
					OpenSubUIValue selectValue = new OpenSubUIValue( eSubUI.SU_POPUP_CHAPTER_SELECT, null );
					uRaceToLobby.Value goToLobbyValue = new uRaceToLobby.Value( selectValue );
					UIManager.Instance.OpenMainUI( eMainUI.MU_RACE_TO_LOBBY, goToLobbyValue );
					
					return; 
				}
			}
			
			GoToChaterSelect();
		}
		
		/// <summary>
		/// Starts from the stage just raced.
		/// </summary>
		private void GoToChaterSelect()
		{
			int chapterNum = GameManager.Instance.CurrentChapterNum;
		 	int stageNum = GameManager.Instance.CurrentStageNum;

			// (AI2010-3102) 이전에 플레이 했었던 순서에서 다음이 지나면 
			
			if ( isSuccess_ )
			{
				int progressChapterNum = GameManager.Instance.UserData.ProgressChapterNum;
				int progressStageNum = GameManager.Instance.UserData.ProgressStageNum;
				
				// On success, the stage advances only when the raced stage is at or past recorded
				// progress within the same chapter. For example, progress 2-4 with race 2-4
				// becomes 2-5, and race 2-10 becomes 3-1. Race 10-10 stays put, and replaying 2-4
				// with progress 2-6 stays 2-4.
				if ( progressChapterNum <= chapterNum )
				{
					if ( progressChapterNum == chapterNum )
					{
						if ( progressStageNum <= stageNum )
						{
							if ( stageNum < 10 )
								++stageNum;
							else if ( chapterNum < 10 )
							{
								++chapterNum;
								stageNum = 1;
							}
						}
					}
				}
			}
			

			// The chapter and stage are combined into the campaign table key, and that entry opens
			// the campaign mode popup in the lobby.
			RV3_CampaignModeTable tableData = DataManager.GetRV3_CampaignModeTable( Values.MakeCampaignModeIndex( chapterNum, stageNum ) );
			
			uPopupMode_Campaign.CampaignModeValue stageValue = new uPopupMode_Campaign.CampaignModeValue( tableData, false );
			OpenSubUIValue selectValue = new OpenSubUIValue( eSubUI.SU_POPUP_MODE_CAMPAIGN, stageValue );
			uRaceToLobby.Value goToLobbyValue = new uRaceToLobby.Value( selectValue );
			UIManager.Instance.OpenMainUI( eMainUI.MU_RACE_TO_LOBBY, goToLobbyValue );
		}
		
		/// <summary>
		/// Returns true at the first pending lobby guide. The checks run in order: the upgrade
		/// guide at progress 1-1, an unseen guide for the new level after a level-up, the daily
		/// mission guide at 1-2, and finally any entry in fullKitList_.
		/// </summary>
		private bool CheckLobbyScenario()
		{
			int progressChapterNum = GameManager.Instance.UserData.ProgressChapterNum;
			int progressStageNum = GameManager.Instance.UserData.ProgressStageNum;
			
			if ( progressChapterNum == 1 && progressStageNum == 1 && false == GameManager.Instance.UserData.IsProgressedGuide( Constants.ScenarioID_Upgrade ) )
				return true;
			
			if ( GameManager.Instance.UserData.IsLevelUp )
			{
				RV3_ScenarioLevelTable tableData = DataManager.GetRV3_ScenarioLevelTable( GameManager.Instance.UserData.Level );
				if ( null != tableData && false == GameManager.Instance.UserData.IsProgressedGuide( tableData.ScenarioID ) )
					return true;
			}
			
			if ( progressChapterNum == 1 && progressStageNum == 2 && false == GameManager.Instance.UserData.IsProgressedGuide( Constants.ScenarioID_DailyMission ) )
			{
				return true;
			}
			
			if ( GameManager.Instance.UserData.fullKitList_.Count > 0 )
				return true;
			
			return false;
		}

	}

}
