/*
 * Shows a confirmation box for refreshing a shop's item list. OnOpen finds the refresh limit for
 * the requested shop type in the shop tables. It then reads the current price, price type and
 * refresh count from the user's shop data and writes them into the message, icon and price label.
 * OnClick_Confirm runs the caller's callback and then closes the box.
 */
using System.Collections;
using Revolt3;
using UnityEngine;
using MyData.Data;

namespace UISystem {
	public class uMsgBox_ShopRefresh : SubUIBase {
		public class Value : UIValueBase {
			public eShopType		 type_;
			public DelegateDefault	callback_;

			public Value(eShopType _type, DelegateDefault _callback) {
				type_			= _type;
				callback_		= _callback;
			}
		}

		// UI element
		[SerializeField]
		private UILabel labMsg_;
		[SerializeField]
		private uWidgetWithLabel wwlPrice_;
		[SerializeField]
		private UISprite icon_;

		private Value myValue_;

		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_MSGBOX_SHOP_REFRESH;
		}

		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			myValue_ = (Value) _value;

			// 아이템리스트 개수, 최대개수 갖고오기
			int max_Count_ = 0;
			MyData.Data.RV3_ShopTable[] tables = DataManager.GetRV3_ShopTables();
			// The first table whose ShopType matches supplies the limit; if none matches, the
			// limit stays 0 in the message.
			for (int i = 0; i < tables.Length; i++) {
				if (myValue_.type_ == tables[i].ShopType) {
					max_Count_ = tables[i].ShopRefreshCount;
					break;
				}
			}

			// 가격, 리프레시 현황 갖고오기
			MyData.Data.eCostType priceType_		= MyData.Data.eCostType.None;
			int price_						= 0;
			int refreshCount_				= 0;
			// Only BPShop and AfterMarket have stored refresh data. For any other type the price
			// stays 0 and the price type stays None, so the icon is hidden and the label shows
			// "0".
			if (myValue_.type_ == MyData.Data.eShopType.BPShop) {
				priceType_					= GameManager.Instance.UserData.Shop.BpSet_.priceType_;
				price_						= GameManager.Instance.UserData.Shop.BpSet_.price_;
				refreshCount_				= GameManager.Instance.UserData.Shop.BpSet_.refreshCount_;
			} else if (myValue_.type_ == MyData.Data.eShopType.AfterMarket) {
				priceType_					= GameManager.Instance.UserData.Shop.AfterSet_.priceType_;
				price_						= GameManager.Instance.UserData.Shop.AfterSet_.price_;
				refreshCount_				= GameManager.Instance.UserData.Shop.AfterSet_.refreshCount_;
			}
			// 메시지 셋팅 --> 남은 갯수를 보여주는 것으로 결정!
			labMsg_.text			= string.Format(Constants.STR.RefreshMsg, refreshCount_, max_Count_);

			// 비용타입 아이콘
			if (priceType_ == MyData.Data.eCostType.Coin) {
				icon_.spriteName = "icon-coin";
			} else if (priceType_ == MyData.Data.eCostType.Gem) {
				icon_.spriteName = "icon-jem";
			}
			else {
				icon_.cachedGameObject.SetActive(false);
			}

			// 비용 텍스트
			wwlPrice_.text_ = price_.ToString("#,0");

			return base.OnOpen(_value);
		}

		public void OnClick_Confirm() {
			// The callback runs before the close.
			myValue_.callback_();

			OnBtnClose();
		}
	}
}
