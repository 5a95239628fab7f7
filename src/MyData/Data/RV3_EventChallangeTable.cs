/*
 * Stores one integer-keyed record with a challenge type, two integer text fields, two integer
 * select values, a count, a limit number, a stage ID and two reward slots, each slot made of a
 * type, an item ID and a count. Its reward layout is the same as in RV3_DailyChallangeTable, with
 * the select, limit and stage fields added. Data enters through the fifteen-argument constructor
 * or through OnSetData, which reads each named column from an SQLiteQuery into a GetInstance
 * object. Private setters keep it read-only afterwards.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_EventChallangeTable : ASingleKeyData
    {
        public RV3_EventChallangeTable()
        {
        }

        /// <summary>
        /// ECTypeSelect1 and ECTypeSelect2 are plain ints here, so nothing in this class ties their
        /// values to ECType; every argument is stored as given.
        /// </summary>
        public RV3_EventChallangeTable(int ID, eChallangeType ECType, int ECTitle, int ECText, int ECTypeSelect1, int ECTypeSelect2, int ECCount, int ECLimitNum, int StageID, eRewardType RewardType1, int RewardItemID1, int RewardCount1, eRewardType RewardType2, int RewardItemID2, int RewardCount2)
        {
            this.ID = ID;
            this.ECType = ECType;
            this.ECTitle = ECTitle;
            this.ECText = ECText;
            this.ECTypeSelect1 = ECTypeSelect1;
            this.ECTypeSelect2 = ECTypeSelect2;
            this.ECCount = ECCount;
            this.ECLimitNum = ECLimitNum;
            this.StageID = StageID;
            this.RewardType1 = RewardType1;
            this.RewardItemID1 = RewardItemID1;
            this.RewardCount1 = RewardCount1;
            this.RewardType2 = RewardType2;
            this.RewardItemID2 = RewardItemID2;
            this.RewardCount2 = RewardCount2;
        }

        public int ID { get; private set; }

        public eChallangeType ECType { get; private set; }

        public int ECTitle { get; private set; }

        public int ECText { get; private set; }

        public int ECTypeSelect1 { get; private set; }

        public int ECTypeSelect2 { get; private set; }

        public int ECCount { get; private set; }

        public int ECLimitNum { get; private set; }

        public int StageID { get; private set; }

        public eRewardType RewardType1 { get; private set; }

        public int RewardItemID1 { get; private set; }

        public int RewardCount1 { get; private set; }

        public eRewardType RewardType2 { get; private set; }

        public int RewardItemID2 { get; private set; }

        public int RewardCount2 { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            // The enum casts for ECType and both reward types accept any stored integer, including
            // values outside the declared members.
            ECType = (eChallangeType)_query.GetInteger("ECType");
            ECTitle = _query.GetInteger("ECTitle");
            ECText = _query.GetInteger("ECText");
            ECTypeSelect1 = _query.GetInteger("ECTypeSelect1");
            ECTypeSelect2 = _query.GetInteger("ECTypeSelect2");
            ECCount = _query.GetInteger("ECCount");
            ECLimitNum = _query.GetInteger("ECLimitNum");
            // StageID is read as a plain integer and is not checked against any other record in
            // this class.
            StageID = _query.GetInteger("StageID");
            RewardType1 = (eRewardType)_query.GetInteger("RewardType1");
            RewardItemID1 = _query.GetInteger("RewardItemID1");
            RewardCount1 = _query.GetInteger("RewardCount1");
            RewardType2 = (eRewardType)_query.GetInteger("RewardType2");
            RewardItemID2 = _query.GetInteger("RewardItemID2");
            RewardCount2 = _query.GetInteger("RewardCount2");
        }

        /// <summary>
        /// Returns an empty instance typed as AData, ready for OnSetData.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_EventChallangeTable();
        }

        /// <summary>
        /// Yields typeof(int), since ID is int.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
