/*
 * Fills one step row of the limit-stage select screen: the step number label, background sprites
 * tinted from a colour table, and each child stage item set to consecutive IDs from _startID. It
 * then shows the reward car icon and picks the background shader, both from the first stage's
 * data. SetStepBg is separate and is not called by Set: it loads the background texture from the
 * track map of a given campaign table ID.
 */
using UnityEngine;
using MyData.Data;
using MyData;
using Revolt3;

namespace UISystem.LimitStageSelect
{
    public class uStepItem : MonoBehaviour
    {
        [SerializeField] private UILabel labStepNum_ = null;
        [SerializeField] private UISprite[] stepBg_ = null;

        [SerializeField] private UITexture texBg_ = null;
        [SerializeField] private Shader shaderOn_ = null;
        [SerializeField] private Shader shaderOff_ = null;
        [SerializeField] private UITexture texCar_ = null;
        [SerializeField] private uStageItem[] items_ = null;

        public void Set(int _stepNum, int _startID)
        {
            labStepNum_.text = (_stepNum).ToString();

            for (int i = 0; i < stepBg_.Length; ++i)
            {
                // Step numbers are 1-based, so step 1 passes index 0 to GetIndex together with the
                // colour table length; every sprite in stepBg_ gets the same colour.
                stepBg_[i].color = Values.LimitStepBgColor_[Constants.GetIndex((_stepNum - 1), Values.LimitStepBgColor_.Length)];
            }

            for (int i = 0; i < items_.Length; ++i)
            {
                // Stage IDs run on from _startID, e.g. _startID 10 with three items gives 10, 11
                // and 12.
                items_[i].Set(_startID + i);
            }

            // Reward and clear state are read only for the first stage of the step (_startID).
            SetStepReward(_startID);
        }

        public void SetStepBg(int _tableID, int _stepNum)
        {
            RV3_CampaignModeTable t_table = DataManager.GetRV3_CampaignModeTable(_tableID);
            // The background comes from the track linked through TrackIDSpeed of the campaign row.
            RV3_TrackTable t_mapTable = DataManager.GetRV3_TrackTable(t_table.TrackIDSpeed);
            texBg_.mainTexture = ResourceManager.Instance.LoadLimitStepBg(t_mapTable.MapName.ToString(), _stepNum);
        }

        private void SetStepReward(int _startID)
        {
            RV3_CampaignModeTable t_table = DataManager.GetRV3_CampaignModeTable(_startID);
            RV3_ItemTable t_itemTable = DataManager.GetRV3_ItemTable(t_table.ClearRewardFirstIcon1);
            var car = GameManager.Instance.UserData.GetCarTable(t_itemTable.CarConnect);

            // The car icon is hidden when the first-clear reward item has no matching car table;
            // the else branch only loads the icon and does not activate the object.
            if (car == null)
            {
                texCar_.cachedGameObject.SetActive(false);
            }
            else
            {
                BundleMgr.Ins.LoadCarIcon(texCar_, car.BodyTable.CarBodyIcon);
            }

           // A clear state above -1 counts as cleared and selects shaderOn_; -1 or lower selects
           // shaderOff_.
           if (GameManager.Instance.UserData.GetCampaignClearState(_startID) > -1)
            {
                texBg_.shader = shaderOn_;
            }
            else
            {
                texBg_.shader = shaderOff_;
            }
        }
    }
}
