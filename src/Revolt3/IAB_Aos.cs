/*
 * Connects the store flow to an Android billing plugin through AndroidJavaClass static calls.
 * Awake creates the plugin and initialises it, so it must run before Init or BillingStart use
 * plugin_. Init gathers every Android product ID from the goods and package tables and asks the
 * plugin for an inventory check. OnInventoryCheckOk then feeds the returned prices to IABMgr and
 * reports init complete. BillingStart turns a shop item into an Android ID, where "0" means no
 * product, and starts a purchase. BillingResult and BillingError pass outcomes back to IABMgr.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Revolt3 {
	public class IAB_Aos : IAB_Base {
		/// <summary>
		/// Serialized so the key can be set in the inspector; it is passed to the plugin once, in
		/// Awake.
		/// </summary>
		[SerializeField]
		private string publicKey_;

		AndroidJavaClass plugin_;

		void Awake()
		{
			plugin_ = new AndroidJavaClass("com.dorsaren.revolt3global.aosiab.PluginBilling");
			// Along with the key, the plugin receives this GameObject's name; the public
			// single-string methods below have the shape such callbacks use.
			plugin_.CallStatic("billingInit", gameObject.name, publicKey_);
		}

		public override void Init()
		{
			MyData.Data.RV3_ShopGoodsTable[] _datas = MyData.Data.DataManager.GetRV3_ShopGoodsTables();
			List<string> _list = new List<string>();
			for(int i = 0; i < _datas.Length; i++) {
				// "0" marks a goods row with no Android product, so it is left out of the
				// inventory request.
				if(!_datas[i].GoodsAndroidID.Equals("0")) {
					_list.Add(_datas[i].GoodsAndroidID);
				}
			}

			MyData.Data.RV3_PackageSET[] _package = MyData.Data.DataManager.GetRV3_PackageSETs();
			for(int i = 0; i < _package.Length; i++) {
				if(!_package[i].GoodsAndroidID.Equals("0")) {
					_list.Add(_package[i].GoodsAndroidID);
				}
			}

			// The string[] is wrapped in an object[] so CallStatic passes it as one Java array
			// argument instead of treating it as its params array.
			plugin_.CallStatic("billingInventoryCheck", new object[]{_list.ToArray()});
		}

		public void OnInitBillingOK(string _msg)
		{
			Log("BillingInit " + _msg);
		}

		public override void BillingStart(MyData.Data.eShopType _type, int _itemID, string _payload)
		{
			// "0" stays as the result when a package lookup returns null, which the check below
			// turns into BuyError.
			string _androidID = "0";

			if(_type == MyData.Data.eShopType.SpecialPackage) {
				MyData.Data.RV3_PackageSET _set = MyData.Data.DataManager.GetRV3_PackageSET(_itemID);
				if(_set != null)
					_androidID = GetPackageItemID(_set);
			} else {
				_androidID = GetItemID(_itemID);
			}

			// Reports BuyError and returns without calling the plugin.
			if(_androidID.Equals("0")) {
				Log("Buy item Error");
				IABMgr.Instance.BuyError();
				return;
			}

			// The payload is passed unchanged with the Android product ID.
			plugin_.CallStatic("billingPurchaseConsume", new object[] {_androidID, _payload});
		}

		public override void BillingResult(string _msg)
		{
			Log("BillingResult : " + _msg);
			IABMgr.Instance.BuyResult(_msg);
		}

		public override string GetItemID(int _itemID)
		{
			MyData.Data.RV3_ShopGoodsTable _item = MyData.Data.DataManager.GetRV3_ShopGoodsTable(_itemID);
			if(_item != null) {
               return _item.GoodsAndroidID;
			} else {
				// "0" is this class's "no product" value, matching the table sentinel.
				return "0";
			}
		}

		public override string GetPackageItemID(MyData.Data.RV3_PackageSET _packageSet)
		{
            if(_packageSet != null) {
               return _packageSet.GoodsAndroidID;
			} else {
				return "0";
			}
		}

		public override void BillingError(string _msg)
		{
			Log("BillingError -> " + _msg);
			IABMgr.Instance.BuyError();
		}

		public void OnInventoryCheckOk(string _ret)
		{
			Log("InventoryCheck " + _ret);
			// Expects a JSON array of objects with "id" and "price" strings; each price is stored
			// under its Android ID.
			JSONArray _response = JSONArray.Parse(_ret);
			for(int i = 0; i < _response.Length; i++) {
				string _id = _response[i].Obj.GetString("id");
				string _price = _response[i].Obj.GetString("price");
				IABMgr.Instance.SetItemPrice(_id, _price);
			}

			// InitComplete fires only after every price from the response has been set; an empty
			// array still completes.
			IABMgr.Instance.InitComplete();
		}

		public void AosLogMsg(string _msg)
		{
			// Shows plugin text in an OK message box titled "Google IAB".
			UISystem.uMsgBox_Ok.Value _msgInfo = new UISystem.uMsgBox_Ok.Value("Google IAB", _msg, null);
			UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _msgInfo);
		}

		public void Log(string _msg)
		{
			// Goes through the global Debug class, so this is silent.
			Debug.Log("IAB_Aos " + _msg);
		}


	}

	/// <summary>
	/// The billing contract that IAB_Aos, IAB_Editor and IAB_Ios each implement; the caller talks
	/// to IABMgr and never to the plugin itself.
	/// </summary>
	public abstract class IAB_Base : MonoBehaviour {

		public abstract void Init();
		public abstract void BillingStart(MyData.Data.eShopType _type, int _itemID, string _payload);
		public abstract void BillingResult(string _msg);
		public abstract void BillingError(string _msg);

		/// <summary>
		/// Returns the store product ID for a shop item; IAB_Aos uses "0" for none, while IAB_Ios
		/// returns null.
		/// </summary>
		public abstract string GetItemID(int _itemID);
		public abstract string GetPackageItemID(MyData.Data.RV3_PackageSET _packageSet);
	}
}
