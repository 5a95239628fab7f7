/*
 * Carries one row of nitro charge time ratios for jump and drift, keyed by integer ID. GetInstance
 * supplies an empty object that OnSetData fills column by column, and GetKey1Type reports ID's
 * type as the single key.
 */
namespace MyData.Data
{
    public class RV3_NitroChargeTimeTable : ASingleKeyData
    {
        public RV3_NitroChargeTimeTable()
        {
            
        }
        public RV3_NitroChargeTimeTable(
            int _ID,
            string _Desc,
            int _NitroChargeJumpTimeRatio,
            int _NitroChargeDriftTimeRatio
            )
        {
            ID = _ID;
            Desc = _Desc;
            NitroChargeJumpTimeRatio = _NitroChargeJumpTimeRatio;
            NitroChargeDriftTimeRatio = _NitroChargeDriftTimeRatio;
        }
        public int ID { get; private set; }
        public string Desc { get; private set; }
        public int NitroChargeJumpTimeRatio { get; private set; }
        public int NitroChargeDriftTimeRatio { get; private set; }
        /// <summary>
        /// Each column is read by name as an integer, so the ratios stay whole numbers and no
        /// scaling is applied here.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            NitroChargeJumpTimeRatio = _query.GetInteger("NitroChargeJumpTimeRatio");
            NitroChargeDriftTimeRatio = _query.GetInteger("NitroChargeDriftTimeRatio");
        }

        public static AData GetInstance()
        {
            return new RV3_NitroChargeTimeTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
