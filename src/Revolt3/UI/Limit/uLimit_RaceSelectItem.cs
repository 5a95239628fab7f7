/*
 * Shows one limit-race group as a selectable slot, with its name, whether the user's car check
 * passes for the group's entry cars, and what share of its stages are cleared. Set computes IsOpen
 * and ClearStageCount from the table row and the user data. OnClick_Select then uses IsOpen to
 * open either the stage-select popup or the group-car popup. SetSelect only changes the highlight
 * object and the box colour.
 */
using MyData.Data;
using UnityEngine;
using UISystem;

namespace Revolt3.UI.Limit
{
    public class RaceSelectItem : MonoBehaviour
    {
        #region UI객체
        [SerializeField] private UILabel Label_RaceName;        // 그룹(시리즈)이름
        [SerializeField] private UILabel Label_BattingAverage;  // 남은 스테이지 갯수

        [SerializeField] private MyUITexture Tex_Icon;          // 아이콘(보통)
        [SerializeField] private MyUITexture Tex_Icon_Gray;     // 아이콘(잠금상태)
        [SerializeField] private UISprite box_;

        [SerializeField] private GameObject objSelect_;         // 선택표시 하이라이트? 회색? 네모
        [SerializeField] private Color boxColor_;               // 정체변해서 컬러 기억해둠.
        [SerializeField] private GameObject objInfo_;
        [SerializeField] private GameObject objLock_;
        #endregion

        #region 변수
        private RV3_LimitGroupTable Table_;
        private int ClearCount_;
        public bool IsOpen { get; private set; }
        public int ClearStageCount { get; private set; }
        #endregion



        public void Set(RV3_LimitGroupTable _Table)
        {
            Table_ = _Table;

            Label_RaceName.text = GameManager.GetString(Table_.GroupString);

            // 車チェック
            IsOpen = false;
            // All six entry car ids go to CheckHaveCar in one array, and the group counts as open
            // only when it returns true.
            if (GameManager.Instance.UserData.CheckHaveCar(new int[] {Table_.EnterCar1, Table_.EnterCar2, Table_.EnterCar3, Table_.EnterCar4, Table_.EnterCar5, Table_.EnterCar6}))
                IsOpen = true;

            // 正解したステージ数?
            ClearCount_ = 0;
            ClearStageCount = 0;

            if (IsOpen)
            {
                objInfo_.SetActive(true);
                objLock_.SetActive(false);

                Tex_Icon.mainTexture = ResourceManager.Instance.LoadLimitIcon(Table_.GroupImg);

				// 正解したステージ数は？
				for (int j = 0; j < Constants.Limit.MaxStageCount; j++)
                {
                    // Stage ids run consecutively from StartID, and a stage counts only when its
                    // clear state is exactly 1.
                    if (GameManager.Instance.UserData.GetCampaignClearState(Table_.StartID + j) == 1)
                        ClearCount_++;
                }

                // ClearStageCount is a whole-number percentage, not a stage count, and integer
                // division drops the remainder, so 3 cleared out of 8 stages gives 300 / 8 = 37.
                ClearStageCount = ClearCount_ * 100 / Constants.Limit.MaxStageCount;
                Label_BattingAverage.text = string.Format(Constants.STR.BattingAverage, ClearStageCount.ToString("0"));
            }
            else
            {
                objInfo_.SetActive(false);
                objLock_.SetActive(true);

                // A locked group assigns the same loaded icon to both the normal and the gray
                // texture, and no clear count is computed, so ClearStageCount stays 0.
                Tex_Icon.mainTexture = Tex_Icon_Gray.mainTexture = ResourceManager.Instance.LoadLimitIcon(Table_.GroupImg);
            }
        }

        public void SetSelect(bool _select)
        {
            if (_select)        // 선택
            {
                box_.color = Values.white_;
            }
            else
            {
                // boxColor_ is the serialized colour restored whenever the slot is deselected.
                box_.color = boxColor_;
            }

            objSelect_.SetActive(_select);
        }

        public void OnClick_Select()
        {
            // A locked group opens the entry-car popup instead of stage selection, and that popup
            // receives IsOpen as false.
            if (!IsOpen)
            {
                OnClick_GroupCar();
                return;
            }

            uLimit_StageSelect.Value Value = new uLimit_StageSelect.Value(Table_);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_STAGE_SELECT, Value);
        }

        public void OnClick_GroupCar()
        {
            uLimit_GroupCar.Value Value = new uLimit_GroupCar.Value(Table_, IsOpen);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_GROUP_CAR, Value);
        }
    }
}
