namespace MyData.Data
{
    public class RV3_CarDecalGroupTable : ASingleKeyData
    {
        public RV3_CarDecalGroupTable()
        {
            
        }
        public RV3_CarDecalGroupTable(
            int _ID,
            string _Prefab,
            int _Index1,
            int _Index2,
            int _Index3,
            int _Index4,
            int _Index5
            )
        {
            ID = _ID;
            Prefab = _Prefab;
            Index1 = _Index1;
            Index2 = _Index2;
            Index3 = _Index3;
            Index4 = _Index4;
            Index5 = _Index5;
        }
        public int ID { get; private set; }
        public string Prefab { get; private set; }
        public int Index1 { get; private set; }
        public int Index2 { get; private set; }
        public int Index3 { get; private set; }
        public int Index4 { get; private set; }
        public int Index5 { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Prefab = _query.GetString("Prefab");
            Index1 = _query.GetInteger("Index1");
            Index2 = _query.GetInteger("Index2");
            Index3 = _query.GetInteger("Index3");
            Index4 = _query.GetInteger("Index4");
            Index5 = _query.GetInteger("Index5");
        }

        public static AData GetInstance()
        {
            return new RV3_CarDecalGroupTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
