namespace MyData.Data
{
    public class RV3_BoosterTable : ASingleKeyData
    {
        public RV3_BoosterTable()
        {
            
        }
        public RV3_BoosterTable(
            int _ID,
            float _Duration,
            float _SpeedRate,
            float _DecelationTime
            )
        {
            ID = _ID;
            Duration = _Duration;
            SpeedRate = _SpeedRate;
            DecelationTime = _DecelationTime;
        }
        public int ID { get; private set; }
        public float Duration { get; private set; }
        public float SpeedRate { get; private set; }
        public float DecelationTime { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Duration = (float)_query.GetDouble("Duration");
            SpeedRate = (float)_query.GetDouble("SpeedRate");
            DecelationTime = (float)_query.GetDouble("DecelationTime");
        }

        public static AData GetInstance()
        {
            return new RV3_BoosterTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
