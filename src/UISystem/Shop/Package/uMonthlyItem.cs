/*
 * Fills a monthly-package shop card from a goods table row and drives its cash purchase. Set
 * writes the title, VIP points, store price and banner, then turns every Monthly daily-challenge
 * row into a PackageItemInfo and hands them in order to the item slots. OnClick_Buy opens a
 * buy-confirm box whose confirm action runs BuyMonthly, which starts the store purchase and, on
 * success, refreshes the special shop's remaining days and reports a payment event. Set must have
 * stored goodsTable_ before either handler runs.
 */
using UnityEngine;

namespace UISystem.Shop.Package
{
    public class uMonthlyItem : MonoBehaviour
    {
        [SerializeField]
		private UILabel labTitle_ = null;
		[SerializeField]
		private UILabel labVipExp_ = null;
		[SerializeField]
		private MyUITexture texBanner_ = null;
		[SerializeField]
		private UILabel labPrice_ = null;
		[SerializeField]
		private uPackageItemData[] items_ = null;

        /// <summary>
        /// Kept from Set so the buy handlers can reach the goods ID; a null argument to Set leaves
        /// it unchanged.
        /// </summary>
        private MyData.Data.RV3_ShopGoodsTable goodsTable_ = null;

        // Init
        #region Init

        #endregion Init

        // Util
        #region Util
        public void Set(MyData.Data.RV3_ShopGoodsTable _goodsTable)
        {
            if( _goodsTable == null )
            {
                // A null row hides the whole card without touching any label.
                gameObject.SetActive(false);
                return;
            }

			goodsTable_ = _goodsTable;

			labTitle_.text = string.Format(Revolt3.Constants.STR.MonthlyItem, goodsTable_.MonthlyTerm);
			// VIP points are grouped by thousands, e.g. 12000 becomes "12,000".
			labVipExp_.text = string.Format(Revolt3.Constants.STR.GetVipExp, goodsTable_.VIPPoint.ToString("#,0"));
			// The price text comes from the store manager by goods ID, not from the table's
			// GoodsPrice.
			labPrice_.text = Revolt3.IABMgr.Instance.GetItemPrice(goodsTable_.ID);
			texBanner_.mainTexture = ResourceManager.Instance.LoadShopMonthlyIcon(_goodsTable.GoodsIcon, null);

            // Set ItemData
			MyData.Data.RV3_DailyChallangeTable[] data = MyData.Data.DataManager.GetRV3_DailyChallangeTables();
			int cnt = 0;

            for (int i = 0; i < data.Length; ++i)
            {
                if (MyData.Data.eChallangeType.Monthly == data[i].DCType)
                {
					// Only RewardType1 is read; a reward type outside the five handled leaves
					// every count at zero, and uPackageItemData.Set then hides that slot.
					var info = new PackageItemInfo();
					if (MyData.Data.eRewardType.Coin == data[i].RewardType1)
						info.coinCount = data[i].RewardCount1;
					else if (MyData.Data.eRewardType.Gem == data[i].RewardType1)
						info.gemCount = data[i].RewardCount1;
					else if (MyData.Data.eRewardType.Battery == data[i].RewardType1)
						info.batteryCount = data[i].RewardCount1;
					else if (MyData.Data.eRewardType.Ticket == data[i].RewardType1)
						info.ticketCount = data[i].RewardCount1;
					else if (MyData.Data.eRewardType.Token == data[i].RewardType1)
						info.tokenCount = data[i].RewardCount1;
				// Slots fill in table order; rows past the last slot are dropped, and slots beyond
				// the number of Monthly rows are left as they were.
				if (cnt < items_.Length)
					items_[cnt++].Set(info);
                }
            }
        }
        public void Hide()
        {
            gameObject.SetActive(false);
        }

        #endregion Util

        // Event Handler
        #region Event Handler
		public void OnClick_Buy()
		{
			string resultPrice = Revolt3.IABMgr.Instance.GetItemPrice(goodsTable_.ID);

			uMsgBox_BuyIt.Value messageValue = new uMsgBox_BuyIt.Value(resultPrice, goodsTable_.GoodsPriceType, uMsgBox_BuyIt.Value.eType.Package,
				() => { BuyMonthly(); });

			UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, messageValue);
		}

		void BuyMonthly()
		{
			Revolt3.IABMgr.Instance.BuyItem(MyData.Data.eShopType.Monthly, MyData.Data.eCostType.Cash, goodsTable_.ID,
			                                () =>
                                            {
                                                uSpecialShop.UpdateRemainDay();

                                                bool bValid = false;
                                                double price = 0;
                                                var goodsTableDatas = MyData.Data.DataManager.GetRV3_ShopGoodsTables();
                                                // Finds the Cash-priced row with this goods ID to
                                                // get its table price; without one bValid stays
                                                // false and no payment event is sent.
                                                for (int i = 0; i < goodsTableDatas.Length; ++i)
                                                {
                                                    if (!goodsTableDatas[i].GoodsPriceType.Equals(MyData.Data.eCostType.Cash)) continue;
                                                    if (goodsTableDatas[i].ID.Equals(goodsTable_.ID))
                                                    {
                                                        price = goodsTableDatas[i].GoodsPrice;
                                                        bValid = true;
                                                        break;
                                                    }
                                                }

                                                if(bValid)
                                                {
                                                    // The double price is cast to int, dropping any
                                                    // fraction, e.g. 4.99 becomes 4.
                                                    AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.SHOP_SPECIAL, MyData.Data.eCostType.Cash, goodsTable_.ID, (int)price);
                                                }
                                            });
		}
        #endregion Event Handler
    }
}
