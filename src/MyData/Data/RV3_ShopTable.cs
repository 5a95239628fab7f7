namespace MyData.Data
{
    public class RV3_ShopTable : ASingleKeyData
    {
        public RV3_ShopTable()
        {
            
        }
        public RV3_ShopTable(
            int _ID,
            eShopType _ShopType,
            int _ShopRefreshCount
            )
        {
            ID = _ID;
            ShopType = _ShopType;
            ShopRefreshCount = _ShopRefreshCount;
        }
        public int ID { get; private set; }
        public eShopType ShopType { get; private set; }
        public int ShopRefreshCount { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            ShopType = (eShopType)_query.GetInteger("ShopType");
            ShopRefreshCount = _query.GetInteger("ShopRefreshCount");
        }

        public static AData GetInstance()
        {
            return new RV3_ShopTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
