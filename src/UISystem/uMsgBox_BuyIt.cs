/*
 * Shows a purchase confirmation box. The caller builds a Value holding the price text, cost type,
 * item kind and a confirm callback. OnOpen fills the title, message, cost icon and price label
 * from that Value and then hands off to the base open. The Value is kept in myValue_ so that
 * OnClick_Yes can later pass its callback to UIManager.CloseSubUI, which means OnOpen must run
 * before that click.
 */
using System.Collections;
using MyData.Data;
using Revolt3;
using UnityEngine;

namespace UISystem {
	public class uMsgBox_BuyIt : SubUIBase {
		public class Value : UIValueBase {
			public enum eType {
				Gem,
				Coin,
				Car,
				Item,
				Package,
				Car_Trial,
				Container,
				Battery,
				Ticket,
				Token,
			}
			/// <summary>
			/// Defaults to empty, so the four-argument constructor leaves the name as "" for types
			/// whose message has no name.
			/// </summary>
			public string		name_		= string.Empty;
			/// <summary>
			/// Shown exactly as given; no number formatting is applied here, unlike the shop
			/// refresh box.
			/// </summary>
			public string		price_;
			public eType		type_;
			public MyData.Data.eCostType	costType_;
			public DelegateDefault	onYesButton_;
			/// <summary>
			/// For kinds whose message needs no name, such as Coin, Gem, Package or Container.
			/// </summary>
			public Value(string _price, MyData.Data.eCostType _costType, eType _type, DelegateDefault _onYesButton) {
				price_			= _price;
				costType_		= _costType;
				type_			= _type;
				onYesButton_	= _onYesButton;
			}
			public Value(string _name, string _price, MyData.Data.eCostType _costType, eType _type, DelegateDefault _onYesButton) {
				name_			= _name;
				price_			= _price;
				costType_		= _costType;
				type_			= _type;
				onYesButton_	= _onYesButton;
			}
		}

		// UI element
		[SerializeField]
		private UILabel labTitle_;
		[SerializeField]
		private UILabel labMsg_;
		[SerializeField]
		private uWidgetWithLabel wwlPrice_;
		[SerializeField]
		private UISprite icon_;
		[SerializeField]
		private UILabel labYes_;
		[SerializeField]
		private UILabel labNo_;

		private Value myValue_;

		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_MSGBOX_BUYIT;
		}

		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			// A direct cast, so passing any other UIValueBase subtype throws InvalidCastException.
			myValue_ = (Value)_value;
			
			// Only Container gets its own title; every other kind shares the BuyIt title.
			if (myValue_.type_ == Value.eType.Container) {
				labTitle_.text = Constants.STR.ContainerOpen_Title;
			} else {
				labTitle_.text = Constants.STR.BuyIt;
			}

			labYes_.text = Constants.STR.Confirm;
			labNo_.text = Constants.STR.Cancel;

			// 메시지 셋팅
			if (myValue_.type_ == Value.eType.Coin) {
				labMsg_.text = Constants.STR.BuyIt_Msg_Coin;
			} else if (myValue_.type_ == Value.eType.Gem) {
				labMsg_.text = Constants.STR.BuyIt_Msg_Gem;
			} else if (myValue_.type_ == Value.eType.Car) {
				labMsg_.text = string.Format(Constants.STR.BuyIt_Msg_Car, myValue_.name_);
			} else if (myValue_.type_ == Value.eType.Item) {
				labMsg_.text = string.Format(Constants.STR.BuyIt_Msg_Car, myValue_.name_);
			} else if (myValue_.type_ == Value.eType.Package) {
				labMsg_.text = Constants.STR.Buyit_PackageItem;
			} else if (myValue_.type_ == Value.eType.Car_Trial) {
				labMsg_.text = string.Format(Constants.STR.BuyIt_Msg_Car_Trial, myValue_.name_);
			} else if (myValue_.type_ == Value.eType.Container) {
				labMsg_.text = Constants.STR.ContainerOpen_Msg;
			} else if (myValue_.type_ == Value.eType.Battery) {
				labMsg_.text = Constants.STR.BuyIt_AP;
			} else if (myValue_.type_ == Value.eType.Ticket) {
				labMsg_.text = Constants.STR.BuyIt_AP;
			} else if (myValue_.type_ == Value.eType.Token) {
				labMsg_.text = Constants.STR.BuyIt_AP;
			}

			// 비용타입 아이콘
			if (myValue_.costType_ == MyData.Data.eCostType.Coin) {
				icon_.spriteName = "icon-coin";
			} else if (myValue_.costType_ == MyData.Data.eCostType.Gem) {
				icon_.spriteName = "icon-jem";
			} else if(myValue_.costType_ == MyData.Data.eCostType.BP) {
				icon_.spriteName = "icon-bp";
			}
			else {
				icon_.cachedGameObject.SetActive(false);
			}

			// 비용 텍스트
			wwlPrice_.text_ = myValue_.price_;

			return base.OnOpen(_value);
		}


		///////////////////////////////////////////////////////////////

		// 확인 버튼 눌렀을 때
		public void OnClick_Yes() {
			// The confirm callback is passed to CloseSubUI rather than called here, so it runs as
			// part of closing this box.
			UIManager.Instance.CloseSubUI(myValue_.onYesButton_);
		}

		// 닫기 버튼 눌렀을 때
		public void OnClick_No() {
			OnBtnClose();
		}
		
	}
}
