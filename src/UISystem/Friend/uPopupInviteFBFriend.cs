/*
 * Lets the player pick Facebook friends to invite, up to MaxCount at a time. SetList fills a pool
 * of uInviteItem rows from the user's invite list, filtered by a nickname search, and clones the
 * first two rows to grow the pool. Rows reach the open popup through the static Ins to ask
 * CheckCount and report SetAddCount. OnClick_Invite sends the invitation, and both the invite
 * reply and the friend-list reply end in Callback_InviteFBFriendList, which rebuilds the list.
 * Scrolling near the bottom asks for more friends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem.Friend
{
	/// <summary>
	/// 친구초대하기
	/// 초대할 페이스북 친구 설정
	/// </summary>
	public class uPopupInviteFBFriend : SubUIBase
	{
		// All Check Box
		[SerializeField]
		private GameObject			goAllCheck;

		// 친구 검색
		[SerializeField]
		private UIInput				SearchFriend;
		
		[SerializeField]
		private UIScrollView		ScrollView;
		
		[SerializeField]
		private Transform			Trans_Parent;
		
		[SerializeField]
		private UIPanel				Panel_ScrollView;
		
		[SerializeField]
		private UIPanel				Panel_ArrowBar;

		[SerializeField]
		private List<uInviteItem>	list = new List<uInviteItem>();

		[SerializeField]
		private UILabel				Label_Count;


		// 스트링 치환을 위한 것.
		private	int					MaxCount = 50;
		private	int					CurCount = 0;

		/// <summary>
		/// Real-time moment before which ChangeScroll ignores further requests.
		/// </summary>
		private	float				clickTime = 0.0f;

		// 마지막 스크롤 개수(아이템을 다시 셋팅하기 위해서...)
		private	int					OldScrollMaxCount = 0;

		/// <summary>
		/// Set in Awake and cleared in OnDestroy so rows can reach the open popup.
		/// </summary>
		public static	uPopupInviteFBFriend	Ins;

		void	OnDestroy()
		{
			Ins	= null;
		}

		void	Awake()
		{
			Ins	= this;
		}

		public override eSubUI	GetUIType()
		{
			return eSubUI.SU_POPUP_INVITE_FB_FRIEND;
		}

		public override IEnumerator	OnOpen(UIValueBase _value)
		{
			// Stack the scroll and arrow panels just above the host panel so they draw over it.
			int	depth = GetComponentInParent<UIPanel>().depth;
			Panel_ScrollView.depth	= depth+1;
			Panel_ArrowBar.depth	= depth+2;
			goAllCheck.SetActive(false);

			// 기본적 리스트 셋팅.
			SetList();

			CurCount	= 0;
			Label_Count.text	= STR.Select_All + string.Format(STR.FormatCount, CurCount, MaxCount);

			return base.OnOpen(_value);
		}

		/// <summary>
		/// All Check Box OnClick
		/// </summary>
		public void	OnClick_AllCheck()
		{
			int			i, j;

			// 이미 체크되있으면 체크 해제
			if (goAllCheck.activeInHierarchy == true)
			{
				goAllCheck.SetActive(false);
				for (i=0,j=list.Count; i<j; ++i)
				{
					list[i].AllCheck(false);
				}

				CurCount = 0;
				Label_Count.text	= STR.Select_All + string.Format(STR.FormatCount, CurCount, MaxCount);
			}
			// 아니면 체크
			else
			{
				goAllCheck.SetActive(true);
				
				// BackFront가 Toggle으로 되어 있어서... 이렇게 셋팅 때림.
				j = list.Count;
				CurCount	= 0;
				for (i=0; i<MaxCount; ++i)
				{
					if (i<j && list[i].IsActive() == true)
					{
						list[i].AllCheck(true);
						++CurCount;
					}
				}
				// Rows from index CurCount onward are set unchecked, covering the rows past the
				// cap.
				for (i=CurCount; i<j; ++i)
				{
					list[i].AllCheck(false);
				}

				Label_Count.text	= STR.Select_All + string.Format(STR.FormatCount, CurCount, MaxCount);
			}
		}

		public	void	NoneAllCheck()
		{
			goAllCheck.SetActive(false);
		}

		/// <summary>
		/// 검색 버튼 OnClick
		/// </summary>
		public void	OnClick_Search()
		{
			SetList(SearchFriend.value);
		}

		/// <summary>
		/// 현재 체크가능한지?
		/// </summary>
		public bool	CheckCount()
		{
			if (CurCount >= MaxCount)
				return false;
			return true;
		}
		
		/// <summary>
		/// Count 갱신 함수
		/// </summary>
		/// <param name="_count"></param>
		public void	SetAddCount(int _count)
		{
			// The value is added as given, so a negative count lowers CurCount.
			CurCount	+= _count;
			Label_Count.text	= STR.Select_All + string.Format(STR.FormatCount, CurCount, MaxCount);
		}
		
		/// <summary>
		/// 선택한 친구들 초대하기 OnClick
		/// </summary>
		public	void	OnClick_Invite()
		{
			FaceBookMgr.Ins.SendInvitingFriends(goAllCheck.activeInHierarchy, Callback_Invite);
		}
		
		/// <summary>
		/// List 갱신
		/// </summary>
		void	SetList(string _Contains = "")
		{
			int		i, j, Max = 0;

			Max	= GameManager.Instance.UserData.InviteFBFriendList.Count;
			j	= 0;
			for (i=0; i<Max; ++i)
			{
				// An empty search keeps every entry; otherwise entries whose nickname lacks the
				// text are skipped, and j counts only the kept rows.
				if (_Contains.Length > 0)
				{
					if (GameManager.Instance.UserData.InviteFBFriendList[i].ContainsNickname(_Contains) == false)
					{
						continue;
					}
				}

				// Pooled rows are reused first; each row gets i, its index in the full invite
				// list, not its display slot.
				if (j < list.Count)
				{
					list[j].Set(i);
				}
				else
				{
					Transform	trans	= null;

					// Even i clones list[0] and takes its x, odd i clones list[1]; rows sit 60
					// units apart, so i=5 lands at list[1]'s x and y=-120.
					if (i % 2 == 0)
					{
						trans			= (GameObject.Instantiate(list[0]) as uInviteItem).transform;
						trans.parent	= Trans_Parent;
						trans.localPosition	= new Vector3(list[0].transform.localPosition.x, -60*(i/2), 0.0f);
					}
					else
					{
						trans			= (GameObject.Instantiate(list[1]) as uInviteItem).transform;
						trans.parent	= Trans_Parent;
						trans.localPosition	= new Vector3(list[1].transform.localPosition.x, -60*(i/2), 0.0f);
					}
					// Reset the scale after reparenting so the clone matches its template's size.
					trans.localScale = Values.vector3One_;

					uInviteItem		com	= trans.GetComponent<uInviteItem>();
					com.Set(i);

					list.Add(com);
				}

				++j;
			}

			// 나머지 값들 초기화.
			for (i=j; i<list.Count; ++i)
			{
				list[i].Hide();
			}

			// 스크롤 제한
			if (j < 10)
			{
				ScrollView.verticalScrollBar.value = 0.0f;
				ScrollView.enabled = false;
			}
			else
			{
				ScrollView.enabled	= true;

				// 기존의 값보다 맥스치가 작으면 리셋!!!
				if (OldScrollMaxCount > j)
				{
					ScrollView.ResetPosition();
					ScrollView.UpdatePosition();
					ScrollView.RestrictWithinBounds(true);
				}
			}

			OldScrollMaxCount	= j;
		}

		/// <summary>
		/// 초대 친구 리스트를 받아옴.
		/// </summary>
		public	void	ChangeScroll()
		{
			// Acts only near the bottom of the scrollbar; clickTime allows one request per half
			// second of real time, and the wait indicator shows only if the request was sent.
			if (ScrollView.verticalScrollBar.value > 0.9f)
			{
				if (clickTime !=0.0f && clickTime > Time.realtimeSinceStartup)
				{
					return;
				}

				if (FaceBookMgr.Ins.SendInviteFriendList(Callback_InviteFBFriendList) == true)
				{
					uWaiting.Show(true);
					clickTime	= Time.realtimeSinceStartup + 0.5f;
				}
			}
		}

		/// <summary>
		/// On success the selection count goes back to zero; either way the list-refresh path runs,
		/// hiding the wait indicator and rebuilding the list or reporting the error.
		/// </summary>
		void	Callback_Invite(NetworkManager.HttpResult _err, string _ErrorMsg="")
		{
			// 페이스북 초대 성공
			if (_err == NetworkManager.HttpResult.SUCCESS)
			{
				// 선택 개수 초기화.
				CurCount			= 0;
				Label_Count.text	= STR.Select_All + string.Format(STR.FormatCount, CurCount, MaxCount);
			}

			// 친구목록 초대가능개수 갱신
			Callback_InviteFBFriendList(_err, _ErrorMsg);
		}

		/// <summary>
		/// 초대 제한이 끝난 친구리스트를 받아옴.
		/// </summary>
		/// <param name="_err"></param>
		void	Callback_InviteFBFriendList(NetworkManager.HttpResult _err, string _ErrorMsg="")
		{
			// Server error text is shown when present, otherwise a popup for the result code.
			uWaiting.Show(false);

			if (_err == NetworkManager.HttpResult.SUCCESS)
			{
				SetList();
			}
			else if (_ErrorMsg.Length > 0)
			{
				UIManager.OpenPopup(STR.Error, _ErrorMsg);
			}
			else
			{
				UIManager.OpenErrorPopup(_err);
			}
		}
	}
}
