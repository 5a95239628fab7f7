namespace MyData.Data
{
    public class RV3_CashFXList : ASingleKeyData
    {
        public RV3_CashFXList()
        {
            
        }
        public RV3_CashFXList(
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
            return new RV3_CashFXList();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
