namespace MyData.Data
{
    public class RV3_TrackTable : ASingleKeyData
    {
        public RV3_TrackTable()
        {
            
        }
        public RV3_TrackTable(
            int _ID,
            eMapNameType _MapName,
            eTrackType _TrackType,
            eTrackLengthType _TrackLength,
            eDirectionType _Direction,
            string _TrackImage,
            float _MinimapImageWidth,
            float _MinimapImageHeight,
            float _RealMapStartX,
            float _RealMapStartZ,
            float _RealMapEndX,
            float _RealMapEndZ
            )
        {
            ID = _ID;
            MapName = _MapName;
            TrackType = _TrackType;
            TrackLength = _TrackLength;
            Direction = _Direction;
            TrackImage = _TrackImage;
            MinimapImageWidth = _MinimapImageWidth;
            MinimapImageHeight = _MinimapImageHeight;
            RealMapStartX = _RealMapStartX;
            RealMapStartZ = _RealMapStartZ;
            RealMapEndX = _RealMapEndX;
            RealMapEndZ = _RealMapEndZ;
        }
        public int ID { get; private set; }
        public eMapNameType MapName { get; private set; }
        public eTrackType TrackType { get; private set; }
        public eTrackLengthType TrackLength { get; private set; }
        public eDirectionType Direction { get; private set; }
        public string TrackImage { get; private set; }
        public float MinimapImageWidth { get; private set; }
        public float MinimapImageHeight { get; private set; }
        public float RealMapStartX { get; private set; }
        public float RealMapStartZ { get; private set; }
        public float RealMapEndX { get; private set; }
        public float RealMapEndZ { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            MapName = (eMapNameType)_query.GetInteger("MapName");
            TrackType = (eTrackType)_query.GetInteger("TrackType");
            TrackLength = (eTrackLengthType)_query.GetInteger("TrackLength");
            Direction = (eDirectionType)_query.GetInteger("Direction");
            TrackImage = _query.GetString("TrackImage");
            MinimapImageWidth = (float)_query.GetDouble("MinimapImageWidth");
            MinimapImageHeight = (float)_query.GetDouble("MinimapImageHeight");
            RealMapStartX = (float)_query.GetDouble("RealMapStartX");
            RealMapStartZ = (float)_query.GetDouble("RealMapStartZ");
            RealMapEndX = (float)_query.GetDouble("RealMapEndX");
            RealMapEndZ = (float)_query.GetDouble("RealMapEndZ");
        }

        public static AData GetInstance()
        {
            return new RV3_TrackTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
