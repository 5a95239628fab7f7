namespace MyData.Data
{
    public class RV3_StringEnumTable_IT : ASingleKeyData
    {
        public RV3_StringEnumTable_IT()
        {
            
        }
        public RV3_StringEnumTable_IT(
            string _ID,
            string _Desc
            )
        {
            ID = _ID;
            Desc = _Desc;
        }
        public string ID { get; private set; }
        public string Desc { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetString("ID");
            Desc = _query.GetString("Desc");
        }

        public static AData GetInstance()
        {
            return new RV3_StringEnumTable_IT();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
