/*
 * Pairs an integer ID with one FilterLanguage string, taken from the constructor or read by
 * OnSetData from the ID and FilterLanguage columns of an SQLiteQuery. The key type is reported as
 * int.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_FilterLanguage : ASingleKeyData
    {
        public RV3_FilterLanguage()
        {
        }

        public RV3_FilterLanguage(int ID, string FilterLanguage)
        {
            this.ID = ID;
            this.FilterLanguage = FilterLanguage;
        }

        public int ID { get; private set; }

        public string FilterLanguage { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            // The text is kept exactly as GetString returns it; this class does no trimming or
            // case folding.
            FilterLanguage = _query.GetString("FilterLanguage");
        }

        public static AData GetInstance()
        {
            return new RV3_FilterLanguage();
        }

        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
