/*
 * Lists the friend race rooms held in MultiMgr.FriendRoomList as numbered invite rows. The
 * character name label is fixed to Melissa's enum string.
 */
using System.Collections.Generic;
using MyData.Data;
using Multi;
using Revolt3;
using Revolt3.Mode;

namespace UISystem {
	public class uPopupMulti_RoomInvite : SubUIBase {
		[UnityEngine.SerializeField] private UILabel labCharName;

		public static uPopupMulti_RoomInvite Ins;

		public List<uFriendRoomInviteItem> InviteList = new List<uFriendRoomInviteItem>();

		void OnDestory() {
			Ins = null;
		}

		void Awake() {
			Ins = this;
		}

		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_MULTI_ROOM_INVITE;
		}

		public override System.Collections.IEnumerator OnOpen(UIValueBase _value) {
			labCharName.text = GameManager.GetEnumString(eCharName.Melissa.ToString());
			SetList();
			return base.OnOpen(_value);
		}

		/// <summary>
		/// All rows are hidden first so leftovers from a longer list vanish. Rows are filled with
		/// 1-based numbers, and missing ones are cloned from the first row 58 units apart, which
		/// needs at least one row in InviteList.
		/// </summary>
		public void SetList() {
			for (int i = 0; i < InviteList.Count; i++) {
				InviteList[i].Hide();
			}

			for (int i = 0; i < MultiMgr.Instance.FriendRoomList.Count; i++) {
				if (i < InviteList.Count)
					InviteList[i].Set(i + 1, MultiMgr.Instance.FriendRoomList[i]);
				else {
					UnityEngine.Transform child = UnityEngine.Object.Instantiate(InviteList[0], InviteList[0].transform.parent).transform;
					child.localPosition = new UnityEngine.Vector3(0, -58 * i, 0);
					child.localScale = Values.vector3One_;
					uFriendRoomInviteItem item = child.GetComponent<uFriendRoomInviteItem>();
					item.Set(i + 1, MultiMgr.Instance.FriendRoomList[i]);
					InviteList.Add(item);
				}
			}
		}
	}
}
