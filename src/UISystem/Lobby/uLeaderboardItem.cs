/*
 * Displays one leaderboard row with photo, name, flag and level, and opens that friend's info when
 * clicked. Set fills the row, and Init must give the parent uLeaderboard before any click.
 * OnClick_Info shows a waiting indicator and fetches friend info from the server only if it is not
 * cached yet. After a short delay it opens the parent's friend info or an error popup, and both
 * paths hide the indicator.
 */
namespace UISystem.Lobby {

	using Boomlagoon.JSON;

	using UISystem.UserInfo;

	using UnityEngine;

	using Revolt3;
	using static Revolt3.NetworkManager;

	public class uLeaderboardItem : MonoBehaviour {
		[SerializeField] uUserPhoto uPhoto = null;
		[SerializeField] UILabel labName_ = null;
		[SerializeField] UITexture flag_ = null;
		[SerializeField] UILabel labLevel_ = null;

		uLeaderboard parent_ = null;
		/// <summary>
		/// Index into the user's FriendList, also passed to the parent when opening info.
		/// </summary>
		int index_;
		string userToken;
		float clickTime;
		HttpResult Error;
		bool isFBFriend;


		public void Init(uLeaderboard _parent) {
			parent_ = _parent;
		}

		public void Hide() {
			gameObject.SetActive(false);
		}

		public void Set(int _index, string _userToken, bool _isFBFriend, string _PicUrl, string _name, string _nation, int _level, int _lastStage) {
			this.gameObject.SetActive(true);
			index_ = _index;
			userToken = _userToken;
			isFBFriend = _isFBFriend;

			uPhoto.Set(_PicUrl);

			labName_.overflowMethod = UILabel.Overflow.ShrinkContent;
			labName_.text = _name; // 유저 네임
			labName_.overflowMethod = UILabel.Overflow.ClampContent;

			string path = Constants.PrefabPath.NationFlag + _nation;
			// The flag texture loads asynchronously from NationFlag plus the nation code, and the
			// bundle is unloaded once the texture is assigned.
			StartCoroutine(BundleMgr.Ins.LoadAssetAsync(path, (_request) => {
				flag_.mainTexture = _request.GetAsset<Texture>();
				BundleMgr.UnloadAssetBundle(path, false);
			}, typeof(Texture)));

			// The level is padded to two digits, so 7 shows as 07.
			labLevel_.text = string.Format("{0:00}", _level);
		}

		public void OnClick_Info() {
			uWaiting.Show(true, this);
			// Server replies wait until 0.2 s after the click, so the waiting indicator stays up
			// briefly.
			clickTime = Time.realtimeSinceStartup + 0.2f;
			if (GameManager.Instance.UserData.FriendList[index_].IsReceiveInfoData == false) {
				NetworkManager.Instance.SendFriendInfo(userToken, Callback_FriendInfo);
			} else {
				Invoke("Invoke_OpenFriendInfo", .1f);
			}
		}
		void Callback_FriendInfo(HttpResult _err, JSONObject _json) {
			if (_err == HttpResult.eSuccess) {
				GameManager.Instance.UserData.FriendList[index_].FromJsonObjectInfo(_json);

				// The wait is never under 0.1 s. A reply 0.05 s after the click waits 0.15 s, and
				// one after 0.5 s waits 0.1 s.
				float time = 0f;
				time = clickTime - Time.realtimeSinceStartup;
				if (time < .1f) {
					time = 0.1f;
				}
				Invoke("Invoke_OpenFriendInfo", time);
			} else {
				float time = 0f;
				time = clickTime - Time.realtimeSinceStartup;
				if (time < .1f) {
					time = 0.1f;
				}
				// The error is stored because Invoke cannot pass arguments to Invoke_ErrorPupop.
				Error = _err;
				Invoke("Invoke_ErrorPupop", time);
			}
		}
		void Invoke_OpenFriendInfo() {
			uWaiting.Show(false, this);
			parent_.OpenFriendInfo(index_);
		}
		void Invoke_ErrorPupop() {
			uWaiting.Show(false, this);
			UIManager.OpenErrorPopup(Error, null);
		}
	}
}
