/*
 * Runs the campaign chapter select popup. Opening it sets the campaign mode, hooks the wrap
 * content and centering callbacks, and stacks the child panels above the parent panel.
 * LoadChapterPage picks a start chapter and shifts the wrap index range around it.
 * OnInitWrapContent then turns the relative indices into chapter ids for the recycled uChapter
 * items. Centering moves the scroll bar, and the arrow buttons step to the neighbouring chapter.
 * Outside the first two tutorial steps, a chapter scenario may open shortly after the popup does.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using MyData.Data;
using Revolt3.Library;
using static Revolt3.Constants;

namespace UISystem
{
    public class uPopupChapterSelect : SubUIBase
    {
        public class TutorialValue : UIValueBase
        {
            public bool IsTutorial_ = true;
        }
        
        [SerializeField]
        UIPanel panelTutorial_;
        [SerializeField]
        UIPanel panelScroll_;
        [SerializeField]
        UIPanel panelArrow_;

        [SerializeField] 
        UIScrollBar scrollBar_;
        [SerializeField] 
        ChapterSelect.uStageItem tutorialItem_;

        /// <summary>
        /// The wrap content indexes this array by _wrapIndex, so it needs at least as many entries
        /// as the wrap content has children.
        /// </summary>
        [SerializeField]
        uChapter[] chapterList_ = new uChapter[3];

        [SerializeField] 
        MyUICenterOnChild centerOn_;
        [SerializeField]
        UIWrapContent wrapContent_;

        private int centerOnIndex_ = 0;
        /// <summary>
        /// Stays -1 until LoadChapterPage sets it.
        /// </summary>
        private int startIndex_ = -1;

        
        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_CHAPTER_SELECT;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            GameManager.Instance.CurrentGameMode = eGameMode.CAMPAIGN;
            
            wrapContent_.onInitializeItem = OnInitWrapContent;
            centerOn_.onCenter = OnCenterCallback;

            // The depths are set relative to the nearest parent panel, in the order scroll, arrow,
            // tutorial, so the tutorial overlay draws on top.
            int depth = NGUITools.FindInParents<UIPanel>(gameObject).depth;
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;
            panelTutorial_.depth = depth + 3;

            LoadChapterPage();

            // The two stage-1 tutorial steps point the guide at the first or second stage button
            // of chapterList_[0].
            if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_STAGE1_1)
            {
                Revolt3.Library.Singleton<uTutorialMgr>.Instance.SetGuide(
                    chapterList_[0].stageBtnArray_[0].GetComponent<Btn_NGUIEvent>(),
                    uTutorialBlockTouch.eAnchor.RIGHT, uTutorialBlockTouch.eCoordinateType.CENTER);
            }
            else if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_STAGE1_2)
            {
                Revolt3.Library.Singleton<uTutorialMgr>.Instance.SetGuide(
                    chapterList_[0].stageBtnArray_[1].GetComponent<Btn_NGUIEvent>(),
                    uTutorialBlockTouch.eAnchor.LEFT, uTutorialBlockTouch.eCoordinateType.CENTER);
            }
            else
            {
                // Invoke calls by method name, so this string must match OpenScenario exactly.
                Invoke("OpenScenario", 0.5f);
            }

            yield return null;
        }

        public override bool IsHideParentUI()
        {
            return true;
        }
        
        void LoadChapterPage()
        {
            int maxChapterIndex = 0;

            int lastPlayChapterNum = GameManager.Instance.UserData.LastPlayChapterNum;
            int lastPlayStageNum = GameManager.Instance.UserData.LastPlayStageNum;
            int progressChapterNum = GameManager.Instance.UserData.ProgressChapterNum;
            int progressStageNum = GameManager.Instance.UserData.ProgressStageNum;
            // Clamped so that a player with no progress starts at chapter 1.
            if (progressChapterNum < 1)
            {
                progressChapterNum = 1;
            }
            
            // With no last played chapter, it starts at the progress chapter and moves on if that
            // chapter's last stage is reached. Example: progress 2 with stage equal to StageCount
            // and a count of 5 gives chapter 3.
            if (lastPlayChapterNum == 0)
            {
                maxChapterIndex = progressChapterNum;
                if (maxChapterIndex < GlobalWeight_INT.CampaignChapterCount && progressStageNum == GlobalWeight_INT.StageCount)
                {
                    maxChapterIndex++;
                }
            }
            else
            {
                maxChapterIndex = lastPlayChapterNum; // 최근에 플레이한 챕터를 기준으로 시작.
                if (maxChapterIndex < GlobalWeight_INT.CampaignChapterCount && lastPlayStageNum == GlobalWeight_INT.StageCount)
                {
                    // Here && binds before ||. It moves on when the last played point equals the
                    // progress point, or when the last played chapter is already behind progress.
                    if (lastPlayChapterNum == progressChapterNum && lastPlayStageNum == progressStageNum || lastPlayChapterNum < progressChapterNum)
                    {
                        maxChapterIndex++; // 마지막으로 플레이한 챕터의 모든 스테이지가 클리어된 상태라면 다음 챕터를 시작.
                    }
                }
            }

            // startIndex_ is zero-based. With a count of 5 and a start of 2, indices run from -2
            // to 3, which map to chapters 1 through 6. Chapter 6 shows as closed.
            startIndex_ = maxChapterIndex - 1;
            wrapContent_.minIndex = 0 - startIndex_;
            wrapContent_.maxIndex = GlobalWeight_INT.CampaignChapterCount - startIndex_;
        }
        
        void OnCenterCallback(GameObject _object)
        {
            uChapter chap = _object.GetComponent<uChapter>();
            centerOnIndex_ = chap.Index_;
            // The scroll bar mirrors the position: 0 at chapter 1, 1 at the closed page after the
            // last chapter, and 0.5 anywhere in between.
            if (centerOnIndex_ == 1)
            {
                scrollBar_.value = 0;
            }
            else if (centerOnIndex_ == GlobalWeight_INT.CampaignChapterCount + 1)
            {
                scrollBar_.value = 1;
            }
            else
            {
                scrollBar_.value = 0.5f;
            }
        }
        
        void OnInitWrapContent(GameObject _obj, int _wrapIndex, int _realIndex)
        {
            // Adds the offset, then 1 for a 1-based id. With a start of 2, real index 0 becomes
            // chapter 3.
            _realIndex = _realIndex + startIndex_;
            chapterList_[_wrapIndex].SetChapterID(_realIndex + 1);
        }

        public override IEnumerator OnClose()
        {
            wrapContent_.enabled = false;
            return base.OnClose();
        }

        public void OnClick_Right()
        {
            ChangeItem(this.centerOnIndex_ + 1);
        }

        public void OnClick_Left()
        {
            ChangeItem(this.centerOnIndex_ - 1);
        }

        /// <summary>
        /// Centers only if the target chapter is on one of the current items. Otherwise, as past
        /// either end, nothing happens.
        /// </summary>
        void ChangeItem(int _index)
        {
            for (int i = 0; i < chapterList_.Length; i++)
            {
                if (_index == chapterList_[i].Index_)
                {
                    centerOn_.CenterOn(chapterList_[i].transform);
                }
            }
        }
        
        void OpenScenario()
        {
            // The scenario is keyed by the progress chapter and stage at the Chapter position.
            int chapterID = GameManager.Instance.UserData.ProgressChapterNum;
            int stageID = GameManager.Instance.UserData.ProgressStageNum;
            eScenarioPosition position = eScenarioPosition.Chapter;
            bool IsProgress = GameManager.Instance.UserData.IsProgressedScenario(chapterID, stageID, position);
            if (IsProgress == false)
            {
                RV3_ScenarioChapterTable scenarioTable = DataManager.GetRV3_ScenarioChapterTable(chapterID, stageID, position);
                if (scenarioTable != null)
                {
                    // It is recorded as progressed before the popup opens, so reopening the
                    // chapter select will not replay it.
                    GameManager.Instance.UserData.AddToProgressScenario(chapterID, stageID, position);

                    if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.WAIT_SCENARIO1_3)
                    {
                        UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_CHAPTER,
                            new ScenarioUIValue(scenarioTable.ScenarioID, delegate()
                            {
                                // In this tutorial step, closing the scenario advances the step by
                                // one and points the guide at the third stage button of
                                // chapterList_[0].
                                Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep = Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep + 1;
                                Revolt3.Library.Singleton<uTutorialMgr>.Instance.SetGuide(
                                    chapterList_[0].stageBtnArray_[2].GetComponent<Btn_NGUIEvent>(),
                                    uTutorialBlockTouch.eAnchor.RIGHT, uTutorialBlockTouch.eCoordinateType.CENTER);
                            }));
                    }
                    else
                    {
                        UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_CHAPTER, 
                            new ScenarioUIValue(scenarioTable.ScenarioID, null));
                    }        
                }
            }
        }

        public void OnClickTipPage()
        {
            Application.OpenURL(STR.CampaignTipURL);
        }
    }
}
