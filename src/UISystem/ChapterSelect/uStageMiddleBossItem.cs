/*
 * Stage button for middle-boss stages that shows a reward next to the icon: the retry reward once
 * the stage is cleared, and the first-clear reward before that. SetBtn hides the info object when
 * no item table is found; otherwise CorSetRewardItem fills it over a few frames through
 * CoroutineMgr. Piece rewards keep carTable_ so OnClick_Icon can open the cargo info popup. Other
 * rewards disable the button and show a sprite and a name instead.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3;

namespace UISystem.ChapterSelect
{
	public class uStageMiddleBossItem : uStageItem
    {
        [SerializeField] private Btn_NGUIEvent btn_ = null;
        [SerializeField] private GameObject objItemInfo_ = null;
        [SerializeField] private GameObject objRepeat_ = null;

        [SerializeField] private UISprite iconBox_ = null; 
		[SerializeField] private UISprite iconReward_ = null;
		[SerializeField] private UILabel labRewardName_ = null;

		[SerializeField] private MyUITexture texCarIcon_ = null;
		
		private Revolt3.Car.CarTableData carTable_ = null;

		protected Color ColorRingOffRoad = new Color(0.8666667f, 0.63529414f, 0.023529412f);
        
        public override void SetBtn(int _chapterNum, int _stageNum)
		{
            isNormalStage_ = false;
            base.SetBtn(_chapterNum, _stageNum);

            RV3_ItemTable rTable;
            if (myState_ == eState.Clear)
                rTable = DataManager.GetRV3_ItemTable(modeTable_.ClearRewardRetryIcon1);
            else
                rTable = DataManager.GetRV3_ItemTable(modeTable_.ClearRewardFirstIcon1);
			if (rTable == null)
			{
                objItemInfo_.SetActive(false);
                return;
			}
            CoroutineMgr.StartCoroutine(CorSetRewardItem(rTable));
        }

		private IEnumerator CorSetRewardItem(RV3_ItemTable _rewardItem)
		{
			// Cleared first, so the icon click does nothing while the reward is loading and stays
			// inert for rewards that are not car pieces.
			carTable_ = null;

            yield return new WaitForEndOfFrame();

            if (_rewardItem.MaterialType == eMaterialType.Piece)
			{
                if (btn_ != null)
                    btn_.Enable();

				iconReward_.cachedGameObject.SetActive(false);
				texCarIcon_.cachedGameObject.SetActive(true);

				carTable_ = GameManager.Instance.UserData.GetCarTable(_rewardItem.CarConnect, false);
				
				// CarGrade indexes the grade colour table, and the car icon loads 0.2 s later.
				iconBox_.color = Values.CarGradeBgColor[carTable_.BodyTable.CarGrade];

                yield return new WaitForSeconds(0.2f);

				BundleMgr.Ins.LoadCarIcon(texCarIcon_, carTable_.BodyTable.CarBodyIcon, null, true);
			}
			else
			{
                if (btn_ != null)
                    btn_.Disable();

				iconReward_.cachedGameObject.SetActive(true);
				texCarIcon_.cachedGameObject.SetActive(false);

				iconBox_.color = Values.white_;

                yield return new WaitForEndOfFrame();

                iconReward_.spriteName = _rewardItem.MaterialIcon;
				labRewardName_.text = GameManager.GetString(_rewardItem.MaterialName);
			}

            // A hidden info object appears after a further 0.2 s, while one already shown is
            // updated in place.
            if (!objItemInfo_.activeSelf)
            {
                yield return new WaitForSeconds(0.2f);
                objItemInfo_.SetActive(true);
            }
        }

        protected override void SetStageIcon()
        {
            base.SetStageIcon();
            // Cleared stages get the on background and the repeat marker.
            if (myState_ == eState.Clear)
            {
                sprClear_.spriteName = "bg_stage-b-on";
                objRepeat_.SetActive(true);
            }
            else
                objRepeat_.SetActive(false);
        }

        public void OnClick_Icon()
        {
            if(carTable_ == null)
            {
                return;
            }

            uPopupCargo_Info.Value value = new uPopupCargo_Info.Value(carTable_);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO, value);
        }

        public override void OnOpenCampaignMode()
        {
            // A stage in NotClear state opens the popup only when IsCampaignEnter is true; every
            // other state opens it.
            if (myState_ == eState.NotClear && GameManager.Instance.IsCampaignEnter == false)
                return;

            uPopupMode_Campaign.CampaignModeValue value = new uPopupMode_Campaign.CampaignModeValue(modeTable_, false);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, value);
        }
    }
}
