/*
 * Shows one level-up reward line. A Set overload fills the shared label widget and activates the
 * object, and Play then restarts the slide tween. Hide deactivates the object, after which Play
 * does nothing.
 */
using UnityEngine;

namespace UISystem
{
    public class uLevelUpRewardMsg : MonoBehaviour
    {
        [SerializeField] uWidgetWithLabel msg_;
        [SerializeField] TweenPosition tween_;

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Set( MyData.Data.eRewardType _Type, int _Value )
        {
            UISprite sprite = msg_.widget_ as UISprite;
            sprite.spriteName = Revolt3.Constants.GetRewardIconName( _Type );
            // The "#,0" format groups thousands, so a value of 12345 shows as "+12,345".
            msg_.text_ = Values.MakeString("+", _Value.ToString("#,0") );

            gameObject.SetActive(true);
        }

        public void Set( string _Desc )
        {
            // Text-only messages hide the icon widget.
            msg_.widget_.cachedGameObject.SetActive( false );

            msg_.text_ = _Desc;

            gameObject.SetActive(true);
        }

        public void Set( MyData.Data.eOpenSystemType _Type )
        {
            msg_.widget_.cachedGameObject.SetActive( false );

            msg_.text_ = Revolt3.GameManager.GetEnumString( _Type.ToString() );

            gameObject.SetActive(true);
        }

        public void Play()
        {
            // Play is skipped while hidden, so call Set before Play.
            if ( !gameObject.activeSelf )
                return;

            // Resetting first makes each Play restart the slide from its start position.
            tween_.ResetToBeginning();
            tween_.PlayForward();
        }
    }
}
