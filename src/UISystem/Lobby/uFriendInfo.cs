/*
 * Friend detail panel: Open shows the nickname, activates the panel and passes the friend to a
 * uUserInfoItem; Close, a no-op when already hidden, resets the scroll bar and refreshes anchors
 * before hiding.
 */
namespace UISystem.Lobby {

	using static Revolt3.User.Data;

	using UnityEngine;

	public class uFriendInfo : MonoBehaviour {
		[SerializeField] GameObject gameObj_ = null;
		[SerializeField] UISprite bg_ = null;
		[SerializeField] UIScrollView scrollView_ = null;
		[SerializeField] UIScrollBar scrollBar_ = null;
		[SerializeField] UILabel labFriendName_ = null;

		[SerializeField] uUserInfoItem FriendInfo = null;

		public bool isOpen_ { get { return gameObj_.activeSelf; } }

		public void Open(Friend _Friend) {
			labFriendName_.text = _Friend.DescInfo_.nickname;
			gameObj_.SetActive(true);
			this.FriendInfo.Set(_Friend);
		}

		public void Close() {
			if (gameObj_.activeSelf == false) {
				return;
			}

			scrollBar_.value = 0f;
			scrollView_.panel.UpdateAnchors();
			gameObj_.SetActive(false);
		}
	}
}
