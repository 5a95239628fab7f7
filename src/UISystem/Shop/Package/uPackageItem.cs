/*
 * Shows one shop package and handles buying it. Set takes a package row and fills the title,
 * price, gem amounts, sale badge, banner and monthly-limit label. It then expands the package's up
 * to five item sets into a flat reward list, which decides the grade icon and piece count.
 * OnClick_More passes that list to the details popup. OnClick_Buy checks the remaining monthly
 * purchases and opens a confirm box whose callback starts the cash purchase; on success it
 * refreshes the limit label and sends a payment event. Set must run before OnClick_Buy, which
 * reads packageTable_ with no null check.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3;

namespace UISystem.Shop.Package
{
    public class uPackageItem : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTitle_ = null;
        [SerializeField]
        private UILabel labSale_ = null;
        [SerializeField]
        private uWidgetWithLabel wwlGemCount_ = null;
        [SerializeField]
        private uWidgetWithLabel wwlGemBonus_ = null;
        [SerializeField]
        private UISprite iconGrade_ = null;
        [SerializeField]
        private UISprite iconGradeBg_ = null;
        [SerializeField]
        private UILabel labPieceCount_ = null;
        [SerializeField]
        private UILabel labLimitItem_ = null;
        [SerializeField]
        private MyUITexture texBanner_ = null;
        [SerializeField]
        private UILabel labPrice_ = null;

        /// <summary>
        /// Row set by Set and read by every helper and click handler; it stays null after
        /// Set(null).
        /// </summary>
        private MyData.Data.RV3_PackageSET packageTable_ = null;
        /// <summary>
        /// Flat reward list rebuilt on each Set, with one entry per currency amount or item; the
        /// popup receives a ToArray copy.
        /// </summary>
        private List<PackageItemInfo> packageItem_ = new List<PackageItemInfo>();

        // Init
        #region Init
        #endregion Init

        // Util
        #region Util
        // 패키지 정보를 세팅한다.
        public void Set(MyData.Data.RV3_PackageSET _packageSet)
        {
            // The row is stored before the null check, so after Set(null) only the title changes
            // and the other widgets keep their previous values.
            packageTable_ = _packageSet;
            if (packageTable_ == null)
            {
                labTitle_.text = "Table Error";
                return;
            }

            // SetPackageCountInfo reads packageTable_, so it has to come after the assignment and
            // the null check.
            SetPackageCountInfo();

            labTitle_.text = Revolt3.GameManager.GetString(_packageSet.String);
			labPrice_.text = Revolt3.IABMgr.Instance.GetPackageItemPrice(_packageSet);

			// "#,0" adds group separators and drops decimals, e.g. 12000 becomes "12,000" in a
			// culture that uses commas.
			wwlGemCount_.text_ = packageTable_.GemMark1.ToString("#,0");
			wwlGemBonus_.text_ = "+" + packageTable_.GemMark2.ToString("#,0");
            // A SaleRate below 1 hides the badge; otherwise, e.g., 30 shows as "30%".
            if (packageTable_.SaleRate < 1)
                labSale_.cachedGameObject.SetActive(false);
            else
				labSale_.text = packageTable_.SaleRate.ToString() + "%";

            // The banner texture is looked up by the package SubID as a string.
            texBanner_.mainTexture = ResourceManager.Instance.LoadShopPackageIcon(_packageSet.SubID.ToString(), null);

			
			// 세트 내용물 담기
			packageItem_.Clear();
			// The list was cleared just above, so repeated Set calls do not pile up entries from
			// earlier packages.
			List<MyData.Data.RV3_ItemSET> itemSetTables = GetItemSetList();
			for (int i = 0; i < itemSetTables.Count; ++i)
				SetPackageItemList(itemSetTables[i]);

            // 아이템 리스트 세팅하기
            iconGrade_.spriteName = "icon_Dia_Big";
            // These defaults (diamond icon, no piece count) stay unless a piece entry with a known
            // car is found below.
            labPieceCount_.cachedGameObject.SetActive(false);
            // Only the first Piece-type entry matters; the loop breaks after it whether or not its
            // car is found.
            for (int i = 0; i < packageItem_.Count; ++i)
            {
                if (packageItem_[i].itemTable != null
                    && packageItem_[i].itemTable.MaterialType == MyData.Data.eMaterialType.Piece) // 조각이 있는 패키지라면 차량이 없는 경우 유효하지 않다.
                {
                    // The piece item's CarConnect value selects the car whose class icon and grade
                    // colour are shown.
                    Revolt3.Car.CarTableData carTable = Revolt3.GameManager.Instance.UserData.GetCarTable(packageItem_[i].itemTable.CarConnect, true);
                    if (carTable != null)
                    {
                        iconGrade_.spriteName = Revolt3.Constants.GetCarClassIcon(carTable, false);

                        // The background sprite is optional on this prefab; when present, it is
                        // tinted by indexing CarGradeBgColor with the car grade.
                        if (iconGradeBg_ != null)
                            iconGradeBg_.color = Values.CarGradeBgColor[carTable.BodyTable.CarGrade];

                        labPieceCount_.cachedGameObject.SetActive(true);
      		                   // For example, an itemCount of 1500 shows as "X 1,500".
      		                   labPieceCount_.text = "X " + packageItem_[i].itemCount.ToString("#,0");
                    }
                    else
                    {
                        // With no car table, the grade icon is hidden, and the piece count stays
                        // hidden from the default above.
                        iconGrade_.cachedGameObject.SetActive(false);
                    }
                    break;
                }
            }
       
        }

        /// <summary>
        /// Shows the limit label only when MonthlyLimit is positive; zero or less hides it. It is
        /// called from Set and again after a successful purchase.
        /// </summary>
        private void SetPackageCountInfo()
        {
            if (packageTable_.MonthlyLimit > 0)
            {
                labLimitItem_.cachedGameObject.SetActive(true);
                // OnClick_Buy uses this same call as the number of purchases left, blocking when
                // it is below 1.
                int bought = GameManager.Instance.UserData.Shop.GetPackageItemBuyCount(packageTable_.SubID, packageTable_.MonthlyLimit);
                labLimitItem_.text = string.Format(Revolt3.Constants.STR.ShopPackage_LimitRemain, bought, packageTable_.MonthlyLimit);
            }
            else
            {
                labLimitItem_.cachedGameObject.SetActive(false);
            }
        }

        // 닫기 버튼을 누르면 UI를 비표시하게 한다.
        public void Hide()
        {
            // This only deactivates the object; the data from Set is kept.
            gameObject.SetActive(false);
        }

		// 패키지의 ItemID를 참고해서 세트에 담긴 내용 목록 리스트를 반환한다.
		private List<MyData.Data.RV3_ItemSET> GetItemSetList()
		{
			// Checks the five set slots in order; 0 marks an empty slot, and IDs with no row are
			// skipped, so the result may be empty.
			List<MyData.Data.RV3_ItemSET> result = new List<MyData.Data.RV3_ItemSET>();

			if (0 != packageTable_.ItemSetID1)
			{
				MyData.Data.RV3_ItemSET data = MyData.Data.DataManager.GetRV3_ItemSET(packageTable_.ItemSetID1);
				if (null != data)
					result.Add(data);
			}
			if (0 != packageTable_.ItemSetID2)
			{
				MyData.Data.RV3_ItemSET data = MyData.Data.DataManager.GetRV3_ItemSET(packageTable_.ItemSetID2);
				if (null != data)
					result.Add(data);
			}
			if (0 != packageTable_.ItemSetID3)
			{
				MyData.Data.RV3_ItemSET data = MyData.Data.DataManager.GetRV3_ItemSET(packageTable_.ItemSetID3);
				if (null != data)
					result.Add(data);
			}
			if (0 != packageTable_.ItemSetID4)
			{
				MyData.Data.RV3_ItemSET data = MyData.Data.DataManager.GetRV3_ItemSET(packageTable_.ItemSetID4);
				if (null != data)
					result.Add(data);
			}
			if (0 != packageTable_.ItemSetID5)
			{
				MyData.Data.RV3_ItemSET data = MyData.Data.DataManager.GetRV3_ItemSET(packageTable_.ItemSetID5);
				if (null != data)
					result.Add(data);
			}

			return result;
		}

		// 패키지에 소분류 ItemSet에 담아 보낼 내용 목록을 리스트화 세팅한다.
		private void SetPackageItemList(MyData.Data.RV3_ItemSET _itemSet)
		{
			// 코인, 젬 지급하기
			if (_itemSet.Coin > 0)
			{
				// Each positive amount becomes its own entry with a single field set, in the order
				// coin, gem, battery, ticket, token, then items.
				PackageItemInfo info = new PackageItemInfo();
				info.coinCount = _itemSet.Coin;
				packageItem_.Add(info);
			}
			if (_itemSet.Gem > 0)
			{
				PackageItemInfo info = new PackageItemInfo();
				info.gemCount = _itemSet.Gem;
				packageItem_.Add(info);
			}

			// 배터리, 티켓, 토큰 지급하기
			if (_itemSet.Battery > 0)
			{
				PackageItemInfo info = new PackageItemInfo();
				info.batteryCount = _itemSet.Battery;
				packageItem_.Add(info);
			}

			if (_itemSet.Ticket > 0)
			{
				PackageItemInfo info = new PackageItemInfo();
				info.ticketCount = _itemSet.Ticket;
				packageItem_.Add(info);
			}

			if (_itemSet.Token > 0)
			{
				PackageItemInfo info = new PackageItemInfo();
				info.tokenCount = _itemSet.Token;
				packageItem_.Add(info);
			}

			// 아이템(조각) 지급하기
			if (0 != _itemSet.ItemID1)
			{
				// Item slots 1 to 10 go through GetPackageItemInfo, which returns null for a
				// missing row or a count below 1; those slots are dropped.
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID1, _itemSet.ItemCount1);
				if (null != info) packageItem_.Add(info);
			}
			if (0 != _itemSet.ItemID2)
			{
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID2, _itemSet.ItemCount2);
				if (null != info) packageItem_.Add(info);
			}
			if (0 != _itemSet.ItemID3)
			{
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID3, _itemSet.ItemCount3);
				if (null != info) packageItem_.Add(info);
			}
			if (0 != _itemSet.ItemID4)
			{
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID4, _itemSet.ItemCount4);
				if (null != info) packageItem_.Add(info);
			}
			if (0 != _itemSet.ItemID5)
			{
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID5, _itemSet.ItemCount5);
				if (null != info) packageItem_.Add(info);
			}
			if (0 != _itemSet.ItemID6)
			{
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID6, _itemSet.ItemCount6);
				if (null != info) packageItem_.Add(info);
			}
			if (0 != _itemSet.ItemID7)
			{
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID7, _itemSet.ItemCount7);
				if (null != info) packageItem_.Add(info);
			}
			if (0 != _itemSet.ItemID8)
			{
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID8, _itemSet.ItemCount8);
				if (null != info) packageItem_.Add(info);
			}
			if (0 != _itemSet.ItemID9)
			{
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID9, _itemSet.ItemCount9);
				if (null != info) packageItem_.Add(info);
			}
			if (0 != _itemSet.ItemID10)
			{
				PackageItemInfo info = GetPackageItemInfo(_itemSet.ItemID10, _itemSet.ItemCount10);
				if (null != info) packageItem_.Add(info);
			}
		}

		// PackageItemInfo를 GetItemTable을 사용하여 반환한다.
		// 아이템 테이블 읽기에 실패하거나 개수가 1 미만이면 null을 리턴한다.
		private PackageItemInfo GetPackageItemInfo(int _itemID, int _count)
		{
			MyData.Data.RV3_ItemTable itemTable = MyData.Data.DataManager.GetRV3_ItemTable(_itemID);
			// For example, an item with a valid row but a count of 0 still yields null.
			if (null == itemTable || _count < 1)
				return null;

			return new PackageItemInfo { itemTable = itemTable, itemCount = _count };
		}

        #endregion Util

        // Event Handler
        #region Event Handler
		public void OnClick_Buy()
		{
			// 이미 구매했다면 버튼 누를 수 없다.
			if (packageTable_.MonthlyLimit > 0 && GameManager.Instance.UserData.Shop.GetPackageItemBuyCount(packageTable_.SubID, packageTable_.MonthlyLimit) < 1)
			{
				// Runs only for limited packages (MonthlyLimit > 0) with nothing left; unlimited
				// packages skip this check entirely.
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error, Revolt3.Constants.STR.ShopPackage_LimitEnd, null));
				return;
			}

			// The price is fetched again so the confirm box shows the current store price string.
			string resultPrice = Revolt3.IABMgr.Instance.GetPackageItemPrice(packageTable_);

			// The outer callback runs when the user confirms; the inner one runs only when the
			// purchase succeeds.
			uMsgBox_BuyIt.Value messageValue = new uMsgBox_BuyIt.Value(resultPrice, MyData.Data.eCostType.Cash, uMsgBox_BuyIt.Value.eType.Package,
				() =>
				{
					// 구매하기
					Revolt3.IABMgr.Instance.BuyItem(MyData.Data.eShopType.SpecialPackage, MyData.Data.eCostType.Cash, packageTable_.SubID,
					                                () =>
					                                {
						Debug.Log("Package Buy Ok");
						// Only the limit label is refreshed; Set is not re-run, so the other
						// widgets keep their values.
						SetPackageCountInfo();
                        // Reports the package ID and its GoodsPrice, not the store price string
                        // shown to the user.
                        AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.SHOP_SPECIALPACK, MyData.Data.eCostType.Cash, packageTable_.ID, packageTable_.GoodsPrice);
					});
				});

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, messageValue);
			
		}
		public void OnClick_More()
		{
			// The popup gets OnClick_Buy as its buy action, so buying from the popup goes through
			// the same limit check.
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_PACKAGE_INFO,
			                             new uPopupShopPackageInfo.Value(packageItem_.ToArray(), packageTable_, OnClick_Buy));
		}
        #endregion Event Handler


		
	}
}
