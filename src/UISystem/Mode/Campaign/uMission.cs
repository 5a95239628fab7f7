/*
 * Shows a campaign stage's clear condition and its two bonus missions. Set reads the stage table
 * row, then shows either the boss-win object or the rank-to-reach label, and then writes both
 * bonus mission lines into a panel that the two click handlers open and close.
 */
using UnityEngine;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem.Mode.Campaign
{
    public class uMission : MonoBehaviour
    {
        [SerializeField]
        private GameObject objBoss_;
        [SerializeField]
        private GameObject objRank_;
        [SerializeField]
        private GameObject objBonusMission_;

        [SerializeField]
        private UILabel labIn_;
        [SerializeField]
        private uBoldLabel labValue_;

        [SerializeField]
        private UILabel labValueBonusMission_;

        /// <summary>
        /// Any base type other than Boss is shown as a rank goal, with StageClearBaseValue cast to
        /// int.
        /// </summary>
        public void Set( RV3_CampaignModeTable _modeTable )
        {
            if ( _modeTable.StageClearBaseType == eStageClearType.Boss )
            {
                SetBossWin();
            }
            else
            {
                SetRank((int)_modeTable.StageClearBaseValue);
            }

            SetBonusMission(_modeTable.StageClearSubType1, _modeTable.StageClearSubValue1,
                _modeTable.StageClearSubType2, _modeTable.StageClearSubValue2);
        }

        void SetBossWin()
        {
            objRank_.SetActive(false);
            objBoss_.SetActive(true);
        }

        /// <summary>
        /// Ordinal suffixes are added only for 1, 2 and 3; for example 2 becomes "2" plus STR.ND,
        /// while 4 stays "4".
        /// </summary>
        void SetRank(int _rank)
        {
            objRank_.SetActive(true);
            objBoss_.SetActive(false);
            labIn_.text = "in";
            string rankStr = _rank.ToString();

            if ( _rank == 1 )
            {
                rankStr = Values.MakeString(rankStr, STR.ST);
            }
            else if ( _rank == 2)
            {
                rankStr = Values.MakeString(rankStr, STR.ND);
            }
            else if ( _rank == 3 )
            {
                rankStr = Values.MakeString(rankStr, STR.RD);
            }

            labValue_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, rankStr);
        }

        /// <summary>
        /// Always writes two lines, one per mission, with a newline only after the first. Type
        /// Drift with count 5 gives the STR.MissionNum text for 1, then " : Drift 5".
        /// </summary>
        void SetBonusMission(eStageClearSubType _type1, int _count1, eStageClearSubType _type2, int _count2)
        {
            string result = string.Empty;

            string mission1 = GetMissionType(_type1);
            result = Values.MakeString( string.Format(STR.MissionNum, 1) , " : " , mission1 , " ", _count1.ToString() , "\n");

            string mission2 = GetMissionType(_type2);
            result = Values.MakeString( result, string.Format(STR.MissionNum, 2) , " : " , mission2, " ", _count2.ToString());

            labValueBonusMission_.text = result;
        }

        /// <summary>
        /// Returns the enum name for the five listed sub types, and null for any other value.
        /// </summary>
        string GetMissionType(eStageClearSubType _type)
        {
            if ( _type == eStageClearSubType.PerfectRace )
            {
                return _type.ToString();
            }
            if ( _type == eStageClearSubType.NearMiss)
            {
                return _type.ToString();
            }
            if ( _type == eStageClearSubType.NitroMaxUse)
            {
                return _type.ToString();
            }
            if ( _type == eStageClearSubType.Jump)
            {
                return _type.ToString();
            }
            if ( _type == eStageClearSubType.Drift)
            {
                return _type.ToString();
            }
            return null;
        }

        public void OnClick_OpenBonusMission()
        {
            objBonusMission_.SetActive(true);
        }

        public void OnClick_CloseBonusMission()
        {
            objBonusMission_.SetActive(false);
        }
    }
}
