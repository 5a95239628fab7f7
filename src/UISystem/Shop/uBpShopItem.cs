/*
 * Draws one slot of a randomized shop list, showing either a car piece through uItemCarInfo_Shop
 * or a plain item with name, level and count, plus its price icon and a sold overlay. Init stores
 * the slot index and click callback, which OnClick_Item calls with that index, so Init must run
 * before any click. Set looks up and keeps the entry's item table, which the itemType and
 * itemGrade properties read.
 */
using UnityEngine;

namespace UISystem.Shop
{
	public class uBpShopItem : MonoBehaviour
	{
		[SerializeField]
		private GameObject objCar_ = null;
		[SerializeField]
		private GameObject objItem_ = null;
		[SerializeField]
		private uItemCarInfo_Shop carInfo_ = null;
		[SerializeField]
		private UILabel labLv_ = null;
		[SerializeField]
		private UILabel labItemName_ = null;
		[SerializeField]
		private UISprite iconItem_ = null;
		[SerializeField]
		private UILabel labItemCount_ = null;
		[SerializeField]
		private UISprite iconPrice_ = null;
		[SerializeField]
		private uWidgetWithLabel wwlPrice_ = null;
		[SerializeField]
		private UIPanel panelSold_ = null;
		[SerializeField]
		private Transform traTimer_ = null;
		[SerializeField]
		private uTimer timer_ = null;

		private int index_ = 0;
		private DelegateInt onClick_ = null;
		private MyData.Data.RV3_ItemTable itemTable_ = null;

		/// <summary>
		/// Reads the item label while the item view is active, otherwise the car info's name.
		/// </summary>
		public string itemName_ { get { return objItem_.activeSelf ? labItemName_.text : carInfo_.carName_; } }
		public MyData.Data.eMaterialType itemType { get { return itemTable_.MaterialType; } }
		public int itemGrade { get { return itemTable_.MaterialGrade; } }

		// Event Handler
		#region Event Handler
		public void OnClick_Item()
		{
			onClick_(index_);
		}
		#endregion Event Handler

		// Init
		#region Init
		public void Init(int _index, DelegateInt _onClick)
		{
			index_ = _index;
			onClick_ = _onClick;
		}
		#endregion Init

		// Util
		#region Util
		public void Set(Revolt3.User.Data.ShopRandomItem _item)
		{
			int panelDepth = NGUITools.FindInParents<UIPanel>(gameObject).depth;
			// The sold panel is placed two depth steps above the enclosing panel so it draws over
			// the slot.
			panelSold_.depth = panelDepth + 2;

			itemTable_ = MyData.Data.DataManager.GetRV3_ItemTable(_item.itemId_);

			if (itemTable_.MaterialType == MyData.Data.eMaterialType.Piece)
			{
				objItem_.SetActive(false);
				objCar_.SetActive(true);
				carInfo_.SetCar(itemTable_);
				carInfo_.SetItemCount(_item.count_);
			}
			else
			{
				SetItem(_item, itemTable_);
			}

			SetPriceIcon(_item.priceType_);
			wwlPrice_.text_ = _item.price_.ToString("#,0");

			// A sold slot hides the timer; an unsold one leaves the timer's active state as it
			// was.
			if (_item.sold_)
			{
				panelSold_.cachedGameObject.SetActive(true);
				traTimer_.gameObject.SetActive(false);
			}
			else
			{
				panelSold_.cachedGameObject.SetActive(false);
			}
		}

		private void SetItem(Revolt3.User.Data.ShopRandomItem _item, MyData.Data.RV3_ItemTable _itemTable)
		{
			objItem_.SetActive(true);
			objCar_.SetActive(false);

			labItemName_.text = Revolt3.GameManager.GetString(_itemTable.MaterialName);
			iconItem_.spriteName = _itemTable.MaterialIcon;
			iconItem_.MakePixelPerfect();
			labLv_.text = string.Format(Revolt3.Constants.STR.Lv, _itemTable.MaterialGrade);
			// Two-digit padding: a count of 5 shows as "05".
			labItemCount_.text = _item.count_.ToString("00");
		}

		private void SetPriceIcon(MyData.Data.eCostType _type)
		{
			// Any cost type other than BP or Gem falls back to the coin sprite.
			if (_type == MyData.Data.eCostType.BP)
				iconPrice_.spriteName = "bp_middle_blue";
			else if (_type == MyData.Data.eCostType.Gem)
				iconPrice_.spriteName = "gem_shopmiddle_white";
			else
				iconPrice_.spriteName = "coins_middle_icon";

			iconPrice_.MakePixelPerfect();
		}
		#endregion Util
	}
}
