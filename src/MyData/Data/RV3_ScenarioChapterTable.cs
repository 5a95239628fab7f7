/*
 * Maps one scenario placement row under a three-part key of ChapterID, StageID and
 * ScenarioPosition, with ScenarioID as the value that is not part of the key. GetInstance gives an
 * empty object that OnSetData fills from a SQLite row. GetKey1Type to GetKey3Type report each
 * key's type in that order.
 */
namespace MyData.Data
{
    public class RV3_ScenarioChapterTable : ATripleKeyData
    {
        public RV3_ScenarioChapterTable()
        {
            
        }
        public RV3_ScenarioChapterTable(
            int _ChapterID,
            int _StageID,
            eScenarioPosition _ScenarioPosition,
            int _ScenarioID
            )
        {
            ChapterID = _ChapterID;
            StageID = _StageID;
            ScenarioPosition = _ScenarioPosition;
            ScenarioID = _ScenarioID;
        }
        public int ChapterID { get; private set; }
        public int StageID { get; private set; }
        public eScenarioPosition ScenarioPosition { get; private set; }
        public int ScenarioID { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ChapterID = _query.GetInteger("ChapterID");
            StageID = _query.GetInteger("StageID");
            // The cast accepts any integer, so a position value with no named member is kept as it
            // is.
            ScenarioPosition = (eScenarioPosition)_query.GetInteger("ScenarioPosition");
            ScenarioID = _query.GetInteger("ScenarioID");
        }

        public static AData GetInstance()
        {
            return new RV3_ScenarioChapterTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ChapterID.GetType();
        }

        public override System.Type GetKey2Type()
        {
            return this.StageID.GetType();
        }

        public override System.Type GetKey3Type()
        {
            // This returns the enum type eScenarioPosition, not Int32, because GetType on a boxed
            // enum reports the enum.
            return this.ScenarioPosition.GetType();
        }

    }
}
