/*
 * Shows one player's row on a loading screen. Set shows the row with picture, nation, name and a
 * point value formatted with thousands separators, and resets the bar to zero. UpdateGraph then
 * moves the bar.
 */
using UnityEngine;
using Revolt3.UI;

namespace Multi
{
    public class uLoadingPlayer : MonoBehaviour
    {
        [SerializeField]
        private uUserName UsrName;
        [SerializeField]
        private UISlider Graph;
        [SerializeField]
        private UILabel labRCpoint;

        public void Hide()
        {
            gameObject.SetActive( false );
            
        }
        public void Set( PlayerInfo _PlayerInfo, int _RCPoint )
        {
            gameObject.SetActive( true );
            UsrName.Set( _PlayerInfo.TexPic, _PlayerInfo.TexNation, _PlayerInfo.NickName );

            Graph.value = 0;
            labRCpoint.text = _RCPoint.ToString("N0");
        }
        public void UpdateGraph( float _Step )
        {
            // Steps above 1 are capped at 1, while negative values pass through unchanged.
            if ( _Step > 1 ) {
                _Step = 1;
            }
            Graph.value = _Step;
        }
    }
}
