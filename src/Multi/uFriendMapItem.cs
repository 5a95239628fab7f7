/*
 * Shows one selectable map entry. Set fills its name label and thumbnail for a map, finds the
 * track row by an ID derived from the map enum, and clears the highlight. A click passes this
 * item's map to the shared map-select popup. CheckSelected turns the highlight on only when the
 * given map equals this item's.
 */
using UnityEngine;
using MyData.Data;
using UISystem;

namespace Multi
{
    public class uFriendMapItem : MonoBehaviour {
    
        public MyUITexture TexPic;
        [SerializeField]
        private GameObject mGoSelected;
        [SerializeField]
        private UILabel labMapName_;
        public eMapNameType MapName;
        int trackID = 0;

        public void Set( eMapNameType _MapName ) {
            gameObject.SetActive(true);
            MapName = _MapName;

            // The two town maps use a separate ID formula. On the else branch, a map whose int
            // value is 3 gives trackID = 2 * 1000000 + 111101 = 2111101.
            if (MapName == eMapNameType.TownAlley || MapName == eMapNameType.TownAlleySunset)
            {
                trackID = ((((int)MapName) + 10)*100000) + 11101;
            }
            else
            {
                trackID = (((int)MapName - 1) * 1000000) + 111101;
            }

            labMapName_.text = Revolt3.GameManager.GetEnumString( MapName.ToString() );

            RV3_TrackTable table = DataManager.GetRV3_TrackTable( trackID );
            string trackImagePath = Revolt3.Constants.PrefabPath.TrackImg + table.TrackImage;

            // The texture is assigned once from the return value and again in the callback when
            // loading ends. The bundle is unloaded only after the texture has been taken from it.
            TexPic.mainTexture = RV3Tools.LoadAssetAsync( trackImagePath, delegate( UnityEngine.Object _go )
            {
                Texture loadedTexPic = _go as Texture;
                TexPic.mainTexture = loadedTexPic;
                Revolt3.BundleMgr.UnloadAssetBundle( trackImagePath, true );
            }, typeof(Texture) ) as Texture;

            // Set always clears the highlight, so a selection must be reapplied through
            // CheckSelected after refilling.
            mGoSelected.SetActive( false );
        }
        public bool CheckSelected( eMapNameType _MapName ) {
            if ( MapName == _MapName ) {
                mGoSelected.SetActive( true );
                return true;
            }
            mGoSelected.SetActive( false );
            return false;
        }
        public void OnClick_Selected() {
            // With no popup instance open, a click does nothing.
            if ( uPopupMulti_MapSelect.Ins != null ) {
                uPopupMulti_MapSelect.Ins.CheckSelected( MapName );
            }
        }
    }
}
