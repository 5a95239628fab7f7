/*
 * Shows a popup listing the languages from the language table, two per row item, marking the saved
 * one, and switches language when an entry is clicked. OnOpen layers the panels and calls Init to
 * fill or grow the rows, and each row calls back into SelectLanguage. The switch runs as a
 * coroutine behind a waiting indicator and ends in ResetUILanguage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyData.Data;
using static Revolt3.Constants;
using Revolt3;
using UISystem.Option;

namespace UISystem
{
    public class uPopupSelectLanguage : SubUIBase
    {
        [SerializeField]
        private UIPanel panelScroll_ = null;
        [SerializeField]
        private UIPanel panelArrow_ = null;
        [SerializeField]
        private UIScrollView scrollView_ = null;
        [SerializeField]
        private UIScrollBar scrollBar_ = null;
        [SerializeField]
        private UIGrid grid_ = null;
        [SerializeField]
        private GameObject objPrefab_ = null;

        /// <summary>
        /// Row items are kept across opens. Init reuses them in order and appends prefab clones
        /// when the table needs more rows.
        /// </summary>
        [SerializeField]
        private List<uLanguageItem> item_ = new List<uLanguageItem>();

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_SELECT_LANGUAGE;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // The scroll panel sits one depth above the hosting panel and the arrow panel one
            // above that, so both draw over the popup.
            int depth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;
            Init();
            return base.OnOpen(_value);
        }

        private void Init()
        {
            // This is the saved language id, or 10 when nothing is stored. Each entry compares its
            // own id against it to mark the current choice.
            SystemLanguage nowLanguage = (SystemLanguage)UnityEngine.PlayerPrefs.GetInt(Revolt3.Constants.PlayerPrefs.MyLanguage, 10);

            RV3_LanguageTable[] table = DataManager.GetRV3_LanguageTables();
            // pos is the slot (0 or 1) inside row itemPos. With 5 languages, rows 0 and 1 take two
            // each and row 2 takes only the fifth, in slot 0.
            int pos = 0;
            int itemPos = 0;
            for (int i = 0; i < table.Length; ++i)
            {
                if (itemPos >= item_.Count)
                {
                    Transform itemTr = Instantiate(objPrefab_).transform;
                    itemTr.parent = grid_.transform;
                    itemTr.localScale = Values.vector3One_;
                    itemTr.localPosition = new Vector3(0, grid_.cellHeight * i * -1, 0);
                    itemTr.gameObject.SetActive(true);

                    uLanguageItem newItem = itemTr.GetComponent<uLanguageItem>();
                    item_.Add(newItem);
                }

                // Only an empty handler is filled, so a handler already on a reused row is kept.
                if (item_[itemPos].callback_ == null)
                {
                    item_[itemPos].callback_ = SelectLanguage;
                }
                item_[itemPos].Set(pos, table[i].ID, table[i].LanguageName);
                item_[itemPos].CheckMyLanguage(pos++, (int)nowLanguage);

                if (pos > 1)
                {
                    itemPos++;
                    pos = 0;
                }
            }

            scrollBar_.value = 0f;

            // With fewer than 7 rows, scrolling is disabled and the scroll bar and arrows are
            // hidden.
            if (item_.Count < 7)
            {
                scrollView_.enabled = false;
                scrollBar_.gameObject.SetActive(false);
                panelArrow_.cachedGameObject.SetActive(false);
            }
        }

        private void SelectLanguage(int _id)
        {
            uWaiting.Show(true);
            
            // The async loader is used while time runs. When timeScale is 0, the blocking path is
            // taken instead.
            if (Time.timeScale > 0.0f)
            {
                StartCoroutine(CorSelectLanguage_Async(_id));
            }
            else
            {
                StartCoroutine(CorSelectLanguage(_id));
            }
        }

        private IEnumerator CorSelectLanguage(int _id)
        {
            // Two frames pass before the blocking switch so that the waiting indicator can be
            // drawn first.
            yield return null;
            yield return null;

            DataManager.SetMyLanguage((SystemLanguage)_id);
            yield return null;
            ResetUILanguage();
        }

        private IEnumerator CorSelectLanguage_Async(int _id)
        {
            yield return StartCoroutine(DataManager.SetMyLanguage_Async((SystemLanguage)_id));
            yield return null;
            ResetUILanguage();
        }

        private void ResetUILanguage()
        {
            uWaiting.Show(false);
            
            // Outside a race, the current main screen is reopened to pick up the new strings. The
            // customize screen first runs its own check, with ResetScene as the continuation.
            if (GameManager.Instance.CurrentRaceMode == ePlayType.None)
            {
                // Lobby的場合只刷新目前畫面
                MainUIBase ui = UIManager.Instance.GetCurMainUI();
                if (ui != null && ui.GetUIType().Equals(eMainUI.MU_CUSTOMIZE))
                {
                    ((uCustomize)ui).CheckCustomize(ResetScene);
                }
                else
                {
                    ResetScene();
                }
            }
            else
            {
                // Race的場合關閉選單
                UIManager.Instance.CloseSubUI(2);

                // The pause popup stays open, so each of its labels gets ResetText to show the new
                // language.
                SubUIBase ui = UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_PAUSE);
                if (ui != null)
                {
                    UILabel[] labels = ui.gameObject.GetComponentsInChildren<UILabel>();
                    for (int i = 0; i < labels.Length; ++i)
                    {
                        labels[i].ResetText();
                    }
                }
            }
        }
        
        private void ResetScene()
        {
            UIManager.Instance.OpenMainUI(UIManager.Instance.GetCurMainUIType());
        }
    }
}
