/*
 * Binds the user's coin goods table to pooled uShopItem views and handles buying coins with gems.
 * A click compares the price with the gem balance and either offers a switch to the gem tab or
 * opens a buy box. Buy then purchases the row stored at click time and shows a card popup ranked
 * by that row's position in the table.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem.Shop
{
    public class uShopCoinList : uShopItemList
    {
        private RV3_ShopGoodsTable[] coinList_;
        /// <summary>
        /// Stays -1 until the first click.
        /// </summary>
        private int buyIndex_ = -1;

        public override void Init()
        {
            base.Init();
            coinList_ = GameManager.Instance.UserData.Shop.CoinList_;
            // Clones come from item_[0] and are placed i cell widths along the grid; views beyond
            // the table are left untouched.
            var origObj = item_[0].gameObject;
            for (var i = 0; i < coinList_.Length; i++)
            {
                if (i >= item_.Count)
                {
                    Transform newobj = Instantiate(origObj).transform;
                    newobj.parent = grid_.transform;
                    newobj.localPosition = new Vector3(grid_.cellWidth * i, 0, 0);
                    newobj.localScale = Values.vector3One_;
                    uShopItem item = newobj.GetComponent<uShopItem>();
                    item.Init(i, coinList_[i], OnClick_Item);
                    item_.Add(item);
                }
                else
                {
                    item_[i].Init(i, coinList_[i], OnClick_Item);
                }
            }
        }

        public void OnClick_Item(int _index)
        {
			buyIndex_ = _index;

            // Confirming the shortage box switches the shop to the gem tab, if the main shop popup
            // is open.
            if (coinList_[_index].GoodsPrice > GameManager.Instance.UserData.Gem)
            {
                uMsgBox_YesNo.Value msg = new uMsgBox_YesNo.Value( STR.NeedMore_Gem, eCautionButtonType.CONFIRM_CANCLE, delegate{
                    if (uPopupShop_Main.Instance != null)
                    {
                        uPopupShop_Main.Instance.SetButton(eShopMainType.GemShop);
                    }
                }, null );
                msg.msg_ = STR.NeedMoreMsg_Gem;
                UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_YESNO, msg );
            }
            else
            {                
                // The confirmed box calls Buy, which reads the buyIndex_ set above.
                uMsgBox_BuyIt.Value msg = new uMsgBox_BuyIt.Value(coinList_[_index].GoodsPrice.ToString("#,0"), coinList_[_index].GoodsPriceType, uMsgBox_BuyIt.Value.eType.Coin, Buy);
                UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_BUYIT, msg );
            }
        }

		public void Buy()
		{
            IABMgr.Instance.BuyItem(eShopType.CoinShop, coinList_[buyIndex_].GoodsPriceType, coinList_[buyIndex_].ID, delegate
            {
                AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.SHOP_COIN, coinList_[buyIndex_].GoodsPriceType, coinList_[buyIndex_].ID, coinList_[buyIndex_].GoodsPrice);

                uPopupSignature.Value.eCardType cardType = uPopupSignature.Value.eCardType.White;

                // The card depends on position: with 6 rows, index 5 gets gold, indexes 3 and 4
                // get silver, and 0 to 2 get white.
                if (buyIndex_ >= coinList_.Length - 1)
                {
                    cardType = uPopupSignature.Value.eCardType.Gold;
                }
                else if (buyIndex_ >= coinList_.Length / 2)
                {
                    cardType = uPopupSignature.Value.eCardType.Silver;
                }

                uPopupSignature.Value msg = new uPopupSignature.Value(cardType);
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SIGNATURE, msg);
            });
        }
    }
}
