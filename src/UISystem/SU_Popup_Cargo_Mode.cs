/*
 * Sets up the car-selection popup shown before a race, with a different setup for each game mode.
 * OnOpen stores the Value, resets the flags and records the selected car. It then calls one
 * Set*Mode method, which sets up the bottom menu and the sort selector and assigns
 * changeCallback_. OnOpen subscribes that callback to the user data's selected-car event, and
 * OnClose removes it. In multiplay, the multiplayer manager's callbacks drive the start button and
 * the countdown, and closing a friend race asks for confirmation first. Starting the race calls
 * the raceStart_ delegate, after a grade check when the mode is WGP.
 */
using UnityEngine;

namespace UISystem
{
    public class uPopupCargo_Mode : SubUIBase
	{
		/// <summary>
		/// Arguments for OnOpen: the game mode, a mode-specific value, and the delegate that
		/// OnClick_RaceStart invokes.
		/// </summary>
		public class Value : UIValueBase
		{
			public eGameMode			gameMode_;
			/// <summary>
			/// The mode setup casts this value to a concrete type: CampaignModeValue for CAMPAIGN
			/// and LimitValue for LIMIT. A value of any other type makes that cast throw
			/// InvalidCastException.
			/// </summary>
			public UIValueBase			modeValue_;
			public DelegateDefault		raceStart_;

			public Value(eGameMode _gameMode, UIValueBase _modeValue, DelegateDefault _raceStart)
			{
				gameMode_ = _gameMode;
				modeValue_ = _modeValue;
				raceStart_ = _raceStart;
			}
		}

		#region Member Variables

		#region SerializeField
		[SerializeField]
		private Cargo.uCargoList		cargo_;
		[SerializeField]
		private Cargo.uBottomMenu		bottomMenu_;
		[SerializeField]
		private Cargo.uSelectSortType	carSortType_;

		[SerializeField]
		private GameObject				goMultiRaking;
		[SerializeField]
		private uTimerAni				MultiCounDownAni;

		[SerializeField]
		private GameObject				objLimitTip_;
		#endregion SerializeField
		/// <summary>
		/// Assigned by the mode setup, subscribed to onChangeSelectedMyCar in OnOpen and removed in
		/// OnClose. It keeps its value between opens.
		/// </summary>
		private DelegateDefault changeCallback_;

		/// <summary>
		/// Set in Awake and cleared in OnDestroy, so it refers to the most recently awakened popup.
		/// </summary>
		public static uPopupCargo_Mode Instance;

		public Value myValue_;
		/// <summary>
		/// Set by SetStartRactBtnText. While true, the ranking page cannot be opened.
		/// </summary>
		public bool IsBtnLock_ = false;

        /// <summary>
        /// Reset to false on every open. The limit and WGP refreshes pass it to SetStartRactBtn, so
        /// it decides whether the start button is enabled in those modes.
        /// </summary>
        public bool LimitSelect_;

		/// <summary>
		/// Snapshot of the selected car's joint ID, which OnReopen compares against the current
		/// selection.
		/// </summary>
		private int selectedCarJointID_;

		#endregion Member Variables

		#region Member Function

		private void Awake()
		{
			Instance = this;
		}

		public override eSubUI GetUIType() { return eSubUI.SU_POPUP_CARGO_MODE; }
		public override bool IsHideParentUI() { return true; }

		private void OnDestroy()
		{
			// The manager's friend-race callbacks point at this popup's methods, so they are
			// cleared here and the manager stops calling into a destroyed object.
			Instance = null;

			if(Revolt3.Mode.MultiMgr.Instance != null)
			{
				Revolt3.Mode.MultiMgr.Instance.CallBackStartFriendRace = null;
				Revolt3.Mode.MultiMgr.Instance.CallBackStartFriendRaceBtn = null;
				Revolt3.Mode.MultiMgr.Instance.CallBackStartFriendRaceBtnText = null;
			}
		}

        public override void OnBtnClose()
        {
            // Only ranked races and non-multiplay modes close at once. Friend hosts and invited
            // guests get a yes/no box with their own text and the CloseMulti close type instead,
            // and this popup stays open.
            if(myValue_.gameMode_ == eGameMode.MULTIPLAY)
			{
                if(Revolt3.Mode.MultiMgr.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.RankRace)
                {
                    base.OnBtnClose();
                }
                else if(Revolt3.Mode.MultiMgr.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.FriendHost)
                {
                    uMsgBox_YesNo.Value mulRaceMsgBoxValueTwo = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.Msg_MultiFriendRaceCancel_Title, Revolt3.Constants.STR.Msg_LeaveMultiFriendRace_Desc, eCautionButtonType.CONFIRM_CANCLE, uMsgBox_YesNo.eCloseType.CloseMulti);
            
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, mulRaceMsgBoxValueTwo);
                }
                else
                {
                    uMsgBox_YesNo.Value mulRaceMsgBoxValueTwo = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.Msg_LeaveMultiInvitedFriendRace_Title, Revolt3.Constants.STR.Msg_LeaveMultiInvitedFriendRace_Desc, eCautionButtonType.CONFIRM_CANCLE, uMsgBox_YesNo.eCloseType.CloseMulti);
            
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, mulRaceMsgBoxValueTwo);
                }
			}
            else
            {
                base.OnBtnClose();
            }
        }
    
        public override void OnBtnCloseAll()
        {
            // Same branching as OnBtnClose, but the message box gets the AllCloseMulti close type.
            if (myValue_.gameMode_ == eGameMode.MULTIPLAY)
			{
                if(Revolt3.Mode.MultiMgr.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.RankRace)
                {
                    base.OnBtnCloseAll();
                }
                else if(Revolt3.Mode.MultiMgr.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.FriendHost)
                {
                    uMsgBox_YesNo.Value mulRaceMsgBoxValueTwo = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.Msg_MultiFriendRaceCancel_Title, Revolt3.Constants.STR.Msg_LeaveMultiFriendRace_Desc, eCautionButtonType.CONFIRM_CANCLE, uMsgBox_YesNo.eCloseType.AllCloseMulti);
            
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, mulRaceMsgBoxValueTwo);
                }
                else
                {
                    uMsgBox_YesNo.Value mulRaceMsgBoxValueTwo = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.Msg_LeaveMultiInvitedFriendRace_Title, Revolt3.Constants.STR.Msg_LeaveMultiInvitedFriendRace_Desc, eCautionButtonType.CONFIRM_CANCLE, uMsgBox_YesNo.eCloseType.AllCloseMulti);
            
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, mulRaceMsgBoxValueTwo);
                }
			}
            else
            {
                base.OnBtnCloseAll();
            }
        }

		public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
		{
			// A null _value keeps the Value from the previous open.
			if (_value != null)
				myValue_ = (Value)_value;

			LimitSelect_ = false;
            IsBtnLock_ = false;
                
			cargo_.InitPanel();

			// Recorded so that OnReopen can tell whether the selection changed while another UI
			// was on top.
			selectedCarJointID_ = Revolt3.GameManager.Instance.UserData.SelectedCarTableData.CarJointID;

			// A mode outside these four leaves the sort selector alone and changeCallback_ as it
			// was.
			if (myValue_.gameMode_ == eGameMode.CAMPAIGN)
				SetCampaignMode();
			else if (myValue_.gameMode_ == eGameMode.LIMIT)
                SetLimitMode();
            else if (myValue_.gameMode_ == eGameMode.WGP)
                SetWGPMode();
			else if(myValue_.gameMode_ == eGameMode.MULTIPLAY)
				SetMultiplayMode();

			bottomMenu_.SetMode(myValue_.gameMode_);

			// This has to come after the mode setup, because the setup is what assigns
			// changeCallback_.
			if (changeCallback_ != null)
				Revolt3.GameManager.Instance.UserData.onChangeSelectedMyCar += changeCallback_;

			// During any of the three race-start tutorial steps, the tutorial guide points at the
			// start button.
			if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.START_RACE ||
				Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.START_RACE2nd ||
				Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.START_RACE3rd)
				Revolt3.Library.Singleton<uTutorialMgr>.Instance.SetGuide(bottomMenu_.btnStartRace, uTutorialBlockTouch.eAnchor.RIGHT);

			return base.OnOpen(_value);
		}

		public override System.Collections.IEnumerator OnReopen()
		{
			// If the selection changed, only the stored ID is updated. Otherwise the list items
			// are reset.
			if (selectedCarJointID_ != Revolt3.GameManager.Instance.UserData.SelectedCarTableData.CarJointID)
				selectedCarJointID_ = Revolt3.GameManager.Instance.UserData.SelectedCarTableData.CarJointID;
			else
				cargo_.ItemReset();

			return base.OnReopen();
		}

		public override System.Collections.IEnumerator OnClose()
		{
			// Clears the NewCar_ mark on every newly bought car and empties the list, so the marks
			// last only until this popup closes.
			if(Revolt3.GameManager.Instance.UserData.buyNewCarTableData.Count > 0)
			{
				for(int i = 0; i < Revolt3.GameManager.Instance.UserData.buyNewCarTableData.Count; ++i)
					Revolt3.GameManager.Instance.UserData.buyNewCarTableData[i].NewCar_ = false;
				Revolt3.GameManager.Instance.UserData.buyNewCarTableData.Clear();
			}

			if (changeCallback_ != null && Revolt3.GameManager.Instance.UserData.onChangeSelectedMyCar != null)
				Revolt3.GameManager.Instance.UserData.onChangeSelectedMyCar -= changeCallback_;
			return base.OnClose();
		}

		private void SetCampaignMode()
		{
			// In campaign mode, both a sort change and a selected-car change rebuild the list
			// through ChangeCallback_Campaign.
			carSortType_.gameObject.SetActive(true);
			uPopupMode_Campaign.CampaignModeValue value = (uPopupMode_Campaign.CampaignModeValue)myValue_.modeValue_;

			bottomMenu_.campaignMenu_.Set(value.modeTable_, value.IsTutorial_);
			// The start button costs the table's EnterBattery amount of battery.
			bottomMenu_.SetStartButton(MyData.Data.eTicketType.Battery, value.modeTable_.EnterBattery);

			changeCallback_ = ChangeCallback_Campaign;

			carSortType_.CarSort_ = ChangeCallback_Campaign;
			carSortType_.InitPopupList();
		}

		private void ChangeCallback_Campaign()
		{
			uPopupMode_Campaign.CampaignModeValue value = (uPopupMode_Campaign.CampaignModeValue)myValue_.modeValue_;
			// Re-sorts by the shared static sort type, limited by the campaign table's EnterRC.
			cargo_.SetSort(Cargo.uSelectSortType.selectType_, false, value.modeTable_.EnterRC);
		}

		private void SetLimitMode()
		{
			carSortType_.gameObject.SetActive(false);
			// Invoke finds the method by name after 0.5 s, so renaming OpenLimitTip would stop the
			// tip from opening without any compile error.
			Invoke("OpenLimitTip", 0.5f);

			uLimit_Main.LimitValue value = (uLimit_Main.LimitValue)myValue_.modeValue_;
			
			bottomMenu_.campaignMenu_.Set(value.Table_);
			bottomMenu_.SetStartButton(MyData.Data.eTicketType.Battery, value.Table_.EnterBattery);

			changeCallback_ = ChangeCallback_Limit;
			// Called once right away so that the list is filled on open, because limit mode has no
			// sort selector to trigger it.
			ChangeCallback_Limit();
		}

		private void OpenLimitTip()
		{
			objLimitTip_.SetActive(true);
		}

		public void CloseLimitTip()
		{
			objLimitTip_.SetActive(false);
		}

		private void ChangeCallback_Limit()
		{
			uLimit_Main.LimitValue value = (uLimit_Main.LimitValue)myValue_.modeValue_;
			// The allowed cars come from the limit group named by the table's GroupNum.
			MyData.Data.RV3_LimitGroupTable group = MyData.Data.DataManager.GetRV3_LimitGroupTable(value.Table_.GroupNum);
			
			cargo_.SetLimitList(group, false, value.Table_.EnterRC);
			SetStartRactBtn(LimitSelect_);
		}

        private void SetWGPMode()
        {
            bottomMenu_.gpMenu_.Set();

            // WGP charges a ticket and passes no amount. It reuses the limit tip object below.
            bottomMenu_.SetStartButton(MyData.Data.eTicketType.Ticket);

            Invoke("OpenLimitTip", 0.5f);

            changeCallback_ = ChangeCallback_WGP;

            carSortType_.CarSort_ = ChangeCallback_WGP;
            carSortType_.InitPopupList();
        }
        
        private void ChangeCallback_WGP()
        {
            // Builds the list for the GP's current car rank, sorted by the shared sort type.
            cargo_.SetGPXCarList(Revolt3.Mode.GPMgr.Instance.curGpxCarRank, Cargo.uSelectSortType.selectType_);
			SetStartRactBtn(LimitSelect_);
        }

		private void SetMultiplayMode()
		{
			// The UnityEngine.Object bool check skips this when the field is unassigned or
			// destroyed.
			if (goMultiRaking)
				goMultiRaking.SetActive(true);

			carSortType_.gameObject.SetActive(true);

			// Ranked races pass no amount, while friend races pass an amount of 0 tokens.
			if(Revolt3.Mode.MultiMgr.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.RankRace)
				bottomMenu_.SetStartButton(MyData.Data.eTicketType.Token);
			else
				bottomMenu_.SetStartButton(MyData.Data.eTicketType.Token, 0);

			changeCallback_ = ChangeCallback_Multi;

			carSortType_.CarSort_ = ChangeCallback_Multi;
			carSortType_.InitPopupList();

			// The button callback is set for every multiplay type. The host also gets the
			// countdown and applies IsStartFriendRace at once. The guest gets the countdown and
			// the button-text callback. A ranked race gets neither.
			Revolt3.Mode.MultiMgr.Instance.CallBackStartFriendRaceBtn = SetStartRactBtn;

			if(Revolt3.Mode.MultiMgr.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.FriendHost)
			{
				Revolt3.Mode.MultiMgr.Instance.CallBackStartFriendRace = SetMultiCountDown;
				SetStartRactBtn(Revolt3.Mode.MultiMgr.Instance.IsStartFriendRace);
			}
			else if(Revolt3.Mode.MultiMgr.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.FriendUser)
			{
				Revolt3.Mode.MultiMgr.Instance.CallBackStartFriendRace = SetMultiCountDown;
				Revolt3.Mode.MultiMgr.Instance.CallBackStartFriendRaceBtnText = SetStartRactBtnText;
			}
		}

		private void SetStartRactBtnText(bool _IsEnable)
		{
			// When _IsEnable is true, the popup also locks: the sort list is disabled and
			// OnClick_OpenMultiRakingPage returns early.
			bottomMenu_.SetStartBtnMulti(_IsEnable);

			IsBtnLock_		= _IsEnable;
			carSortType_.SetEnableList(!IsBtnLock_);
		}

		private void SetStartRactBtn(bool _IsEnable)
		{
			bottomMenu_.SetBtnEnable(_IsEnable);
		}

		private void SetMultiCountDown(bool _IsEnable)
		{
			// Runs a 10 s countdown that calls the manager's FinishStartLoadingCoundDown at the
			// end, or hides the countdown when the race start is off.
			if(_IsEnable)
				MultiCounDownAni.Set(10f, Revolt3.Mode.MultiMgr.Instance.FinishStartLoadingCoundDown);
			else
				MultiCounDownAni.Hide();
		}

		private void ChangeCallback_Multi()
		{
			cargo_.SetSort(Cargo.uSelectSortType.selectType_);
		}

		public void OnClick_OpenMultiRakingPage()
		{
			if(IsBtnLock_) return;

			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_RANKING_MULTI, null);
		}

		#endregion Member Function

		#region Event Function

		public void OnClick_RaceStart()
		{
			// In WGP, a car of the wrong grade shows an OK box and the race does not start.
			if (myValue_.gameMode_ == eGameMode.WGP && !IsValidCarToWGP())
			{
				string title = Revolt3.GameManager.GetString(11326);
				string txt = Revolt3.GameManager.GetString(11327);

				uMsgBox_Ok.Value selectItem = new uMsgBox_Ok.Value(title, txt, null);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, selectItem);

				return;
			}
			// Every other case invokes the delegate directly.
			myValue_.raceStart_();
		}


        /// <summary>
        /// Maps GP rank D to grade 1, C to 2 and B to 3. For example, rank C with BodyStartGrade 2
        /// passes, and with 3 it fails. Any other rank always passes.
        /// </summary>
        private bool IsValidCarToWGP()
        {
            if (Revolt3.Mode.GPMgr.Instance.curGpxCarRank == MyData.Data.eCarRankType.D)
            {
                return (1 == Revolt3.GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyStartGrade);
            }
            else if (Revolt3.Mode.GPMgr.Instance.curGpxCarRank == MyData.Data.eCarRankType.C)
            {
                return (2 == Revolt3.GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyStartGrade);
            }
            else if (Revolt3.Mode.GPMgr.Instance.curGpxCarRank == MyData.Data.eCarRankType.B)
            {
                return (3 == Revolt3.GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyStartGrade);
            }

            return true;
        }
		#endregion Event Function

	}
}
