/*
 * A group of star sprites tinted gold, silver or bronze by VIP type, with a helper to show or hide
 * the whole group.
 */
using UnityEngine;

namespace UISystem
{
    public class uVipStar : MonoBehaviour
    {
        [SerializeField] private UISprite[] star_;

        /// <summary>
        /// Fixed RGBA tints written as 0–255 bytes; the Color32 values convert to Color.
        /// </summary>
        Color gold_ = new Color32( 252, 183, 076, 255 );
        Color silver_ = new Color32( 214, 214, 214, 255 );
        Color bronze_ = new Color32( 255, 139, 090, 255 );

        public void SetGold()
        {
            for ( int i = 0; i < star_.Length; ++i )
            {
                star_[i].color = gold_;
            }
        }
    
        public void SetSilver()
        {
            for ( int i = 0; i < star_.Length; ++i )
            {
                star_[i].color = silver_;
            }
        }

        public void SetBronze()
        {
            for ( int i = 0; i < star_.Length; ++i )
            {
                star_[i].color = bronze_;
            }
        }

        /// <summary>
        /// Only Gold and Silver are matched directly; every other type, Bronze included, gets the
        /// bronze tint.
        /// </summary>
        public void Set( MyData.Data.eVipType _type )
        {
            if ( _type == MyData.Data.eVipType.Gold )
            {
                SetGold();
            }
            else if ( _type == MyData.Data.eVipType.Silver)
            {
                SetSilver();
            }
            else
            {
                SetBronze();
            }
        }

        public void SetActive( bool _active )
        {
            gameObject.SetActive(_active);
        }
        
        
    }
}
