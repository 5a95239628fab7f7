using System;
using UnityEngine;
using MyData.Data;
using Revolt3.Race.Item;

namespace Revolt3.Car
{
    /// <summary>
    /// The item a car holds (one at a time, made by the race's ItemFactory at the car's item level) and the
    /// trigger box the targeting items listen to.
    /// </summary>
    public class ItemController : MonoBehaviour
    {
        public Action<Collider> onTriggerEnterDelegate;
        public Action<Collider> onTriggerStayDelegate;
        public Action<Collider> onTriggerExitDelegate;

        protected CarController carController_;
        protected Base item_;

        public GameObject Owner { get { return carController_ != null ? carController_.gameObject : gameObject; } }

        public Base.TYPE ItemType { get { return item_ != null ? item_.Type : Base.TYPE.None; } }

        public void Init( CarController _carController )
        {
            carController_ = _carController;
            Restart();
        }

        public bool IsHaveItem()
        {
            return item_ != null && item_.IsUsable;
        }

        public void SetItem( Base.TYPE _type )
        {
            byte level = carController_ != null && (int)_type >= 0 && (int)_type < carController_.RaceItemLevel.Length ? carController_.RaceItemLevel[(int)_type] : (byte)0;
            SetItem( _type, level );
        }

        private void SetItem( Base.TYPE _type, byte _level )
        {
            ReleaseItem();
            ItemFactory factory = GameManager.Instance.RaceManager.ItemFactory;
            if( factory == null )
            {
                return;
            }
            item_ = factory.Get( _type );
            if( item_ != null )
            {
                item_.SetLevel( _level );
                item_.Activate( this );
                if( carController_ != null )
                {
                    // the replay hands each car its recorded items in order (CarController.SetItem, FixedUpdate)
                    carController_.SetReplayItemGet( _type );
                }
            }
        }

        /// <summary>
        /// Draws an item by the weights of the probability table.
        /// </summary>
        public void SetRandomItem( RV3_ItemProbTable _table )
        {
            if( _table == null )
            {
                return;
            }
            int[] weights = { _table.FireworkWeight, _table.WaterBombWeight, _table.StarWeight, _table.PowerRocketWeight, _table.ShockwaveWeight,
                              _table.ElectropulseWeight, _table.IceBulletWeight, _table.ButterWeight, _table.ShieldWeight, _table.NitroFuelWeight };
            Base.TYPE[] types = { Base.TYPE.FireWork, Base.TYPE.WaterBomb, Base.TYPE.Star, Base.TYPE.PowerRocket, Base.TYPE.ShockWave,
                                  Base.TYPE.ElectroPulse, Base.TYPE.IceBullet, Base.TYPE.Butter, Base.TYPE.Shield, Base.TYPE.NitroFuel };
            int total = 0;
            for( int i = 0; i < weights.Length; ++i )
            {
                total += weights[i];
            }
            if( total <= 0 )
            {
                return;
            }
            int pick = UnityEngine.Random.Range( 0, total );
            for( int i = 0; i < weights.Length; ++i )
            {
                if( pick < weights[i] )
                {
                    SetItem( types[i] );
                    return;
                }
                pick -= weights[i];
            }
        }

        /// <summary>
        /// The item another peer used with this car: same type, level and target.
        /// </summary>
        public void SetItemInMulti( GameObject _target, Base.TYPE _type, byte _level )
        {
            SetItem( _type, _level );
            if( _target == null )
            {
                return;
            }
            if( item_ is Firework )
            {
                ( (Firework)item_ ).SetTargetInMulti( _target );
            }
            else if( item_ is IceBullet )
            {
                ( (IceBullet)item_ ).SetTargetInMulti( _target );
            }
            else if( item_ is WaterBomb )
            {
                ( (WaterBomb)item_ ).SetTargetInMulti( _target );
            }
        }

        /// <summary>
        /// The car targeted by the held item, if it aims.
        /// </summary>
        public GameObject GetTarget()
        {
            if( item_ is Firework ) return ( (Firework)item_ ).GetTarget();
            if( item_ is IceBullet ) return ( (IceBullet)item_ ).GetTarget();
            if( item_ is WaterBomb ) return ( (WaterBomb)item_ ).GetTarget();
            return null;
        }

        public void Use()
        {
            if( item_ == null )
            {
                return;
            }
            item_.Use();
            if( item_.IsUsable == false )
            {
                ReleaseItem();
            }
        }

        public void UseButter( Vector3 _pos )
        {
            Butter butter = item_ as Butter;
            if( butter == null )
            {
                return;
            }
            butter.Use( _pos );
            if( butter.IsUsable == false )
            {
                ReleaseItem();
            }
        }

        public void Restart()
        {
            ReleaseItem();
        }

        protected void ReleaseItem()
        {
            if( item_ == null )
            {
                return;
            }
            Base item = item_;
            item_ = null;
            item.Reset();
            if( GameManager.Instance != null && GameManager.Instance.RaceManager != null && GameManager.Instance.RaceManager.ItemFactory != null )
            {
                GameManager.Instance.RaceManager.ItemFactory.Release( item );
            }
        }

        void OnTriggerEnter( Collider _other )
        {
            if( onTriggerEnterDelegate != null ) onTriggerEnterDelegate( _other );
        }

        void OnTriggerStay( Collider _other )
        {
            if( onTriggerStayDelegate != null ) onTriggerStayDelegate( _other );
        }

        void OnTriggerExit( Collider _other )
        {
            if( onTriggerExitDelegate != null ) onTriggerExitDelegate( _other );
        }
    }
}
