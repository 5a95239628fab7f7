namespace MyData.Data
{
    public class RV3_AttendanceTable : ASingleKeyData
    {
        public RV3_AttendanceTable()
        {
            
        }
        public RV3_AttendanceTable(
            int _ID,
            eAttendanceRewardType _RewardType,
            int _RewardIndex,
            int _RewardValue,
            int _VIPDoubleLevel
            )
        {
            ID = _ID;
            RewardType = _RewardType;
            RewardIndex = _RewardIndex;
            RewardValue = _RewardValue;
            VIPDoubleLevel = _VIPDoubleLevel;
        }
        public int ID { get; private set; }
        public eAttendanceRewardType RewardType { get; private set; }
        public int RewardIndex { get; private set; }
        public int RewardValue { get; private set; }
        public int VIPDoubleLevel { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            RewardType = (eAttendanceRewardType)_query.GetInteger("RewardType");
            RewardIndex = _query.GetInteger("RewardIndex");
            RewardValue = _query.GetInteger("RewardValue");
            VIPDoubleLevel = _query.GetInteger("VIPDoubleLevel");
        }

        public static AData GetInstance()
        {
            return new RV3_AttendanceTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
