using UnityEngine;

namespace Revolt3.Car
{
    /// <summary>
    /// The booster object of a car: its particles run while the car is active, the slow effect while slowed.
    /// </summary>
    public class CarEffects : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem[] boosterParticles_ = null;

        [SerializeField]
        private GameObject slowEffect_ = null;

        public void Activate( bool _active )
        {
            if( boosterParticles_ == null )
            {
                return;
            }
            for( int i = 0; i < boosterParticles_.Length; ++i )
            {
                if( boosterParticles_[i] == null )
                {
                    continue;
                }
                if( _active )
                {
                    boosterParticles_[i].Play();
                }
                else
                {
                    boosterParticles_[i].Stop();
                }
            }
        }

        public void StartSlow()
        {
            if( slowEffect_ != null )
            {
                slowEffect_.SetActive( true );
            }
        }

        public void EndSlow()
        {
            if( slowEffect_ != null )
            {
                slowEffect_.SetActive( false );
            }
        }

        public void Reset()
        {
            EndSlow();
            Activate( false );
        }
    }
}
