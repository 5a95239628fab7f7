namespace MyData.Data
{
    public class RV3_TrialRaceTable : ASingleKeyData
    {
        public RV3_TrialRaceTable()
        {
            
        }
        public RV3_TrialRaceTable(
            int _ID,
            int _ShopGoodsID,
            int _CarEnable,
            int _CarJointID1,
            int _MapID1,
            int _MapID2,
            int _MapID3,
            int _MapID4,
            int _MapID5
            )
        {
            ID = _ID;
            ShopGoodsID = _ShopGoodsID;
            CarEnable = _CarEnable;
            CarJointID1 = _CarJointID1;
            MapID1 = _MapID1;
            MapID2 = _MapID2;
            MapID3 = _MapID3;
            MapID4 = _MapID4;
            MapID5 = _MapID5;
        }
        public int ID { get; private set; }
        public int ShopGoodsID { get; private set; }
        public int CarEnable { get; private set; }
        public int CarJointID1 { get; private set; }
        public int MapID1 { get; private set; }
        public int MapID2 { get; private set; }
        public int MapID3 { get; private set; }
        public int MapID4 { get; private set; }
        public int MapID5 { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            ShopGoodsID = _query.GetInteger("ShopGoodsID");
            CarEnable = _query.GetInteger("CarEnable");
            CarJointID1 = _query.GetInteger("CarJointID1");
            MapID1 = _query.GetInteger("MapID1");
            MapID2 = _query.GetInteger("MapID2");
            MapID3 = _query.GetInteger("MapID3");
            MapID4 = _query.GetInteger("MapID4");
            MapID5 = _query.GetInteger("MapID5");
        }

        public static AData GetInstance()
        {
            return new RV3_TrialRaceTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
