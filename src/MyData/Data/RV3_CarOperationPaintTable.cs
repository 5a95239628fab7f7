namespace MyData.Data
{
    public class RV3_CarOperationPaintTable : ASingleKeyData
    {
        public RV3_CarOperationPaintTable()
        {
            
        }
        public RV3_CarOperationPaintTable(
            int _ID,
            string _OperationPrefab,
            string _OperationColor1,
            string _OperationColor2,
            string _OperationColor3,
            string _OperationColor4,
            string _OperationColor5,
            string _OperationColor6,
            string _OperationColor7,
            string _OperationColor8,
            string _OperationColor9,
            string _OperationColor10
            )
        {
            ID = _ID;
            OperationPrefab = _OperationPrefab;
            OperationColor1 = _OperationColor1;
            OperationColor2 = _OperationColor2;
            OperationColor3 = _OperationColor3;
            OperationColor4 = _OperationColor4;
            OperationColor5 = _OperationColor5;
            OperationColor6 = _OperationColor6;
            OperationColor7 = _OperationColor7;
            OperationColor8 = _OperationColor8;
            OperationColor9 = _OperationColor9;
            OperationColor10 = _OperationColor10;
        }
        public int ID { get; private set; }
        public string OperationPrefab { get; private set; }
        public string OperationColor1 { get; private set; }
        public string OperationColor2 { get; private set; }
        public string OperationColor3 { get; private set; }
        public string OperationColor4 { get; private set; }
        public string OperationColor5 { get; private set; }
        public string OperationColor6 { get; private set; }
        public string OperationColor7 { get; private set; }
        public string OperationColor8 { get; private set; }
        public string OperationColor9 { get; private set; }
        public string OperationColor10 { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            OperationPrefab = _query.GetString("OperationPrefab");
            OperationColor1 = _query.GetString("OperationColor1");
            OperationColor2 = _query.GetString("OperationColor2");
            OperationColor3 = _query.GetString("OperationColor3");
            OperationColor4 = _query.GetString("OperationColor4");
            OperationColor5 = _query.GetString("OperationColor5");
            OperationColor6 = _query.GetString("OperationColor6");
            OperationColor7 = _query.GetString("OperationColor7");
            OperationColor8 = _query.GetString("OperationColor8");
            OperationColor9 = _query.GetString("OperationColor9");
            OperationColor10 = _query.GetString("OperationColor10");
        }

        public static AData GetInstance()
        {
            return new RV3_CarOperationPaintTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
