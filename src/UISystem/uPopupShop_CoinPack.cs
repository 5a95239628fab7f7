/*
 * Shows a coin pack popup. Its title, message and up to five reward slots come from the item set
 * looked up through the goods table entry. OnOpen fills the slots in order through CheckItem,
 * which puts the coin reward in the first empty slot, hides the rest and records the last visible
 * slot. OnOpen then shifts the slot box by that slot's position. The buy button closes the popup
 * and then starts the in-app purchase.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using UISystem.Shop;

namespace UISystem
{
    public class uPopupShop_CoinPack : SubUIBase
    {
        public class Value : UIValueBase
        {
            public MyData.Data.RV3_ShopGoodsTable goodsTable_;
            public Value(MyData.Data.RV3_ShopGoodsTable _goodsTable)
            {
                goodsTable_ = _goodsTable;
            }
        }

        [SerializeField]
        private UILabel labTitle_ = null;
        [SerializeField]
        private UILabel labMsg_ = null;
        [SerializeField]
        private Transform itemBox_ = null;
        [SerializeField]
        private uMonthlyItem[] item_ = new uMonthlyItem[5];
        
        private int itemID_ = 0;
        private MyData.Data.RV3_ItemSET itemSet_;

        /// <summary>
        /// lastItem_ and emptyHandled_ hold state for one open and are reset in OnOpen before the
        /// slots are filled.
        /// </summary>
        private Transform lastItem_ = null;
        private bool emptyHandled_ = false;

        private Value myValue_ = null;

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SHOP_COINPACK; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // A null value reuses the Value from an earlier open, so the first open must pass one.
            if (null != _value)
            {
                myValue_ = (Value)_value;
            }

            itemID_ = myValue_.goodsTable_.ID;
            // The item set is found by the goods table's GoodsCount field, not by its ID.
            itemSet_ = MyData.Data.DataManager.GetRV3_ItemSET(myValue_.goodsTable_.GoodsCount);
            labTitle_.text = GameManager.GetString(itemSet_.String1);
            labMsg_.text = GameManager.GetString(itemSet_.String3);
            lastItem_ = null;
            emptyHandled_ = false;

            CheckItem(item_[0], 0, itemSet_.ItemID1, itemSet_.ItemCount1);
            CheckItem(item_[1], 1, itemSet_.ItemID2, itemSet_.ItemCount2);
            CheckItem(item_[2], 2, itemSet_.ItemID3, itemSet_.ItemCount3);
            CheckItem(item_[3], 3, itemSet_.ItemID4, itemSet_.ItemCount4);
            CheckItem(item_[4], 4, itemSet_.ItemID5, itemSet_.ItemCount5);

            if (null != lastItem_)
            {
                // The box moves left by half the last visible slot's x, scaled by the box. A last
                // slot at x 200 with scale 1 puts the box at x -100.
                float complX = lastItem_.localPosition.x * 0.5f * itemBox_.localScale.x;
                itemBox_.localPosition = new Vector3(complX * -1, itemBox_.localPosition.y, itemBox_.localPosition.z);
            }

            return base.OnOpen(_value);
        }

        private void CheckItem(uMonthlyItem _item, int _index, int _itemID, int _itemCount)
        {
            // Only the first empty slot is handled. With item ids 5, 7, 0 and Coin 100, slot 2
            // shows the coins and slots 3 and 4 are hidden. With Coin 0, slots 2 to 4 are hidden
            // and slot 1 stays last.
            if (!SetItem(_item, _itemID, _itemCount))
            {
                if (emptyHandled_)
                {
                    return;
                }
                emptyHandled_ = true;

                int next = 0;

                if (itemSet_.Coin > 0)
                {
                    _item.Set(MyData.Data.eRewardType.Coin, itemSet_.Coin);
                    lastItem_ = _item.transform;
                    next = _index + 1;
                }
                else
                {
                    next = _index;
                }

                // A coin reward placed in slot 4 leaves no later slot to hide.
                if (next >= item_.Length)
                {
                    return;
                }

                for (int i = next; i < item_.Length; ++i)
                {
                    item_[i].gameObject.SetActive(false);
                }
            }
            else
            {
                lastItem_ = _item.transform;
            }
        }

        private bool SetItem(uMonthlyItem _item, int _itemID, int _itemCount)
        {
            // An item id of 0 marks an empty slot.
            if (0 == _itemID)
            {
                return false;
            }

            _item.Set(_itemID, _itemCount);

            return true;
        }

        public void OnClick_Buy()
        {
            // The purchase starts only after the popup closes. The callback handed to BuyItem
            // sends a payment analytics event with the goods price.
            UIManager.Instance.CloseSubUI(() =>
            {
                IABMgr.Instance.BuyItem(MyData.Data.eShopType.PackageShop,
                                        myValue_.goodsTable_.GoodsPriceType,
                                        itemID_,
                                        () =>
                                        {
                                            AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.SHOP_PART,
                                                                                       myValue_.goodsTable_.GoodsPriceType,
                                                                                       itemID_,
                                                                                       myValue_.goodsTable_.GoodsPrice);
                                        });
            }
            , 1);
        }
    }
}
