namespace MyData.Data
{
    public class RV3_CampaignModeTable : ASingleKeyData
    {
        public RV3_CampaignModeTable()
        {
            
        }
        public RV3_CampaignModeTable(
            int _StageID,
            int _ChapterNum,
            int _StageNum,
            int _GroupNum,
            eCampaignModeType _CampaignModeType,
            eStageType _StageType,
            int _TrackStringID,
            int _TrackIDSpeed,
            int _TrackIDItem,
            float _TrackDifficulty,
            int _LapCount,
            eRaceType _DefaultRaceSelect,
            int _EnterLevel,
            int _EnterBattery,
            int _EnterRC,
            int _AICarGroupSetting,
            eCharName _BossImage,
            eStageClearType _StageClearBaseType,
            int _StageClearBaseValue,
            eStageClearSubType _StageClearSubType1,
            int _StageClearSubValue1,
            eStageClearSubType _StageClearSubType2,
            int _StageClearSubValue2,
            int _ClearRewardFirstIcon1,
            int _ClearRewardFirstIcon2,
            int _ClearRewardFirstIcon3,
            int _ClearRewardRetryIcon1,
            int _ClearRewardRetryIcon2,
            int _ClearRewardRetryIcon3
            )
        {
            StageID = _StageID;
            ChapterNum = _ChapterNum;
            StageNum = _StageNum;
            GroupNum = _GroupNum;
            CampaignModeType = _CampaignModeType;
            StageType = _StageType;
            TrackStringID = _TrackStringID;
            TrackIDSpeed = _TrackIDSpeed;
            TrackIDItem = _TrackIDItem;
            TrackDifficulty = _TrackDifficulty;
            LapCount = _LapCount;
            DefaultRaceSelect = _DefaultRaceSelect;
            EnterLevel = _EnterLevel;
            EnterBattery = _EnterBattery;
            EnterRC = _EnterRC;
            AICarGroupSetting = _AICarGroupSetting;
            BossImage = _BossImage;
            StageClearBaseType = _StageClearBaseType;
            StageClearBaseValue = _StageClearBaseValue;
            StageClearSubType1 = _StageClearSubType1;
            StageClearSubValue1 = _StageClearSubValue1;
            StageClearSubType2 = _StageClearSubType2;
            StageClearSubValue2 = _StageClearSubValue2;
            ClearRewardFirstIcon1 = _ClearRewardFirstIcon1;
            ClearRewardFirstIcon2 = _ClearRewardFirstIcon2;
            ClearRewardFirstIcon3 = _ClearRewardFirstIcon3;
            ClearRewardRetryIcon1 = _ClearRewardRetryIcon1;
            ClearRewardRetryIcon2 = _ClearRewardRetryIcon2;
            ClearRewardRetryIcon3 = _ClearRewardRetryIcon3;
        }
        public int StageID { get; private set; }
        public int ChapterNum { get; private set; }
        public int StageNum { get; private set; }
        public int GroupNum { get; private set; }
        public eCampaignModeType CampaignModeType { get; private set; }
        public eStageType StageType { get; private set; }
        public int TrackStringID { get; private set; }
        public int TrackIDSpeed { get; private set; }
        public int TrackIDItem { get; private set; }
        public float TrackDifficulty { get; private set; }
        public int LapCount { get; private set; }
        public eRaceType DefaultRaceSelect { get; private set; }
        public int EnterLevel { get; private set; }
        public int EnterBattery { get; private set; }
        public int EnterRC { get; private set; }
        public int AICarGroupSetting { get; private set; }
        public eCharName BossImage { get; private set; }
        public eStageClearType StageClearBaseType { get; private set; }
        public int StageClearBaseValue { get; private set; }
        public eStageClearSubType StageClearSubType1 { get; private set; }
        public int StageClearSubValue1 { get; private set; }
        public eStageClearSubType StageClearSubType2 { get; private set; }
        public int StageClearSubValue2 { get; private set; }
        public int ClearRewardFirstIcon1 { get; private set; }
        public int ClearRewardFirstIcon2 { get; private set; }
        public int ClearRewardFirstIcon3 { get; private set; }
        public int ClearRewardRetryIcon1 { get; private set; }
        public int ClearRewardRetryIcon2 { get; private set; }
        public int ClearRewardRetryIcon3 { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            StageID = _query.GetInteger("StageID");
            ChapterNum = _query.GetInteger("ChapterNum");
            StageNum = _query.GetInteger("StageNum");
            GroupNum = _query.GetInteger("GroupNum");
            CampaignModeType = (eCampaignModeType)_query.GetInteger("CampaignModeType");
            StageType = (eStageType)_query.GetInteger("StageType");
            TrackStringID = _query.GetInteger("TrackStringID");
            TrackIDSpeed = _query.GetInteger("TrackIDSpeed");
            TrackIDItem = _query.GetInteger("TrackIDItem");
            TrackDifficulty = (float)_query.GetDouble("TrackDifficulty");
            LapCount = _query.GetInteger("LapCount");
            DefaultRaceSelect = (eRaceType)_query.GetInteger("DefaultRaceSelect");
            EnterLevel = _query.GetInteger("EnterLevel");
            EnterBattery = _query.GetInteger("EnterBattery");
            EnterRC = _query.GetInteger("EnterRC");
            AICarGroupSetting = _query.GetInteger("AICarGroupSetting");
            BossImage = (eCharName)_query.GetInteger("BossImage");
            StageClearBaseType = (eStageClearType)_query.GetInteger("StageClearBaseType");
            StageClearBaseValue = _query.GetInteger("StageClearBaseValue");
            StageClearSubType1 = (eStageClearSubType)_query.GetInteger("StageClearSubType1");
            StageClearSubValue1 = _query.GetInteger("StageClearSubValue1");
            StageClearSubType2 = (eStageClearSubType)_query.GetInteger("StageClearSubType2");
            StageClearSubValue2 = _query.GetInteger("StageClearSubValue2");
            ClearRewardFirstIcon1 = _query.GetInteger("ClearRewardFirstIcon1");
            ClearRewardFirstIcon2 = _query.GetInteger("ClearRewardFirstIcon2");
            ClearRewardFirstIcon3 = _query.GetInteger("ClearRewardFirstIcon3");
            ClearRewardRetryIcon1 = _query.GetInteger("ClearRewardRetryIcon1");
            ClearRewardRetryIcon2 = _query.GetInteger("ClearRewardRetryIcon2");
            ClearRewardRetryIcon3 = _query.GetInteger("ClearRewardRetryIcon3");
        }

        public static AData GetInstance()
        {
            return new RV3_CampaignModeTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.StageID.GetType();
        }

    }
}
