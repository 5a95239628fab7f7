namespace MyData.Data
{
    public class RV3_CarJointTable : ASingleKeyData
    {
        public RV3_CarJointTable()
        {
            
        }
        public RV3_CarJointTable(
            int _ID,
            int _BodyID,
            int _UpgradeLV
            )
        {
            ID = _ID;
            BodyID = _BodyID;
            UpgradeLV = _UpgradeLV;
        }
        public int ID { get; private set; }
        public int BodyID { get; private set; }
        public int UpgradeLV { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            BodyID = _query.GetInteger("BodyID");
            UpgradeLV = _query.GetInteger("UpgradeLV");
        }

        public static AData GetInstance()
        {
            return new RV3_CarJointTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
