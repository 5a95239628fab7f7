using UnityEngine;
using Revolt3.Library;
using Revolt3.Race.Item;

namespace Revolt3.Car
{
    /// <summary>
    /// The star item of a car: the cars ahead of it (or all others) are stopped for the debuff time.
    /// </summary>
    public class CarEvent_Star : MonoBehaviour
    {
        [SerializeField]
        private GameObject starObject_ = null;

        private float endTime_;

        public void Use( Star.TableData _data, int _ranking )
        {
            CarController owner = GetComponentInParent<CarController>();
            System.Collections.Generic.List<CarController> cars = Singleton<PlayerManager>.Instance.AddComponentToPlayers_List<CarController>();
            for( int i = 0; i < cars.Count; ++i )
            {
                CarController car = cars[i];
                if( car == null || car == owner )
                {
                    continue;
                }
                if( _data.IsAllPlayer == 1 || car.RaceInfo != null && car.RaceInfo.Ranking < _ranking )
                {
                    if( car.UseShield == false )
                    {
                        car.StopMove( _data.debuffTime, true );
                    }
                }
            }
            endTime_ = Time.time + _data.debuffTime;
            if( starObject_ != null )
            {
                starObject_.SetActive( true );
            }
        }

        public void Reset()
        {
            endTime_ = 0f;
            if( starObject_ != null )
            {
                starObject_.SetActive( false );
            }
        }

        void Update()
        {
            if( starObject_ != null && starObject_.activeSelf && Time.time >= endTime_ )
            {
                Reset();
            }
        }
    }
}
