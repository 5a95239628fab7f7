/*
 * Fills a More Games popup with one item per entry in MoreGamesManager.ListMoreGame. On open it
 * sorts the list, first waiting for the manager's Init callback if the manager is not initialized,
 * then starts Init. With USE_WRAP_CONTENT false, Init turns off the wrap content, clones the
 * template once per entry along the grid's cell width, one per frame, and then enables the grid.
 * The wrap branch instead clones a pool of five items and lets UIWrapContent recycle them through
 * OnInitializeItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace UISystem
{
    public class uPopupMoreGames : SubUIBase
    {
        private const int WRAPPED_ITEM_CNT = 5;
        /// <summary>
        /// Readonly flag that chooses which branch Init and OnInitializeItem take.
        /// </summary>
        private readonly bool USE_WRAP_CONTENT = false;

        [SerializeField]
        UIWrapContent mWrapContent;
        [SerializeField]
        uMoreGamesItem mItemSrc;

        /// <summary>
        /// Set only after Init completes; OnInitializeItem ignores calls before that.
        /// </summary>
        private bool bInitialized = false;

        [SerializeField]
        uMoreGamesItem[] mItems = new uMoreGamesItem[WRAPPED_ITEM_CNT];

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_MOREGAMES;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Falls back to the first UIWrapContent found below this object when none is assigned.
            if (mWrapContent == null)
            {
                mWrapContent = GetComponentInChildren<UIWrapContent>();
            }

            if (!MoreGamesManager.Instance.bInitialized)
            {
                MoreGamesManager.Instance.Init( new DelegateDefault( ()=>{

                    MoreGamesManager.Instance.SortList();
                    StartCoroutine(Init());
                }));
            }
            else
            {
                MoreGamesManager.Instance.SortList();
                StartCoroutine(Init());
            }

            return base.OnOpen(_value);
        }

        IEnumerator Init()
        {
            if (USE_WRAP_CONTENT)
            {
                // Slot 0 is the item already in the scene; slots 1 to 4 are clones of it, parented
                // under the wrap content.
                for (int i = 1; i < WRAPPED_ITEM_CNT; i++)
                {
                    GameObject _goItem = (GameObject)Instantiate(mItems[0].gameObject);
                    _goItem.transform.parent = mWrapContent.transform;

                    _goItem.transform.localScale = Vector3.one;
                    _goItem.transform.localPosition = Vector3.zero;

                    mItems[i] = _goItem.GetComponent<uMoreGamesItem>();

                    yield return null;
                }
            }

            List<MoreGameDetail> mRefIndexList = MoreGamesManager.Instance.ListMoreGame;

            if (USE_WRAP_CONTENT)
            {
                // With fewer entries than the pool, wrapping is turned off and the spare slots are
                // hidden; for example, 3 entries hide slots 3 and 4.
                if (mRefIndexList.Count < WRAPPED_ITEM_CNT)
                {
                    mWrapContent.enabled = false;

                    // 남는 아이템 처리

                    for (int i = mRefIndexList.Count; i < WRAPPED_ITEM_CNT; i++)
                    {
                        mItems[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    mWrapContent.enabled = true;

                    mWrapContent.minIndex = 0;
                    // realIndex then runs from 0 to Count - 1, matching the list positions read in
                    // OnInitializeItem.
                    mWrapContent.maxIndex = mRefIndexList.Count - 1;

                    mWrapContent.onInitializeItem = OnInitializeItem;
                }
            }
            else
            {
                UIGrid mGridItems = mWrapContent.GetComponent<UIGrid>();
                mWrapContent.enabled = false;

                // The template is active only while cloning, so the clones start active; it is
                // hidden again after the loop.
                mItemSrc.gameObject.SetActive(true);
                for (int i = 0; i < mRefIndexList.Count; ++i)
                {
                    GameObject _goItem = (GameObject)Instantiate(mItemSrc.gameObject);
                    _goItem.transform.parent = mWrapContent.transform;

                    _goItem.transform.localScale = Vector3.one;
                    // Items are laid out left to right, each one cellWidth apart; the third sits
                    // at 2 × cellWidth.
                    _goItem.transform.localPosition = Vector3.right * mGridItems.cellWidth * i;

                    _goItem.GetComponent<uMoreGamesItem>().Set(mRefIndexList[i].refIndex);

                    // Yielding after each clone spreads the instantiation across frames.
                    yield return null;
                }
                mItemSrc.gameObject.SetActive(false);
                mGridItems.enabled = true;
            }

            bInitialized = true;
        }


        void OnInitializeItem(GameObject goItem, int wrapIndex, int realIndex)
        {
            // Skips items before Init completes, inactive items and an empty list; otherwise
            // realIndex selects the list entry shown on the recycled item.
            if (USE_WRAP_CONTENT)
            {
                List<MoreGameDetail> mRefIndexList = MoreGamesManager.Instance.ListMoreGame;

                Debug.Log("OnInitializeItem wrapIndex: " + wrapIndex + ", realIndex: " + realIndex);
                if (!bInitialized)
                {
                    return;
                }

                if (!goItem.activeInHierarchy)
                {
                    return;
                }

                if (mRefIndexList == null || mRefIndexList.Count == 0)
                {
                    return;
                }

                uMoreGamesItem _itemGame = goItem.GetComponent<uMoreGamesItem>();
                _itemGame.Set(mRefIndexList[realIndex].refIndex);
            }
        }
    }
}
