namespace MyData.Data
{
    public class RV3_CarBodyTable : ASingleKeyData
    {
        public RV3_CarBodyTable()
        {
            
        }
        public RV3_CarBodyTable(
            int _ID,
            int _CarBodyName,
            string _CarBodyIcon,
            eBodyType _BodyType,
            int _CarGrade,
            int _BodyStartGrade,
            int _BodyEndGrade,
            int _CarKitID,
            int _CarKitValue,
            int _DecalGroup,
            float _TopSpeed,
            float _Acceleration,
            float _Handling,
            float _Nitro,
            float _BodySize,
            float _BodyHeight,
            float _MassOffSet,
            float _ScrPosX,
            float _ScrPosY,
            float _ScrPosZ,
            float _ScrRotX,
            float _ScrRotY,
            float _ScrRotZ
            )
        {
            ID = _ID;
            CarBodyName = _CarBodyName;
            CarBodyIcon = _CarBodyIcon;
            BodyType = _BodyType;
            CarGrade = _CarGrade;
            BodyStartGrade = _BodyStartGrade;
            BodyEndGrade = _BodyEndGrade;
            CarKitID = _CarKitID;
            CarKitValue = _CarKitValue;
            DecalGroup = _DecalGroup;
            TopSpeed = _TopSpeed;
            Acceleration = _Acceleration;
            Handling = _Handling;
            Nitro = _Nitro;
            BodySize = _BodySize;
            BodyHeight = _BodyHeight;
            MassOffSet = _MassOffSet;
            ScrPosX = _ScrPosX;
            ScrPosY = _ScrPosY;
            ScrPosZ = _ScrPosZ;
            ScrRotX = _ScrRotX;
            ScrRotY = _ScrRotY;
            ScrRotZ = _ScrRotZ;
        }
        public int ID { get; private set; }
        public int CarBodyName { get; private set; }
        public string CarBodyIcon { get; private set; }
        public eBodyType BodyType { get; private set; }
        public int CarGrade { get; private set; }
        public int BodyStartGrade { get; private set; }
        public int BodyEndGrade { get; private set; }
        public int CarKitID { get; private set; }
        public int CarKitValue { get; private set; }
        public int DecalGroup { get; private set; }
        public float TopSpeed { get; private set; }
        public float Acceleration { get; private set; }
        public float Handling { get; private set; }
        public float Nitro { get; private set; }
        public float BodySize { get; private set; }
        public float BodyHeight { get; private set; }
        public float MassOffSet { get; private set; }
        public float ScrPosX { get; private set; }
        public float ScrPosY { get; private set; }
        public float ScrPosZ { get; private set; }
        public float ScrRotX { get; private set; }
        public float ScrRotY { get; private set; }
        public float ScrRotZ { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            CarBodyName = _query.GetInteger("CarBodyName");
            CarBodyIcon = _query.GetString("CarBodyIcon");
            BodyType = (eBodyType)_query.GetInteger("BodyType");
            CarGrade = _query.GetInteger("CarGrade");
            BodyStartGrade = _query.GetInteger("BodyStartGrade");
            BodyEndGrade = _query.GetInteger("BodyEndGrade");
            CarKitID = _query.GetInteger("CarKitID");
            CarKitValue = _query.GetInteger("CarKitValue");
            DecalGroup = _query.GetInteger("DecalGroup");
            TopSpeed = (float)_query.GetDouble("TopSpeed");
            Acceleration = (float)_query.GetDouble("Acceleration");
            Handling = (float)_query.GetDouble("Handling");
            Nitro = (float)_query.GetDouble("Nitro");
            BodySize = (float)_query.GetDouble("BodySize");
            BodyHeight = (float)_query.GetDouble("BodyHeight");
            MassOffSet = (float)_query.GetDouble("MassOffSet");
            ScrPosX = (float)_query.GetDouble("ScrPosX");
            ScrPosY = (float)_query.GetDouble("ScrPosY");
            ScrPosZ = (float)_query.GetDouble("ScrPosZ");
            ScrRotX = (float)_query.GetDouble("ScrRotX");
            ScrRotY = (float)_query.GetDouble("ScrRotY");
            ScrRotZ = (float)_query.GetDouble("ScrRotZ");
        }

        public static AData GetInstance()
        {
            return new RV3_CarBodyTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
