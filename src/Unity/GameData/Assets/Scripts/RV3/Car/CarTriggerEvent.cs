using UnityEngine;

namespace Revolt3.Car
{
    /// <summary>
    /// On a car's collider box: the car it belongs to.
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
    }
}
