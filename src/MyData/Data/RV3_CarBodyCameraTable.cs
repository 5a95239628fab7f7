namespace MyData.Data
{
    public class RV3_CarBodyCameraTable : ASingleKeyData
    {
        public RV3_CarBodyCameraTable()
        {
            
        }
        public RV3_CarBodyCameraTable(
            int _ID
            )
        {
            ID = _ID;
        }
        public int ID { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
        }

        public static AData GetInstance()
        {
            return new RV3_CarBodyCameraTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
