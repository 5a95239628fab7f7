/*
 * Pairs an integer ID with one string, set through the two-argument constructor or read by
 * OnSetData from the ID and FilterChat columns of an SQLiteQuery; GetKey1Type gives int.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_FilterChat : ASingleKeyData
    {
        public RV3_FilterChat()
        {
        }

        public RV3_FilterChat(int ID, string FilterChat)
        {
            this.ID = ID;
            this.FilterChat = FilterChat;
        }

        public int ID { get; private set; }

        public string FilterChat { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            // GetString's result is stored unchanged, with no trimming or case change.
            FilterChat = _query.GetString("FilterChat");
        }

        public static AData GetInstance()
        {
            return new RV3_FilterChat();
        }

        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
