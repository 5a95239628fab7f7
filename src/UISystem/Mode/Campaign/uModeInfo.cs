/*
 * Sets the campaign mission summary label and toggles the trophy or boss icon by the stage's base
 * clear type. A type that is neither Rank nor Boss changes nothing.
 */
using UnityEngine;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem.Mode.Campaign
{
    public class uModeInfo : MonoBehaviour
    {
        // MISSION INFORMATION
        [SerializeField]
        private UILabel labMission_;
        [SerializeField]
        private UISprite iconTrophy;
        [SerializeField]
        private UISprite iconBoss;



        public void Set(RV3_CampaignModeTable _table)
        {
            if (_table.StageClearBaseType == eStageClearType.Rank)
            {
                labMission_.text = string.Format(STR.Mission_RankClear, _table.StageClearBaseValue);

                // Both icons are null-checked because either one may be left unassigned in the
                // inspector.
                if (iconTrophy != null)
                    iconTrophy.enabled = true;

                if (iconBoss != null)
                    iconBoss.enabled = false;
            }
            else if (_table.StageClearBaseType == eStageClearType.Boss)
            {
                labMission_.text = STR.Mission_BossWin;

                if (iconTrophy != null)
                    iconTrophy.enabled = false;

                if (iconBoss != null)
                    iconBoss.enabled = true;
            }
        }

        /// <summary>
        /// Called from OnDestroy; it only drops the label reference.
        /// </summary>
        public void Release()
        {
            labMission_ = null;
            
        }
        void OnDestroy()
        {
            Release();
        }
    }
}
