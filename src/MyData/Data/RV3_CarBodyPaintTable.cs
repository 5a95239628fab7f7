namespace MyData.Data
{
    public class RV3_CarBodyPaintTable : ASingleKeyData
    {
        public RV3_CarBodyPaintTable()
        {
            
        }
        public RV3_CarBodyPaintTable(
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
            return new RV3_CarBodyPaintTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
