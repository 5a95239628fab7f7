namespace MyData.Data
{
    public class RV3_ScenarioTable_PT : ADoubleKeyData
    {
        public RV3_ScenarioTable_PT()
        {
            
        }
        public RV3_ScenarioTable_PT(
            int _ScenarioID,
            int _TalkID,
            eTalkPosition _TalkPosition,
            eCharName _CharName,
            int _NickName,
            string _Talk
            )
        {
            ScenarioID = _ScenarioID;
            TalkID = _TalkID;
            TalkPosition = _TalkPosition;
            CharName = _CharName;
            NickName = _NickName;
            Talk = _Talk;
        }
        public int ScenarioID { get; private set; }
        public int TalkID { get; private set; }
        public eTalkPosition TalkPosition { get; private set; }
        public eCharName CharName { get; private set; }
        public int NickName { get; private set; }
        public string Talk { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ScenarioID = _query.GetInteger("ScenarioID");
            TalkID = _query.GetInteger("TalkID");
            TalkPosition = (eTalkPosition)_query.GetInteger("TalkPosition");
            CharName = (eCharName)_query.GetInteger("CharName");
            NickName = _query.GetInteger("NickName");
            Talk = _query.GetString("Talk");
        }

        public static AData GetInstance()
        {
            return new RV3_ScenarioTable_PT();
        }

        public override System.Type GetKey1Type()
        {
            return this.ScenarioID.GetType();
        }

        public override System.Type GetKey2Type()
        {
            return this.TalkID.GetType();
        }

    }
}
