/*
 * Fires the owning car's power rocket through the ProjectileManager, using explosion power, range,
 * upward force and camera distance from stat table item 4 for the current level. Use spends one
 * count, launches the rocket with those values and the level, and plays the car's fire event.
 * While a replay is recording, it stores a fixed item event. It uses no targetting module or
 * trigger delegates. GetAIDelay decides from player 1's control type and whether that player falls
 * inside the explosion range.
 */
using UnityEngine;
using Revolt3.Projectile;
using Revolt3.Library;

namespace Revolt3.Race.Item
{
    public class PowerRocket : Revolt3.Race.Item.Base
    {
        public struct TableData
        {
            public float explosionPower;
            public float explosionRange;
            public float explosionUpward;
            public float effectCamTargetDistance_;
        }

        private TableData data_;

        public PowerRocket()
            : base()
        {
            Type = TYPE.PowerRocket;
            SetLevel( 0 );

        }

        public override void SetLevel(byte _Lv)
        {
            // Stores the argument plus one, so SetLevel(0) loads and passes level 1.
            Lv_ = (byte)(_Lv + 1);

            data_ = SetData( Lv_ );

        }

        static public TableData SetData(byte _Lv)
        {
            // Item number 4 selects the power rocket rows in the stat table.
            int ItemNum = 4;
            MyData.Data.RV3_ItemStatTable Data = MyData.Data.DataManager.GetRV3_ItemStatTable(ItemNum, _Lv);

            TableData Tmp = new TableData();

            if ( Data == null )
            {

                Debug.LogError("!!! PowerRocket : Table Load failed(Lv = " + _Lv );
                // A missing row leaves all explosion values at zero.
                return Tmp;
            }

            Tmp.explosionPower		= Data.ItemStatValue1;
            Tmp.explosionRange		= Data.ItemStatValue2;
            Tmp.explosionUpward		= Data.ItemStatValue3;
            Tmp.effectCamTargetDistance_ = Data.ItemStatValue4;

            return Tmp;
        }

        public override void Reset()
        {
            base.Reset();
        }
        public override void Restart()
        {
            Reset();
        }

        public override void Use()
        {
            if (IsUsable == false) return;

            Count--;
            
            if ( Revolt3.GameManager.Instance.RaceManager.ProjectileManager != null ) 
            {
                Revolt3.GameManager.Instance.RaceManager.ProjectileManager.GetPowerRocket().Use(Owner, data_, Lv_ );
            }


            Revolt3.Car.CarController carCtrl = Owner.GetComponent<Revolt3.Car.CarController>();

            if (carCtrl)
            {
                carCtrl.Event_PlayFire1();
            }

            // Records a fixed event of 1, since this item has no target ranking to store.
            if(Revolt3.ReplayMgr.Ins.State == Revolt3.ReplayMgr.STATE.Recording){
                carCtrl.SetReplayItemEvent( 1 );
            }
        }

        /// <summary>
        /// True when player 1 is AI-controlled or lies within the level's explosion range; false
        /// otherwise.
        /// </summary>
        public bool GetAIDelay(){

            Revolt3.Car.CarController p = Singleton<PlayerManager>.Instance.GetPlayer(1);

            if (p.ControlType == Car.CarInfo.Control.AI) return true;

            if( Singleton<PlayerManager>.Instance.ExplosionRangeCheck( p.Position, data_.explosionRange ) ) return true;

            return false;
        
        }

    }
}
