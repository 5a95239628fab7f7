namespace MyData.Data
{
    public class RV3_UserLevelUpTable : ASingleKeyData
    {
        public RV3_UserLevelUpTable()
        {
            
        }
        public RV3_UserLevelUpTable(
            int _ID,
            int _Level,
            int _NextEXP,
            int _TotalEXP,
            eRewardType _RewardType,
            int _RewardValue,
            eOpenSystemType _OpenSystem
            )
        {
            ID = _ID;
            Level = _Level;
            NextEXP = _NextEXP;
            TotalEXP = _TotalEXP;
            RewardType = _RewardType;
            RewardValue = _RewardValue;
            OpenSystem = _OpenSystem;
        }
        public int ID { get; private set; }
        public int Level { get; private set; }
        public int NextEXP { get; private set; }
        public int TotalEXP { get; private set; }
        public eRewardType RewardType { get; private set; }
        public int RewardValue { get; private set; }
        public eOpenSystemType OpenSystem { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Level = _query.GetInteger("Level");
            NextEXP = _query.GetInteger("NextEXP");
            TotalEXP = _query.GetInteger("TotalEXP");
            RewardType = (eRewardType)_query.GetInteger("RewardType");
            RewardValue = _query.GetInteger("RewardValue");
            OpenSystem = (eOpenSystemType)_query.GetInteger("OpenSystem");
        }

        public static AData GetInstance()
        {
            return new RV3_UserLevelUpTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
