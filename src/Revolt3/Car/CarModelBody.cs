using UnityEngine;

namespace Revolt3.Car
{
    /// <summary>
    /// The car's body: its renderers painted with the car's paint, its colliders and the exhaust fires.
    /// </summary>
    public class CarModelBody : MonoBehaviour
    {
        [SerializeField]
        private Renderer[] bodyRenders_ = null;

        [SerializeField]
        private Collider[] colliders_ = null;

        [SerializeField]
        private ParticleSystem fire1_ = null;

        [SerializeField]
        private ParticleSystem fire2_ = null;

        private ProceduralMaterial bodySubstance_;

        /// <summary>
        /// Paints the body with the car's paint (first paint set: Body_Color_01..04).
        /// </summary>
        public void ChangeJointTable( CarInfo _carInfo )
        {
            if( _carInfo == null || _carInfo.CarDataTable == null || bodyRenders_ == null || bodyRenders_.Length == 0 || bodyRenders_[0] == null )
            {
                return;
            }
            bodySubstance_ = bodyRenders_[0].material as ProceduralMaterial;
            if( bodySubstance_ == null )
            {
                return;
            }
            int[] paint = _carInfo.CarDataTable.paintInfo[0];
            for( int i = 0; i < paint.Length; ++i )
            {
                if( paint[i] != 0 )
                {
                    bodySubstance_.SetProceduralColor( "Body_Color_0" + ( i + 1 ), Revolt3.Library.Convert.ToColorARGB( paint[i].ToString( "X8" ) ) );
                }
            }
            bodySubstance_.RebuildTextures();
        }

        public bool IsSubstanceProcessing()
        {
            return bodySubstance_ != null && bodySubstance_.isProcessing;
        }

        public void SetActiveCollider( bool _active )
        {
            if( colliders_ == null )
            {
                return;
            }
            for( int i = 0; i < colliders_.Length; ++i )
            {
                if( colliders_[i] != null )
                {
                    colliders_[i].enabled = _active;
                }
            }
        }

        /// <summary>
        /// A car seen only as another peer's target (multi) or in the UI keeps no body colliders.
        /// </summary>
        public void SetModel( eModelType _type )
        {
            SetActiveCollider( _type == eModelType.InGame );
        }

        public void SetSetActive( bool _visible )
        {
            if( bodyRenders_ == null )
            {
                return;
            }
            for( int i = 0; i < bodyRenders_.Length; ++i )
            {
                if( bodyRenders_[i] != null )
                {
                    bodyRenders_[i].gameObject.SetActive( _visible );
                }
            }
        }

        public void PlayFire1( bool _play )
        {
            Play( fire1_, _play );
        }

        public void PlayFire2( bool _play )
        {
            Play( fire2_, _play );
        }

        private static void Play( ParticleSystem _particle, bool _play )
        {
            if( _particle == null )
            {
                return;
            }
            if( _play )
            {
                _particle.Play();
            }
            else
            {
                _particle.Stop();
            }
        }

        public void Release()
        {
            bodySubstance_ = null;
            PlayFire1( false );
            PlayFire2( false );
        }
    }
}
