/*
 * Runs the multiplayer lobby popup in one of three layouts chosen by MultiMgr.ModeType: rank race,
 * friend host, or any other mode treated as an invited guest. OnOpen calls Reset, which sets the
 * buttons and panels for the mode. Reset also sets MultiMgr state and hands MultiMgr callbacks for
 * button enabling, the start countdown and map changes. OnDestroy clears those callbacks again.
 * Close buttons leave rank race at once, but in friend modes they open a yes/no box that carries
 * the close type to act on.
 */
using MyData.Data;
using UISystem.Mode;
using UISystem.Mode.Campaign;
using Multi;
using Revolt3.Library;
using Revolt3;
using Revolt3.Mode;
using UnityEngine;
using System.Collections;
using static Revolt3.Constants;
namespace UISystem {
	public class uPopupMulti_MainInfo : SubUIBase {
		[SerializeField] private uTrackInfo trackInfo;
		[SerializeField] private uRaceType raceType;
		[SerializeField] private UILabel TitleMsg;

		[SerializeField] private GameObject goLeaderBtn;
		[SerializeField] private uToggleBtn FriendUserBtn;
		[SerializeField] private GameObject goFriendHostBtn;

		[SerializeField] public uChatFriendRoom chatFriendRoom;

		[SerializeField] private uMatchingMain Matchingmain;
		[SerializeField] private uFriendHost FriendHost;
		[SerializeField] private MyUIButton btn_CarSelect;
		[SerializeField] private GameObject BtnEffect;

		[SerializeField] private uTimerAni MultiCounDownAni;

		/// <summary>
		/// Clears the callbacks Reset handed to MultiMgr so it cannot reach a destroyed popup, then
		/// returns the ticket display to the small type that Reset replaced with the big one.
		/// </summary>
		private void OnDestroy() {
			if (MultiMgr.Instance != null) {
				MultiMgr.Instance.onChangeMapInFriendRace = null;
				MultiMgr.Instance.CallBackBtn = null;
				MultiMgr.Instance.CallBackStartFriendRace = null;
			}

			LobbyManager.Instance.SetTicket_SmallType();
		}

		public override bool IsHideParentUI() {
			return true;
		}

		/// <summary>
		/// Rank race goes straight back to the multiplayer mode UI. Host and guest must confirm,
		/// each with its own message, and the box carries CloseMulti.
		/// </summary>
		public override void OnBtnClose() {
			if (MultiMgr.Instance.ModeType == MultiMgr.eMODETYPE.RankRace) {
				MultiMgr.Instance.MoveModeMultiUI();
			}
			else if (MultiMgr.Instance.ModeType == MultiMgr.eMODETYPE.FriendHost) {
				uMsgBox_YesNo.Value yesno = new uMsgBox_YesNo.Value(STR.Msg_MultiFriendRaceCancel_Title, STR.Msg_LeaveMultiFriendRace_Desc, eCautionButtonType.CONFIRM_CANCLE, uMsgBox_YesNo.eCloseType.CloseMulti);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, yesno);
			}
			else {
				uMsgBox_YesNo.Value yesno = new uMsgBox_YesNo.Value(STR.Msg_LeaveMultiInvitedFriendRace_Title, STR.Msg_LeaveMultiInvitedFriendRace_Desc, eCautionButtonType.CONFIRM_CANCLE, uMsgBox_YesNo.eCloseType.CloseMulti);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, yesno);
			}
		}

		/// <summary>
		/// Same three-way split as OnBtnClose, but rank race returns to the lobby and the
		/// confirmation carries AllCloseMulti.
		/// </summary>
		public override void OnBtnCloseAll() {
			if (MultiMgr.Instance.ModeType == MultiMgr.eMODETYPE.RankRace) {
				MultiMgr.Instance.MoveLobbyUI();
			}
			else if (MultiMgr.Instance.ModeType == MultiMgr.eMODETYPE.FriendHost) {
				uMsgBox_YesNo.Value yesno = new uMsgBox_YesNo.Value(STR.Msg_MultiFriendRaceCancel_Title, STR.Msg_LeaveMultiFriendRace_Desc, eCautionButtonType.CONFIRM_CANCLE, uMsgBox_YesNo.eCloseType.AllCloseMulti);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, yesno);
			}
			else {
				uMsgBox_YesNo.Value yesno = new uMsgBox_YesNo.Value(STR.Msg_LeaveMultiInvitedFriendRace_Title, STR.Msg_LeaveMultiInvitedFriendRace_Desc, eCautionButtonType.CONFIRM_CANCLE, uMsgBox_YesNo.eCloseType.AllCloseMulti);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, yesno);
			}
		}

		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_MULTI_MAININFO;
		}

		/// <summary>
		/// Reset runs before the base OnOpen so layout and callbacks are ready. The chat room panel
		/// is set one depth above the current sub-UI panel so it draws on top of it.
		/// </summary>
		public override IEnumerator OnOpen(UIValueBase _value) {
			Reset();

			ChattingMgr.Instance.multiUI_ = this;

			if (chatFriendRoom != null) {
				chatFriendRoom.SetPanelDepth(UIManager.Instance.GetCurSubUIPanelDepth + 1);
			}

			return base.OnOpen(_value);
		}

		/// <summary>
		/// Every branch hides the countdown. The host starts with car select disabled until
		/// MultiMgr calls CallBackBtn. The guest gets a play/watch toggle reflecting IsMyObserver
		/// (1 = watch, 0 = play) and no leaderboard button.
		/// </summary>
		public void Reset() {
			if (MultiMgr.Instance.ModeType == MultiMgr.eMODETYPE.RankRace) {
				MultiMgr.Instance.State = MultiMgr.eSTATE.MainLobby;
				goLeaderBtn.SetActive(true);
				FriendUserBtn.Hide();
				goFriendHostBtn.SetActive(false);

				Matchingmain.Set();
				FriendHost.Hide();
				SetMultiCountDown(false);
			}
			else if (MultiMgr.Instance.ModeType == MultiMgr.eMODETYPE.FriendHost) {
				MultiMgr.Instance.State = MultiMgr.eSTATE.FriendMainLoby;
				goLeaderBtn.SetActive(true);
				FriendUserBtn.Hide();
				goFriendHostBtn.SetActive(true);

				Matchingmain.Hide();
				FriendHost.Set();

				MultiMgr.Instance.CallBackBtn = ChangeBtnCarSelect;
				ChangeBtnCarSelect(false);
				SetMultiCountDown(false);
			}
			else {
				MultiMgr.Instance.State = MultiMgr.eSTATE.FriendMainLoby;
				goLeaderBtn.SetActive(false);
				FriendUserBtn.Set(MultiMgr.Instance.IsMyObserver ? 1 : 0);
				goFriendHostBtn.SetActive(false);

				Matchingmain.Hide();
				FriendHost.Set();
				// Guests get their own button callback plus the countdown switch, so MultiMgr can
				// show the play/watch toggle and start or hide the countdown.
				MultiMgr.Instance.CallBackBtn = ChangeGuestBtn;
				MultiMgr.Instance.CallBackStartFriendRace = SetMultiCountDown;
				SetMultiCountDown(false);
			}
			TitleMsg.text = MultiMgr.Instance.ModeType == MultiMgr.eMODETYPE.RankRace ? STR.Multi_Title_RankRace : STR.Multi_Title_Friendly;
			// Registered so MultiMgr can redraw the track info when the map changes; called once
			// now to show the current map.
			MultiMgr.Instance.onChangeMapInFriendRace = ChangeMap;
			ChangeMap();

			// The ticket display switches to the big type using the ERType of the multiplayer mode
			// row.
			RV3_ModeTable ModeData = DataManager.GetRV3_ModeTable((int)eGameMode.MULTIPLAY);
			LobbyManager.Instance.SetTicket_BigType(ModeData.ERType);
		}

		private void ChangeBtnCarSelect(bool _IsEnable) {
			btn_CarSelect.isEnabled = _IsEnable;
			BtnEffect.SetActive(_IsEnable);
		}

		/// <summary>
		/// True shows the toggle in watch state (1) for an observer or play state (0) otherwise;
		/// false hides it entirely.
		/// </summary>
		private void ChangeGuestBtn(bool _IsEnable) {
			if (_IsEnable) {
				if (MultiMgr.Instance.IsMyObserver == false) {
					FriendUserBtn.Set(0);
				}
				else {
					FriendUserBtn.Set(1);
				}
			}
			else {
				FriendUserBtn.Hide();
			}
		}
		/// <summary>
		/// True starts a 10-second countdown that calls MultiMgr.FinishStartLoadingCoundDown when
		/// it ends; false hides the countdown.
		/// </summary>
		private void SetMultiCountDown(bool _IsEnable) {
			if (_IsEnable) {
				MultiCounDownAni.Set(10f, MultiMgr.Instance.FinishStartLoadingCoundDown);
			}
			else {
				MultiCounDownAni.Hide();
			}
		}

		/// <summary>
		/// Reads the track row for MultiMgr.TrackId and shows it with the current lap count and
		/// without the length. PlayType is static, so a None value is turned into Speed once and
		/// kept for later opens.
		/// </summary>
		private void ChangeMap() {
			RV3_TrackTable TrackData = DataManager.GetRV3_TrackTable((int)MultiMgr.Instance.TrackId);

			trackInfo.Set(TrackData, (int)MultiMgr.Instance.Lap, isViewLength:false);

			if (raceType != null) {
				if (uRaceType.PlayType == ePlayType.None)
					uRaceType.PlayType = ePlayType.Speed;

				raceType.SetType(uRaceType.PlayType);
			}			
		}

		public void OnClick_OpenRankingPage() {
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_RANKING_MULTI);
		}

		/// <summary>
		/// Rank race opens car selection for multiplay with MultiMgr.MatchStart as the follow-up.
		/// The host sends its car selection instead. Guests get no action here.
		/// </summary>
		public void OnClick_OpenCarSelect() {
			if (MultiMgr.Instance.ModeType == MultiMgr.eMODETYPE.RankRace) {
				uPopupCargo_Mode.Value val = new uPopupCargo_Mode.Value(eGameMode.MULTIPLAY, null, MultiMgr.Instance.MatchStart);
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_MODE, val);
			}
			else if (MultiMgr.Instance.ModeType == MultiMgr.eMODETYPE.FriendHost) {
				MultiMgr.Instance.SendSelectCarFriendRace();
			}
		}

		public void OnClick_InviteFriend() {
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_FRIEND_RACE_HOST_INVITE);
		}

		public void OnClick_MapSelect() {
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_MAP_SELECT);
		}

		/// <summary>
		/// Going back to playing is allowed only for an observer and only while CheckPlayMode is
		/// true. The toggle is switched locally before the request is sent.
		/// </summary>
		public void OnClick_SelectedPlay() {
			if (MultiMgr.Instance.IsMyObserver == true) {
				if (MultiMgr.Instance.CheckPlayMode == false)
					return;

				FriendUserBtn.SetType(0);
				MultiMgr.Instance.SendChangePlayMode(false);
			}
		}

		/// <summary>
		/// Switching to watching needs no extra check beyond not already being an observer.
		/// </summary>
		public void OnClick_SelectedWatch() {
			if (MultiMgr.Instance.IsMyObserver == false) {
				FriendUserBtn.SetType(1);
				MultiMgr.Instance.SendChangePlayMode(true);
			}
		}

		public void OnClick_PopupChat() {
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHATTING);
		}

		public void AddChat(ChatInfo chatInfo) {
			if (chatFriendRoom != null) {
				chatFriendRoom.AddChat(chatInfo);
			}
		}
	}
}
