namespace MyData.Data
{
    public class RV3_ShopGoodsTable : ASingleKeyData
    {
        public RV3_ShopGoodsTable()
        {
            
        }
        public RV3_ShopGoodsTable(
            int _ID,
            eShopType _ShopType,
            eCostType _GoodsPriceType,
            int _GoodsPrice,
            int _GoodsCount,
            int _GoodsAddRate,
            int _GoodsBest,
            int _GoodsNew,
            int _GoodsDiscountRate,
            int _GoodsSlot,
            string _GoodsIcon,
            string _GoodsAndroidID,
            int _MonthlyTerm,
            int _VIPPoint
            )
        {
            ID = _ID;
            ShopType = _ShopType;
            GoodsPriceType = _GoodsPriceType;
            GoodsPrice = _GoodsPrice;
            GoodsCount = _GoodsCount;
            GoodsAddRate = _GoodsAddRate;
            GoodsBest = _GoodsBest;
            GoodsNew = _GoodsNew;
            GoodsDiscountRate = _GoodsDiscountRate;
            GoodsSlot = _GoodsSlot;
            GoodsIcon = _GoodsIcon;
            GoodsAndroidID = _GoodsAndroidID;
            MonthlyTerm = _MonthlyTerm;
            VIPPoint = _VIPPoint;
        }
        public int ID { get; private set; }
        public eShopType ShopType { get; private set; }
        public eCostType GoodsPriceType { get; private set; }
        public int GoodsPrice { get; private set; }
        public int GoodsCount { get; private set; }
        public int GoodsAddRate { get; private set; }
        public int GoodsBest { get; private set; }
        public int GoodsNew { get; private set; }
        public int GoodsDiscountRate { get; private set; }
        public int GoodsSlot { get; private set; }
        public string GoodsIcon { get; private set; }
        public string GoodsAndroidID { get; private set; }
        public int MonthlyTerm { get; private set; }
        public int VIPPoint { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            ShopType = (eShopType)_query.GetInteger("ShopType");
            GoodsPriceType = (eCostType)_query.GetInteger("GoodsPriceType");
            GoodsPrice = _query.GetInteger("GoodsPrice");
            GoodsCount = _query.GetInteger("GoodsCount");
            GoodsAddRate = _query.GetInteger("GoodsAddRate");
            GoodsBest = _query.GetInteger("GoodsBest");
            GoodsNew = _query.GetInteger("GoodsNew");
            GoodsDiscountRate = _query.GetInteger("GoodsDiscountRate");
            GoodsSlot = _query.GetInteger("GoodsSlot");
            GoodsIcon = _query.GetString("GoodsIcon");
            GoodsAndroidID = _query.GetString("GoodsAndroidID");
            MonthlyTerm = _query.GetInteger("MonthlyTerm");
            VIPPoint = _query.GetInteger("VIPPoint");
        }

        public static AData GetInstance()
        {
            return new RV3_ShopGoodsTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
