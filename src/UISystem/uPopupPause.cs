/*
 * Shows the in-race pause popup. When it opens, it draws itself above its parent panel and hides
 * the game-only buttons during replay playback. Outside multiplayer it also sets the static pause_
 * flag, and Update turns that flag into a zero time scale on every frame. When it closes, it
 * clears the flag and then either starts the stage's resume countdown or sets the time scale back
 * to 1, depending on isResume_. The button handlers set isResume_ before they close or leave.
 * Leaving and giving up both go through a yes/no message box, and its callback picks the lobby, a
 * mode-specific selection screen or a retire.
 */
namespace UISystem
{
	public class uPopupPause : SubUIBase
	{
		[UnityEngine.SerializeField]	private UIPanel panel_;
		[UnityEngine.SerializeField]	private UIGrid grid_;
		/// <summary>
		/// Buttons hidden during replay playback. In multiplayer the last element is disabled
		/// instead, so the array must not be empty there.
		/// </summary>
		[UnityEngine.SerializeField]	private UnityEngine.GameObject[] objBtnGameOnly_;
		
		/// <summary>
		/// Static, so every instance's Update reads the same flag. OnClose clears it.
		/// </summary>
		public static bool pause_ = false;
		
		/// <summary>
		/// Decides in OnClose whether the resume countdown runs. OnOpen resets it to true so an
		/// earlier give-up does not carry over.
		/// </summary>
		private bool isResume_ = true;
		
		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_PAUSE;
		}
		
		public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
		{
			// One depth above the enclosing panel, so the popup draws over it.
			panel_.depth = base.GetComponentInParent<UIPanel>().depth + 1;
			isResume_ = true;
			if(Revolt3.ReplayMgr.Ins.State == Revolt3.ReplayMgr.STATE.Replay)
			{
				for(int i=0; i<objBtnGameOnly_.Length; ++i)
				{
					objBtnGameOnly_[i].SetActive(false);
				}
				// Repositions the grid so the remaining buttons close the gaps left by the hidden
				// ones.
				grid_.Reposition();
			}
			// Multiplayer does not pause, so time keeps running; only the last game-only button is
			// disabled.
			if(Revolt3.GameManager.Instance.CurrentGameMode != eGameMode.MULTIPLAY)
			{
				Pause();
			}
			else
			{
				objBtnGameOnly_[objBtnGameOnly_.Length - 1].GetComponent<MyUIButton>().isEnabled = false;
			}
			return base.OnOpen(_value);
		}
		
		public override System.Collections.IEnumerator OnClose()
		{
			pause_ = false;
			// If the player chose to resume and the race is still running, the stage UI's resume
			// countdown starts and the time scale is not touched here. In every other case the
			// time scale goes straight back to 1.
			if(isResume_ && !Revolt3.GameManager.Instance.RaceManager.IsRaceFinished())
			{
				uStage.UI.StartCountDown_Resume();
			}
			else
			{
				UnityEngine.Time.timeScale = 1f;
			}
			return base.OnClose();
		}
		
		public void OnClick_Option()
		{
			if(UIManager.Instance != null)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_OPTION,null);
			}
		}
		
		public void OnClick_Lobby()
		{
			// During replay playback the player leaves without a confirmation box.
			if(Revolt3.ReplayMgr.Ins.State == Revolt3.ReplayMgr.STATE.Replay)
			{
				isResume_ = false;
				GoToLobby();
				return;
			}
			// The leave steps live in the delegate handed to the message box, so nothing happens
			// until that box calls it back.
			uMsgBox_YesNo.Value val = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.GiveUp_Title,Revolt3.Constants.STR.GiveUp_GoToLobby,eCautionButtonType.YES_NO, delegate
			{
				isResume_ = false;
				if(Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
				{
					Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.Disconnect();
				}
				UnityEngine.Time.timeScale = 1f;
				uStage.UI.StartCountDown_Cancel();
				// In LIMIT mode while a replay is recording, the sub UI is closed first. Retire
				// and then GoToLobby run in the close callback, in that order.
				if(Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.LIMIT && Revolt3.ReplayMgr.Ins.State == Revolt3.ReplayMgr.STATE.Recording)
				{
					UIManager.Instance.CloseSubUI(delegate
					{
						Revolt3.GameManager.Instance.RaceManager.Retire();
						GoToLobby();
					}, 1);
				}
				else
				{
					GoToLobby();
				}
			},null);
			UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO,val);
		}
		
		private void GoToLobby()
		{
			// A tutorial goes through lobby loading with the tutorial flag set and logs a tutorial
			// failure event. Every other mode opens the race-to-lobby screen with no value.
			if(uStage.Instance.IsTutorial)
			{
				UILoadLobbyValue val = new UILoadLobbyValue();
				val.isTutorial_ = true;
				UIManager.Instance.OpenMainUI(eMainUI.MU_LOADLOBBY,val,true, new OpenSubUIValue[0]);
				AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.INGAME.ToString(),eANAL_ACTION.TUTORIAL.ToString(),eANAL_LABEL.FAIL.ToString(), 1f);
			}
			else
			{
				UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, null, true, new OpenSubUIValue[0]);
			}
		}
		
		public void OnClick_GiveUp()
		{
			// Cleared first, so if the race is already finished, OnBtnClose leads OnClose to set
			// the time scale to 1 instead of starting a countdown.
			isResume_ = false;
			if(Revolt3.GameManager.Instance.RaceManager.IsRaceFinished())
			{
				OnBtnClose();
			}
			else
			{
				uMsgBox_YesNo.Value val = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.GiveUp_Title,Revolt3.Constants.STR.GiveUp_GoToSelect,eCautionButtonType.YES_NO, delegate
				{
					uStage.UI.StartCountDown_Cancel();
					if(uStage.Instance.IsTutorial)
					{
						UILoadLobbyValue value = new UILoadLobbyValue();
						value.isTutorial_ = true;
						UIManager.Instance.OpenMainUI(eMainUI.MU_LOADLOBBY,value,true, new OpenSubUIValue[0]);
					}
					else if(!uStage.Instance.IsTutorial && Revolt3.ReplayMgr.Ins.State == Revolt3.ReplayMgr.STATE.Recording && Revolt3.GameManager.Instance.RaceManager.IsRaceStart())
					{
						UIManager.Instance.CloseSubUI(delegate
						{
							Revolt3.GameManager.Instance.RaceManager.Retire();
						}, 1);
					}
					else
					{
						// Stays null for modes not listed below, so the race-to-lobby screen then
						// opens with a null value.
						uRaceToLobby.Value value2 = null;
						if(Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
						{
							OpenSubUIValue popupValue = new OpenSubUIValue(eSubUI.SU_POPUP_MODE_MULTI,null);
							value2 = new uRaceToLobby.Value(new OpenSubUIValue[]{popupValue});
						}
						else if(Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.NORMAL)
						{
							OpenSubUIValue popupValue2 = new OpenSubUIValue(eSubUI.SU_POPUP_CHAPTER_SELECT,null);
							value2 = new uRaceToLobby.Value(new OpenSubUIValue[]{popupValue2});
						}
						else if(Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.WGP)
						{
							uPopupMode_Wgp.Value value3 = new uPopupMode_Wgp.Value(true);
							OpenSubUIValue popupValue3 = new OpenSubUIValue(eSubUI.SU_POPUP_MODE_WGP,value3);
							value2 = new uRaceToLobby.Value(new OpenSubUIValue[]{popupValue3});
						}
						else if(Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.LIMIT)
						{
							MyData.Data.RV3_LimitGroupTable limitgroup = MyData.Data.DataManager.GetRV3_LimitGroupTable(Revolt3.GameManager.Instance.CurrentStageTable.GroupNum);
							uLimit_StageSelect.Value value4 = new uLimit_StageSelect.Value(limitgroup);
							OpenSubUIValue popupValue4 = new OpenSubUIValue(eSubUI.SU_POPUP_LIMIT_STAGE_SELECT,value4);
							value2 = new uRaceToLobby.Value(new OpenSubUIValue[]{popupValue4});
						}
						else if(Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.TRIAL)
						{
							TrialModeValue value5 = new TrialModeValue(CarManager.Instance.iTrialCarJointID, true, null);
							OpenMainUIValue popupValue5 = new OpenMainUIValue(eMainUI.MU_SHOWROOM_TRIAL,value5);
							value2 = new uRaceToLobby.Value(popupValue5, new OpenSubUIValue[0]);
						}
						UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY,value2,true, new OpenSubUIValue[0]);
					}
				},null);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO,val);
			}
		}
		
		public void OnClick_Resume()
		{
			isResume_ = true;
			OnBtnClose();
		}
		
		private void Pause()
		{
			pause_ = true;
			// Forces a full garbage collection while the game stands paused.
			System.GC.Collect();
		}
		
		private void Update()
		{
			// Applied again every frame while paused, so a time scale set above 0 elsewhere is
			// pushed back to 0 on the next Update.
			if(pause_ && UnityEngine.Time.timeScale > 0f)
			{
				UnityEngine.Time.timeScale = 0f;
			}
		}
	}
}
