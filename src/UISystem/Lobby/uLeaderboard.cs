/*
 * Shows a slide-out friend leaderboard. Awake registers the static Ins and subscribes Reset to
 * GameManager's ChangeNotifyInviteFriend, and OnDestroy undoes both. SetList maps FriendList onto
 * a pool of uLeaderboardItem rows, cloning the first row when more are needed and hiding the
 * extras. Opening sorts friends by Level descending before rebuilding, and scrolling near the end
 * requests the Facebook friend list, rebuilding after its callback while a waiting indicator is
 * shown.
 */
namespace UISystem.Lobby {

	using System.Linq;
	using System.Collections.Generic;

	using UnityEngine;

	using Revolt3;
	using static Revolt3.User.Data;
	using static Revolt3.NetworkManager;

	using UISystem.UserInfo;

	public class uLeaderboard : MonoBehaviour {
		public static uLeaderboard Ins;

		[SerializeField] TweenPosition twPos_ = null;
		[SerializeField] Transform Arrow_ = null;
		Vector3 arrowLeft = Values.vector3Zero_;
		Vector3 arrowRight = new Vector3(0f, 0f, 180f);

		[SerializeField] GameObject objScrollBar_ = null;// 스크롤 바
		[SerializeField] GameObject objScrollArrow_ = null;// 스크롤 화살표(방향버튼)

		[SerializeField] GameObject newFriendNotice_ = null;

		[SerializeField] UILabel labFriendCount_ = null;

		[SerializeField] UIScrollView scrollView_;
		[SerializeField] uFriendInfo friendInfo_ = null;
		
		/// <summary>
		/// Row pool; element 0 is the template for clones, so the list must hold at least one row
		/// whenever FriendList is longer than it.
		/// </summary>
		[SerializeField] List<uLeaderboardItem> items_ = new List<uLeaderboardItem>();

		bool openState_ = false;
		public float centerItemPos_ = 0f;

		/// <summary>
		/// Realtime before which a new Facebook request is ignored, also used to time the rebuild;
		/// zero until the first request.
		/// </summary>
		float clickTime;



		void OnDestroy() {
			Ins = null;
			if (GameManager.Instance != null) {
				GameManager.Instance.ChangeNotifyInviteFriend -= Reset;
			}
		}

		void Awake() {
			Ins = this;
			if (GameManager.Instance != null) {
				GameManager.Instance.ChangeNotifyInviteFriend += Reset;
			}
		}
		/// <summary>
		/// Init starts closed: rewinds the tween, points the arrow to the closed direction, builds
		/// the list and sets the new-friend notice.
		/// </summary>
		void Start() => Init();

		void Init() {
			openState_ = false;
			twPos_.ResetToBeginning();
			FinishMenuEvent();
			SetList();
			SetNewFriendIcon();
		}

		void Reset() {
			SetList();
			SetNewFriendIcon();
		}


		/// <summary>
		/// 리더보드에 리스트 표시 처리
		/// </summary>
		void SetList() {
			// Rows sit 55 units apart going down, so index 3 is at y = -165; row index equals
			// position in FriendList.
			for (int i = 0; i < GameManager.Instance.UserData.FriendList.Count; i++) {
				if (i < items_.Count) {
					Friend tempF = GameManager.Instance.UserData.FriendList[i];
					items_[i].Init(this);
					items_[i].Set(i, tempF.token, tempF.IsFBFriend, tempF.DescInfo_.pic_url, tempF.DescInfo_.nickname, tempF.DescInfo_.country, tempF.Level, tempF.laststage);
					items_[i].transform.localPosition = new Vector3(0f, -55 * (i + 0), 0f);
				} else {
					// The clone is parented next to the template, scale reset to one and
					// activated, since the template itself may be hidden.
					Transform tempTsf = Instantiate(items_[0]).transform;
					tempTsf.parent = items_[0].transform.parent;
					tempTsf.localPosition = new Vector3(0f, -55 * (i + 0), 0f);
					tempTsf.localScale = Values.vector3One_;
					uLeaderboardItem tempRankItem = tempTsf.GetComponent<uLeaderboardItem>();
					tempRankItem.Init(this);
					tempRankItem.gameObject.SetActive(true);
					Friend tempF = GameManager.Instance.UserData.FriendList[i];
					tempRankItem.Set(i, tempF.token, tempF.IsFBFriend, tempF.DescInfo_.pic_url, tempF.DescInfo_.nickname, tempF.DescInfo_.country, tempF.Level, tempF.laststage);
					items_.Add(tempRankItem);
				}
			}
			int totalCount = GameManager.Instance.UserData.FriendList.Count;
			// Rows that fit the view: a 440 unit high view gives 8. Fewer friends than that
			// disables scrolling and the arrow and bar; otherwise the view is reset to its start.
			int tableCount = Mathf.RoundToInt(scrollView_.panel.GetViewSize().y / (float)55);
			for (int j = totalCount; j < items_.Count; j++) {
				items_[j].Hide();
			}

			if (totalCount < tableCount) {
				objScrollArrow_.SetActive(false);
				objScrollBar_.SetActive(false);
				scrollView_.enabled = false;
			} else {
				objScrollArrow_.SetActive(true);
				objScrollBar_.SetActive(true);
				scrollView_.enabled = true;
				scrollView_.ResetPosition();
			}

			// The count shows MaxInGameFriendCount against Constants.Total_Friends_Count, not
			// FriendList.Count.
			labFriendCount_.text = string.Format(Constants.STR.Friends_Total, GameManager.Instance.UserData.MaxInGameFriendCount.ToString("0"), Constants.Total_Friends_Count.ToString());
		}
		public void SetNewFriendIcon() {
			newFriendNotice_.SetActive(GameManager.Instance.IsNewWaitInvateFriend);
		}



		/// <summary>
		/// Closing also closes the friend info panel. Opening replaces FriendList with a sorted
		/// copy, so row indices later given to OpenFriendInfo refer to the sorted order.
		/// </summary>
		public void OnClick_Open() {
			if (openState_) {
				CloseFriendInfo();

				twPos_.PlayReverse();
			} else {
				GameManager.Instance.UserData.FriendList = GameManager.Instance.UserData.FriendList.OrderByDescending(i => i.Level).ToList();
				SetList();

				twPos_.PlayForward();
			}
			openState_ = !openState_;
		}

		/// <summary>
		/// Forces the closed state without toggling, then opens the friend sub-UI.
		/// </summary>
		public void OnClick_Search() {
			CloseFriendInfo();

			twPos_.PlayReverse();

			openState_ = false;

			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_FRIEND, null);
		}



		// Menu Finish Event
		public void FinishMenuEvent() {
			// Zero rotation while open, 180 degrees while closed.
			if (openState_) {
				Arrow_.localEulerAngles = arrowLeft;
			} else {
				Arrow_.localEulerAngles = arrowRight;
			}
		}


		public void OpenFriendInfo(int _index) {
			Friend tempF = GameManager.Instance.UserData.FriendList[_index];
			friendInfo_.Open(tempF);
		}
		public void CloseFriendInfo() {
			friendInfo_.Close();
		}



		/// <summary>
		/// 리더보드 스크롤이 끝에 도달했을 때 불러옴(친구 목록 읽기 갱신)
		/// </summary>
		public void ChangeScroll() {
			// Proceeds only when the scroll bar is past 0.9, and no sooner than clickTime;
			// clickTime moves 0.5s ahead only when GetFriendList accepted the request.
			if ((scrollView_.verticalScrollBar.value <= 0.9)) {
				return;
			}
			if (clickTime != 0 && clickTime > Time.realtimeSinceStartup) {
				return;
			}

			if (FaceBookMgr.Ins != null) {
				if (FaceBookMgr.Ins.GetFriendList(Callback_FBFriendList)) {
					uWaiting.Show(true, this);
					clickTime = Time.realtimeSinceStartup + .5f;
				}
			}
		}
		/// <summary>
		/// On success the rebuild waits until 0.5s after the request, but at least 0.1s: a reply
		/// after 0.2s waits 0.3s, one after 1s waits 0.1s. On failure the waiting indicator is
		/// hidden and the given message shown, or a generic error popup when the message is empty.
		/// </summary>
		void Callback_FBFriendList(HttpResult _err, string _ErrorMsg = "") {
			if (_err == HttpResult.eSuccess) {
				float time = 0f;
				time = clickTime - Time.realtimeSinceStartup;
				if (time < .1f) {
					time = 0.1f;
				}
				// Invoked by method name, so renaming Invoke_SetFriendList stops the rebuild
				// without a compile error.
				Invoke("Invoke_SetFriendList", time);
			} else {
				uWaiting.Show(false, this);
				if (_ErrorMsg.Length > 0) {
					UIManager.OpenPopup(Constants.STR.Error, _ErrorMsg, null);
				} else {
					UIManager.OpenErrorPopup(_err, null);
				}
			}
		}
		void Invoke_SetFriendList() {
			SetList();
			uWaiting.Show(false, this);
		}
	}
}
