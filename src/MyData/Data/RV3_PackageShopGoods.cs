/*
 * Describes one shop entry keyed by integer ID: a level range from LvMin to LvMax, a DisplayMax,
 * and three package slots, each a package value paired with a count. GetInstance gives an empty
 * object that OnSetData fills from a SQLite row, and GetKey1Type reports ID's type.
 */
namespace MyData.Data
{
    public class RV3_PackageShopGoods : ASingleKeyData
    {
        public RV3_PackageShopGoods()
        {
            
        }
        public RV3_PackageShopGoods(
            int _ID,
            int _LvMin,
            int _LvMax,
            int _DisplayMax,
            int _Package1,
            int _Package1Count,
            int _Package2,
            int _Package2Count,
            int _Package3,
            int _Package3Count
            )
        {
            ID = _ID;
            LvMin = _LvMin;
            LvMax = _LvMax;
            DisplayMax = _DisplayMax;
            Package1 = _Package1;
            Package1Count = _Package1Count;
            Package2 = _Package2;
            Package2Count = _Package2Count;
            Package3 = _Package3;
            Package3Count = _Package3Count;
        }
        public int ID { get; private set; }
        /// <summary>
        /// LvMin and LvMax are stored exactly as read, and this class applies no range check to
        /// them.
        /// </summary>
        public int LvMin { get; private set; }
        public int LvMax { get; private set; }
        public int DisplayMax { get; private set; }
        /// <summary>
        /// Package1 pairs with Package1Count, and the same holds for 2 and 3. The constructor and
        /// OnSetData keep each pair next to each other.
        /// </summary>
        public int Package1 { get; private set; }
        public int Package1Count { get; private set; }
        public int Package2 { get; private set; }
        public int Package2Count { get; private set; }
        public int Package3 { get; private set; }
        public int Package3Count { get; private set; }
        /// <summary>
        /// A fresh instance from GetInstance has every int at 0 until this runs.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            LvMin = _query.GetInteger("LvMin");
            LvMax = _query.GetInteger("LvMax");
            DisplayMax = _query.GetInteger("DisplayMax");
            Package1 = _query.GetInteger("Package1");
            Package1Count = _query.GetInteger("Package1Count");
            Package2 = _query.GetInteger("Package2");
            Package2Count = _query.GetInteger("Package2Count");
            Package3 = _query.GetInteger("Package3");
            Package3Count = _query.GetInteger("Package3Count");
        }

        public static AData GetInstance()
        {
            return new RV3_PackageShopGoods();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
