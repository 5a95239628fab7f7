/*
 * Holds one nation row. GetInstance makes an empty instance, OnSetData fills ID and NationName
 * from a SQLite query row, and GetKey1Type reports the enum type used as the single key.
 */
namespace MyData.Data
{
    public class RV3_NationTable : ASingleKeyData
    {
        public RV3_NationTable()
        {
            
        }
        public RV3_NationTable(
            eNationType _ID,
            string _NationName
            )
        {
            ID = _ID;
            NationName = _NationName;
        }
        public eNationType ID { get; private set; }
        public string NationName { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            // The integer column is cast straight to eNationType, and C# accepts any integer here,
            // including one with no named member.
            ID = (eNationType)_query.GetInteger("ID");
            NationName = _query.GetString("NationName");
        }

        public static AData GetInstance()
        {
            return new RV3_NationTable();
        }

        public override System.Type GetKey1Type()
        {
            // Boxing the enum reports eNationType, not Int32, even on an empty instance whose ID
            // is still 0.
            return this.ID.GetType();
        }

    }
}
