/*
 * Fills a coin-pack shop card from a goods table row and opens the coin-pack popup when bought.
 * Set shows the price and card sprite, toggles an effect object, and takes the title strings from
 * the item set whose ID is the row's GoodsCount.
 */
using UnityEngine;

namespace UISystem.Shop
{
	public class uCoinPackItem : MonoBehaviour
	{
		[SerializeField]
		private UILabel labTitle_ = null;
		[SerializeField]
		private UILabel labCardTitle_ = null;
		[SerializeField]
		private uWidgetWithLabel wwlPrice_ = null;
		[SerializeField]
		private UISprite iconPrice_ = null;
		[SerializeField]
		private UISprite card_ = null;
		[SerializeField]
		private GameObject objEf_ = null;

		private MyData.Data.RV3_ShopGoodsTable goodsTable_ = null;
		private MyData.Data.RV3_ItemSET itemSet_ = null;

		// Init
		#region Init
		#endregion Init

		// Util
		#region Util
		public void Set(MyData.Data.RV3_ShopGoodsTable _goodsTable)
		{
			gameObject.SetActive(true);

			goodsTable_ = _goodsTable;

			// For a price type other than Coin or Gem the icon sprite is left as it was.
			if (goodsTable_.GoodsPriceType == MyData.Data.eCostType.Coin)
				iconPrice_.spriteName = "coins_middle_icon";
			else if (goodsTable_.GoodsPriceType == MyData.Data.eCostType.Gem)
				iconPrice_.spriteName = "gem_shopmiddle_white";

			wwlPrice_.text_ = goodsTable_.GoodsPrice.ToString("#,0");
			card_.spriteName = goodsTable_.GoodsIcon;
			card_.MakePixelPerfect();

			int effectIdx = -1;
			// The effect shows only when the icon name's last character is not a digit; a name
			// ending in "3" parses, so the effect is hidden.
			bool isExculsive = !int.TryParse(goodsTable_.GoodsIcon.Substring(goodsTable_.GoodsIcon.Length - 1), out effectIdx);
			objEf_.SetActive(isExculsive);

			itemSet_ = MyData.Data.DataManager.GetRV3_ItemSET(goodsTable_.GoodsCount);
			labTitle_.text = Revolt3.GameManager.GetString(itemSet_.String1);
			labCardTitle_.text = Revolt3.GameManager.GetString(itemSet_.String2);
		}
		#endregion Util

		// Event Handler
		#region Event Handler
		public void OnClick_Buy()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_COINPACK, new uPopupShop_CoinPack.Value(goodsTable_));
		}
		#endregion Event Handler
	}
}
