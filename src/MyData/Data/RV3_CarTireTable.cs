namespace MyData.Data
{
    public class RV3_CarTireTable : ASingleKeyData
    {
        public RV3_CarTireTable()
        {
            
        }
        public RV3_CarTireTable(
            int _ID
            )
        {
            ID = _ID;
        }
        public int ID { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
        }

        public static AData GetInstance()
        {
            return new RV3_CarTireTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
