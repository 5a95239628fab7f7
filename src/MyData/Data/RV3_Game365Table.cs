/*
 * Stores one integer-keyed record with a group ID, a Points value, a MaxPoints value, a
 * MaxRepeatDay count and a description. It is set by the six-argument constructor or read by
 * OnSetData from the matching SQLiteQuery columns.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_Game365Table : ASingleKeyData
    {
        public RV3_Game365Table()
        {
        }

        /// <summary>
        /// Stores values as given; nothing checks that Points stays within MaxPoints or that
        /// MaxRepeatDay is positive.
        /// </summary>
        public RV3_Game365Table(int ID, int GroupID, int Points, int MaxPoints, int MaxRepeatDay, string Desc)
        {
            this.ID = ID;
            this.GroupID = GroupID;
            this.Points = Points;
            this.MaxPoints = MaxPoints;
            this.MaxRepeatDay = MaxRepeatDay;
            this.Desc = Desc;
        }

        public int ID { get; private set; }

        public int GroupID { get; private set; }

        public int Points { get; private set; }

        public int MaxPoints { get; private set; }

        public int MaxRepeatDay { get; private set; }

        public string Desc { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            GroupID = _query.GetInteger("GroupID");
            Points = _query.GetInteger("Points");
            MaxPoints = _query.GetInteger("MaxPoints");
            MaxRepeatDay = _query.GetInteger("MaxRepeatDay");
            // Desc is read last and is the only string field.
            Desc = _query.GetString("Desc");
        }

        public static AData GetInstance()
        {
            return new RV3_Game365Table();
        }

        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
