namespace MyData.Data
{
    public class RV3_ShopRandomTable : ASingleKeyData
    {
        public RV3_ShopRandomTable()
        {
            
        }
        public RV3_ShopRandomTable(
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
            return new RV3_ShopRandomTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
