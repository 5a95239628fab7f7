namespace MyData.Data
{
    public class RV3_CarJointTable : ASingleKeyData
    {
        public RV3_CarJointTable()
        {
            
        }
        public RV3_CarJointTable(
            int _ID,
            int _BodyID,
            int _ControlStepID,
            int _OperationStepID,
            int _TireStepID,
            int _UpgradeLV,
            int _OperationPaintID,
            int _ControlPaintID,
            string _FramePrefab,
            string _TireMaterial,
            string _BoosterPrefab
            )
        {
            ID = _ID;
            BodyID = _BodyID;
            ControlStepID = _ControlStepID;
            OperationStepID = _OperationStepID;
            TireStepID = _TireStepID;
            UpgradeLV = _UpgradeLV;
            OperationPaintID = _OperationPaintID;
            ControlPaintID = _ControlPaintID;
            FramePrefab = _FramePrefab;
            TireMaterial = _TireMaterial;
            BoosterPrefab = _BoosterPrefab;
        }
        public int ID { get; private set; }
        public int BodyID { get; private set; }
        public int ControlStepID { get; private set; }
        public int OperationStepID { get; private set; }
        public int TireStepID { get; private set; }
        public int UpgradeLV { get; private set; }
        public int OperationPaintID { get; private set; }
        public int ControlPaintID { get; private set; }
        public string FramePrefab { get; private set; }
        public string TireMaterial { get; private set; }
        public string BoosterPrefab { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            BodyID = _query.GetInteger("BodyID");
            ControlStepID = _query.GetInteger("ControlStepID");
            OperationStepID = _query.GetInteger("OperationStepID");
            TireStepID = _query.GetInteger("TireStepID");
            UpgradeLV = _query.GetInteger("UpgradeLV");
            OperationPaintID = _query.GetInteger("OperationPaintID");
            ControlPaintID = _query.GetInteger("ControlPaintID");
            FramePrefab = _query.GetString("FramePrefab");
            TireMaterial = _query.GetString("TireMaterial");
            BoosterPrefab = _query.GetString("BoosterPrefab");
        }

        public static AData GetInstance()
        {
            return new RV3_CarJointTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
