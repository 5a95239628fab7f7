/*
 * Stores one integer-keyed record with a challenge type, two integer text fields, a count and two
 * reward slots, each slot made of a type, an item ID and a count. An instance is filled in one of
 * two ways: the eleven-argument constructor, or an empty object from GetInstance that OnSetData
 * fills by reading named columns from an SQLiteQuery. Private setters then keep the values
 * read-only to other code, and GetKey1Type reports int as the key type.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_DailyChallangeTable : ASingleKeyData
    {
        /// <summary>
        /// Leaves every property at its default, so numbers are 0 and enums hold value 0, until
        /// OnSetData fills it; GetInstance relies on this constructor.
        /// </summary>
        public RV3_DailyChallangeTable()
        {
        }

        /// <summary>
        /// Copies each argument into the property of the same name without checks, so any int or
        /// enum value is kept as given.
        /// </summary>
        public RV3_DailyChallangeTable(int ID, eChallangeType DCType, int DCTitle, int DCText, int DCCount, eRewardType RewardType1, int RewardItemID1, int RewardCount1, eRewardType RewardType2, int RewardItemID2, int RewardCount2)
        {
            this.ID = ID;
            this.DCType = DCType;
            this.DCTitle = DCTitle;
            this.DCText = DCText;
            this.DCCount = DCCount;
            this.RewardType1 = RewardType1;
            this.RewardItemID1 = RewardItemID1;
            this.RewardCount1 = RewardCount1;
            this.RewardType2 = RewardType2;
            this.RewardItemID2 = RewardItemID2;
            this.RewardCount2 = RewardCount2;
        }

        public int ID { get; private set; }

        public eChallangeType DCType { get; private set; }

        public int DCTitle { get; private set; }

        public int DCText { get; private set; }

        public int DCCount { get; private set; }

        public eRewardType RewardType1 { get; private set; }

        public int RewardItemID1 { get; private set; }

        public int RewardCount1 { get; private set; }

        public eRewardType RewardType2 { get; private set; }

        public int RewardItemID2 { get; private set; }

        public int RewardCount2 { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            // Casting an int to eChallangeType accepts any stored number, even one with no named
            // member; the same holds for both reward types below.
            DCType = (eChallangeType)_query.GetInteger("DCType");
            DCTitle = _query.GetInteger("DCTitle");
            DCText = _query.GetInteger("DCText");
            DCCount = _query.GetInteger("DCCount");
            RewardType1 = (eRewardType)_query.GetInteger("RewardType1");
            RewardItemID1 = _query.GetInteger("RewardItemID1");
            RewardCount1 = _query.GetInteger("RewardCount1");
            RewardType2 = (eRewardType)_query.GetInteger("RewardType2");
            RewardItemID2 = _query.GetInteger("RewardItemID2");
            RewardCount2 = _query.GetInteger("RewardCount2");
        }

        /// <summary>
        /// Returns a fresh empty instance typed as the base AData, so callers can create a record
        /// without naming this class.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_DailyChallangeTable();
        }

        /// <summary>
        /// ID is declared int, so this always returns typeof(int).
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
