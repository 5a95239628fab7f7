namespace MyData.Data
{
    public class RV3_CarOperationStepTable : ADoubleKeyData
    {
        public RV3_CarOperationStepTable()
        {
            
        }
        public RV3_CarOperationStepTable(
            int _ID,
            ePartsPostion _PartsPosition,
            int _MaterialType,
            int _MaterialCost
            )
        {
            ID = _ID;
            PartsPosition = _PartsPosition;
            MaterialType = _MaterialType;
            MaterialCost = _MaterialCost;
        }
        public int ID { get; private set; }
        public ePartsPostion PartsPosition { get; private set; }
        public int MaterialType { get; private set; }
        public int MaterialCost { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            PartsPosition = (ePartsPostion)_query.GetInteger("PartsPosition");
            MaterialType = _query.GetInteger("MaterialType");
            MaterialCost = _query.GetInteger("MaterialCost");
        }

        public static AData GetInstance()
        {
            return new RV3_CarOperationStepTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

        public override System.Type GetKey2Type()
        {
            return this.PartsPosition.GetType();
        }

    }
}
