/*
 * Shows one stage on the limited stage map as cleared, newly unlocked or plain, based on the
 * user's campaign clear state. When clicked, it opens the stage popup with that stage's campaign
 * table row.
 */
namespace UISystem.LimitStageSelect
{
    using MyData.Data;
    using Revolt3;
    using UnityEngine;
    using ChapterSelect;

    public class uStageItem : MonoBehaviour
    {
        [SerializeField] private uPathItem pathItem_ = default;
        [SerializeField] private UISprite sprClear_ = default;
        [SerializeField] private UILabel labClear_ = default;
        [SerializeField] private GameObject objUnlock_ = default;
        [SerializeField] private TweenRotation twRing_ = default;

        private RV3_CampaignModeTable Table_ = null;
        private bool unlockStage_ = false;


        public void Set(int _TableID)
        {
            int _uk = GameManager.Instance.UserData.GetCampaignClearState(_TableID);
            objUnlock_.SetActive(false);
            // A value of -1 shows the stage as not cleared, 0 as unlocked with the path animation,
            // and anything else as cleared.
            if (_uk == -1)
            {
                SetClearBtn(false);
            }
            else if (_uk == 0)
            {
                SetUnlockBtn();
            }
            else
            {
                SetClearBtn(true);
            }

            Table_ = DataManager.GetRV3_CampaignModeTable(_TableID);
        }

        void SetUnlockBtn()
        {
            unlockStage_ = true;
            // unlockStage_ is set before SetClearBtn, so the ring tween plays instead of being
            // disabled.
            SetClearBtn(false);
            objUnlock_.SetActive(true);
            if (pathItem_ != null)
            {
                pathItem_.PathPlay();
            }
        }

        /// <summary>
        /// Cleared stages play the ring and stop the path; other stages reset the ring and play it
        /// only when unlocked, otherwise disabling it.
        /// </summary>
        protected virtual void SetClearBtn(bool _clear)
        {
            labClear_.cachedGameObject.SetActive(_clear);
            if (_clear)
            {
                twRing_.ResetToBeginning();
                twRing_.PlayForward();

                sprClear_.spriteName = "icon_limit_stage-n_off";
                if (pathItem_ != null)
                {
                    pathItem_.PathStop();
                }
            }
            else
            {
                twRing_.ResetToBeginning();
                if (unlockStage_)
                {
                    twRing_.PlayForward();
                }
                else
                {
                    twRing_.enabled = false;
                }
                sprClear_.spriteName = "icon_2";
            }
        }

        public void OnClick_Select()
        {
            // Clicks are ignored only when the stage is neither cleared nor unlocked and
            // IsCampaignEnter is false.
            if (!labClear_.cachedGameObject.activeSelf
                && unlockStage_ == false && GameManager.Instance.IsCampaignEnter == false)
                return;

            uLimit_Main.LimitValue _value = new uLimit_Main.LimitValue(Table_);
            UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_MAIN, _value);
        }
    }

}
