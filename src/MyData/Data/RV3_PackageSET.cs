/*
 * Maps one package row: identifiers, a monthly limit, goods IDs for Android and iOS, a price, a
 * slot, a sale rate, VIP points, two gem marks and five item set IDs. GetInstance returns an empty
 * object, OnSetData fills it from a SQLite row, and GetKey1Type names the key type. Here the key
 * type comes from SubID, not ID.
 */
namespace MyData.Data
{
    public class RV3_PackageSET : ASingleKeyData
    {
        public RV3_PackageSET()
        {
            
        }
        public RV3_PackageSET(
            int _ID,
            int _String,
            int _SubID,
            int _MonthlyLimit,
            string _GoodsAndroidID,
            string _GoodsIOSID,
            int _GoodsPrice,
            int _Slot,
            int _SaleRate,
            int _VIPPoint,
            int _GemMark1,
            int _GemMark2,
            int _ItemSetID1,
            int _ItemSetID2,
            int _ItemSetID3,
            int _ItemSetID4,
            int _ItemSetID5
            )
        {
            ID = _ID;
            String = _String;
            SubID = _SubID;
            MonthlyLimit = _MonthlyLimit;
            GoodsAndroidID = _GoodsAndroidID;
            GoodsIOSID = _GoodsIOSID;
            GoodsPrice = _GoodsPrice;
            Slot = _Slot;
            SaleRate = _SaleRate;
            VIPPoint = _VIPPoint;
            GemMark1 = _GemMark1;
            GemMark2 = _GemMark2;
            ItemSetID1 = _ItemSetID1;
            ItemSetID2 = _ItemSetID2;
            ItemSetID3 = _ItemSetID3;
            ItemSetID4 = _ItemSetID4;
            ItemSetID5 = _ItemSetID5;
        }
        public int ID { get; private set; }
        /// <summary>
        /// This int property is named String, so inside this class the simple name String resolves
        /// to the property. The keyword string still means System.String, which is why the
        /// string-typed properties compile, but String.Empty written here would not.
        /// </summary>
        public int String { get; private set; }
        public int SubID { get; private set; }
        public int MonthlyLimit { get; private set; }
        public string GoodsAndroidID { get; private set; }
        public string GoodsIOSID { get; private set; }
        public int GoodsPrice { get; private set; }
        public int Slot { get; private set; }
        public int SaleRate { get; private set; }
        public int VIPPoint { get; private set; }
        public int GemMark1 { get; private set; }
        public int GemMark2 { get; private set; }
        public int ItemSetID1 { get; private set; }
        public int ItemSetID2 { get; private set; }
        public int ItemSetID3 { get; private set; }
        public int ItemSetID4 { get; private set; }
        public int ItemSetID5 { get; private set; }
        /// <summary>
        /// The assignments follow the constructor's parameter order. Each one reads the column
        /// named like its property, as an integer, except the two goods ID strings.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            String = _query.GetInteger("String");
            SubID = _query.GetInteger("SubID");
            MonthlyLimit = _query.GetInteger("MonthlyLimit");
            GoodsAndroidID = _query.GetString("GoodsAndroidID");
            GoodsIOSID = _query.GetString("GoodsIOSID");
            GoodsPrice = _query.GetInteger("GoodsPrice");
            Slot = _query.GetInteger("Slot");
            SaleRate = _query.GetInteger("SaleRate");
            VIPPoint = _query.GetInteger("VIPPoint");
            GemMark1 = _query.GetInteger("GemMark1");
            GemMark2 = _query.GetInteger("GemMark2");
            ItemSetID1 = _query.GetInteger("ItemSetID1");
            ItemSetID2 = _query.GetInteger("ItemSetID2");
            ItemSetID3 = _query.GetInteger("ItemSetID3");
            ItemSetID4 = _query.GetInteger("ItemSetID4");
            ItemSetID5 = _query.GetInteger("ItemSetID5");
        }

        public static AData GetInstance()
        {
            return new RV3_PackageSET();
        }

        public override System.Type GetKey1Type()
        {
            // SubID and ID are both int, so this returns System.Int32 either way. Changing SubID's
            // type would change the reported key type.
            return this.SubID.GetType();
        }

    }
}
