namespace MyData.Data
{
    public class RV3_CarControlPaintTable : ASingleKeyData
    {
        public RV3_CarControlPaintTable()
        {
            
        }
        public RV3_CarControlPaintTable(
            int _ID,
            string _ControlPrefab,
            string _ControlColor1,
            string _ControlColor2,
            string _ControlColor3,
            string _ControlColor4,
            string _ControlColor5,
            string _ControlColor6,
            string _ControlColor7,
            string _ControlColor8,
            string _ControlColor9,
            string _ControlColor10
            )
        {
            ID = _ID;
            ControlPrefab = _ControlPrefab;
            ControlColor1 = _ControlColor1;
            ControlColor2 = _ControlColor2;
            ControlColor3 = _ControlColor3;
            ControlColor4 = _ControlColor4;
            ControlColor5 = _ControlColor5;
            ControlColor6 = _ControlColor6;
            ControlColor7 = _ControlColor7;
            ControlColor8 = _ControlColor8;
            ControlColor9 = _ControlColor9;
            ControlColor10 = _ControlColor10;
        }
        public int ID { get; private set; }
        public string ControlPrefab { get; private set; }
        public string ControlColor1 { get; private set; }
        public string ControlColor2 { get; private set; }
        public string ControlColor3 { get; private set; }
        public string ControlColor4 { get; private set; }
        public string ControlColor5 { get; private set; }
        public string ControlColor6 { get; private set; }
        public string ControlColor7 { get; private set; }
        public string ControlColor8 { get; private set; }
        public string ControlColor9 { get; private set; }
        public string ControlColor10 { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            ControlPrefab = _query.GetString("ControlPrefab");
            ControlColor1 = _query.GetString("ControlColor1");
            ControlColor2 = _query.GetString("ControlColor2");
            ControlColor3 = _query.GetString("ControlColor3");
            ControlColor4 = _query.GetString("ControlColor4");
            ControlColor5 = _query.GetString("ControlColor5");
            ControlColor6 = _query.GetString("ControlColor6");
            ControlColor7 = _query.GetString("ControlColor7");
            ControlColor8 = _query.GetString("ControlColor8");
            ControlColor9 = _query.GetString("ControlColor9");
            ControlColor10 = _query.GetString("ControlColor10");
        }

        public static AData GetInstance()
        {
            return new RV3_CarControlPaintTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
