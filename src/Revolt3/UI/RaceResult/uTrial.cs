/*
 * Shows a panel offering the trial car for sale. Setup fills it from the shop goods entry and the
 * car table found by the trial car joint ID that CarManager holds. Pressing buy checks the gem
 * balance and opens a confirmation box whose callback, BuyTrialCar, sends the purchase through
 * IABMgr. OnClickBuyTrialCar must run first because it stores the goods entry that BuyTrialCar
 * reads.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;
using MyData.Data;
using UISystem.Lobby;
using static Revolt3.Constants;
using UISystem;


namespace Revolt3.UI.RaceResult
{
	public class uTrial : MonoBehaviour 
	{
		[SerializeField] uCarInfo mCarInfo;
		[SerializeField] UILabel Label_TrialCarTitle;
		[SerializeField] UILabel Label_TrialCarDesc;
		[SerializeField] UILabel Label_TrialCarPrice;		
		[SerializeField] UISprite Icon_TrialCarPrice;	
		[SerializeField] MyUITexture mIconTrialCar;

		//-- data
		RV3_ShopGoodsTable trialGoodsTable_;


		#region OTHER METHODS

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void Setup()
		{
			gameObject.SetActive(true);

			int carJointID = CarManager.Instance.iTrialCarJointID;
			
			RV3_ShopGoodsTable _shopGoodsTable = RV3Tools.GetShopGoodsTable_TrialCar(carJointID);
			if(_shopGoodsTable == null)
			{
				Debug.LogError("goodsTable is null!!");
				return;
			}

			// Thousands grouping with no decimals, so a price of 12500 shows as 12,500 under a
			// culture that groups with commas.
			Label_TrialCarPrice.text = string.Format("{0:#,0}", _shopGoodsTable.GoodsPrice);

			// Only gem and coin prices set an icon; any other cost type leaves the previous sprite
			// in place.
			if (_shopGoodsTable.GoodsPriceType == eCostType.Gem)
			{
				Icon_TrialCarPrice.spriteName = "icon_Dia_Big";
			}
			else if (_shopGoodsTable.GoodsPriceType == eCostType.Coin)
			{
				Icon_TrialCarPrice.spriteName = "icon_coins_middle";
			}
            
			CarTableData _carData = GameManager.Instance.UserData.GetCarTable(carJointID, true);
			mCarInfo.Set(_carData);
			string _trialCarName = GameManager.GetString(_carData.BodyTable.CarBodyName);
			Label_TrialCarTitle.text = _trialCarName;

			string carIconPath = "Car/CarIcon/" + _carData.BodyTable.CarBodyIcon;
			// The texture may come back at once, in which case it is applied below; the callback
			// applies the loaded texture and then unloads the bundle for that path.
			var tex = RV3Tools.LoadAssetAsync(carIconPath, (_go) =>	{
				var tex2 =  _go as Texture;
				mIconTrialCar.mainTexture = tex2;
				BundleMgr.UnloadAssetBundle(carIconPath, true);
			}, typeof(Texture) ) as Texture;
			if( tex != null)
			{
				mIconTrialCar.mainTexture = tex;
			}
		}

		public void OnClickBuyTrialCar()
		{
			int carJointID = CarManager.Instance.iTrialCarJointID;

			trialGoodsTable_ = RV3Tools.GetShopGoodsTable_TrialCar(carJointID);

			// When the price exceeds the user's gem balance, an error popup opens instead of the
			// confirmation box.
			if (trialGoodsTable_.GoodsPrice > GameManager.Instance.UserData.Gem)
			{
				UISystem.UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM);
				return;
			}

			CarTableData _carData = GameManager.Instance.UserData.GetCarTable(carJointID, false);

			string carName = GameManager.GetString(_carData.BodyTable.CarBodyName);
			uMsgBox_BuyIt.Value value = new uMsgBox_BuyIt.Value(carName, trialGoodsTable_.GoodsPrice.ToString("#,0"), trialGoodsTable_.GoodsPriceType,
				uMsgBox_BuyIt.Value.eType.Car_Trial, BuyTrialCar);
			UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, value);
		}

		void BuyTrialCar()
		{
			IABMgr.Instance.BuyItem(trialGoodsTable_.ShopType, trialGoodsTable_.GoodsPriceType, trialGoodsTable_.ID, () =>
			{
				UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY);

				AnalyticsManager.Instance.SendPaymentEvent(eANAL_LABEL.TRIAL_CAR, trialGoodsTable_.GoodsPriceType, CarManager.Instance.iTrialCarJointID, trialGoodsTable_.GoodsPrice);
			});
		}
		
		#endregion OTHER METHODS
	}
}
