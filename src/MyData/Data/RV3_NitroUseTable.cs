/*
 * Holds one nitro-use row keyed by integer ID: a minimum and a maximum capacity ratio and a speed
 * rate, all floats. OnSetData fills an empty object from GetInstance with a SQLite row, and
 * GetKey1Type reports ID's type.
 */
namespace MyData.Data
{
    public class RV3_NitroUseTable : ASingleKeyData
    {
        public RV3_NitroUseTable()
        {
            
        }
        public RV3_NitroUseTable(
            int _ID,
            string _Desc,
            float _NitroUseMinCapacityRatio,
            float _NitroUseMaxCapacityRatio,
            float _SpeedRate
            )
        {
            ID = _ID;
            Desc = _Desc;
            NitroUseMinCapacityRatio = _NitroUseMinCapacityRatio;
            NitroUseMaxCapacityRatio = _NitroUseMaxCapacityRatio;
            SpeedRate = _SpeedRate;
        }
        public int ID { get; private set; }
        public string Desc { get; private set; }
        public float NitroUseMinCapacityRatio { get; private set; }
        public float NitroUseMaxCapacityRatio { get; private set; }
        public float SpeedRate { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            // The query returns a double and the cast narrows it to float, which keeps about seven
            // significant digits. For example, 0.123456789 is stored as about 0.12345679.
            NitroUseMinCapacityRatio = (float)_query.GetDouble("NitroUseMinCapacityRatio");
            NitroUseMaxCapacityRatio = (float)_query.GetDouble("NitroUseMaxCapacityRatio");
            SpeedRate = (float)_query.GetDouble("SpeedRate");
        }

        public static AData GetInstance()
        {
            return new RV3_NitroUseTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
