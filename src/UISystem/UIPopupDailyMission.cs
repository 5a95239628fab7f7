/*
 * Builds the daily mission popup. On open it layers its scroll and arrow panels above the parent
 * panel, binds each top menu tab to SelectMenu, and requests the mission list from the server.
 * When the list arrives, it creates one row object for each entry of the longer of the daily and
 * challenge lists. It then picks the starting tab from the tutorial step and the new-entry
 * counters. SelectMenu toggles the tabs, hands the same rows to either the daily or the event
 * menu, and resets the scroll bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Revolt3;
using Revolt3.Library;
using UISystem.DailyMission;

namespace UISystem
{
    public class uPopupDailyMission : SubUIBase
    {
        [SerializeField]
        UIPanel panelArrow_;
        [SerializeField]
        UIScrollBar scrollBar_;
        [SerializeField]
        UIScrollView scrollView_;

        [SerializeField]
        GameObject objPrefab_;  
        
        [SerializeField]
        UIGrid grid_;

        [SerializeField]
        uTopMenuWwl[] menu_;

        [SerializeField]
        GameObject[] objMenu_;

        [SerializeField]
        uDailyMenu challengeMenu_;

        [SerializeField]
        uEventMenu eventMenu_;

        /// <summary>
        /// Rows are created in the network callback and reused by both menus, so its length must
        /// cover the larger of the two data lists.
        /// </summary>
        List<uChallengeItem> item_ = new List<uChallengeItem>();


        #region MonsterBehavior
        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_DAILYMISSION; 
        }


        public override IEnumerator OnOpen(UIValueBase _value)
        {
            var i_Depth = NGUITools.FindInParents<UIPanel>(gameObject).depth;

            var i_ChildPanel = scrollView_.GetComponent<UIPanel>();
            // The scroll view's panel sits one above the parent panel and the arrow panel two
            // above, so the arrows draw over the scrolled rows.
            i_ChildPanel.depth = i_Depth  + 1;

            panelArrow_.depth = i_Depth + 2;

            for (int i = 0; i < menu_.Length; ++i)
            {
                menu_[i].Set(i, SelectMenu);
            }

            // This callback runs when the request completes, so base.OnOpen can return before any
            // rows or tab selection exist.
            NetworkManager.Instance.GetMissionList(delegate
            {
                var listCount = 0;
                // For example, 5 daily missions and 8 challenges give listCount 8, so 8 rows are
                // built.
                if (GameManager.Instance.UserData.dailyMissionList_.Count > GameManager.Instance.UserData.challengeList_.Count)
                    listCount = GameManager.Instance.UserData.dailyMissionList_.Count;
                else
                    listCount = GameManager.Instance.UserData.challengeList_.Count;

                for(int i = 0; i < listCount; ++i)
                {
                    var obj = (GameObject.Instantiate(objPrefab_) as GameObject).transform;
                    obj.parent = grid_.transform;
                    obj.localScale = Values.vector3One_;
                    // Rows stack downward from the grid origin; row 2 is placed at -2 ×
                    // cellHeight.
                    obj.localPosition = new Vector3(0, -i * grid_.cellHeight, 0);

                    var sc = obj.GetComponent<uChallengeItem>();
                    item_.Add(sc);
                }

                // During this tutorial step the daily tab is forced open and the guide points at
                // the second tab button.
                if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_MAIN_MISSION)
                {
                    SelectMenu(0);
                    uTutorialMgr.Instance.SetGuide(menu_[1].transform, uTutorialBlockTouch.eAnchor.BOTTOM, uTutorialBlockTouch.eCoordinateType.CENTER);
                }
                else if (GameManager.Instance.UserData.newDailyCount_ < 1 && GameManager.Instance.UserData.newChallengeCount_ > 0)
                {
                    SelectMenu(1);
                }
                else
                    SelectMenu(0);
                return;
            });

            return base.OnOpen(_value);
        }
        #endregion

        /// <summary>
        /// menu_ and objMenu_ are indexed together, so objMenu_ needs at least as many entries as
        /// menu_. Index 0 fills challengeMenu_, and any other index fills eventMenu_ and may start
        /// the tutorial guide.
        /// </summary>
        public void SelectMenu(int _index)
        {
            for (int i = 0; i < menu_.Length; ++i)
            {
                if (i == _index)
                {
                    menu_[i].SetActive(true);
                    objMenu_[i].SetActive(true);
                }
                else
                {
                    menu_[i].SetActive(false);
                    objMenu_[i].SetActive(false);
                }
            }

            if (_index == 0)
            {
                challengeMenu_.Set(item_);
            }
            else
            {
                eventMenu_.Set(item_);
                if (Singleton<uTutorialMgr>.Instance.OnGoingTutorial())
                    StartCoroutine(TutorialSequence());
            }

            // Scrolling is reset on every tab switch, because both menus share one scroll view.
            scrollBar_.value = 0.0f;
            scrollView_.UpdateScrollbars();
        }

        /// <summary>
        /// Waits for the end of the frame before placing the guide on the event menu's claim-all
        /// button, and acts only on the GET_ALL_MISSION_REWARD step.
        /// </summary>
        IEnumerator TutorialSequence()
        {
            yield return new WaitForEndOfFrame();
            if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.GET_ALL_MISSION_REWARD)
            {
                uTutorialMgr.Instance.SetGuide(eventMenu_.objBtnAll_.transform, uTutorialBlockTouch.eAnchor.TOP, uTutorialBlockTouch.eCoordinateType.CENTER);
            }
        }
    }
}
