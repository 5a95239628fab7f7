/*
 * Fills a track information panel from one RV3_TrackTable row. It sets the on/off-road badge, the
 * lap count, the length label and the map name. The track image loads asynchronously only when it
 * differs from the current texture. The minimap is sized to fit a 145 by 100 box. A completion
 * marker is shown only for retries.
 */
using UnityEngine;
using MyData.Data;
using STR = Revolt3.Constants.STR;
using PrefabPath = Revolt3.Constants.PrefabPath;
using AssetBundles;
using Revolt3;

namespace UISystem.Mode
{
    public class uTrackInfo : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField] UILabel labMapName_;
        [SerializeField] MyUITexture texMap_;
        [SerializeField] MyUITexture texMinimap_;

        [SerializeField] UISprite trackTypeBg_;
        [SerializeField] UILabel labTrackType_;

        [SerializeField] GameObject objComplete_;
		[SerializeField] UILabel // 길이
        lapLength_;
        [SerializeField] UILabel labLaps_; // 바퀴수
        #endregion

        #region Local Functions
        public void Set(RV3_TrackTable _trackTable, int _lap, bool _retry = false, bool isViewLength = true)
		{
			// With no table, every widget keeps its previous content.
			if (_trackTable == null) {
                return;
			}
			// Track Type...
			if(_trackTable.TrackType == eTrackType.Onroad)
			{
				trackTypeBg_.spriteName = "onload_box";
				labTrackType_.text = STR.Onroad;
			}
			else
			{
				// Any track type other than Onroad takes this branch.
				trackTypeBg_.spriteName = "offload_box";
				labTrackType_.text = STR.Offroad;
			}

			// Laps...
			labLaps_.text = _lap.ToString("0");

			// Track Length...
			if(_trackTable.TrackLength == eTrackLengthType.Short)
				lapLength_.text = STR.DISTANCE_SHORT;
			else if(_trackTable.TrackLength == eTrackLengthType.Middle)
				lapLength_.text = STR.DISTANCE_MIDDLE;
			else
				lapLength_.text = STR.DISTANCE_LONG;
			// The length text is set even when hidden, so the flag only controls visibility.
			lapLength_.gameObject.SetActive(isViewLength);

			// Map Name...
			if(labMapName_ != null)
				labMapName_.text = GameManager.GetEnumString(_trackTable.MapName.ToString());

			//	Texture 가 다르면 이미지 로드한다
			var l_str = PrefabPath.TrackImg + _trackTable.TrackImage;
			// Textures are compared by name, so repeated calls with the same TrackImage skip the
			// reload.
			if (texMap_.mainTexture == null || !texMap_.mainTexture.name.Equals(_trackTable.TrackImage))
			{
				// The returned value is assigned at once, then replaced when the callback delivers
				// the loaded texture.
				texMap_.mainTexture = RV3Tools.LoadAssetAsync (
					l_str, (_go) => 
					{
						var tex = _go as Texture;
						texMap_.mainTexture = tex;
						BundleMgr.UnloadAssetBundle (l_str, true);
					}, typeof(Texture)) as Texture;
 			}

			//	MiniMap 이미지 로드
			ResourceManager.Instance.LoadMinimapTexture (
				_trackTable.MapName.ToString() + "_" + _trackTable.TrackLength.ToString(), 
				(_Tex) => 
				{ 
					texMinimap_.mainTexture = _Tex;
					// The height cap is applied first, then the width cap. For example, 200x80
					// keeps ratio 1, exceeds 145 in width, so ratio becomes 0.725 and gives
					// 145x58. 120x200 gives ratio 0.5, which yields 60x100.
					float width = _trackTable.MinimapImageWidth;
					float height = _trackTable.MinimapImageHeight;
					float ratio = 1.0f;
					if (height > 100.0f)
						ratio = 100.0f / height;
					if ((width * ratio) > 145.0f)
						ratio = 145.0f / width;
					texMinimap_.width = (int)(width*ratio);
					texMinimap_.height = (int)(height*ratio);
				});

			// objComplete_ is optional, unlike the other widgets used here.
			if (objComplete_)
				objComplete_.SetActive (_retry);
 		}
        #endregion

    } // End of Class : uTrackInfo
} // End of Namespace : UISystem.Mode
