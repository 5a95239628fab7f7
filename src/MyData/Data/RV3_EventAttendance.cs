/*
 * Stores one integer-keyed record holding a single reward described by type, ID, count and an icon
 * string. It is filled either by the five-argument constructor or by OnSetData, which reads
 * same-named columns from an SQLiteQuery into an empty GetInstance object.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_EventAttendance : ASingleKeyData
    {
        public RV3_EventAttendance()
        {
        }

        public RV3_EventAttendance(int ID, eRewardType RewardType, int RewardID, int RewardCount, string RewardIcon)
        {
            this.ID = ID;
            this.RewardType = RewardType;
            this.RewardID = RewardID;
            this.RewardCount = RewardCount;
            this.RewardIcon = RewardIcon;
        }

        public int ID { get; private set; }

        public eRewardType RewardType { get; private set; }

        public int RewardID { get; private set; }

        public int RewardCount { get; private set; }

        public string RewardIcon { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            // Any stored integer is cast to eRewardType without a range check.
            RewardType = (eRewardType)_query.GetInteger("RewardType");
            RewardID = _query.GetInteger("RewardID");
            RewardCount = _query.GetInteger("RewardCount");
            // RewardIcon is kept as raw text; this class loads nothing from it.
            RewardIcon = _query.GetString("RewardIcon");
        }

        public static AData GetInstance()
        {
            return new RV3_EventAttendance();
        }

        /// <summary>
        /// Always typeof(int), since ID is int.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
