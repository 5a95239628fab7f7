/*
 * Shows the current multiplayer track read-only: map name, length, lap count and the track picture
 * from MultiMgr's track id. The direction label is filled in but its parent is hidden.
 */
using MyData.Data;
using Multi;
using Revolt3;
using static Revolt3.Constants;
using Revolt3.Mode;
using UnityEngine;

namespace UISystem {
	/// <summary>
	/// 지도 정보 보기
	/// </summary>
	public class uPopupMulti_MapView : SubUIBase {
		[SerializeField] private UILabel labMapName;
		[SerializeField] private UILabel labLength;
		[SerializeField] private UILabel labLap;
		[SerializeField] private UILabel labDirection;
		[SerializeField] private MyUITexture texMainMap;

		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_MULTI_MAP_VIEW;
		}

		public override System.Collections.IEnumerator OnOpen(UIValueBase _value) {
			RV3_TrackTable TrackData = DataManager.GetRV3_TrackTable((int)MultiMgr.Instance.TrackId);
			labMapName.text = GameManager.GetEnumString(TrackData.MapName.ToString());

			if (TrackData.TrackLength == eTrackLengthType.Short) {
				labLength.text = STR.DISTANCE_SHORT;
			}
			else if (TrackData.TrackLength == eTrackLengthType.Middle) {
				labLength.text = STR.DISTANCE_MIDDLE;
			}
			else {
				labLength.text = STR.DISTANCE_LONG;
			}

			labLap.text = MultiMgr.Instance.Lap + "";

			if (labDirection) {
				labDirection.text = GameManager.GetEnumString(TrackData.Direction.ToString());
				labDirection.transform.parent.gameObject.SetActive(false);
			}

			string trackImagePath = PrefabPath.TrackImg + TrackData.TrackImage;
			// The returned value is shown at once and the callback replaces it when the asset
			// arrives. The callback then unloads the bundle for that path.
			texMainMap.mainTexture = RV3Tools.LoadAssetAsync(trackImagePath, delegate (Object _go) {
				Texture map_ = _go as Texture;
				texMainMap.mainTexture = map_;
				BundleMgr.UnloadAssetBundle(trackImagePath, true);
			}, typeof(Texture)) as Texture;

			return base.OnOpen(_value);
		}
	}
}
