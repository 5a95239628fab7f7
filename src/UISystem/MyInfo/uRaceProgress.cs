/*
 * Works out campaign and limit-mode completion and passes each to a graph as a message and a
 * fraction. Campaign progress comes from the current chapter and stage numbers. Limit progress
 * counts cleared stages across every limit group table. Set runs on Start and can be called again
 * to refresh.
 */
using static Revolt3.Constants;
using UnityEngine;

namespace UISystem.MyInfo
{
    public class uRaceProgress : MonoBehaviour
    {
        [SerializeField]
        private uRaceGraph campaignGraph_;
        [SerializeField]
        private uRaceGraph limitGraph_;

        private void Start()
        {
            Set();
        }

        public void Set()
        {
            float campaignSolvePercent = 0;
            // A chapter number of zero or below leaves campaign progress at zero.
            if(0 < Revolt3.GameManager.Instance.UserData.ProgressChapterNum)
            {
                // Each finished chapter before the current one adds a full StageCount, plus the
                // current stage number. For example, with StageCount 10, chapter 3 stage 4 gives
                // (3-1)*10+4 = 24.
                campaignSolvePercent = ((Revolt3.GameManager.Instance.UserData.ProgressChapterNum - 1) * GlobalWeight_INT.StageCount) + Revolt3.GameManager.Instance.UserData.ProgressStageNum;
            }
            float maxCampaignSolvePercent = GlobalWeight_INT.CampaignChapterCount * GlobalWeight_INT.StageCount;
            string campaignMsg = string.Format(STR.Progress_Chapter, Revolt3.GameManager.Instance.UserData.ProgressChapterNum, Revolt3.GameManager.Instance.UserData.ProgressStageNum);


            float limitSolvePercent = 0f;
            float maxLimitSolvePercent = 0f;

            var groups = MyData.Data.DataManager.GetRV3_LimitGroupTables();

            maxLimitSolvePercent = groups.Length * Limit.MaxStageCount;

            for (int i = 0; i < groups.Length; ++i)
            {
                var startId = groups[i].StartID;
                // Each group's stages are read as MaxStageCount consecutive IDs from its StartID.
                // The post-increment steps through them.
                for(int j = 0; j < Limit.MaxStageCount; ++j)
                {
                    // Only a clear state of exactly 1 counts as cleared.
                    if (1 == Revolt3.GameManager.Instance.UserData.GetCampaignClearState(startId++))
                    {
                        limitSolvePercent += 1;
                        
                    }
                        
                }
            }

            // The cleared count is always a whole number, so it is printed with no decimals.
            string limitMsg = string.Format(STR.Progress_Limit, limitSolvePercent.ToString("0"));


            campaignGraph_.Set(campaignMsg, campaignSolvePercent / maxCampaignSolvePercent);
            limitGraph_.Set(limitMsg, limitSolvePercent / maxLimitSolvePercent);
        }
    }
}
