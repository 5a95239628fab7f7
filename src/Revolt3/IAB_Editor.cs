/*
 * Stands in for store billing in the editor using local table data. Init sets a price for every
 * goods row outside CoinShop, keyed by its numeric ID, and for every package, keyed "PACK_" plus
 * SubID. These keys match what GetItemID and GetPackageItemID return. A GoodsPrice of 1200 becomes
 * "$1,200". Purchases succeed at once through BuyResult(null), with nothing checked.
 */
using UnityEngine;

namespace Revolt3 {
	public class IAB_Editor : IAB_Base {


		public override void Init()
		{
			MyData.Data.RV3_ShopGoodsTable[] _datas = MyData.Data.DataManager.GetRV3_ShopGoodsTables();
			for(int i = 0; i < _datas.Length; i++) {
				if(_datas[i].ShopType != MyData.Data.eShopType.CoinShop) {
					IABMgr.Instance.SetItemPrice(_datas[i].ID.ToString(), "$" + _datas[i].GoodsPrice.ToString("#,0")); 
				}	
			}

			MyData.Data.RV3_PackageSET[] _datasPackage = MyData.Data.DataManager.GetRV3_PackageSETs();
			for(int i = 0; i < _datasPackage.Length; i++) {
					IABMgr.Instance.SetItemPrice("PACK_" + _datasPackage[i].SubID.ToString(), "$" + _datasPackage[i].GoodsPrice.ToString("#,0"));
			}

			IABMgr.Instance.InitComplete();
		}

		public override void BillingStart(MyData.Data.eShopType _type, int _itemID, string _payload)
		{
			// Type, item and payload are ignored, so every purchase reports a result right away.
			IABMgr.Instance.BuyResult(null);
		}

		public override void BillingResult(string _msg)
		{
			
		}

		public override string GetItemID(int _itemID)
		{
			return _itemID.ToString();
		}

		public override string GetPackageItemID(MyData.Data.RV3_PackageSET _packageSet)
		{
			return ("PACK_" + _packageSet.SubID);
		}

		public override void BillingError(string _msg)
		{
		}
	}
}
