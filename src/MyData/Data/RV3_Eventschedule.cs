/*
 * Stores one integer-keyed record with start and end dates kept as raw strings and a range of
 * attendance IDs from StartAttendaceID to EndAttendaceID. It is filled by the constructor or by
 * OnSetData from an SQLiteQuery.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_Eventschedule : ASingleKeyData
    {
        public RV3_Eventschedule()
        {
        }

        public RV3_Eventschedule(int ID, string StartDate, string EndDate, int StartAttendaceID, int EndAttendaceID)
        {
            this.ID = ID;
            this.StartDate = StartDate;
            this.EndDate = EndDate;
            this.StartAttendaceID = StartAttendaceID;
            this.EndAttendaceID = EndAttendaceID;
        }

        public int ID { get; private set; }

        /// <summary>
        /// The date is stored exactly as read; nothing here parses or checks its format, so readers
        /// of the property must parse it themselves.
        /// </summary>
        public string StartDate { get; private set; }

        public string EndDate { get; private set; }

        /// <summary>
        /// Nothing here enforces that the start ID is not greater than the end ID.
        /// </summary>
        public int StartAttendaceID { get; private set; }

        public int EndAttendaceID { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            StartDate = _query.GetString("StartDate");
            EndDate = _query.GetString("EndDate");
            StartAttendaceID = _query.GetInteger("StartAttendaceID");
            EndAttendaceID = _query.GetInteger("EndAttendaceID");
        }

        public static AData GetInstance()
        {
            return new RV3_Eventschedule();
        }

        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
