using UnityEngine;

namespace Revolt3.Cameras
{
    /// <summary>
    /// The small camera that shows an item hitting its target during the race.
    /// </summary>
    public class ItemEffectCamMgr : MonoBehaviour
    {
        [SerializeField]
        private Camera camera_ = null;

        [SerializeField]
        private Vector3 offset_ = new Vector3( 0f, 3f, -6f );

        private Transform target_;

        public void SetTarget( Transform _target )
        {
            target_ = _target;
        }

        public void SetActive( bool _active )
        {
            if( camera_ != null )
            {
                camera_.gameObject.SetActive( _active );
            }
            else
            {
                gameObject.SetActive( _active );
            }
        }

        void LateUpdate()
        {
            if( target_ == null )
            {
                return;
            }
            Transform tr = camera_ != null ? camera_.transform : transform;
            tr.position = target_.TransformPoint( offset_ );
            tr.LookAt( target_ );
        }
    }
}
