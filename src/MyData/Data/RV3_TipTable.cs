namespace MyData.Data
{
    public class RV3_TipTable : ASingleKeyData
    {
        public RV3_TipTable()
        {
            
        }
        public RV3_TipTable(
            int _ID,
            int _TipStringID
            )
        {
            ID = _ID;
            TipStringID = _TipStringID;
        }
        public int ID { get; private set; }
        public int TipStringID { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            TipStringID = _query.GetInteger("TipStringID");
        }

        public static AData GetInstance()
        {
            return new RV3_TipTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
