/*
 * Shows the stage select screen for one limit group, which is passed in as Value. It shows the
 * group name, counts the cleared stages in the range starting at StartID and sets up each step
 * item with its stage id and background.
 */
namespace UISystem
{
    using MyData.Data;
    using Revolt3;
    using Revolt3.UI.Limit;
    using System.Collections;
    using UISystem.LimitStageSelect;
    using UnityEngine;

    public class uLimit_StageSelect : SubUIBase
    {
        [SerializeField]
        private UILabel Label_ChapterName;
        [SerializeField]
        private UILabel Label_ClearCount;
        [SerializeField]
        private uStepItem[] stepItem_;
        private Value Value_;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_LIMIT_STAGE_SELECT;
        }

        public override bool IsHideParentUI()
        {
            return true;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            this.Value_ = (Value) _value;
            this.Label_ChapterName.text = GameManager.GetString(this.Value_.Table_.GroupString);
            int _Clear = 0;
            // Counts the stages from StartID to StartID + MaxStageCount - 1 whose clear state is
            // 1.
            for (int i = 0; i < Constants.Limit.MaxStageCount; i++)
            {
                if (GameManager.Instance.UserData.GetCampaignClearState(this.Value_.Table_.StartID + i) == 1)
                {
                    _Clear++;
                }
            }
            int stageId = this.Value_.Table_.StartID;
            // Step j + 1 gets stage StartID + 2j, so step 1 gets StartID and step 3 gets StartID +
            // 4.
            for (int j = 0; j < this.stepItem_.Length; j++)
            {
                this.stepItem_[j].Set(j + 1, stageId);
                this.stepItem_[j].SetStepBg(this.Value_.Table_.StartID, j + 1);
                stageId += 2;
            }
            // With 4 of 10 stages cleared, the label reads "4 / 10".
            this.Label_ClearCount.text = _Clear.ToString("0") + " / " + Constants.Limit.MaxStageCount.ToString("0");
            return base.OnOpen(_value);
        }

        /// <summary>
        /// Carries the group table the screen is opened for.
        /// </summary>
        public class Value : UIValueBase
        {
            public RV3_LimitGroupTable Table_;

            public Value(RV3_LimitGroupTable _Table)
            {
                this.Table_ = _Table;
            }
        }
    }
}
