/*
 * Runs the lobby main screen. OnOpen sets up sound, the lobby car, panels and the chat connection,
 * then starts CorCheckStartPopup. On the first lobby entry, that coroutine runs a chain of start
 * popups: event attendance, daily attendance and the guest notice. Each popup's close callback
 * calls CheckStartPopup to move to the next one. When the chain runs out, StartPopup_End waits for
 * sub UIs to close, walks the scenario checks (OpenScenario, CallBackCheckScenarioLevel,
 * FirstGuideScenario), clears the chain and sends analytics. OnReopen shows tutorial guidance only
 * while no start popup chain is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using Revolt3.Car;
using System.Threading;
using Revolt3;
using UISystem.Lobby;
using Revolt3.Library;
using Revolt3.UI;

namespace UISystem
{
    public class uLobby : MainUIBase
    {
        [SerializeField] private MySpinMouse spinMouse_;
        [SerializeField] public uGachaBtn gachaBtn_;
        [SerializeField] public GameObject objUI_;
        [SerializeField] private GameObject objBtnShare_;
        [SerializeField] private GameObject objShowroom_;
        [SerializeField] private GameObject btnTrialMode_;

        [SerializeField] private UIPanel Panel_MoveModeSelect;

        [SerializeField] public uChatLobby chatLobby;
        [SerializeField] private GameObject goGMMenu;
        [SerializeField] private GameObject goCafe;

        [SerializeField] private UILabel labPackageSale_;
        [SerializeField] public AudioClip lobbyBgm_;

		/// <summary>
		/// Start popup steps, built lazily by CheckStartPopup. Null means no chain is pending:
		/// StartPopup_End sets it back to null, and OnReopen tests for null before running tutorial
		/// checks.
		/// </summary>
		DelegateDefault[] startPopupList_ = null;
		/// <summary>
		/// Index of the next start popup step. It is only ever incremented, and that happens before
		/// the step is invoked, so a callback that re-enters CheckStartPopup moves on to the
		/// following step.
		/// </summary>
		int startPopupIndex_ = 0;

        Vector3 posGFAniEnd = Vector3.zero;
        #region UI_BASE_DEFINE


        public override eMainUI GetUIType()
        {
            return eMainUI.MU_LOBBY;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Touch stays blocked during the open sequence while the tutorial is unfinished.
            // CorCheckStartPopup releases the block once the popups begin.
            if (!uTutorialMgr.Instance.Finished())
            {
                uTutorialMgr.Instance.BlockAllTouch(true);
            }

            // 환경음 연결 (소리를 울리는 쪽으로, ui를 오디오리스너로 이용)
            SoundMgr.Instance.MoveListener(UIManager.Instance.GetMainUICamera().transform);

			// 배경음 설정
			SoundMgr.Instance.SetBgm(lobbyBgm_, false);
			lobbyBgm_ = null;
			SoundMgr.Instance.PlayBgm(true);
            
            UIMainCar.Ins.ResetLobby();            
            LobbyManager.Instance.OutGameUISetting();

            gachaBtn_.SetFreeGachaBtn();

			if (Panel_MoveModeSelect)
			{
				// Raising the depth by 99 over the parent panel makes this panel draw above the
				// lobby panel when it is shown.
				Panel_MoveModeSelect.depth = GetComponentInParent<UIPanel>().depth + 99;
				Panel_MoveModeSelect.gameObject.SetActive(false);
			}

            //WEB_DEFINED__지원여부에 따라 메뉴가 뜰 지 안 뜰 지 결정합니다.
            goCafe.SetActive(GameManager.Instance.myNation == MyData.Data.eNationType.KOR);

            // The chat singleton is checked for null here so that the GM menu stays hidden when no
            // chat manager exists.
            if (Revolt3.Library.Singleton<ChattingMgr>.Instance != null)
                goGMMenu.SetActive(ChattingMgr.Instance.IsGMName(GameManager.Instance.UserData.Nickname));
			else
				goGMMenu.SetActive(false);

            // The label shows the global package sale percentage followed by a percent sign.
            labPackageSale_.text = Values.MakeString(Constants.GlobalWeight_INT.PackageSalePer.ToString() , "%" );

			spinMouse_.SetShowroom(false);
			// The lock icon on the trial button is hidden once the player's level reaches the
			// trial open level.
			if (IsUnlockedTrialMode())
			{
				btnTrialMode_.transform.FindChild("Lock").gameObject.SetActive(false);
			}
            
			//로비열때 채팅 서버를 연결시도. 
			Revolt3.Library.Singleton<ChattingMgr>.Instance.ConnectServer();

			// The popup check runs in a separate coroutine, so OnOpen can finish its single yield
			// without waiting for the popup chain.
			CoroutineMgr.StartCoroutine(CorCheckStartPopup(), true);

            yield return null;
        }

		IEnumerator CorCheckStartPopup()
		{
			if (!uTutorialMgr.Instance.Finished())
			{
				uTutorialMgr.Instance.BlockAllTouch(false);
			}

			// The flag is cleared before the chain starts, so only the first lobby entry shows
			// start popups. Later entries go straight to StartPopup_End and its scenario checks.
			if (GameManager.Instance.IsFirstMoveLobby)
			{
				GameManager.Instance.IsFirstMoveLobby = false;

				CheckStartPopup();
			}
			else
			{
				CoroutineMgr.StartCoroutine(StartPopup_End());
			}

			yield return null;
		}

		public void OnClick_MoveModeSelect()
		{
			Debug.Log("!!! OnClick_MoveModeSelect");

			if (Panel_MoveModeSelect)
			{
				Panel_MoveModeSelect.gameObject.SetActive(false);
			}

			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SELECT_MODE, new uPopupModeSelect.Value(eGameMode.CAMPAIGN, true));
		}

		public override IEnumerator OnReopen()
		{
            yield return null;

			LightManager.Intance.ChangeLight(eLightType.LT_LOBBY);

            gachaBtn_.SetFreeGachaBtn();

			// 스타트 팝업이 등록되어 있지 않고 메인UI 잠금이 없으며 갓 생성된 차가 없고 튜토리얼 중이면 마지막 진행상황을 체크
			if (startPopupList_ == null && !UIManager.Instance.IsMainUILock  && !LobbyManager.Instance.GetNewCar() && uTutorialMgr.Instance.OnGoingTutorial())
			{
				CoroutineMgr.StartCoroutine(CheckTutorialOnReopen());
			}
		}

        IEnumerator CheckTutorialOnReopen()
        {
			// 팝업 보고 닫히는 애니가 있을 수 있으니 한 프레임 쉬어주기
            yield return null;

			// 무료 가챠 버튼 누르기만 하면 되는 상황
			if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_GACHA)
			{
				if (gachaBtn_.IsFreeGacha_ &&  !GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_FreeGacha))
				{
					// 서브 UI가 닫힐 때까지 기다린 뒤에
					float loopBeginTime = Time.realtimeSinceStartup;
					// Polls every 0.1 seconds until the sub UI lock clears. If more than 7 seconds
					// of real time pass, the tutorial is marked FINISHED and no guide is shown.
					do
					{
						yield return new WaitForSeconds(0.1f);
						if (Time.realtimeSinceStartup - loopBeginTime  > 7)
						{
							Debug.LogError("time out");
							uTutorialMgr.Instance.CurStep = uTutorialMgr.eTutorialStep.FINISHED;
							yield break;
						}
					} while (UIManager.Instance.IsSubUILock);// 안내 가챠하기 메시지가 뜬답니다.

					uScenario_Guide.Value _scenarioValue = new uScenario_Guide.Value(Constants.STR.Guide_FreeGacha_Title, Constants.STR.Guide_FreeGacha_Msg, Constants.ScenarioID_FreeGacha, () =>
					{
						uTutorialMgr.Instance.CurStep = uTutorialMgr.eTutorialStep.FREE_STANDARD;
						UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS, null);
					});

					// The guide is recorded as progressed before it opens, so it will not be
					// offered again even if the player closes it without finishing.
					GameManager.Instance.UserData.AddToProgressGuide(Constants.ScenarioID_FreeGacha);

					UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_GUIDE, _scenarioValue);
				}
				else
				{
					// 무료 가챠가 아니면 버튼에 화살표
					uTutorialMgr.Instance.SetGuide(gachaBtn_.transform, uTutorialBlockTouch.eAnchor.LEFT);
				}
			}
			// 3rd Race
			else if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_RACE3rd)
			{
				// The race button is taken to be the parent of the bottom bar's new-race marker,
				// and the guide arrow is anchored on top of it.
				Transform trBtnRace = objUI_.GetComponentInChildren<uBottomBar>().objNewRace_.transform.parent;
				uTutorialMgr.Instance.SetGuide(trBtnRace, uTutorialBlockTouch.eAnchor.TOP);
			}
        }

        public override IEnumerator OnClose()
        {
			// 조명 끄기
			LightManager.Intance.ChangeLight(eLightType.LT_NONE);
            // OnClose has no yield, so the light change runs as soon as OnClose is called, before
            // the base enumerator is iterated.
            return base.OnClose();
        }
        #endregion // UI_BASE_DEFINE


        #region Showroom
        public void SetShowroom()
        {
            // Flips showroom mode, then shows either the normal lobby UI or the showroom objects,
            // never both.
            spinMouse_.SetShowroom(!spinMouse_.isShowroom);
            objUI_.SetActive(!spinMouse_.isShowroom);
            objShowroom_.SetActive(spinMouse_.isShowroom);
        }
        #endregion
        public void OnClick_Share()
        {
            string bodyTypeName = GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyType.ToString().ToUpper();
            string carName = GameManager.GetString(GameManager.Instance.UserData.SelectedCarTableData.BodyTable.CarBodyName);
            string desc = string.Format(Constants.STR.FBShare_Showroom_Desc, GameManager.Instance.UserData.Nickname, bodyTypeName, carName);
            // The share button stays hidden until CallbackUpload runs. Every branch of that
            // callback turns it back on.
            objBtnShare_.SetActive(false);
            FaceBookMgr.Ins.UploadScreenShot(desc, CallbackUpload);
        }

        void CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg = "")
        {
            objBtnShare_.SetActive(true);
            // On success, a share analytics event and a success box are shown. On failure, a
            // non-empty error message gets a titled popup, and otherwise the generic error popup
            // for the result code is used.
            if (NetworkManager.HttpResult.Success == _err)
            {
                AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.SHARE.ToString(), eANAL_LABEL.SHOWROOM.ToString(), 1);
                uMsgBox_Ok.Value _msgBoxValue = new uMsgBox_Ok.Value(Constants.STR.FBShare_Success);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _msgBoxValue);
            }
            else if (_ErrorMsg.Length > 0)
            {
                UIManager.OpenPopup(Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg);
            }
            else
            {
                UIManager.OpenErrorPopup(_err);
            }
        }
		void StartPopup_EventAttendence()
		{
			Revolt3.User.Data.EventAttendenceInfo _eventAttendenceInfo = null;

			// Only the first queued event attendance entry is considered on each pass through the
			// chain.
			if (GameManager.Instance.UserData.EventAttendenceInfoList != null && GameManager.Instance.UserData.EventAttendenceInfoList.Count > 0)
			{
				_eventAttendenceInfo = GameManager.Instance.UserData.EventAttendenceInfoList[0];
			}

			// 이벤트 출석 데이터가 유효하면
			if (_eventAttendenceInfo != null && _eventAttendenceInfo.eventDate > 0)
			{
				// CheckStartPopup is passed as the close callback so the chain continues. The
				// entry is removed after the popup opens, so the next lobby entry shows the
				// following event.
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILY_7DAY, new uPopupDaily7Day.Value(_eventAttendenceInfo.eventID, _eventAttendenceInfo.eventDate, CheckStartPopup));
				GameManager.Instance.UserData.EventAttendenceInfoList.RemoveAt(0);
			}
			else
			{
				CheckStartPopup();
			}
		}
		void StartPopup_Attendence()
		{
			// A key greater than zero marks valid daily attendance data. Without it, the chain
			// moves straight to the next step.
			if (GameManager.Instance.UserData.AttendenceInfo_ != null && GameManager.Instance.UserData.AttendenceInfo_.key > 0)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYREWARD, new uPopupDailyReward.Value(GameManager.Instance.UserData.AttendenceInfo_.key, CheckStartPopup));
			}
			else
			{
				CheckStartPopup();
			}
		}
		void StartPopup_GuestLogin()
		{
			// The guest notice appears only when the network player id equals the guest constant.
			// Its callback resumes the chain.
			if (Constants.guest.Equals(NetworkManager.Instance.pid))
			{
				string desc = GameManager.GetString(10980);
				int scenarioNumber = 1005;
				string notice = GameManager.GetString(10981);
				var _scenarioValue = new uScenario_Guide.Value(desc, notice, scenarioNumber, () =>
					{
						CheckStartPopup();
					});

				UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_GUIDE, _scenarioValue);
			}
			else
			{
				CheckStartPopup();
			}
		}

		void CheckStartPopup()
		{
			if (startPopupList_ == null)
			{
				// The order here sets the popup order: event attendance first, then daily
				// attendance, then the guest login notice.
				startPopupList_ = new DelegateDefault[] {
				StartPopup_EventAttendence,		//이벤트 출석
				StartPopup_Attendence,			//일일 출석
				StartPopup_GuestLogin,			//게스트 로그인
			};
			}

			if (startPopupIndex_ < startPopupList_.Length)
			{
				// Trace with three steps: index 0 calls StartPopup_EventAttendence and the index
				// becomes 1. Its callback calls back here and runs step 1. When the index reaches
				// 3, which is not less than Length 3, StartPopup_End runs instead.
				startPopupList_[startPopupIndex_++]();
			}
			else
			{
				CoroutineMgr.StartCoroutine(StartPopup_End());
			}
		}

		IEnumerator StartPopup_End()
		{
			// 스타트 팝업이 끝난 상황
			if (!LobbyManager.Instance.GetNewCar())
			{
				// Waits frame by frame until no sub UI holds the lock, so the scenario does not
				// open on top of another popup.
				while (UIManager.Instance.IsSubUILock)
				{
					yield return new WaitForEndOfFrame();
				}

				OpenScenario();
			}

			// 스타트 팝업 삭제
			startPopupList_ = null;

			// Campaign analytics for the lobby are sent only after the popup and scenario handling
			// has been started.
			yield return StartCoroutine(AnalyticsManager.Instance.SendCampain(eMainUI.MU_LOBBY, eSubUI.SU_NONE));
		}

		// 시나리오 변경 체크
		private void OpenScenario()
		{
			int _chapter = GameManager.Instance.UserData.ProgressChapterNum;
			int _stage = GameManager.Instance.UserData.ProgressStageNum;
			var _position = eScenarioPosition.Lobby;

			// A chapter below 1 is clamped to 1. For example, a progress chapter of 0 is treated
			// as chapter 1. The stage is not clamped.
			if (_chapter < 1)
			{
				_chapter = 1;
			}

			// 첫 챕터 1-1 스테이지에서 -> 업그레이드 시나리오
			if (_chapter == 1 && _stage == 1 && !GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_Upgrade))
			{
				// In chapter 1, stage 1, the upgrade guide takes priority. Its callback opens the
				// upgrade screen, and the level and daily mission checks are skipped for this
				// pass.
				var _scenarioValue = new uScenario_Guide.Value(Constants.STR.CarUpgrade, Constants.STR.Guide_Upgrade_Msg, Constants.ScenarioID_Upgrade, () =>
				{
					UIManager.Instance.OpenMainUI(eMainUI.MU_UPGRADE);
				});

				GameManager.Instance.UserData.AddToProgressGuide(Constants.ScenarioID_Upgrade);
				UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_GUIDE, _scenarioValue);
				return;
			}

			// 파악한다.
			bool isPlay = GameManager.Instance.UserData.IsProgressedScenario(_chapter, _stage, _position);

			// A chapter scenario is opened only if it has not been played for this chapter, stage
			// and lobby position and a table row exists. Otherwise control falls through to the
			// level check.
			if (isPlay == false)
			{
				// 같은 챕터가 있는지 체크
				RV3_ScenarioChapterTable chapter = DataManager.GetRV3_ScenarioChapterTable(_chapter, _stage, _position);

				if (chapter != null)
				{
					GameManager.Instance.UserData.AddToProgressScenario(_chapter, _stage, _position);

					//번호만 넘겨주고 scenario_lobby에서 처리.
					if (chapter.ScenarioID == 1)
					{
						// Scenario 1 is tied to the tutorial. If the tutorial is at the SCENARIO
						// step when it closes, the step advances to LOBBY and the mode select
						// button in the bottom bar gets a guide arrow.
						UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_LOBBY, new ScenarioUIValue(chapter.ScenarioID, () => {
								if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.SCENARIO)
								{
									uTutorialMgr.Instance.CurStep = uTutorialMgr.eTutorialStep.LOBBY;
									var tr = GetComponentInChildren<uBottomBar>();
									uTutorialMgr.Instance.SetGuide(tr.transform.FindChild("[12] BG_Menu_4/5_Mode Select"), uTutorialBlockTouch.eAnchor.TOP);
								}
							}));
					}
					else
					{
						// Other chapter scenarios continue to the level-up check when they close.
						UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_LOBBY, new ScenarioUIValue(chapter.ScenarioID, CallBackCheckScenarioLevel));
					}
					return;
				}
			}

			CallBackCheckScenarioLevel();
		}

		void CallBackCheckScenarioLevel()
		{
			if (GameManager.Instance.UserData.IsLevelUp)
			{
				// After a level-up, the scenario for the new level is shown once. It is marked in
				// progressed guides and the level chapter is set complete before it opens.
				RV3_ScenarioLevelTable _tableData = DataManager.GetRV3_ScenarioLevelTable(GameManager.Instance.UserData.Level);

				// 해당 레벨의 시나리오가 있는지 체크
				if (_tableData != null && !GameManager.Instance.UserData.IsProgressedGuide(_tableData.ScenarioID))
				{
					GameManager.Instance.UserData.MyInfo.SetLevelChapterComplete();
					GameManager.Instance.UserData.AddToProgressGuide(_tableData.ScenarioID);

					// A scenario with a shortcut is opened by CheckLevelScenario, and the chain
					// ends there. Any other scenario opens plainly and then continues to
					// FirstGuideScenario.
					if (!CheckLevelScenario(_tableData.ScenarioID))
					{
						UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_LOBBY, new ScenarioUIValue(_tableData.ScenarioID, FirstGuideScenario));
					}
					return;
				}
			}

			// 일일 미션 안내가 있는지 확인
			FirstGuideScenario();
		}

		// 이동되지 않은 레벨 시나리오인지 체크
		private bool CheckLevelScenario(int _scenarioID)
		{
			// 바로가기가 있는 시나리오인지 여부
			bool isCheckScenario = false;
			// 해당 시나리오에 관련된 바로가기 처리부
			ScenarioUIValue _value = null;

			// Five scenario ids each map to a shortcut screen or popup that opens when the
			// scenario closes. Any other id returns false and nothing is opened here.
			if (_scenarioID == Constants.ScenarioID_Trial_Lobby)
			{
				isCheckScenario = true;
				_value = new ScenarioUIValue(_scenarioID, () =>
				{
					UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM_TRIAL, null, false);
				});
			}
			else if (_scenarioID == Constants.ScenarioID_Customize)
			{
				isCheckScenario = true;
				_value = new ScenarioUIValue(_scenarioID, () =>
				{
					UIManager.Instance.OpenMainUI(eMainUI.MU_CUSTOMIZE);
				});
			}
			else if (_scenarioID == Constants.ScenarioID_Limit)
			{
				isCheckScenario = true;
				_value = new ScenarioUIValue(_scenarioID, () =>
				{
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_RACE_SELECT);
				});
			}
			else if (_scenarioID == Constants.ScenarioID_WGP)
			{
				isCheckScenario = true;
				_value = new ScenarioUIValue(_scenarioID, () =>
				{
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SELECT_WGP_RANK);
				});
			}
			else if (_scenarioID == Constants.ScenarioID_Multiplay_Lobby)
			{
				isCheckScenario = true;
				_value = new ScenarioUIValue(_scenarioID, () =>
				{
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_MULTI);
				});
			}

			// 시나리오를 표시해줘야 하는 상황이면 열어준다.
			if (_value != null)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_LOBBY, _value);
			}
			return isCheckScenario;
		}

		// 첫 스테이지 가이드
		void FirstGuideScenario()
		{
			int _chapter = GameManager.Instance.UserData.ProgressChapterNum;
			int _stage = GameManager.Instance.UserData.ProgressStageNum;

			// 첫 챕터 1-2 스테이지에서 -> 일일 미션 시나리오
			if (_chapter == 1 && _stage == 2 && !GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_DailyMission))
			{
				var _scenarioValue = new uScenario_Guide.Value(Constants.STR.Guide_DailyMission_Title, Constants.STR.Guide_DailyMission_Msg, Constants.ScenarioID_DailyMission, () =>
				{
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYMISSION, null);
				});

				GameManager.Instance.UserData.AddToProgressGuide(Constants.ScenarioID_DailyMission);
				UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_GUIDE, _scenarioValue);
				return;
			}
		}
	

		public void OnClickTrialMode()
		{
			if (IsUnlockedTrialMode())
			{
				UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM_TRIAL, null, false);
			}
			else
			{
				UIManager.OpenPopup(Constants.STR.Info, Constants.STR.Msg_NotOpenTrial);
			}
		}

		private bool IsUnlockedTrialMode()
		{
			// The comparison is inclusive: level 10 with an open level of 10 counts as unlocked.
			return GameManager.Instance.UserData.Level >= Constants.GlobalWeight_INT.TrialOpenLevel;
		}
        

        public void OnClickGMMenu()
        {
            // The GM menu opens only while the chat manager reports LoggingOn. In any other state
            // the click does nothing.
            if (Revolt3.Library.Singleton<ChattingMgr>.Instance.NetworkState == ChattingMgr.eNETWORK_STATE.LoggingOn)
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_GM_MENU);
        }
    
        public void OnClick_Cafe()
        {
            GameManager.Instance.LoadURL(eWEBVIEW_URL.FACEBOOK_REVOLT3_MAIN);
        }
    }
}
