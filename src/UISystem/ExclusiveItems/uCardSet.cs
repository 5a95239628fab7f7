/*
 * Shows the result of a card draw. Set parses a JSON array of rewards (type, value, id), then a
 * coroutine builds or reuses one uCard per entry. The row is centered when there are fewer than
 * four cards, and multi-card results open one by one every 0.6 seconds, scrolling on its own from
 * the fourth card. Each flip's end calls TweenEnd_Bundle; once the tally reaches the result
 * length, TweenEnd shows the done button plus either buy-again or confirm. Buy-again repeats the
 * same draw size, checks funds, and sends the server reply through SetAgain back into Set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using Revolt3.UI;
using Boomlagoon.JSON;
using MyData.Data;
using UISystem;

namespace UISystem.ExclusiveItems
{
	public class uCardSet : MonoBehaviour 
	{
		[SerializeField] private UIPanel panelScroll_ = null;
		[SerializeField] private UIPanel panelArrow_ = null;
		[SerializeField] private UIScrollView scrollView_ = null;
		[SerializeField] private UIScrollBar scrollBar_ = null;
		[SerializeField] private UIGrid grid_ = null;
		[SerializeField] private GameObject objPrefab_ = null;
		[SerializeField] private GameObject objBtnDone_ = null;
		[SerializeField] private GameObject objTapMsg_ = null;
		[SerializeField] private GameObject objBtnAgain_ = null;
		[SerializeField] private GameObject objBtnConfirm_ = null;
		[SerializeField] private uWidgetWithLabel wwlAgainPrice_ = null;
		[SerializeField] private UISprite iconAgainAsset_ = null;
		
		/// <summary>
		/// Set by the buy handler and read later in the SetAgain reply, where it picks the price
		/// and the analytics label.
		/// </summary>
		bool isBundle = false;
		/// <summary>
		/// Computed in Set with any VIP discount applied; the buy handlers compare it against the
		/// user's currency.
		/// </summary>
		int price_;
		
		/// <summary>
		/// True after the gift overload of Set; TweenEnd then shows confirm instead of buy-again.
		/// </summary>
		bool gift_ = false;
		
		/// <summary>
		/// The done button stays hidden from Set until TweenEnd, so this reads true for the whole
		/// reveal.
		/// </summary>
		public bool isPlayAni_ { get { return !objBtnDone_.activeSelf; } }
		
		/// <summary>
		/// Counts finished card flips for the current result; Set resets it.
		/// </summary>
		int tweenCount_ = 0;

		Boomlagoon.JSON.JSONArray result_;
		
		RV3_DrawingTable drawingTable_;
		
		/// <summary>
		/// Cards persist across draws and are reused by position; this list only grows.
		/// </summary>
		[SerializeField] private List<uCard> cardBundle_ = new List<uCard>();
		
		GameObject objGrid_ = null;

		public void Set(string _jsonString, RV3_DrawingTable _drawingTable)
		{
			tweenCount_ = 0;
			objGrid_ = grid_.gameObject;
			objGrid_.SetActive(false);
			
			result_ = Boomlagoon.JSON.JSONArray.Parse(_jsonString);
			drawingTable_ = _drawingTable;
			
			// 아이템 세팅
			SetItem(drawingTable_.DrawingType);
		
			// 다시 뽑기가 낱뽑기인지 10개묶음인지 확인하여 금액을 표시한다.
			if (result_.Length <= 1)
			{
				// A result with 0 or 1 entries is priced as a single draw, and anything longer as
				// a bundle.
				price_ = drawingTable_.BaiscDrawingPrice;
				
				// 프리미엄 상자일 경우
				if (drawingTable_.DrawingType == eDrawingType.Premium)
				{
					RV3_VIPTable vipInfo = DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level); 
					// The discount is truncated to an int before subtraction. For example, a price
					// of 299 with 0.15 off gives (int)44.85 = 44, so the price becomes 255.
					price_ = price_ - (int)(price_*vipInfo.PremiumDrawingOff);
				}

				SetPrice(wwlAgainPrice_, iconAgainAsset_, drawingTable_.BasicDrawingPriceType, price_);
			}
			else
			{
				price_ = drawingTable_.BundleDrawingPrice;

				// 프리미엄 상자일 경우
				if (drawingTable_.DrawingType == eDrawingType.Premium)
				{
					RV3_VIPTable vipInfo = DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level); 
					price_ = price_ - (int)(price_*vipInfo.PremiumBundleOff);
				}
				
				SetPrice(wwlAgainPrice_, iconAgainAsset_, drawingTable_.BundleDrawingPriceType, price_);
			}
			
			gift_ = false;
			
			// All action buttons stay hidden until every card has flipped.
			objTapMsg_.SetActive(true);
			objBtnAgain_.SetActive(false);
			objBtnConfirm_.SetActive(false);
			objBtnDone_.SetActive(false);
		}
		
		/**
			서버에서 카드 리스트가 넘어오지 않는 알림 상자와 이벤트상자들을 컨트롤하기 위함.
		*/
		public void Set(string _jsonString, eDrawingType _drawingType)
		{
			tweenCount_ = 0;
			objGrid_ = grid_.gameObject;
			objGrid_.SetActive(false);
			
			result_ = Boomlagoon.JSON.JSONArray.Parse(_jsonString);
			
			// 아이템 세팅
			SetItem(_drawingType);

			// drawingTable_ and price_ are not updated here; the confirm button replaces buy-again
			// for this path.
			gift_ = true;

			objTapMsg_.SetActive(true);
			objBtnAgain_.SetActive(false);
			objBtnConfirm_.SetActive(false);
			objBtnDone_.SetActive(false);
		}
		
		

		private void SetItem(eDrawingType _drawingType)
		{
			// The scroll panel and the arrow panel are placed one and two levels above the parent
			// panel, so they draw on top of it in that order.
			int sortID = GetComponentInParent<UIPanel>().depth;
			panelScroll_.depth = sortID + 1;
			panelArrow_.depth = sortID + 2;

			StartCoroutine(CorMakeItem(_drawingType));
		}
		
		private IEnumerator CorMakeItem(eDrawingType _drawingType)
		{
			float _cellSize = grid_.cellWidth;
			// This checks the cards already built, before this draw adds any.
			panelArrow_.cachedGameObject.SetActive((cardBundle_.Count > 3));
			yield return new WaitForEndOfFrame();

			// Only multi-card results open automatically. A single card keeps its button enabled
			// and waits for a tap.
			bool _playCardAni = result_.Length > 1;
						
			// 전체 카드개수만큼 아이템을 생성한다.
			for (int i = 0; i < result_.Length; ++i)
			{
				// 가챠 결과 데이터를 읽는다.
				string _itemType = result_[i].Obj.GetString("type");
				// Enum.Parse throws if the "type" string is not exactly an eRewardType member
				// name.
				eRewardType _type = (eRewardType)System.Enum.Parse(typeof(eRewardType), _itemType);
				// GetNumber returns a double, and the cast truncates it.
				int _value = (int)result_[i].Obj.GetNumber("value");
				int _index = (int)result_[i].Obj.GetNumber("id");
				
				// 이미 카드가 생성되어 있으면 정보만 변경해서 사용한다.
				if (i < cardBundle_.Count)
				{
					// A reused card is turned face-down before it takes its new content.
					cardBundle_[i].VisibleBack();
					cardBundle_[i].Set(_type, _index, _value, TweenEnd_Bundle, _playCardAni);
					cardBundle_[i].SetCardType(_drawingType);
				}
				else // 없을 경우에만 오브젝트와 스크립트를 생성한다.
				{
					Transform _traItem = Instantiate(objPrefab_).transform;
					_traItem.parent = grid_.transform;
					_traItem.localScale = Values.vector3One_;
					// Cards are laid out one cell apart along x, so card i sits at i * cellWidth.
					_traItem.localPosition = new Vector3(i * _cellSize, 0, 0);
					_traItem.gameObject.SetActive(true);
					
					uCard _cardItem = _traItem.GetComponent<uCard>();
					
					_cardItem.VisibleBack();
					_cardItem.Set(_type, _index, _value, TweenEnd_Bundle, _playCardAni);
					_cardItem.SetCardType(_drawingType);

					cardBundle_.Add(_cardItem);

					// 두 번 실행시 느려지는 현상 때문에 인덱스 증가시 한 프레임 기다림
					yield return new WaitForEndOfFrame();
				}
			}

			// 카드 개수가 4개 미만일 때는 스크롤을 사용할 필요가 없으니 스크롤을 멈추고 가운데로 위치 보정
			if (cardBundle_.Count < 4)
			{
				scrollView_.enabled = false;
				
				float _viewSize = panelScroll_.GetViewSize().x;
				// This centers the row. For example, a 900-wide view with 2 cards of 300 gives
				// (900 - 600) / 2 = 150.
				float _pos = (_viewSize - cardBundle_.Count * _cellSize) * 0.5f;
				grid_.transform.localPosition = new Vector3(_pos, 0, 0);
			}
			else
			{
				scrollView_.enabled = true;
				scrollBar_.value = 0;
			}
			
			yield return new WaitForEndOfFrame();
			
			// The grid is shown only after layout and centering are done.
			objGrid_.SetActive(true);
			// 현재 카드의 수만큼 CardFX를 실행한다.
			if (result_.Length > 1)
			{
				for (int i = 0; i < result_.Length; ++i)
				{
					// The fourth card starts the auto-scroll. Each card opens after a 0.6 second
					// wait, so 10 cards open at 0.6, 1.2, … 6.0 seconds.
					if (i == 3)
						StartCoroutine(CorItemScroll());
						
					yield return new WaitForSeconds(0.6f);
					
					// cardBundle_ has at least result_.Length entries after the build loop, so
					// this index is in range.
					cardBundle_[i].Open(true);
				}
			}
		}

		// 스크롤바를 키운다.
		private IEnumerator CorItemScroll()
		{
			// When the scroll view is disabled (fewer than four cards), nothing moves.
			if (scrollView_.enabled == false)
				yield break;
						
			// 33 frames at 0.03 reach 0.99, and the value is then snapped to exactly 1.
			for (int i = 0; i < 33; ++i)
			{
				scrollBar_.value += 0.03f;	// 0.33 / 11
				yield return null;
			}

			scrollBar_.value = 1;
		}
		
		public void SetPrice(uWidgetWithLabel _label, UISprite _icon, eCostType _costType, int _value)
		{
			// Cost types other than Coin and Gem leave the icon and color unchanged and only set
			// the text.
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
			
			// "#,0" groups thousands, so 12000 becomes "12,000".
			_label.text_ = _value.ToString("#,0");
		}
		
		public void OnClick_BuyAgain()
		{
			// Repeats the same draw size as the result on screen.
			if (result_.Length > 1)
			{
				OnClick_Buy10();
			}
			else
			{
				OnClick_Buy1();
			}
		}
		
		// 아이템을 뽑는 함수이다.
		private void OnClick_Buy1()
		{
			isBundle = false;
			// Funds are checked on the client against price_ from the last Set, using the basic
			// price type; a request goes out only if the funds suffice.
			if (drawingTable_.BasicDrawingPriceType == eCostType.Coin && price_ > GameManager.Instance.UserData.Coin)
			{
				UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD, null);
				return;
			}
			else if (drawingTable_.BasicDrawingPriceType == eCostType.Gem && price_ > GameManager.Instance.UserData.Gem)
			{
				UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM, null);
				return;
			}
						
			NetworkManager.Instance.GetExclusiveItem(drawingTable_, false, isBundle, SetAgain);
		}
		
		private void OnClick_Buy10()
		{
			isBundle = true;
			if (drawingTable_.BasicDrawingPriceType == eCostType.Coin && price_ > GameManager.Instance.UserData.Coin)
			{
				UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD, null);
				return;
			}
			else if (drawingTable_.BasicDrawingPriceType == eCostType.Gem && price_ > GameManager.Instance.UserData.Gem)
			{
				UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM, null);
				return;
			}
			
			NetworkManager.Instance.GetExclusiveItem(drawingTable_, false, isBundle, SetAgain);
		}
		
		// 다시 구매하고 결과가 날아왔을 때 실행되는 함수
		private void SetAgain(string _jsonString)
		{
			// The price is recomputed here for analytics only; in the Premium case
			// PremiumDrawingOff is subtracted from it before reporting.
			int price = isBundle ? drawingTable_.BundleDrawingPrice : drawingTable_.BaiscDrawingPrice;
			
			switch (drawingTable_.DrawingType)
			{
			case eDrawingType.Normal :
				
				eANAL_LABEL anal_Normal = isBundle ? eANAL_LABEL.RANDBOX_S10 : eANAL_LABEL.RANDBOX_S1;					
				AnalyticsManager.Instance.SendPaymentEvent(anal_Normal, drawingTable_.BasicDrawingPriceType
														 , -1, price);
														 
				break;
				
			case eDrawingType.Premium :
				
				RV3_VIPTable vipInfo = DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level);			
				price = price - (int)(price * vipInfo.PremiumDrawingOff);
			
				eANAL_LABEL anal_Premium = isBundle ? eANAL_LABEL.RANDBOX_P10 : eANAL_LABEL.RANDBOX_P1;					
				AnalyticsManager.Instance.SendPaymentEvent(anal_Premium, drawingTable_.BasicDrawingPriceType
														 , -1, price);
														 
				break;
				
			case eDrawingType.VIP :
				
				eANAL_LABEL anal_VIP = isBundle ? eANAL_LABEL.RANDBOX_V10 : eANAL_LABEL.RANDBOX_V1; 					
				AnalyticsManager.Instance.SendPaymentEvent(anal_VIP, drawingTable_.BasicDrawingPriceType
														 , -1, price);
														 
				break;
			}
			
			// Re-runs Set with the same table, which rebuilds the cards and recomputes price_.
			Set (_jsonString, drawingTable_);
		}		
				
		private void TweenEnd()
		{
			
			objTapMsg_.SetActive(false);
			if (gift_)
				objBtnConfirm_.SetActive(true);
			else
				objBtnAgain_.SetActive(true);
			objBtnDone_.SetActive(true);
			
	        // While the tutorial is at a gacha step, the guide points at the back or close button
	        // inside the done group.
	        if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.BACK_TO_GACHA)
	        {
				Revolt3.Library.Singleton<uTutorialMgr>.Instance.SetGuide(objBtnDone_.transform.Find("Button_Back"), 
																		  uTutorialBlockTouch.eAnchor.BOTTOM, 
																		  uTutorialBlockTouch.eCoordinateType.CENTER);
			}
	        else if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.CLOSE_GACHA)
	        {
				Revolt3.Library.Singleton<uTutorialMgr>.Instance.SetGuide(objBtnDone_.transform.Find("Button_X"), 
																		  uTutorialBlockTouch.eAnchor.BOTTOM, 
																		  uTutorialBlockTouch.eCoordinateType.CENTER);
			}
		}
		
		private void TweenEnd_Bundle()
		{
			// Each card's flip end lands here. A single-card draw reaches 1 >= 1 after its tap,
			// and a bundle does so after its last card opens.
			++tweenCount_;
			
			if (tweenCount_ >= result_.Length)
			{
				TweenEnd();
			}
		}

	}	
}
