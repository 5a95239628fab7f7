/*
 * Runs the purchase buttons for one drawing type. Set loads that type's table, caches the single
 * and bundle prices and writes the button captions. Each buy handler compares the cached price
 * with the user's coin or gem balance and opens an error popup if the balance is too low.
 * Otherwise it sends the request with OpenResult as the callback. OpenResult reads isBundle to
 * choose the price and analytics label, calls Set again and then opens the result popup. Set must
 * run before either buy handler, because both read myTable_ and the cached prices.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem.ExclusiveItems
{
	public class uItemBase : MonoBehaviour 
	{
		[SerializeField] protected uWidgetWithLabel wwlPrice1_ = null;
		[SerializeField] protected UISprite iconAsset1_ = null;
		[SerializeField] protected uWidgetWithLabel wwlPriceBundle_ = null;
		[SerializeField] protected UISprite iconAssetBundle_ = null;
		[SerializeField] protected UILabel labBtnTitle_1_ = null;
		[SerializeField] protected UILabel labBtnTitle_Bundle_ = null;
		[SerializeField] protected UILabel labSaleValue_ = null;
		
		
		[SerializeField] public Btn_NGUIEvent BtnBuy1_ = null;
		
		protected RV3_DrawingTable myTable_;
		/// <summary>
		/// myType_ picks the table in Set and the analytics branch in OpenResult, and nothing in
		/// this class assigns it.
		/// </summary>
		protected eDrawingType myType_;
		
		protected int basicPrice_;
		protected int bundlePrice_;
		
		/// <summary>
		/// When true, a single purchase skips the balance check, the request is flagged free and
		/// OpenResult sends a FREE event in place of a payment event.
		/// </summary>
		protected bool freeGacha_ = false;
		
		// 해당하는 UI를 설정하여 나타내기
		public virtual void Set()
		{
			myTable_ = Constants.GetMyGachaTable(myType_);
			
			basicPrice_ = myTable_.BaiscDrawingPrice;
			bundlePrice_ = myTable_.BundleDrawingPrice;

			// The sale label is hidden again on every refresh, including the one after a purchase.
			labSaleValue_.cachedGameObject.SetActive(false);
			
			labBtnTitle_1_.text = string.Format(Constants.STR.BuyCount, 1);
			// For example, with a BundleDrawingCount of 10 the bundle button shows the BuyCount
			// text formatted with 10, and the single button always uses 1.
			labBtnTitle_Bundle_.text = string.Format(Constants.STR.BuyCount, myTable_.BundleDrawingCount);
		}
		
		protected void SetPrice(uWidgetWithLabel _label, UISprite _icon, eCostType _costType, int _value)
		{
			// Only Coin and Gem change the icon and colour, so any other cost type keeps the
			// previous sprite and colour and only updates the text.
			if (_costType == eCostType.Coin)
			{
				_icon.spriteName = "icon_coins";
				_icon.MakePixelPerfect();
				_label.labLabel_.color = Values.assetCoinColor_;
			}
			else if (_costType == eCostType.Gem)
			{
				_icon.spriteName = "icon_Dia";
				_icon.MakePixelPerfect();
				_label.labLabel_.color = Values.assetGemColor_;
			}
			
			// The "#,0" format groups thousands and drops decimals, so 12500 becomes "12,500" with
			// the current culture's separator.
			_label.text_ = _value.ToString("#,0");
		}
		
		/// <summary>
		/// isBundle is set before each request so the asynchronous OpenResult callback can tell
		/// which button started the purchase.
		/// </summary>
		protected bool isBundle = false;
		// 아이템을 뽑는 함수이다.
		public virtual void OnClick_Buy1()
		{
			isBundle = false;
			// The comparison is strict, so a balance equal to the price passes; a price of 300
			// with 300 coins goes on to the request.
			if (myTable_.BasicDrawingPriceType == eCostType.Coin && basicPrice_ > GameManager.Instance.UserData.Coin && !freeGacha_)
			{
				UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD, null);
				return;
			}
			else if (myTable_.BasicDrawingPriceType == eCostType.Gem && basicPrice_ > GameManager.Instance.UserData.Gem && !freeGacha_)
			{
				UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM, null);
				return;
			}
			
			NetworkManager.Instance.GetExclusiveItem(myTable_, freeGacha_, isBundle, OpenResult);
		}
		
		public virtual void OnClick_Buy10()
		{
			isBundle = true;
			if (myTable_.BasicDrawingPriceType == eCostType.Coin && bundlePrice_ > GameManager.Instance.UserData.Coin)
			{
				UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD, null);
				return;
			}
			else if (myTable_.BasicDrawingPriceType == eCostType.Gem && bundlePrice_ > GameManager.Instance.UserData.Gem)
			{
				UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM, null);
				return;
			}
			
			NetworkManager.Instance.GetExclusiveItem(myTable_, false, isBundle, OpenResult);
		}
		
		// 구매결과가 날아왔을 때 실행되는 함수
		private void OpenResult(string _jsonString)
		{
			// The price comes from the values Set cached, which still describe the purchase that
			// was just made.
			int price = isBundle ? bundlePrice_ : basicPrice_;
			
			switch (myType_)
			{
			case eDrawingType.Normal :
				
				if (freeGacha_)
				{
					AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.FREE.ToString(), eANAL_ACTION.ITEM.ToString(), 
														eANAL_LABEL.RANDBOX_S1.ToString(), 1);
				}
				else
				{
					eANAL_LABEL anal_Normal = isBundle ? eANAL_LABEL.RANDBOX_S10 : eANAL_LABEL.RANDBOX_S1;					
					AnalyticsManager.Instance.SendPaymentEvent(anal_Normal, eCostType.Coin
															 , -1, price);
				}
														 
				break;
				
			case eDrawingType.Premium :
				
				if (freeGacha_)
				{
					AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.FREE.ToString(), eANAL_ACTION.ITEM.ToString(), 
														eANAL_LABEL.RANDBOX_P1.ToString(), 1);
				}
				else
				{
					eANAL_LABEL anal_Premium = isBundle ? eANAL_LABEL.RANDBOX_P10 : eANAL_LABEL.RANDBOX_P1;					
					AnalyticsManager.Instance.SendPaymentEvent(anal_Premium, eCostType.Gem
															 , -1, price);
				}
														 
				break;
				
			case eDrawingType.VIP :

				if (freeGacha_)
				{
					AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.FREE.ToString(), eANAL_ACTION.ITEM.ToString(), 
														eANAL_LABEL.RANDBOX_V1.ToString(), 1);
				}
				else
				{
					eANAL_LABEL anal_VIP = isBundle ? eANAL_LABEL.RANDBOX_V10 : eANAL_LABEL.RANDBOX_V1; 					
					AnalyticsManager.Instance.SendPaymentEvent(anal_VIP, eCostType.Gem
															 , -1, price);
				}
														 
				break;
			}

			
			// Set runs again here so the widget reloads the table and prices before the result
			// popup opens.
			Set ();
			
			uPopupExclusiveItems_Result.Value param = new uPopupExclusiveItems_Result.Value(_jsonString, myTable_);

			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, param);
		}		
	}
}
