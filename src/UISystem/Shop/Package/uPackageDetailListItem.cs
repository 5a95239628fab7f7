/*
 * A detail-list row of package item slots, with helpers to fill one slot, hide slot 1, hide the
 * whole row, or make its bottom line fully transparent.
 */
using UnityEngine;

namespace UISystem.Shop.Package
{
	public class uPackageDetailListItem : MonoBehaviour
	{
		[SerializeField]
		private UISprite bottomLine_ = null;
		[SerializeField]
		private uPackageItemData[] item_ = null;

		// 패키지 정보를 세팅한다.
		public void Set(int _slot, PackageItemInfo _info)
		{
			// An out-of-range slot hides the whole row rather than a single slot.
			if (_slot < 0 || _slot >= item_.Length)
			{
				Hide_All();
				return;
			}

			item_[_slot].Set(_info);
		}

		public void Hide_Item()
		{
			item_[1].Hide();
		}

		public void Hide_All()
		{
			gameObject.SetActive(false);
		}

		public void HideLine()
		{
			bottomLine_.color = new Color32(0,0,0,0);
		}
	}

	public class PackageItemInfo
	{
		public MyData.Data.RV3_ItemTable itemTable;
		public int itemCount;
		public int coinCount;
		public int gemCount;
		public int batteryCount;
		public int ticketCount;
		public int tokenCount;
	}
}
