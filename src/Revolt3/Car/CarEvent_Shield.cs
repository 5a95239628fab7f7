using UnityEngine;
using Revolt3.Race.Item;

namespace Revolt3.Car
{
    /// <summary>
    /// The shield item on a car: for its time it absorbs a number of hits and adds torque.
    /// </summary>
    public class CarEvent_Shield : MonoBehaviour
    {
        [SerializeField]
        private GameObject shieldObject_ = null;

        private float endTime_;
        private int count_;
        private float torgue_;

        public bool IsShield { get { return count_ > 0 && Time.time < endTime_; } }

        /// <summary>
        /// True when the shield takes a hit (and uses up one of its hits).
        /// </summary>
        public bool UseShield
        {
            get
            {
                if( IsShield == false )
                {
                    return false;
                }
                if( --count_ <= 0 )
                {
                    Reset();
                }
                return true;
            }
        }

        public float Torgue { get { return IsShield ? torgue_ : 0f; } }

        public void Use( Shield.TableData _data )
        {
            endTime_ = Time.time + _data.buffTime;
            count_ = _data.count > 0 ? _data.count : 1;
            torgue_ = _data.torgue;
            if( shieldObject_ != null )
            {
                shieldObject_.SetActive( true );
            }
        }

        public void Reset()
        {
            count_ = 0;
            endTime_ = 0f;
            torgue_ = 0f;
            if( shieldObject_ != null )
            {
                shieldObject_.SetActive( false );
            }
        }

        void Update()
        {
            if( shieldObject_ != null && shieldObject_.activeSelf && IsShield == false )
            {
                Reset();
            }
        }
    }
}
