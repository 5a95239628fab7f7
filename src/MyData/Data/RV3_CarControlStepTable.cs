namespace MyData.Data
{
    public class RV3_CarControlStepTable : ADoubleKeyData
    {
        public RV3_CarControlStepTable()
        {
            
        }
        public RV3_CarControlStepTable(
            int _ID,
            ePartsPostion _PartsPosition,
            int _Step,
            int _NextID,
            int _StepUpCost,
            int _MaterialType,
            int _MaterialCost,
            int _CoinCost,
            float _StatValue
            )
        {
            ID = _ID;
            PartsPosition = _PartsPosition;
            Step = _Step;
            NextID = _NextID;
            StepUpCost = _StepUpCost;
            MaterialType = _MaterialType;
            MaterialCost = _MaterialCost;
            CoinCost = _CoinCost;
            StatValue = _StatValue;
        }
        public int ID { get; private set; }
        public ePartsPostion PartsPosition { get; private set; }
        public int Step { get; private set; }
        public int NextID { get; private set; }
        public int StepUpCost { get; private set; }
        public int MaterialType { get; private set; }
        public int MaterialCost { get; private set; }
        public int CoinCost { get; private set; }
        public float StatValue { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            PartsPosition = (ePartsPostion)_query.GetInteger("PartsPosition");
            Step = _query.GetInteger("Step");
            NextID = _query.GetInteger("NextID");
            StepUpCost = _query.GetInteger("StepUpCost");
            MaterialType = _query.GetInteger("MaterialType");
            MaterialCost = _query.GetInteger("MaterialCost");
            CoinCost = _query.GetInteger("CoinCost");
            StatValue = (float)_query.GetDouble("StatValue");
        }

        public static AData GetInstance()
        {
            return new RV3_CarControlStepTable();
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
