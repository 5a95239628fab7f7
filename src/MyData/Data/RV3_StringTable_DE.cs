namespace MyData.Data
{
    public class RV3_StringTable_DE : ASingleKeyData
    {
        public RV3_StringTable_DE()
        {
            
        }
        public RV3_StringTable_DE(
            int _ID,
            string _Desc
            )
        {
            ID = _ID;
            Desc = _Desc;
        }
        public int ID { get; private set; }
        public string Desc { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
        }

        public static AData GetInstance()
        {
            return new RV3_StringTable_DE();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
