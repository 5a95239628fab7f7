/*
 * Builds the limit-mode race selection screen, with one RaceSelectItem per limit group table.
 * Opening sets the game mode to LIMIT and fills the list in a coroutine, reusing existing items
 * and instantiating the prefab for the rest. It then selects the open group with the most cleared
 * stages.
 */
namespace UISystem
{
    using MyData.Data;
    using Revolt3;
    using Revolt3.UI.Limit;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class uLimit_RaceSelect : SubUIBase
    {
        public UIPanel Panel_List;
        public UIPanel Panel_Front;
        public Transform Trans_Parent;
        public GameObject Prefab;
        public List<RaceSelectItem> List = new List<RaceSelectItem>();

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_LIMIT_RACE_SELECT;
        }

        public override bool IsHideParentUI()
        {
            return true;
        }

        /// <summary>
        /// Returns without waiting for the list, which fills in a coroutine run through
        /// CoroutineMgr.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            GameManager.Instance.CurrentGameMode = eGameMode.LIMIT;
            CoroutineMgr.StartCoroutine(this.Set(), false);
            return base.OnOpen(_value);
        }

        /// <summary>
        /// New items are laid out 252 units apart on x, so item 2 sits at 504. A frame is yielded
        /// after each new item, spreading creation over several frames.
        /// </summary>
        private IEnumerator Set()
        {
            this.Panel_List.depth = base.GetComponentInParent<UIPanel>().depth + 1;
            this.Panel_Front.depth = this.Panel_List.depth + 1;
            RV3_LimitGroupTable[] Tables = DataManager.GetRV3_LimitGroupTables();
            int _maxCount = 0;
            int _maxIndex = 0;
            int i = 0;
            while (i < Tables.Length)
            {
                if (i < this.List.Count)
                {
                    this.List[i].Set(Tables[i]);
                }
                else
                {
                    GameObject l_go = Instantiate<GameObject>(this.Prefab);
                    l_go.SetActive(true);
                    l_go.transform.parent = this.Trans_Parent;
                    l_go.transform.localPosition = new Vector3(252f * i, 0f, 0f);
                    l_go.transform.localScale = Constants.Vec3.One;
                    RaceSelectItem l_Item = l_go.GetComponent<RaceSelectItem>();
                    if (l_Item != null)
                    {
                        l_Item.Set(Tables[i]);
                        this.List.Add(l_Item);
                    }
                    yield return new WaitForEndOfFrame();
                }
                // The strict comparison keeps the earliest group on ties and falls back to index 0
                // when no open group has clears. With open counts 3, 5, 5, index 1 wins.
                if (this.List[i].IsOpen && (this.List[i].ClearStageCount > _maxCount))
                {
                    _maxCount = this.List[i].ClearStageCount;
                    _maxIndex = i;
                }
                // Every item is deselected first, so only the best one ends up selected.
                this.List[i].SetSelect(false);
                i++;
            }
            this.List[_maxIndex].SetSelect(true);
        }
    }
}
