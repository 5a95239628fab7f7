/*
 * Links a LevelID to a ScenarioID. OnSetData fills both from a SQLite row into an empty
 * GetInstance object, and GetKey1Type reports LevelID's type as the single key.
 */
namespace MyData.Data
{
    public class RV3_ScenarioLevelTable : ASingleKeyData
    {
        public RV3_ScenarioLevelTable()
        {
            
        }
        public RV3_ScenarioLevelTable(
            int _LevelID,
            int _ScenarioID
            )
        {
            LevelID = _LevelID;
            ScenarioID = _ScenarioID;
        }
        public int LevelID { get; private set; }
        public int ScenarioID { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            LevelID = _query.GetInteger("LevelID");
            ScenarioID = _query.GetInteger("ScenarioID");
        }

        public static AData GetInstance()
        {
            return new RV3_ScenarioLevelTable();
        }

        public override System.Type GetKey1Type()
        {
            // LevelID, not a property named ID, is the key. It is an int, so this returns
            // System.Int32.
            return this.LevelID.GetType();
        }

    }
}
