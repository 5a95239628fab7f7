/*
 * Runs the aftermarket tab of the shop. Init binds the user's aftermarket list to pooled
 * uBpShopItem views and reads the next refresh time, and CorTimer counts down to that time. A
 * click checks the price against the matching balance and opens a buy box, and Buy sends the
 * purchase through IABMgr for the index stored at click time. A paid refresh goes through
 * NetworkManager, and ResetItem then rebinds the views and restarts the countdown. When the
 * countdown runs out, uPopupShop_BPAM is asked for the whole shop list again.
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
    public class uShopAftermarket : MonoBehaviour
    {
        [SerializeField] private UIPanel panelScroll_;
        [SerializeField] private UIGrid grid_;
        [SerializeField] private uTimer newItemTimer_;
        private DateTime refreshTime_;
        [SerializeField] private UILabel labBtnRefresh_;
        [SerializeField] private uWidgetWithLabel wwlRefresh_;
        [SerializeField] private List<uBpShopItem> item_ = new List<uBpShopItem>();
        private int buyIndex_;
        private List<ShopRandomItem> afterList_;
        /// <summary>
        /// Set by Init; until then OnEnable starts no countdown and Start keeps the timer hidden.
        /// </summary>
        private bool inited_ = false;

        public TimeSpan timer_ { get; private set; }

        private void Start()
        {
            wwlRefresh_.Set();
            if (!inited_)
            {
                newItemTimer_.gameObject.SetActive(false);
            }
        }

        private void OnEnable()
        {
            if (inited_)
            {
                // Unity stops coroutines when the object is deactivated, so the countdown is
                // restarted each time the tab is shown again after Init.
                StartCoroutine(CorTimer());
            }
        }

        private void OnDestroy()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        public void Init()
        {
            inited_ = true;
            panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;
            afterList_ = GameManager.Instance.UserData.Shop.AfterList_;
            refreshTime_ = GameManager.Instance.UserData.Shop.AfterSet_.refreshTime_.ToDateTime();
            newItemTimer_.gameObject.SetActive(true);

            // Every view, clones included, comes from item_[0], so the serialized list must hold
            // at least one view; clone i is placed i cell widths along the grid.
            var origObj = item_[0].gameObject;
            for (var i = 0; i < afterList_.Count; i++)
            {
                if (i >= item_.Count)
                {
                    Transform newobj = Instantiate(origObj).transform;
                    newobj.parent = grid_.transform;
                    newobj.localPosition = new Vector3(grid_.cellWidth * i, 0, 0);
                    newobj.localScale = Values.vector3One_;
                    uBpShopItem item = newobj.GetComponent<uBpShopItem>();
                    item.Init(i, OnClick_Item);
                    item.Set(afterList_[i]);
                    item_.Add(item);
                }
                else
                {
                    // Reused views get their index and click handler again, because OnClick_Item
                    // and Buy use that index to find the row.
                    item_[i].Init(i, OnClick_Item);
                    item_[i].Set(afterList_[i]);
                }
            }

            // Surplus views are destroyed from the end, e.g. 8 views for 5 rows removes views 7, 6
            // and 5, so views and rows stay aligned by index.
            if (item_.Count > afterList_.Count)
            {
                var count = item_.Count - afterList_.Count;
                for (var i = 0; i < count; i++)
                {
                    Destroy(item_[item_.Count - 1].gameObject);
                    item_.RemoveAt(item_.Count - 1);
                }
            }
        }

        private void OnClick_Item(int _index)
        {
            // Remembered for Buy, which runs later from the confirmation box.
            buyIndex_ = _index;
            // check not enough BP
            if (afterList_[_index].priceType_ == MyData.Data.eCostType.BP)
            {
                // The price is checked only against the balance named by its price type; any other
                // type goes straight to the buy box.
                if (afterList_[_index].price_ > GameManager.Instance.UserData.Bp)
                {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_BP);
                    return;
                }
            }
            else if (afterList_[_index].priceType_ == MyData.Data.eCostType.Coin)
            {
                if (afterList_[_index].price_ > GameManager.Instance.UserData.Coin)
                {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD);
                    return;
                }
            }
            else if (afterList_[_index].priceType_ == MyData.Data.eCostType.Gem)
            {
                if (afterList_[_index].price_ > GameManager.Instance.UserData.Gem)
                {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM);
                    return;
                }
            }

            uMsgBox_BuyIt.Value.eType eType;
            // Piece items open the box in its car layout and everything else in its item layout.
            if (item_[_index].itemType == MyData.Data.eMaterialType.Piece)
            {
                eType = uMsgBox_BuyIt.Value.eType.Car;
            }
            else
            {
                eType = uMsgBox_BuyIt.Value.eType.Item;
            }

            var itemName = item_[_index].itemName_;
            // Pieces and gold show the bare name; other items add a level suffix built from STR.Lv
            // and the grade.
            if (item_[_index].itemType != MyData.Data.eMaterialType.Piece && item_[_index].itemType != MyData.Data.eMaterialType.Gold)
            {
                itemName += " " + string.Format(STR.Lv, item_[_index].itemGrade.ToString());
            }

            // The price is shown with thousands separators, e.g. 12500 becomes 12,500.
            var msg = new uMsgBox_BuyIt.Value(itemName, afterList_[_index].price_.ToString("#,0"), afterList_[_index].priceType_, eType, Buy);
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, msg);
        }

        public void ResetItem()
        {
            Init();
            // StartCoroutine cannot run on an inactive object, and StopAllCoroutines first keeps a
            // second countdown from running beside the old one.
            if (gameObject.activeSelf)
            {
                StopAllCoroutines();
                StartCoroutine(CorTimer());
            }
            grid_.Reposition();
        }

        public void Buy()
        {
            // The success callback logs the payment and redraws only the bought slot from its
            // afterList_ entry.
            IABMgr.Instance.BuyItem(MyData.Data.eShopType.AfterMarket, afterList_[buyIndex_].priceType_, afterList_[buyIndex_].id_, delegate
                {
                    AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.AM, afterList_[buyIndex_].priceType_, afterList_[buyIndex_].id_, afterList_[buyIndex_].price_);
                    item_[buyIndex_].Set(afterList_[buyIndex_]);
                });
        }

        public void OnClick_Refresh()
        {
            // With no refreshes left, an OK box is shown and no refresh is sent.
            if (GameManager.Instance.UserData.Shop.AfterSet_.refreshCount_ > 0)
            {
                uMsgBox_ShopRefresh.Value msg = new uMsgBox_ShopRefresh.Value(MyData.Data.eShopType.AfterMarket, ShopRefresh);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_SHOP_REFRESH, msg);
            }
            else
            {
                uMsgBox_Ok.Value msg = new uMsgBox_Ok.Value(STR.RefreshOver_Title, STR.RefreshOver_Msg, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, msg);  
            }
        }

        private void ShopRefresh()
        {
            NetworkManager.Instance.ShopRefresh(eShopType.AfterMarket, ResetItemCallback);
        }

        void ResetItemCallback()
        {
            // The refresh is logged with item id -1 and the aftermarket set's own price and price
            // type.
            AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.AM_REFRESH, GameManager.Instance.UserData.Shop.AfterSet_.priceType_, -1, GameManager.Instance.UserData.Shop.AfterSet_.price_);
            ResetItem();
        }

        IEnumerator CorTimer()
        {
            while (true)
            {
                // Polled every half second. When the refresh time is reached, the shop list is
                // requested again and the loop ends before the display would be set to zero or a
                // negative span.
                timer_ = refreshTime_ - DateClass.Now;

                if (timer_.TotalSeconds <= 0)
                {
                    uPopupShop_BPAM.Instance.GetShopList(true);
                    break;
                }

                newItemTimer_.Set(timer_);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
