/*
 * Runs the BP tab of the shop. Init binds the user's BP item list to pooled uBpShopItem views and
 * shows the time left until the next refresh, and CorTimer keeps that display counting down. A
 * click opens a buy box only when the BP balance covers the price, and Buy sends the item at the
 * stored index through IABMgr. Refreshes go through a confirmation box and NetworkManager, and
 * ResetItem then rebinds the views and restarts the countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using Revolt3;
using static Revolt3.Constants;
using static Revolt3.User.Data;

namespace UISystem.Shop
{
    public class uShopBp : MonoBehaviour
    {
        [SerializeField] private UIPanel panelScroll_;
        [SerializeField] private UIGrid grid_;
        [SerializeField] private uTimer newRefreshTimer_;
        [SerializeField] private UILabel labRefresh_;
        private DateTime refreshTime_;
        [SerializeField] private UILabel labBtnRefresh_;
        [SerializeField] private uWidgetWithLabel wwlRefresh_;
        [SerializeField] private List<uBpShopItem> item_ = new List<uBpShopItem>();
        private List<ShopRandomItem> bpList_;
        private int buyIndex_;
        private bool inited_ = false;

        public TimeSpan timer_ { get; private set; }

        private void Start()
        {
            wwlRefresh_.Set();
        }

        private void OnEnable()
        {
            if (inited_)
            {
                StartCoroutine(CorTimer());
            }
        }

        private void OnDestroy()
        {
            StopAllCoroutines();
        }

        public void Init()
        {
            inited_ = true;
            panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;
            bpList_ = GameManager.Instance.UserData.Shop.BpList_;
            refreshTime_ = GameManager.Instance.UserData.Shop.BpSet_.refreshTime_.ToDateTime();
            // The remaining time is shown at once, so the label is filled before the countdown
            // coroutine first runs.
            timer_ = refreshTime_ - DateClass.Now;
            newRefreshTimer_.Set(timer_);

            // Clones come from item_[0], so at least one serialized view is needed; surplus views
            // beyond bpList_ are destroyed from the end so views and rows stay aligned by index.
            var origObj = item_[0].gameObject;
            for (var i = 0; i < bpList_.Count; i++)
            {
                if (i >= item_.Count)
                {
                    Transform newobj = Instantiate(origObj).transform;
                    newobj.parent = grid_.transform;
                    newobj.localPosition = new Vector3(grid_.cellWidth * i, 0, 0);
                    newobj.localScale = Values.vector3One_;
                    uBpShopItem item = newobj.GetComponent<uBpShopItem>();
                    item.Init(i, OnClick_Item);
                    item.Set(bpList_[i]);
                    item_.Add(item);
                }
                else
                {
                    // Reused views get their index and handler again because OnClick_Item and Buy
                    // look up the row by that index.
                    item_[i].Init(i, OnClick_Item);
                    item_[i].Set(bpList_[i]);
                }
            }

            if (item_.Count > bpList_.Count)
            {
                var count = item_.Count - bpList_.Count;
                for (var i = 0; i < count; i++)
                {
                    Destroy(item_[item_.Count - 1].gameObject);
                    item_.RemoveAt(item_.Count - 1);
                }
            }
        }

        private void OnClick_Item(int _index)
        {
            buyIndex_ = _index;
            // Only the BP balance is compared, whatever the row's priceType_; a price equal to the
            // balance is allowed.
            if (GameManager.Instance.UserData.Bp >= bpList_[_index].price_)
            {
                var itemName = item_[_index].itemName_;
                if (item_[_index].itemType != MyData.Data.eMaterialType.Piece && item_[_index].itemType != MyData.Data.eMaterialType.Gold)
                {
                    itemName += " " + string.Format(STR.Lv, item_[_index].itemGrade.ToString());
                }

                // Every BP item opens the box in its car layout; pieces and gold show the bare
                // name, and other items add a level suffix.
                var msg = new uMsgBox_BuyIt.Value(itemName, bpList_[_index].price_.ToString("#,0"), bpList_[_index].priceType_, uMsgBox_BuyIt.Value.eType.Car, Buy);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, msg);
            }
            else
            {
                UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_BP);
            }
        }

        private void Buy()
        {
            // On success the payment is logged and only the bought slot is redrawn from its
            // bpList_ entry.
            IABMgr.Instance.BuyItem(MyData.Data.eShopType.BPShop, bpList_[buyIndex_].priceType_, bpList_[buyIndex_].id_, delegate
                {
                    AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.BM, bpList_[buyIndex_].priceType_, bpList_[buyIndex_].id_, bpList_[buyIndex_].price_);
                    item_[buyIndex_].Set(bpList_[buyIndex_]);
                });
        }

        public void ResetItem()
        {
            Init();
            // StartCoroutine cannot run on an inactive object, and stopping first keeps two
            // countdowns from running at once.
            if (gameObject.activeSelf)
            {
                StopAllCoroutines();
                StartCoroutine(CorTimer());
            }
        }

        public void OnClick_Refresh()
        {
            if (GameManager.Instance.UserData.Shop.BpSet_.refreshCount_ > 0)
            {
                // The nested callbacks run in order: confirmation in the box, then the server
                // refresh, then logging with item id -1 and ResetItem.
                uMsgBox_ShopRefresh.Value msg = new uMsgBox_ShopRefresh.Value(MyData.Data.eShopType.BPShop, delegate
                    {
                        NetworkManager.Instance.ShopRefresh(eShopType.BPShop, delegate
                            {
                                AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.BM_REFRESH, GameManager.Instance.UserData.Shop.BpSet_.priceType_, -1, GameManager.Instance.UserData.Shop.BpSet_.price_);
                                ResetItem();
                            });
                    });
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_SHOP_REFRESH, msg);
            }
            else
            {
                uMsgBox_Ok.Value msg = new uMsgBox_Ok.Value(STR.RefreshOver_Title, STR.RefreshOver_Msg, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, msg);
            }
        }

        /// <summary>
        /// The display is updated before the test, so a zero or negative span is shown once before
        /// the shop list is requested again and the loop ends.
        /// </summary>
        IEnumerator CorTimer()
        {
            while (true)
            {
                timer_ = refreshTime_ - DateClass.Now;
                newRefreshTimer_.Set(timer_);

                if (timer_.TotalSeconds <= 0)
                {
                    uPopupShop_BPAM.Instance.GetShopList(true);
                    break;
                }

                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
