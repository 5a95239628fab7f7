namespace MyData.Data
{
    public class RV3_CarDecalTable : ASingleKeyData
    {
        public RV3_CarDecalTable()
        {
            
        }
        public RV3_CarDecalTable(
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
            return new RV3_CarDecalTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
