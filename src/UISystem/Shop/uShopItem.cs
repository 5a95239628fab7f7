/*
 * Fills one shop entry from a goods table row and reports clicks back to the list with the entry's
 * index. Init stores the index, row and callback, then runs SetCardInfo, SetTopBar and SetPrice in
 * that order. All three read the stored row, so Init must run before any of them and before
 * OnClick_Item. SetCardInfo also caches the goods count in value_, which GetValue gives to the
 * list when it picks an entry by amount.
 */
using UnityEngine;

namespace UISystem.Shop
{
	public class uShopItem : MonoBehaviour
	{
		[SerializeField]
		private UISprite bg_;
		[SerializeField]
		private UISprite cardIcon_;
		[SerializeField]
		private UILabel labBonusMsg_;

		[SerializeField]
		private UISprite countType_;
		[SerializeField]
		private uWidgetWithLabel wwlGetCount_;

		[SerializeField]
		private UILabel labPriceCash_;
		[SerializeField]
		private uWidgetWithLabel wwlPriceCrystal_;

		[SerializeField]
		private UILabel labSaleValue_;
		[SerializeField]
		private UILabel labMoreValue_;

		[SerializeField]
		private GameObject objTopBar_;
		[SerializeField]
		private GameObject objBest_;
		[SerializeField]
		private GameObject objNew_;

		private MyData.Data.RV3_ShopGoodsTable myTable_;
		private DelegateInt onClick_;

		private int index_;
		private int value_;

		public void OnClick_Item()
		{
			// Passes this entry's list position to the callback given to Init; before Init the
			// callback is unset.
			onClick_(index_);
		}

		public void Init(int _index, MyData.Data.RV3_ShopGoodsTable _myTable, DelegateInt _onClick)
		{
			index_ = _index;
			myTable_ = _myTable;
			onClick_ = _onClick;

			SetCardInfo();
			SetTopBar();
			SetPrice();
		}

		#region - Card Function -
		void SetCardInfo()
		{
			cardIcon_.spriteName = myTable_.GoodsIcon;
			cardIcon_.MakePixelPerfect();

			// Cached so the list can compare entries by goods count without reading the row again.
			value_ = myTable_.GoodsCount;

			countType_.spriteName = "coins_middle_icon";
			// The "#,0" format groups thousands, so a count of 12500 shows as " 12,500" in a
			// culture that uses commas.
			wwlGetCount_.text_ = string.Format(" {0:#,0}", value_);

			// IAP goods show a gem icon and a bonus line with the row's VIP points; every other
			// shop type shows coins and hides the bonus line.
			if(myTable_.ShopType == MyData.Data.eShopType.IAP)
			{
				countType_.spriteName = "gem_shopmiddle_white";
				labBonusMsg_.text = string.Format(Revolt3.Constants.STR.GetVipExp, myTable_.VIPPoint.ToString("#,0"));
				labBonusMsg_.gameObject.SetActive(true);
			}
			else
			{
				countType_.spriteName = "coins_middle_icon";
				labBonusMsg_.gameObject.SetActive(false);
			}
		}

		void SetTopBar()
		{
			// The top bar shows when at least one of discount, extra amount or best flag is set.
			bool show_ = false;

			if(myTable_.GoodsDiscountRate > 0)
			{
				show_ = true;

				labSaleValue_.gameObject.SetActive(true);
				labSaleValue_.text = string.Format(Revolt3.Constants.STR.SaleMsg_Discount, myTable_.GoodsDiscountRate);
			}
			else
				labSaleValue_.gameObject.SetActive(false);

			if(myTable_.GoodsAddRate > 0)
			{
				show_ = true;

				labMoreValue_.gameObject.SetActive(true);
				labMoreValue_.text = string.Format(Revolt3.Constants.STR.SaleMsg_More, myTable_.GoodsAddRate.ToString("#,0"));

				// objBest_ is still in its earlier state here, because it is set further down.
				// While the best badge is up, a label wider than 137 is shrunk to 137; otherwise
				// the label sizes itself to its text.
				if(objBest_.activeSelf && labMoreValue_.width > 137)
				{
					labMoreValue_.overflowMethod = UILabel.Overflow.ShrinkContent;
					labMoreValue_.width = 137;
				}
				else
				{
					labMoreValue_.overflowMethod = UILabel.Overflow.ResizeFreely;
					labMoreValue_.MakePixelPerfect();
				}
			}
			else
				labMoreValue_.gameObject.SetActive(false);

			// Any positive GoodsBest shows the badge and turns the top bar on, even with no
			// discount or extra amount.
			bool best_ = (myTable_.GoodsBest > 0);
			if(best_ == true)
				show_ = true;

			objBest_.SetActive(best_);
			objTopBar_.SetActive(show_);

			// The new badge does not depend on the top bar.
			objNew_.SetActive((myTable_.GoodsNew > 0));
		}

		public void SetSelect(bool _select)
		{
			if(_select)
				bg_.spriteName = "carbox_gray";
			else
				bg_.spriteName = "background_box_yellow";
		}
		#endregion

		#region - Price -
		void SetPrice()
		{
			// Gem prices show the crystal widget with a grouped number. Cash prices take the store
			// price string for the goods ID and fall back to the table price when that is null.
			// Any other cost type hides both price displays.
			if(myTable_.GoodsPriceType == MyData.Data.eCostType.Gem)
			{
				labPriceCash_.gameObject.SetActive(false);

				wwlPriceCrystal_.SetActive(true);
				wwlPriceCrystal_.text_ = string.Format("  {0:#,0}", myTable_.GoodsPrice);
			}
			else if(myTable_.GoodsPriceType == MyData.Data.eCostType.Cash)
			{
				string price_ = Revolt3.IABMgr.Instance.GetItemPrice(myTable_.ID);

				if(price_ == null)
					price_ = myTable_.GoodsPrice.ToString("#,0");

				labPriceCash_.gameObject.SetActive(true);

				wwlPriceCrystal_.SetActive(false);

				labPriceCash_.text = price_;
			}
			else
			{
				labPriceCash_.gameObject.SetActive(false);
				wwlPriceCrystal_.SetActive(false);
			}
		}
		#endregion

		public int GetValue()
		{
			return value_;
		}

		public Transform GetTransform()
		{
			return transform;
		}
	}
}
