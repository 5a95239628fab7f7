namespace MyData.Data
{
    public class RV3_AICarSettingTable : ASingleKeyData
    {
        public RV3_AICarSettingTable()
        {
            
        }
        public RV3_AICarSettingTable(
            int _ID,
            int _AIName,
            eNationType _AINation,
            int _AICarNitroUseRate,
            int _AICarDriftUseRate,
            int _AICarItem1GroupLevel,
            int _AICarItem2GroupLevel,
            int _AICarItem3GroupLevel,
            float _AICarFrontCrashArea,
            float _AICarCrashAvoidDistance,
            float _AICarCrashAvoidSpeedRate,
            float _AICarCrashStopFlipTime,
            float _AICarWrongWayFlipTime
            )
        {
            ID = _ID;
            AIName = _AIName;
            AINation = _AINation;
            AICarNitroUseRate = _AICarNitroUseRate;
            AICarDriftUseRate = _AICarDriftUseRate;
            AICarItem1GroupLevel = _AICarItem1GroupLevel;
            AICarItem2GroupLevel = _AICarItem2GroupLevel;
            AICarItem3GroupLevel = _AICarItem3GroupLevel;
            AICarFrontCrashArea = _AICarFrontCrashArea;
            AICarCrashAvoidDistance = _AICarCrashAvoidDistance;
            AICarCrashAvoidSpeedRate = _AICarCrashAvoidSpeedRate;
            AICarCrashStopFlipTime = _AICarCrashStopFlipTime;
            AICarWrongWayFlipTime = _AICarWrongWayFlipTime;
        }
        public int ID { get; private set; }
        public int AIName { get; private set; }
        public eNationType AINation { get; private set; }
        public int AICarNitroUseRate { get; private set; }
        public int AICarDriftUseRate { get; private set; }
        public int AICarItem1GroupLevel { get; private set; }
        public int AICarItem2GroupLevel { get; private set; }
        public int AICarItem3GroupLevel { get; private set; }
        public float AICarFrontCrashArea { get; private set; }
        public float AICarCrashAvoidDistance { get; private set; }
        public float AICarCrashAvoidSpeedRate { get; private set; }
        public float AICarCrashStopFlipTime { get; private set; }
        public float AICarWrongWayFlipTime { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            AIName = _query.GetInteger("AIName");
            AINation = (eNationType)_query.GetInteger("AINation");
            AICarNitroUseRate = _query.GetInteger("AICarNitroUseRate");
            AICarDriftUseRate = _query.GetInteger("AICarDriftUseRate");
            AICarItem1GroupLevel = _query.GetInteger("AICarItem1GroupLevel");
            AICarItem2GroupLevel = _query.GetInteger("AICarItem2GroupLevel");
            AICarItem3GroupLevel = _query.GetInteger("AICarItem3GroupLevel");
            AICarFrontCrashArea = (float)_query.GetDouble("AICarFrontCrashArea");
            AICarCrashAvoidDistance = (float)_query.GetDouble("AICarCrashAvoidDistance");
            AICarCrashAvoidSpeedRate = (float)_query.GetDouble("AICarCrashAvoidSpeedRate");
            AICarCrashStopFlipTime = (float)_query.GetDouble("AICarCrashStopFlipTime");
            AICarWrongWayFlipTime = (float)_query.GetDouble("AICarWrongWayFlipTime");
        }

        public static AData GetInstance()
        {
            return new RV3_AICarSettingTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
