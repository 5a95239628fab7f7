/*
 * A race item that reads a level-dependent Ratio from the item stat table, using item number 12.
 * When used, it plays a nitro explosion effect on the owner's car and passes the ratio to that
 * car's Nitro.
 */
using UnityEngine;

namespace Revolt3.Race.Item
{
    public class NitroFuel : Revolt3.Race.Item.Base
    {
        public struct TableData
        {
            public float Ratio;
        }

        private TableData data_;

        public NitroFuel()
            : base()
        {
            Type = TYPE.NitroFuel;
            SetLevel( 0 );

        }

        public override void SetLevel(byte _Lv)
        {
            // The stored level is one more than the argument, so SetLevel(0) loads the row for
            // level 1. A byte of 255 wraps around to 0.
            Lv_ = (byte)(_Lv + 1);

            data_ = SetData( Lv_ );

        }

        static public TableData SetData(byte _Lv)
        {
            int ItemNum = 12;
            MyData.Data.RV3_ItemStatTable Data = MyData.Data.DataManager.GetRV3_ItemStatTable(ItemNum, _Lv);

            TableData Tmp = new TableData();

            if ( Data == null )
            {
                Debug.LogError("!!! NitroFuel : Table Load failed(Lv = " + _Lv );
                // If the row is missing, the default struct is returned after logging, so Ratio is
                // 0.
                return Tmp;
            }

            Tmp.Ratio		                = Data.ItemStatValue1;

            return Tmp;
        }
        public override void Use()
        {
            if (IsUsable == false) return;

            Count--;

            // The car is found from Owner's parents and is used both as the effect's parent
            // transform and for the nitro call.
            Revolt3.Car.CarController CarCtrl = Owner.GetComponentInParent<Revolt3.Car.CarController>();

            Revolt3.GameManager.Instance.RaceManager.EffectManager.Play(Revolt3.Effect.EffectType.NitroExplosion, Vector3.zero, Quaternion.identity, CarCtrl.transform);

            CarCtrl.Nitro.UseNitroItem(data_.Ratio);
        }

    }
}
