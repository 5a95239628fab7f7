/*
 * Stores one integer-keyed record with a description, a drawing type and a level range from
 * StartLevel to EndLevel. It also holds two group IDs, a free-drawing time and daily count, and
 * two priced options: a basic one with a cost type and price, and a bundle with a cost type, count
 * and price. Values come from the fourteen-argument constructor or from OnSetData, which fills an
 * empty GetInstance object column by column from an SQLiteQuery. Private setters fix the values
 * for outside code, and GetKey1Type reports int.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_DrawingTable : ASingleKeyData
    {
        /// <summary>
        /// Keeps defaults, with Desc null and numbers and enums 0, until OnSetData runs.
        /// </summary>
        public RV3_DrawingTable()
        {
        }

        /// <summary>
        /// Stores each argument as given; nothing checks that StartLevel is at most EndLevel or
        /// that counts and prices are non-negative.
        /// </summary>
        public RV3_DrawingTable(int ID, string Desc, eDrawingType DrawingType, int StartLevel, int EndLevel, int RandomGroupID, int FixRandomGroupID, int FreeDrawingTime, int FreeDrawingDailyCount, eCostType BasicDrawingPriceType, int BaiscDrawingPrice, eCostType BundleDrawingPriceType, int BundleDrawingCount, int BundleDrawingPrice)
        {
            this.ID = ID;
            this.Desc = Desc;
            this.DrawingType = DrawingType;
            this.StartLevel = StartLevel;
            this.EndLevel = EndLevel;
            this.RandomGroupID = RandomGroupID;
            this.FixRandomGroupID = FixRandomGroupID;
            this.FreeDrawingTime = FreeDrawingTime;
            this.FreeDrawingDailyCount = FreeDrawingDailyCount;
            this.BasicDrawingPriceType = BasicDrawingPriceType;
            this.BaiscDrawingPrice = BaiscDrawingPrice;
            this.BundleDrawingPriceType = BundleDrawingPriceType;
            this.BundleDrawingCount = BundleDrawingCount;
            this.BundleDrawingPrice = BundleDrawingPrice;
        }

        public int ID { get; private set; }

        public string Desc { get; private set; }

        public eDrawingType DrawingType { get; private set; }

        public int StartLevel { get; private set; }

        public int EndLevel { get; private set; }

        public int RandomGroupID { get; private set; }

        public int FixRandomGroupID { get; private set; }

        public int FreeDrawingTime { get; private set; }

        public int FreeDrawingDailyCount { get; private set; }

        public eCostType BasicDrawingPriceType { get; private set; }

        public int BaiscDrawingPrice { get; private set; }

        public eCostType BundleDrawingPriceType { get; private set; }

        public int BundleDrawingCount { get; private set; }

        public int BundleDrawingPrice { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            // Desc is the only string column in this record; every other column is read as an
            // integer.
            Desc = _query.GetString("Desc");
            // Enum casts of the stored int are not range-checked, so an unknown number becomes an
            // unnamed eDrawingType or eCostType value.
            DrawingType = (eDrawingType)_query.GetInteger("DrawingType");
            StartLevel = _query.GetInteger("StartLevel");
            EndLevel = _query.GetInteger("EndLevel");
            RandomGroupID = _query.GetInteger("RandomGroupID");
            FixRandomGroupID = _query.GetInteger("FixRandomGroupID");
            FreeDrawingTime = _query.GetInteger("FreeDrawingTime");
            FreeDrawingDailyCount = _query.GetInteger("FreeDrawingDailyCount");
            BasicDrawingPriceType = (eCostType)_query.GetInteger("BasicDrawingPriceType");
            // The quoted text is the column name looked up, so it must keep the stored column's
            // exact spelling even if the property is renamed.
            BaiscDrawingPrice = _query.GetInteger("BaiscDrawingPrice");
            BundleDrawingPriceType = (eCostType)_query.GetInteger("BundleDrawingPriceType");
            BundleDrawingCount = _query.GetInteger("BundleDrawingCount");
            BundleDrawingPrice = _query.GetInteger("BundleDrawingPrice");
        }

        /// <summary>
        /// Factory that hands back an empty instance as AData, ready to be filled by OnSetData.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_DrawingTable();
        }

        /// <summary>
        /// Returns typeof(int), because ID is declared int.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
