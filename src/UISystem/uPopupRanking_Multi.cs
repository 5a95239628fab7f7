/*
 * Shows multiplayer rankings one page at a time. Two indices choose the rank type: topMenuIndex_
 * from the top tabs (0 is today, any other value is season) and menuIndex_ from the dropdown (0 is
 * total, 1 is country, anything else is friend). Changing either one resets to page 1, shows the
 * loading view and calls RequestRanking on MultiMgr. The reply arrives through
 * onChangeRankingRankInfo, which is set to ReceiveRank in Awake and cleared in OnClose.
 * ReceiveRank takes the page numbers from the reply and fills the rows. While loading is shown,
 * tab and dropdown changes are refused.
 */
namespace UISystem
{
	public class uPopupRanking_Multi : SubUIBase
	{
		private int pageSize_
		{
			get
			{
				return 20;
			}
		}
		[UnityEngine.SerializeField]	private uTopMenuBase[] topMenu_;
		[UnityEngine.SerializeField]	private Revolt3.UI.RaceResult.uRankPlayer[] rankItem_;
		[UnityEngine.SerializeField]	private UILabel labTitle_;
		[UnityEngine.SerializeField]	private MyUIPopupList popupList_;
		[UnityEngine.SerializeField]	private UnityEngine.GameObject objBtnNextPage_;
		[UnityEngine.SerializeField]	private UnityEngine.GameObject objBtnPrevPage_;
		[UnityEngine.SerializeField]	private UILabel labPage_;
		[UnityEngine.SerializeField]	private UnityEngine.GameObject objLoading_;
		[UnityEngine.SerializeField]	private UnityEngine.GameObject objRankingPage_;
		private UnityEngine.Vector3 resetPanelPos_;
		
		private UnityEngine.Vector3 resetPanelOffset_;
		
		private int nowPage_;
		
		private int totalPage_;
		
		private int menuIndex_;
		
		/// <summary>
		/// Starts at -1 so the first SetTapMenu(0) from OnOpen counts as a change and sends a
		/// request.
		/// </summary>
		private int topMenuIndex_ = -1;
		
		private void Awake()
		{
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.onChangeRankingRankInfo = ReceiveRank;
			popupList_.AddItem(Revolt3.Constants.STR.Ranking_Total);
			popupList_.AddItem(Revolt3.Constants.STR.Ranking_Country);
			popupList_.AddItem(Revolt3.Constants.STR.Ranking_Friend);
		}
		
		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_RANKING_MULTI;
		}
		
		public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
		{
			int depth = base.GetComponentInParent<UIPanel>().depth;
			for(int i=0; i<topMenu_.Length; ++i)
			{
				topMenu_[i].Set(i, SetTapMenu);
			}
			popupList_.SelectedItemIndex = 0;
			SetTapMenu(0);
			return base.OnOpen(_value);
		}
		
		public override System.Collections.IEnumerator OnClose()
		{
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.onChangeRankingRankInfo = null;
			return base.OnClose();
		}
		
		public override void OnBtnCloseAll()
		{
			if(Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.RankRace)
			{
				Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.MoveLobbyUI();
			}
			else if(Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ModeType == Revolt3.Mode.MultiMgr.eMODETYPE.FriendHost)
			{
				uMsgBox_YesNo.Value value = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.Msg_MultiFriendRaceCancel_Title,Revolt3.Constants.STR.Msg_LeaveMultiFriendRace_Desc,eCautionButtonType.CONFIRM_CANCLE,uMsgBox_YesNo.eCloseType.AllCloseMulti);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO,value);
			}
			else
			{
				uMsgBox_YesNo.Value value2 = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.Msg_LeaveMultiInvitedFriendRace_Title,Revolt3.Constants.STR.Msg_LeaveMultiInvitedFriendRace_Desc,eCautionButtonType.CONFIRM_CANCLE,uMsgBox_YesNo.eCloseType.AllCloseMulti);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO,value2);
			}
		}
		
		public void SetTapMenu(int _index)
		{
			// Returns before the highlight changes, so during loading the previous tab stays lit.
			if(objLoading_.activeSelf)
			{
				return;
			}
			for(int i=0; i<topMenu_.Length; ++i)
			{
				topMenu_[i].SetActive(_index == i);
			}
			// Choosing the current tab again only refreshes the highlight and sends no request.
			if(topMenuIndex_ == _index)
			{
				return;
			}
			topMenuIndex_ = _index;
			nowPage_ = 1;
			labTitle_.text = ((_index == 0) ? Revolt3.Constants.STR.TODAY_RANKING : Revolt3.Constants.STR.SEASON_RANKING);
			CoroutineMgr.StopCoroutine(GetUIType());
			RequestRank();
		}
		
		public void SetButton()
		{
			int selectedIndex = popupList_.SelectedItemIndex;
			if(objLoading_.activeSelf)
			{
				// During loading the dropdown is put back to the last accepted selection.
				popupList_.SelectedItemIndex = menuIndex_;
				return;
			}
			if(menuIndex_ == selectedIndex)
			{
				return;
			}
			menuIndex_ = selectedIndex;
			nowPage_ = 1;
			RequestRank();
		}
		
		private void ReceiveRank()
		{
			UnityEngine.Debug.Log("PopupRanking Receive");
			// The page numbers come from the reply, so the displayed page follows what MultiMgr
			// received.
			nowPage_ = Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.RankingRankInfo.page;
			totalPage_ = Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.RankingRankInfo.totalPage;
			PageReset();
			SetActive_Loading(false);
		}
		
		private void RequestRank()
		{
			SetActive_Loading(true);
			CoroutineMgr.StopCoroutine(GetUIType());
			Multi.RankType rankType;
			// For example, topMenuIndex_ 1 with menuIndex_ 2 falls to the last else and picks
			// SeasonRank_Friend.
			if(topMenuIndex_ == 0)
			{
				if(menuIndex_ == 0)
				{
					rankType = Multi.RankType.TodayRank_Global;
				}
				else if(menuIndex_ == 1)
				{
					rankType = Multi.RankType.TodayRank_Country;
				}
				else
				{
					rankType = Multi.RankType.TodayRank_Friend;
				}
			}
			else if(menuIndex_ == 0)
			{
				rankType = Multi.RankType.SeasonRank_Global;
			}
			else if(menuIndex_ == 1)
			{
				rankType = Multi.RankType.SeasonRank_Country;
			}
			else
			{
				rankType = Multi.RankType.SeasonRank_Friend;
			}
			UnityEngine.Debug.Log("RequestRank : " + rankType);
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.RequestRanking(rankType, nowPage_);
		}
		
		private void PageReset()
		{
			// For example, page 3 of 10 shows "3 / 10".
			labPage_.text = string.Format("{0} / {1}", nowPage_, totalPage_);
			for(int i=0; i<rankItem_.Length; ++i)
			{
				// Rows beyond the received list are hidden; with 7 entries and 20 rows, rows 7 to
				// 19 are hidden.
				if(i < Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.RankingRankInfo.rankList.Count)
				{
					Multi.RankDesc rankDesc = Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.RankingRankInfo.rankList[i];
					rankItem_[i].Set(i, (ulong)rankDesc.uuid, rankDesc.ranking, rankDesc.profileUrl, rankDesc.contry, rankDesc.nickName, rankDesc.carName, rankDesc.point);
				}
				else
				{
					rankItem_[i].Hide();
				}
			}
		}
		
		private void SetActive_Loading(bool _IsLoading)
		{
			objLoading_.SetActive(_IsLoading);
			objRankingPage_.SetActive(!_IsLoading);
			// The dropdown is disabled while loading and enabled again when the reply is shown.
			popupList_.enabled = (!_IsLoading);
		}
	}
}
