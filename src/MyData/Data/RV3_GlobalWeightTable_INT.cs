/*
 * Stores one integer Value keyed by ID, with two text fields, Desc and Description. It is one of
 * three parallel records that differ only in the type of Value: int here, float in _REAL and
 * string in _TEXT.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_GlobalWeightTable_INT : ASingleKeyData
    {
        public RV3_GlobalWeightTable_INT()
        {
        }

        public RV3_GlobalWeightTable_INT(int ID, string Desc, int Value, string Description)
        {
            this.ID = ID;
            this.Desc = Desc;
            this.Value = Value;
            this.Description = Description;
        }

        public int ID { get; private set; }

        public string Desc { get; private set; }

        public int Value { get; private set; }

        public string Description { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            // Value is read with GetInteger, matching its int property type.
            Value = _query.GetInteger("Value");
            Description = _query.GetString("Description");
        }

        public static AData GetInstance()
        {
            return new RV3_GlobalWeightTable_INT();
        }

        /// <summary>
        /// Returns typeof(int), because ID is int.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
