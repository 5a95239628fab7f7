/*
 * Game mode selection popup. On open it raises the scroll panel above its parent panel and points
 * the tutorial guide at the campaign entry during the three CLICK_CAMPAIGN steps. It initialises
 * each race entry and hides every click marker. An optional Value then either opens multiplay
 * directly, when IsClicked is false and the mode is MULTIPLAY, or shows the marker whose index
 * equals the mode's integer value. The speed, item and scenario campaign buttons all open chapter
 * select, the last one with a tutorial value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using UISystem.SelectMode;

namespace UISystem
{
    public class uPopupModeSelect : SubUIBase
    {
        public class Value : UIValueBase
        {
            /// <summary>
            /// Chooses between acting on the mode at once (false) and only showing its marker
            /// (true).
            /// </summary>
            public bool IsClicked;
            public eGameMode SelectedGameMode_;

            public Value(eGameMode _SelectedGameMode, bool _IsClicked = false) {
                SelectedGameMode_ = _SelectedGameMode;
                IsClicked = _IsClicked;
            }
        }

        [SerializeField]
        UIPanel panelScroll_;
        [SerializeField]
        uCampaignRace campaignRace_;
        [SerializeField]
        uLimitRace limitRace_;
        [SerializeField]
        uWGPRace wgpRace_;
        [SerializeField]
        uMultiplayRace multiplayRace_;

        [SerializeField]
        UIPanel panel_ClickScenario;

        /// <summary>
        /// Indexed by the integer value of eGameMode; slots may be left empty in the inspector.
        /// </summary>
        [SerializeField]
        GameObject[] goClickList = new GameObject[6];


        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_SELECT_MODE; 
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            var depth = NGUITools.FindInParents<UIPanel>(gameObject).depth;

            panelScroll_.depth = depth + 1;

            if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_CAMPAIGN ||
                uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_CAMPAIGN2nd || 
                uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_CAMPAIGN3rd)
                uTutorialMgr.Instance.SetGuide(campaignRace_.transform, uTutorialBlockTouch.eAnchor.RIGHT, uTutorialBlockTouch.eCoordinateType.CENTER);

            campaignRace_.Init();
            // limitRace_ is optional and is skipped when unassigned.
            if (limitRace_)
            {
                limitRace_.Init();
            }
            wgpRace_.Init();

            multiplayRace_.Init();

            // Every marker is hidden first, so at most one is visible after OnOpen.
            for (int i = 0; i < goClickList.Length; i++)
            {
                if (goClickList[i])
                {
                    goClickList[i].SetActive(false);
                }
            }

            // With a null value, no marker is shown and no mode opens automatically.
            if (null != _value)
            {
                Value l_Value = (Value)_value;
                if (false == l_Value.IsClicked)
                {
                    if (eGameMode.MULTIPLAY == l_Value.SelectedGameMode_)
                    {
                        multiplayRace_.OnClick_Mode();
                    }
                }
                else
                {
                    // A mode value at or past the array length, or an empty slot, shows no marker.
                    if ((int)(l_Value.SelectedGameMode_) < goClickList.Length && goClickList[(int)(l_Value.SelectedGameMode_)])
                    {
                        goClickList[(int)(l_Value.SelectedGameMode_)].SetActive(true);
                    }
                }
            }

            return base.OnOpen(_value);
        }

        public void OnClick_SpeedRace()
        {
            // Both this and OnClick_ItemRace open chapter select with no value, so the two buttons
            // behave the same here.
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHAPTER_SELECT, null);
        }

        public void OnClick_ItemRace()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHAPTER_SELECT, null);
        }

        public void OnClick_ScenarioCampaignRace()
        {
            // Only this entry passes a TutorialValue to chapter select.
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHAPTER_SELECT, new uPopupChapterSelect.TutorialValue());
        }
    }
}
