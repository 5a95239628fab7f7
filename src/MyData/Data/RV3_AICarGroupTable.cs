namespace MyData.Data
{
    public class RV3_AICarGroupTable : ASingleKeyData
    {
        public RV3_AICarGroupTable()
        {
            
        }
        public RV3_AICarGroupTable(
            int _ID,
            int _AICarCount,
            int _AICarPartsJoint1,
            int _AICarPartsJoint2,
            int _AICarPartsJoint3,
            int _AICarPartsJoint4,
            int _AICarPartsJoint5,
            int _AICarPartsJoint6,
            int _AICarPartsJoint7,
            int _AICarPartsJoint8,
            int _AICarPartsJoint9,
            int _AICarSetting1,
            int _AICarSetting2,
            int _AICarSetting3,
            int _AICarSetting4,
            int _AICarSetting5,
            int _AICarSetting6,
            int _AICarSetting7,
            int _AICarSetting8,
            int _AICarSetting9,
            int _AIItemSetting1,
            int _AIItemSetting2,
            int _AIItemSetting3,
            int _AIItemSetting4,
            int _AIItemSetting5,
            int _AIItemSetting6,
            int _AIItemSetting7,
            int _AIItemSetting8,
            int _AIItemSetting9
            )
        {
            ID = _ID;
            AICarCount = _AICarCount;
            AICarPartsJoint1 = _AICarPartsJoint1;
            AICarPartsJoint2 = _AICarPartsJoint2;
            AICarPartsJoint3 = _AICarPartsJoint3;
            AICarPartsJoint4 = _AICarPartsJoint4;
            AICarPartsJoint5 = _AICarPartsJoint5;
            AICarPartsJoint6 = _AICarPartsJoint6;
            AICarPartsJoint7 = _AICarPartsJoint7;
            AICarPartsJoint8 = _AICarPartsJoint8;
            AICarPartsJoint9 = _AICarPartsJoint9;
            AICarSetting1 = _AICarSetting1;
            AICarSetting2 = _AICarSetting2;
            AICarSetting3 = _AICarSetting3;
            AICarSetting4 = _AICarSetting4;
            AICarSetting5 = _AICarSetting5;
            AICarSetting6 = _AICarSetting6;
            AICarSetting7 = _AICarSetting7;
            AICarSetting8 = _AICarSetting8;
            AICarSetting9 = _AICarSetting9;
            AIItemSetting1 = _AIItemSetting1;
            AIItemSetting2 = _AIItemSetting2;
            AIItemSetting3 = _AIItemSetting3;
            AIItemSetting4 = _AIItemSetting4;
            AIItemSetting5 = _AIItemSetting5;
            AIItemSetting6 = _AIItemSetting6;
            AIItemSetting7 = _AIItemSetting7;
            AIItemSetting8 = _AIItemSetting8;
            AIItemSetting9 = _AIItemSetting9;
        }
        public int ID { get; private set; }
        public int AICarCount { get; private set; }
        public int AICarPartsJoint1 { get; private set; }
        public int AICarPartsJoint2 { get; private set; }
        public int AICarPartsJoint3 { get; private set; }
        public int AICarPartsJoint4 { get; private set; }
        public int AICarPartsJoint5 { get; private set; }
        public int AICarPartsJoint6 { get; private set; }
        public int AICarPartsJoint7 { get; private set; }
        public int AICarPartsJoint8 { get; private set; }
        public int AICarPartsJoint9 { get; private set; }
        public int AICarSetting1 { get; private set; }
        public int AICarSetting2 { get; private set; }
        public int AICarSetting3 { get; private set; }
        public int AICarSetting4 { get; private set; }
        public int AICarSetting5 { get; private set; }
        public int AICarSetting6 { get; private set; }
        public int AICarSetting7 { get; private set; }
        public int AICarSetting8 { get; private set; }
        public int AICarSetting9 { get; private set; }
        public int AIItemSetting1 { get; private set; }
        public int AIItemSetting2 { get; private set; }
        public int AIItemSetting3 { get; private set; }
        public int AIItemSetting4 { get; private set; }
        public int AIItemSetting5 { get; private set; }
        public int AIItemSetting6 { get; private set; }
        public int AIItemSetting7 { get; private set; }
        public int AIItemSetting8 { get; private set; }
        public int AIItemSetting9 { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            AICarCount = _query.GetInteger("AICarCount");
            AICarPartsJoint1 = _query.GetInteger("AICarPartsJoint1");
            AICarPartsJoint2 = _query.GetInteger("AICarPartsJoint2");
            AICarPartsJoint3 = _query.GetInteger("AICarPartsJoint3");
            AICarPartsJoint4 = _query.GetInteger("AICarPartsJoint4");
            AICarPartsJoint5 = _query.GetInteger("AICarPartsJoint5");
            AICarPartsJoint6 = _query.GetInteger("AICarPartsJoint6");
            AICarPartsJoint7 = _query.GetInteger("AICarPartsJoint7");
            AICarPartsJoint8 = _query.GetInteger("AICarPartsJoint8");
            AICarPartsJoint9 = _query.GetInteger("AICarPartsJoint9");
            AICarSetting1 = _query.GetInteger("AICarSetting1");
            AICarSetting2 = _query.GetInteger("AICarSetting2");
            AICarSetting3 = _query.GetInteger("AICarSetting3");
            AICarSetting4 = _query.GetInteger("AICarSetting4");
            AICarSetting5 = _query.GetInteger("AICarSetting5");
            AICarSetting6 = _query.GetInteger("AICarSetting6");
            AICarSetting7 = _query.GetInteger("AICarSetting7");
            AICarSetting8 = _query.GetInteger("AICarSetting8");
            AICarSetting9 = _query.GetInteger("AICarSetting9");
            AIItemSetting1 = _query.GetInteger("AIItemSetting1");
            AIItemSetting2 = _query.GetInteger("AIItemSetting2");
            AIItemSetting3 = _query.GetInteger("AIItemSetting3");
            AIItemSetting4 = _query.GetInteger("AIItemSetting4");
            AIItemSetting5 = _query.GetInteger("AIItemSetting5");
            AIItemSetting6 = _query.GetInteger("AIItemSetting6");
            AIItemSetting7 = _query.GetInteger("AIItemSetting7");
            AIItemSetting8 = _query.GetInteger("AIItemSetting8");
            AIItemSetting9 = _query.GetInteger("AIItemSetting9");
        }

        public static AData GetInstance()
        {
            return new RV3_AICarGroupTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
