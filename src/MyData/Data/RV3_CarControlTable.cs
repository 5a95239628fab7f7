namespace MyData.Data
{
    public class RV3_CarControlTable : ASingleKeyData
    {
        public RV3_CarControlTable()
        {
            
        }
        public RV3_CarControlTable(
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
            return new RV3_CarControlTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
