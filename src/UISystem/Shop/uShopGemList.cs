/*
 * Binds the user's gem goods table to pooled uShopItem views and sells gems for real money through
 * IABMgr, remembering the clicked row for Buy.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem.Shop
{
    public class uShopGemList : uShopItemList
    {
        private RV3_ShopGoodsTable[] gemList_;
		private int buyIndex_;

        public override void Init()
        {
            base.Init();
            gemList_ = GameManager.Instance.UserData.Shop.GemList_;
            // Clones come from item_[0] at i cell widths along the grid; views beyond the table
            // are kept as they are.
            var origObj = item_[0].gameObject;
            for (var i = 0; i < gemList_.Length; i++)
            {
                if (i >= item_.Count)
                {
                    Transform newobj = Instantiate(origObj).transform;
                    newobj.parent = grid_.transform;
                    newobj.localPosition = new Vector3(grid_.cellWidth * i, 0, 0);
                    newobj.localScale = Values.vector3One_;
                    uShopItem item = newobj.GetComponent<uShopItem>();
                    item.Init(i, gemList_[i], OnClick_Item);
                    item_.Add(item);
                }
                else
                {
                    item_[i].Init(i, gemList_[i], OnClick_Item);
                }
            }
        }

        void OnClick_Item(int _index)
        {
			buyIndex_ = _index;
			// The displayed price text comes from IABMgr by the row's ID, not from GoodsPrice.
			var cost = IABMgr.Instance.GetItemPrice(gemList_[_index].ID);
			uMsgBox_BuyIt.Value msg = new uMsgBox_BuyIt.Value(cost, gemList_[_index].GoodsPriceType, uMsgBox_BuyIt.Value.eType.Gem, delegate{ Buy(); });
			UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_BUYIT, msg );
        }

		public void Buy()
		{
            // The purchase is always sent as Cash, while the payment log uses the row's own price
            // type and price.
            IABMgr.Instance.BuyItem(eShopType.GemShop, eCostType.Cash, gemList_[buyIndex_].ID, delegate { AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.SHOP_GEM, gemList_[buyIndex_].GoodsPriceType, gemList_[buyIndex_].ID, gemList_[buyIndex_].GoodsPrice); });
        }
    }
}
