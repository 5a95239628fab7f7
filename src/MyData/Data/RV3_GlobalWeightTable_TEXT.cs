/*
 * Has the same shape as the _INT and _REAL records, but Value is kept as a string, so any parsing
 * of it is left to the code that reads the property. The key is still the integer ID.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_GlobalWeightTable_TEXT : ASingleKeyData
    {
        public RV3_GlobalWeightTable_TEXT()
        {
        }

        public RV3_GlobalWeightTable_TEXT(int ID, string Desc, string Value, string Description)
        {
            this.ID = ID;
            this.Desc = Desc;
            this.Value = Value;
            this.Description = Description;
        }

        public int ID { get; private set; }

        public string Desc { get; private set; }

        public string Value { get; private set; }

        public string Description { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            // Value is read with GetString like Desc and Description, so all three non-key
            // properties are text in this record.
            Value = _query.GetString("Value");
            Description = _query.GetString("Description");
        }

        public static AData GetInstance()
        {
            return new RV3_GlobalWeightTable_TEXT();
        }

        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
