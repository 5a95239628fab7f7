namespace MyData.Data
{
    public class RV3_AchieveTable : ASingleKeyData
    {
        public RV3_AchieveTable()
        {
            
        }
        public RV3_AchieveTable(
            int _ID,
            string _AchieveID,
            string _IOSAchieveID,
            int _AchieveCount
            )
        {
            ID = _ID;
            AchieveID = _AchieveID;
            IOSAchieveID = _IOSAchieveID;
            AchieveCount = _AchieveCount;
        }
        public int ID { get; private set; }
        public string AchieveID { get; private set; }
        public string IOSAchieveID { get; private set; }
        public int AchieveCount { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            AchieveID = _query.GetString("AchieveID");
            IOSAchieveID = _query.GetString("IOSAchieveID");
            AchieveCount = _query.GetInteger("AchieveCount");
        }

        public static AData GetInstance()
        {
            return new RV3_AchieveTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
