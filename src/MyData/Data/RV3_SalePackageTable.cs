/*
 * Holds one sale package row keyed by integer ID: display texts, a car pack index, a banner name,
 * an event type, and two parallel sets of coin, gem, Bp and float price values. GetInstance
 * supplies an empty object that OnSetData fills from a SQLite row, converting the event type to an
 * enum and the two prices from double to float. GetKey1Type reports ID's type.
 */
namespace MyData.Data
{
    public class RV3_SalePackageTable : ASingleKeyData
    {
        public RV3_SalePackageTable()
        {
            
        }
        public RV3_SalePackageTable(
            int _ID,
            string _PackageName,
            int _PackageNumber,
            string _PackageDesc,
            int _CarPackIndex,
            string _BannerName,
            eSaleEventType _EventType,
            string _SaleValue,
            int _OriginalValueCoin,
            int _OriginalValueGem,
            int _OriginalValueBp,
            float _OriginalValuePrice,
            int _SaleValueCoin,
            int _SaleValueGem,
            int _SaleValueBp,
            float _SalelValuePrice
            )
        {
            ID = _ID;
            PackageName = _PackageName;
            PackageNumber = _PackageNumber;
            PackageDesc = _PackageDesc;
            CarPackIndex = _CarPackIndex;
            BannerName = _BannerName;
            EventType = _EventType;
            // SaleValue is a string, while SaleValueCoin, SaleValueGem and SaleValueBp are
            // separate int columns.
            SaleValue = _SaleValue;
            OriginalValueCoin = _OriginalValueCoin;
            OriginalValueGem = _OriginalValueGem;
            OriginalValueBp = _OriginalValueBp;
            OriginalValuePrice = _OriginalValuePrice;
            SaleValueCoin = _SaleValueCoin;
            SaleValueGem = _SaleValueGem;
            SaleValueBp = _SaleValueBp;
            SalelValuePrice = _SalelValuePrice;
        }
        public int ID { get; private set; }
        public string PackageName { get; private set; }
        public int PackageNumber { get; private set; }
        public string PackageDesc { get; private set; }
        public int CarPackIndex { get; private set; }
        public string BannerName { get; private set; }
        public eSaleEventType EventType { get; private set; }
        public string SaleValue { get; private set; }
        /// <summary>
        /// The values come in two matching sets: one prefixed OriginalValue and one prefixed
        /// SaleValue or SalelValue. Each set has Coin, Gem and Bp as ints and a Price as a float.
        /// </summary>
        public int OriginalValueCoin { get; private set; }
        public int OriginalValueGem { get; private set; }
        public int OriginalValueBp { get; private set; }
        public float OriginalValuePrice { get; private set; }
        public int SaleValueCoin { get; private set; }
        public int SaleValueGem { get; private set; }
        public int SaleValueBp { get; private set; }
        public float SalelValuePrice { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            PackageName = _query.GetString("PackageName");
            PackageNumber = _query.GetInteger("PackageNumber");
            PackageDesc = _query.GetString("PackageDesc");
            CarPackIndex = _query.GetInteger("CarPackIndex");
            BannerName = _query.GetString("BannerName");
            // The enum cast accepts any stored integer, even one with no named eSaleEventType
            // member.
            EventType = (eSaleEventType)_query.GetInteger("EventType");
            SaleValue = _query.GetString("SaleValue");
            OriginalValueCoin = _query.GetInteger("OriginalValueCoin");
            OriginalValueGem = _query.GetInteger("OriginalValueGem");
            OriginalValueBp = _query.GetInteger("OriginalValueBp");
            // Narrowing the double to float keeps about seven significant digits, so 4.99 becomes
            // the nearest float, about 4.9899998.
            OriginalValuePrice = (float)_query.GetDouble("OriginalValuePrice");
            SaleValueCoin = _query.GetInteger("SaleValueCoin");
            SaleValueGem = _query.GetInteger("SaleValueGem");
            SaleValueBp = _query.GetInteger("SaleValueBp");
            // The column name is a string literal that matches the property spelling
            // SalelValuePrice. Renaming the property does not change which column is read.
            SalelValuePrice = (float)_query.GetDouble("SalelValuePrice");
        }

        public static AData GetInstance()
        {
            return new RV3_SalePackageTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
