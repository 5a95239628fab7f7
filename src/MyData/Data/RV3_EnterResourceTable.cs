/*
 * Stores one record keyed by an eTicketType value rather than a number. It holds a description, a
 * maximum count, a recharge type, a recharge time and count, a recharge cost given as type, index
 * and count, and a BuyERRechargeCount value. Values arrive through the ten-argument constructor or
 * through OnSetData, which reads each named column from an SQLiteQuery into an instance made by
 * GetInstance. GetKey1Type reports the enum type as the key type.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_EnterResourceTable : ASingleKeyData
    {
        public RV3_EnterResourceTable()
        {
        }

        /// <summary>
        /// Assigns every argument unchanged; no relation between ERMaxCount and the recharge values
        /// is enforced.
        /// </summary>
        public RV3_EnterResourceTable(eTicketType ERType, string Desc, int ERMaxCount, eERRechargeType ERRechargeType, int ERRechargeTime, int ERRechargeCount, eCostType ERRechargeCostType, int ERRechargeCostIndex, int ERRechargeCostCount, int BuyERRechargeCount)
        {
            this.ERType = ERType;
            this.Desc = Desc;
            this.ERMaxCount = ERMaxCount;
            this.ERRechargeType = ERRechargeType;
            this.ERRechargeTime = ERRechargeTime;
            this.ERRechargeCount = ERRechargeCount;
            this.ERRechargeCostType = ERRechargeCostType;
            this.ERRechargeCostIndex = ERRechargeCostIndex;
            this.ERRechargeCostCount = ERRechargeCostCount;
            this.BuyERRechargeCount = BuyERRechargeCount;
        }

        public eTicketType ERType { get; private set; }

        public string Desc { get; private set; }

        public int ERMaxCount { get; private set; }

        public eERRechargeType ERRechargeType { get; private set; }

        public int ERRechargeTime { get; private set; }

        public int ERRechargeCount { get; private set; }

        public eCostType ERRechargeCostType { get; private set; }

        public int ERRechargeCostIndex { get; private set; }

        public int ERRechargeCostCount { get; private set; }

        public int BuyERRechargeCount { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            // The key column is stored as an integer and cast to eTicketType; the cast accepts
            // numbers with no named member.
            ERType = (eTicketType)_query.GetInteger("ERType");
            Desc = _query.GetString("Desc");
            ERMaxCount = _query.GetInteger("ERMaxCount");
            ERRechargeType = (eERRechargeType)_query.GetInteger("ERRechargeType");
            ERRechargeTime = _query.GetInteger("ERRechargeTime");
            ERRechargeCount = _query.GetInteger("ERRechargeCount");
            // ERRechargeCostType is a cost type, while ERRechargeCostIndex and ERRechargeCostCount
            // are plain integers read from their own columns.
            ERRechargeCostType = (eCostType)_query.GetInteger("ERRechargeCostType");
            ERRechargeCostIndex = _query.GetInteger("ERRechargeCostIndex");
            ERRechargeCostCount = _query.GetInteger("ERRechargeCostCount");
            BuyERRechargeCount = _query.GetInteger("BuyERRechargeCount");
        }

        public static AData GetInstance()
        {
            return new RV3_EnterResourceTable();
        }

        /// <summary>
        /// GetType on an enum value returns the enum's own type, so this yields
        /// typeof(eTicketType), not int as in the ID-keyed records.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ERType.GetType();
        }
    }
}
