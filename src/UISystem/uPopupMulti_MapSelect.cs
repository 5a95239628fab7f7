/*
 * Lets the player pick map, length, direction and lap count for a friend race. It starts from
 * MultiMgr's current track id and lap. Every change to map, length or direction rebuilds trackId
 * through SetTrackID. SetTrackID then reloads the track row and overwrites TrackLength and
 * Direction with the row's values. Lap changes only touch the lap field. The chosen trackId and
 * lap go to MultiMgr.ChangeMap when the popup is closed.
 */
using System.Collections.Generic;
using MyData.Data;
using Multi;
using Revolt3;
using static Revolt3.Constants;
using Revolt3.Mode;
using UnityEngine;

namespace UISystem {
	/// <summary>
	/// 지도 고르기
	/// </summary>
	public class uPopupMulti_MapSelect : SubUIBase {
		[SerializeField] private UILabel labLength;
		[SerializeField] private UILabel labLap;
		[SerializeField] private UILabel labDirection;

		[SerializeField] private GameObject objLengthBtn_;
		[SerializeField] private UILabel labMapName_;
		[SerializeField] private MyUITexture texMainMap;
		[SerializeField] private MyUITexture texMinimap_;
		[SerializeField] private UISprite trackTypeBg_;
		[SerializeField] private UILabel labTrackType_;
		[SerializeField] private UIPanel PanelMapScroll;
		[SerializeField] private UIPanel PanelArrow;

		public static uPopupMulti_MapSelect Ins;

		private eMapNameType MapName;
		private eTrackLengthType TrackLength;
		private eDirectionType Direction;
		private int trackId;
		private int lap;

		public List<uFriendMapItem> MapList = new List<uFriendMapItem>();

		void OnDestory() {
			Ins = null;
		}

		void Awake() {
			Ins = this;
		}

		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_MULTI_MAP_SELECT;
		}

		public override System.Collections.IEnumerator OnOpen(UIValueBase _value) {
			// The scroll panel sits one depth above the popup's own panel and the arrows one above
			// that, so the arrows draw over the scrolling map items.
			PanelMapScroll.depth = base.gameObject.GetComponentInParent<UIPanel>().depth + 1;
			PanelArrow.depth = PanelMapScroll.depth + 1;

			trackId = MultiMgr.Instance.TrackId;
			lap = MultiMgr.Instance.Lap;

			RV3_TrackTable TrackData = DataManager.GetRV3_TrackTable(trackId);
			MapName = TrackData.MapName;
			TrackLength = TrackData.TrackLength;
			Direction = TrackData.Direction;
			SetLenghtText();
			SetTrackInfo();

			labLap.text = lap + "";
			labDirection.text = GameManager.GetEnumString(Direction.ToString());
			labDirection.cachedGameObject.SetActive(false);

			// Builds nine map items in a rotated order where type = ((10 + i - MapName) % 9) + 1.
			// With MapName 2, indices 0, 1 and 2 get types 9, 1 and 2, so Curindex becomes 2.
			int count = 9;
			int Curindex = 0;

			for (int i = 0; i < count; i++) {
				eMapNameType type = (eMapNameType)((count + i - (int)MapName + 1) % count + 1);
				if (MapName.Equals(type)) {
					Curindex = i;
				}
				if (i < MapList.Count) {
					MapList[i].Set(type);
				}
				else {
					// Extra items are cloned from MapList[0], so the list needs at least one item.
					// Clones share its parent and are spaced 230 units apart along x.
					Transform child = Instantiate(MapList[0]).transform;
					child.parent = MapList[0].transform.parent;
					child.localPosition = new Vector3(230 * i, 0, 0);
					child.localScale = Values.vector3One_;
					uFriendMapItem item = child.GetComponent<uFriendMapItem>();
					item.Set(type);
					MapList.Add(item);
				}
			}

			// Marks the current map and recomputes trackId from the loaded map, length and
			// direction before centring on it.
			CheckSelected(MapName);

			CenterOn(MapList[Curindex].transform);
			StartCoroutine(SetTexture(Curindex));

			return base.OnOpen(_value);
		}

		public override bool IsHideParentUI() {
			return true;
		}

		/// <summary>
		/// Polls once per frame until the item's picture texture exists, then copies it to the main
		/// map image. An item whose texture never loads keeps this loop running.
		/// </summary>
		System.Collections.IEnumerator SetTexture(int _index) {
			while (true) {
				if (MapList[_index].TexPic.mainTexture != null) {
					texMainMap.mainTexture = MapList[_index].TexPic.mainTexture;
					break;
				}
				yield return new WaitForEndOfFrame();
			}
		}

		public override void OnBtnClose() {
			// Only here do the edited trackId and lap reach MultiMgr.
			MultiMgr.Instance.ChangeMap(this.trackId, this.lap);
			base.OnBtnClose();
		}

		/// <summary>
		/// Circuit maps are forced to Short before the id is built. With MapName 3, Direction 1 and
		/// TrackLength 2, the general formula gives 2,000,000 + 100,000 + 10,000 + 2,000 + 101 =
		/// 2,112,101. TownAlley maps use the (MapName + 10) * 100,000 base instead.
		/// </summary>
		private void SetTrackID() {
			if (MapName == eMapNameType.CircuitOn || MapName == eMapNameType.CircuitOff) {
				TrackLength = eTrackLengthType.Short;
			}

			// 맵번호 * 1,000,000 + 100000 + 0/1 방향 + (0/1/2 서클5/서클10/서클20) * 1000+ 100(트랙타입 고정) + 1 lap

			if (MapName == eMapNameType.TownAlley || MapName == eMapNameType.TownAlleySunset)
				trackId = ((int)MapName + 10) * 100000 + (int)Direction * 10000 + (int)TrackLength * 1000 + 100 + 1;
			else
				trackId = ((int)MapName - 1) * 1000000 + 100000 + (int)Direction * 10000 + (int)TrackLength * 1000 + 100 + 1;
			SetTrackInfo();
			SetLenghtText();
		}

		/// <summary>
		/// Reading length and direction back from the row keeps the arrows in step with the track
		/// the id actually resolves to.
		/// </summary>
		private void SetTrackInfo() {
			RV3_TrackTable TrackData = DataManager.GetRV3_TrackTable(trackId);

			if (TrackData.TrackType == eTrackType.Onroad) {
				trackTypeBg_.spriteName = "onload_box";
				labTrackType_.text = STR.Onroad;
			}
			else {
				trackTypeBg_.spriteName = "offload_box";
				labTrackType_.text = STR.Offroad;
			}
			TrackLength = TrackData.TrackLength;
			Direction = TrackData.Direction;

			// The minimap is scaled to fit 145 x 100. Height is capped first, then width. A 290 x
			// 100 image gets zoom 145/290 and becomes 145 x 50; a 200 x 400 image gets zoom 0.25
			// and becomes 50 x 100.
			ResourceManager.Instance.LoadMinimapTexture(Values.MakeString(TrackData.MapName.ToString(), "_", TrackData.TrackLength.ToString()), delegate (Texture _Tex) {
				texMinimap_.mainTexture = _Tex;
				float width = (float)TrackData.MinimapImageWidth;
				float height = (float)TrackData.MinimapImageHeight;
				float zoom = 1f;
				if (height > 100f) {
					zoom = 100f / height;
				}
				if (width * zoom > 145f) {
					zoom = 145f / width;
				}
				texMinimap_.width = (int)(width * zoom);
				texMinimap_.height = (int)(height * zoom);
			});
		}

		private void SetLenghtText() {
			// Circuit maps hide the length arrows, since SetTrackID always forces them to Short.
			bool setactive = !MapName.Equals(eMapNameType.CircuitOn) && !MapName.Equals(eMapNameType.CircuitOff);
			objLengthBtn_.SetActive(setactive);

			if (TrackLength == eTrackLengthType.Short) {
				labLength.text = STR.DISTANCE_SHORT;
			}
			else if (TrackLength == eTrackLengthType.Middle) {
				labLength.text = STR.DISTANCE_MIDDLE;
			}
			else {
				labLength.text = STR.DISTANCE_LONG;
			}
		}

		/// <summary>
		/// Called on open and, being public, from outside with a new map. Each item reports whether
		/// it matches, and the match's picture becomes the main map image.
		/// </summary>
		public void CheckSelected(eMapNameType _MapName) {
			MapName = _MapName;
			for (int i = 0; i < MapList.Count; i++) {
				if (MapList[i].CheckSelected(MapName)) {
					texMainMap.mainTexture = MapList[i].TexPic.mainTexture;
				}
			}
			
			labMapName_.text = GameManager.GetEnumString(MapName.ToString());

			SetTrackID();
		}

		/// <summary>
		/// Length cycles Short, Middle, Long with wraparound; stepping by one relies on those enum
		/// values being consecutive.
		/// </summary>
		public void OnClick_LengthLeft() {
			if (TrackLength == eTrackLengthType.Short) {
				TrackLength = eTrackLengthType.Long;
			}
			else {
				TrackLength -= 1;
			}

			SetTrackID();
		}

		public void OnClick_LengthRight() {
			if (TrackLength == eTrackLengthType.Long) {
				TrackLength = eTrackLengthType.Short;
			}
			else {
				TrackLength += 1;
			}

			SetTrackID();
		}

		/// <summary>
		/// Lap count wraps within 1 to 9: left from 1 gives 9, right from 9 gives 1.
		/// </summary>
		public void OnClick_LapLeft() {
			if (lap <= 1)
				lap = 9;
			else
				lap -= 1;

			labLap.text = lap + "";
		}

		public void OnClick_LapRight() {
			if (lap >= 9)
				lap = 1;
			else
				lap += 1;

			labLap.text = lap + "";
		}

		/// <summary>
		/// Direction wraps between Normal and MirrorReverse. Its label is updated even though
		/// OnOpen hides it.
		/// </summary>
		public void OnClick_DirectionLeft() {
			if (Direction == eDirectionType.Normal) {
				Direction = eDirectionType.MirrorReverse;
			}
			else {
				Direction -= 1;
			}

			labDirection.text = GameManager.GetEnumString(Direction.ToString());

			SetTrackID();
		}

		public void OnClick_DirectionRight() {
			if (Direction == eDirectionType.MirrorReverse) {
				Direction = eDirectionType.Normal;
			}
			else {
				Direction += 1;
			}

			labDirection.text = GameManager.GetEnumString(Direction.ToString());

			SetTrackID();
		}

		/// <summary>
		/// Moves the scroll panel so the target's centre lands on the centre of the clip area. The
		/// panel is shifted by the offset and clipOffset is set to the opposite, so the clip region
		/// stays in place. Locked axes are zeroed, and Press(false) ends any drag in progress.
		/// </summary>
		void CenterOn(Transform target) {
			UIScrollView panel_ = PanelMapScroll.GetComponent<UIScrollView>();
			Vector3[] corners = panel_.panel.worldCorners;
			Vector3 vCenter = (corners[2] + corners[0]) * 0.5f;
			Transform t = panel_.panel.cachedTransform;
			Vector3 vTargPos = t.InverseTransformPoint(target.position);
			Vector3 vCenterPos = t.InverseTransformPoint(vCenter);
			Vector3 vOffset = vTargPos - vCenterPos;
			if (!panel_.canMoveHorizontally) vOffset.x = 0f;
			if (!panel_.canMoveVertically) vOffset.y = 0f;
			vOffset.z = 0;
			Vector3 vDest = t.localPosition - vOffset;
			t.localPosition = vDest;
			vDest *= -1f;
			panel_.panel.clipOffset = vDest;
			panel_.UpdateScrollbars();
			panel_.Press(false);
		}
	}
}
