/*
 * Tutorial stage button that always opens the campaign popup with the tutorial flag true, whatever
 * the stage state is.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.ChapterSelect
{
    public class uStageTutorialItem : uStageItem
    {
        public override void OnOpenCampaignMode()
        {
             uPopupMode_Campaign.CampaignModeValue value = new uPopupMode_Campaign.CampaignModeValue(modeTable_, true);
             UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, value);
        }
    }
}
