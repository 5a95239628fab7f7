using UnityEngine;
using Revolt3.Library;
using Revolt3.Mode;
using Revolt3.Race.Item;

namespace Revolt3.Car
{
    /// <summary>
    /// The electro pulse item of a car: every other car within its radius is slowed (or, in a multi race,
    /// the hit is sent to the others).
    /// </summary>
    public class CarEvent_ElectroPulse : MonoBehaviour
    {
        [SerializeField]
        private Transform trans_ = null;

        /// <summary>Where the pulse comes from (the effect's origin).</summary>
        public Transform Trans { get { return trans_ != null ? trans_ : transform; } }

        public void Use( ElectroPulse.TableData _data, byte _Lv )
        {
            CarController owner = GetComponentInParent<CarController>();
            bool multi = GameManager.Instance != null && owner != null && GameManager.Instance.IsMultiRaceItemHit( owner );
            foreach( CarController car in Singleton<PlayerManager>.Instance.GetCarsInRange( Trans.position, _data.Radius, owner ) )
            {
                if( multi )
                {
                    MultiMgr.Instance.SendRaceHitItemElectroPulse( car.StartLineID, owner.StartLineID, _Lv );
                }
                else if( car.UseShield == false )
                {
                    car.SendRaceHitItemElectroPulseInMulti( owner, _Lv );
                }
            }
        }

        public void Reset()
        {
        }
    }
}
