using UnityEngine;

namespace Revolt3.Car
{
    /// <summary>
    /// On a car's collider box: the car it belongs to, told of the item boxes the box drives into.
    /// </summary>
    public class CarTriggerEvent : MonoBehaviour
    {
        private CarController carControl_;

        public CarController CarControl
        {
            get
            {
                if( carControl_ == null )
                {
                    carControl_ = GetComponentInParent<CarController>();
                }
                return carControl_;
            }
        }

        void OnTriggerEnter( Collider _other )
        {
            if( CarControl != null ) CarControl.OnTriggerEventRaceItem( _other );
        }
    }
}
