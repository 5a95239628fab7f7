using UnityEngine;

namespace Revolt3.Effect
{
    /// <summary>
    /// An effect instance: shown for its duration (optionally facing a target), then hidden for reuse.
    /// </summary>
    public class ManagedEffect : MonoBehaviour
    {
        [SerializeField]
        private float duration_ = 2f;

        private float endTime_;
        private Transform target_;
        private Vector3 baseScale_ = Vector3.one;
        private bool scaleKept_;

        public EffectType Type { get; set; }

        public bool IsPlaying { get { return gameObject.activeSelf; } }

        public void Play( Transform _target )
        {
            target_ = _target;
            endTime_ = Time.time + duration_;
            gameObject.SetActive( true );
        }

        public void SetDuration( float _duration )
        {
            endTime_ = Time.time + _duration;
        }

        public void SetScale( float _scale )
        {
            if( scaleKept_ == false )
            {
                baseScale_ = transform.localScale;
                scaleKept_ = true;
            }
            transform.localScale = baseScale_ * _scale;
        }

        public void Stop()
        {
            target_ = null;
            if( scaleKept_ )
            {
                transform.localScale = baseScale_;
            }
            gameObject.SetActive( false );
        }

        void Update()
        {
            if( target_ != null )
            {
                transform.LookAt( target_ );
            }
            if( Time.time >= endTime_ )
            {
                Stop();
            }
        }
    }
}
