/*
 * Carries one row of nitro charge speed ratios keyed by integer ID. GetInstance gives an empty
 * object whose ints are 0 and whose Desc is null. OnSetData then overwrites each property from the
 * column of the same name, and GetKey1Type reports ID's type for the single-key base.
 */
namespace MyData.Data
{
    public class RV3_NitroChargeSpeedTable : ASingleKeyData
    {
        public RV3_NitroChargeSpeedTable()
        {
            
        }
        public RV3_NitroChargeSpeedTable(
            int _ID,
            string _Desc,
            int _NitroChargeJumpSpeedRatio,
            int _NitroChargeDriftSpeedRatio,
            int _NitroChargeNearMissSpeedRatio
            )
        {
            ID = _ID;
            Desc = _Desc;
            NitroChargeJumpSpeedRatio = _NitroChargeJumpSpeedRatio;
            NitroChargeDriftSpeedRatio = _NitroChargeDriftSpeedRatio;
            NitroChargeNearMissSpeedRatio = _NitroChargeNearMissSpeedRatio;
        }
        /// <summary>
        /// These values change only through the constructor or OnSetData, because every setter is
        /// private.
        /// </summary>
        public int ID { get; private set; }
        public string Desc { get; private set; }
        public int NitroChargeJumpSpeedRatio { get; private set; }
        public int NitroChargeDriftSpeedRatio { get; private set; }
        public int NitroChargeNearMissSpeedRatio { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            NitroChargeJumpSpeedRatio = _query.GetInteger("NitroChargeJumpSpeedRatio");
            NitroChargeDriftSpeedRatio = _query.GetInteger("NitroChargeDriftSpeedRatio");
            NitroChargeNearMissSpeedRatio = _query.GetInteger("NitroChargeNearMissSpeedRatio");
        }

        public static AData GetInstance()
        {
            return new RV3_NitroChargeSpeedTable();
        }

        public override System.Type GetKey1Type()
        {
            // ID is an int, so this returns System.Int32 whatever the value, including 0 on a
            // fresh instance.
            return this.ID.GetType();
        }

    }
}
