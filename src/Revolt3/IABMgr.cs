/*
 * Handles in-app purchases: a store plugin component does the platform billing, and the game
 * server confirms each purchase through NetworkManager. BuyItem keeps the shop type, item id and
 * callback in fields, then either gets a payload from the server and starts plugin billing for
 * cash, or goes straight to BuyResult. BuyResult sends the result to the server and, when a cash
 * purchase fails, stores it through SaveBuyError. CheckBuyRecord later replays those stored
 * records one at a time and keeps only those still failing. Prices are cached by store product id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyData.Data;
using UISystem;
using Boomlagoon.JSON;

namespace Revolt3 {

	public class IABMgr : MonoBehaviour {
		#region singleton
		/// <summary>
		/// Set in Awake and cleared in OnDestroy; other code reaches the manager through it.
		/// </summary>
		public static IABMgr Instance;

		#endregion

		#region serialize
		[SerializeField]
		private GameObject objIAB_Editor_;

		[SerializeField]
		private GameObject objIAB_Aos_;

		[SerializeField]
		private GameObject objIAB_Ios_;

		#endregion

		#region public var
		[System.NonSerialized]
		public bool Initialized_; //< 초기화 완료 체크
		#endregion

		#region private var
		Dictionary<string, string> itemPrice_;
		IAB_Base plugin_;
		/// <summary>
		/// Guards Init so plugin_.Init runs at most once; it is separate from Initialized_, which
		/// only InitComplete sets.
		/// </summary>
		bool inited_;

		/// <summary>
		/// BuyResult reads these three fields, so it always acts on whatever the most recent
		/// BuyItem stored.
		/// </summary>
		DelegateDefault buyItemCallback_;
		eShopType buyShopType_;
		int itemID_;
		#endregion

		#region member functions
		void Awake()
		{
			Instance = this;
			itemPrice_ = new Dictionary<string, string>();

			Initialized_ = false;

			Transform _go = null;
			// The Android plugin prefab is instantiated and parented under this object; plugin_ is
			// its IAB_Aos component, used for billing and product id lookups.
			_go = Instantiate(objIAB_Aos_).transform;

			_go.parent = this.transform;
			plugin_ = _go.GetComponent<IAB_Aos>();
		}

		void OnDestroy()
		{
			Instance = null;
		}

		void Log(string _log)
		{
			Debug.Log("IAPMgr : " + _log);
		}
		#endregion

		#region methods
		public void Init()
		{
			if(inited_) return;
			inited_ = true;
			Log("Init -> Call InitIAB");
			if(plugin_ != null) {
				plugin_.Init();
			} else {
				Debug.LogError("plugin_ is null!!");
			}
		}

		public void InitComplete()
		{
			Initialized_ = true;
			Log("Init Complete");
		}

		public void CheckBuyRecord()
		{
			StartCoroutine(CorCheckBuyRecord());
		}

		IEnumerator CorCheckBuyRecord()
		{
			// Records come from SaveBuyError; an absent or empty list ends the coroutine without
			// saving anything.
			JSONArray _record = EncryptedPlayerPrefs.Instance.LoadBuyRecord();

			if(_record == null || _record.Length < 1) {
				yield break;
			}

			JSONArray _newRecord = new JSONArray();
			for(int i = 0; i < _record.Length; i++) {


				eShopType _shopType = (eShopType)System.Enum.Parse(typeof(eShopType), _record[i].Obj.GetString("shoptype"));
				int _id = (int)_record[i].Obj.GetNumber("id");
				JSONObject _tokenJson = new JSONObject();

				if(_record[i].Obj.ContainsKey("orderID")) {
					_tokenJson.Add("OrderId", _record[i].Obj.GetString("orderID"));
				}
				if(_record[i].Obj.ContainsKey("token")) {
					_tokenJson.Add("Token", _record[i].Obj.GetString("token"));
				}

				Log("CheckBuyRecord : " + _id);

				// Set by the server callback; the loop below waits frame by frame, so requests go
				// out one at a time and i is unchanged when the callback reads _record[i].
				bool _wait = false;

				if(_shopType == eShopType.SpecialPackage) {
					NetworkManager.Instance.ShopBuy_Package(_id, _tokenJson.ToString(),
					(int _err) => {
						// A failed retry bumps the stored count, for example count 3 becomes 4 and
						// is kept, while count 4 becomes 5 and is dropped. A record without a
						// count key is kept with count 0. Successful records are never copied, so
						// they vanish when _newRecord is saved.
						if(_err != 0) {
							JSONObject _data = _record[i].Obj;
							int _count = 0;
							if(_data.ContainsKey("count")) {
								_count = (int)_data.GetNumber("count");
								_count++;
								_data.Remove("count");
							}
							if(_count < 5) {
								_data.Add("count", (double)_count);
								_newRecord.Add((JSONValue)_data);
							}
						}

						_wait = true;
					}
					, false);
				} else {
					NetworkManager.Instance.ShopBuy(_shopType, _id, _tokenJson.ToString(),
					(int _err) => {
						if(_err != 0) {
							JSONObject _data = _record[i].Obj;
							int _count = 0;
							if(_data.ContainsKey("count")) {
								_count = (int)_data.GetNumber("count");
								_count++;
								_data.Remove("count");
							}
							if(_count < 5) {
								_data.Add("count", (double)_count);
								_newRecord.Add((JSONValue)_data);
							}
						}

						_wait = true;
					}
					, false);
				}



				while(!_wait) {
					yield return new WaitForEndOfFrame();
				}
			}

			Log("CheckBuyRecord Finish : " + _newRecord.Length);
			// Replaces the whole stored list with only the records that failed again.
			EncryptedPlayerPrefs.Instance.SaveBuyRecord(_newRecord);
		}

		/// <summary>
		/// 서버통신에 실패했을 경우 대비해서 데이터 저장
		/// </summary>
		/// <param name="_shopType">저장할 shoptype</param>
		/// <param name="_id">저장할 id</param>
		/// <param name="_token">token 값</param>
		public void SaveBuyError(eShopType _shopType, int _id, string _token)
		{
			// A null token stores nothing.
			if (_token == null) return;

			JSONArray _buyRecord = EncryptedPlayerPrefs.Instance.LoadBuyRecord();
			if (_buyRecord == null) _buyRecord = new JSONArray();

			JSONObject _json = new JSONObject();
			_json.Add("shoptype", _shopType.ToString());
			_json.Add("id", _id);
			_json.Add("count", 0);

			// The token text is parsed as JSON; its OrderId and Token fields are saved as orderID
			// and token, which CorCheckBuyRecord maps back into a token object.
			JSONObject _tokenObj = JSONObject.Parse(_token);
			if(_tokenObj.ContainsKey("OrderId")) {
				_json.Add("orderID", _tokenObj.GetString("OrderId"));
			}
			if(_tokenObj.ContainsKey("Token")) {
				_json.Add("token", _tokenObj.GetString("Token"));
			}

			_buyRecord.Add(_json);
			EncryptedPlayerPrefs.Instance.SaveBuyRecord(_buyRecord);
		}

		public void BuyItem(eShopType _shopType, eCostType _costType, int _itemID, DelegateDefault _callback)
		{
			// This waiting overlay is closed by uWaiting.CloseAll in BuyResult's server callback
			// or by BuyError with a type other than 0 or 1.
			uWaiting.Show(true, this);

			buyShopType_ = _shopType;
			itemID_ = _itemID;
			buyItemCallback_ = _callback;

			if(_costType == eCostType.Cash) {
				NetworkManager.Instance.GetPayload((_payload) => {
					if(plugin_ != null) {
						plugin_.BillingStart(_shopType, _itemID, _payload);
					}
				});
			} else {
				// Non-cash purchases skip billing and send a null result message to the server.
				BuyResult(null, _costType);
			}
		}

		public void BuyResult(string _resultMsg, eCostType _costType = eCostType.Cash)
		{
			if(buyShopType_ == eShopType.SpecialPackage) {
				NetworkManager.Instance.ShopBuy_Package(itemID_, _resultMsg
				, (int _err) => {
					uWaiting.CloseAll();

					if(_err == 0) {
						if(buyItemCallback_ != null) {
							buyItemCallback_();
						}
					} else {
						// Only cash purchases are saved for retry, and error 70012 is excluded;
						// the error popup opens in every failure case.
						if(_err != 70012 && _costType == eCostType.Cash) {
							SaveBuyError(buyShopType_, itemID_, _resultMsg);
						}
						UIManager.OpenErrorPopup((NetworkManager.HttpResult)_err);
					}
				}, true);
			} else {
				NetworkManager.Instance.ShopBuy(buyShopType_, itemID_, _resultMsg,
				(int _err) => {
					uWaiting.CloseAll();

					if(_err == 0) {
						if(buyItemCallback_ != null) {
							buyItemCallback_();
						}
					} else {
						if(_err != 70012 && _costType == eCostType.Cash) {
							SaveBuyError(buyShopType_, itemID_, _resultMsg);
						}
						UIManager.OpenErrorPopup((NetworkManager.HttpResult)_err);
					}
				}, true);
			}
		}

		public void BuyError(int _Type = 0)
		{
			// 0 opens a message box, 1 an error popup, and any other value only closes the waiting
			// overlay.
			if (_Type == 0) 
				BuyErrorPopup();
			else if(_Type == 1)
				BuyPaymentErrorPopup();
			else
				uWaiting.CloseAll();
		}

		private void BuyPaymentErrorPopup()
		{
			string _msg = Constants.STR.UnableToPurchase_Msg_Gem;

			UIManager.OpenErrorPopup(_msg);
		}

		private void BuyErrorPopup()
		{
			string _title = Constants.STR.UnableToPurchase;
			string _msg = Constants.STR.UnableToPurchase_Msg_Gem;

			uMsgBox_Ok.Value _value = new uMsgBox_Ok.Value(_title, _msg);
			UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _value);
		}

		/// <summary>
		/// Overwrites the price for a product id already cached, otherwise adds it.
		/// </summary>
		public void SetItemPrice(string _id, string _price)
		{
			if(itemPrice_.ContainsKey(_id)) {
				itemPrice_[_id] = _price;
			} else {
				itemPrice_.Add(_id, _price);
			}
		}

		/// <summary>
		/// The game item id is mapped to the store product id through the plugin; the result is
		/// null when SetItemPrice has stored no price for that id.
		/// </summary>
		public string GetItemPrice(int _itemID)
		{
			string _key = string.Empty;
			if(plugin_ != null) {
				_key = plugin_.GetItemID(_itemID);
			}

			string _ret = null;
			if(itemPrice_.ContainsKey(_key)) {
				_ret = itemPrice_[_key];
			}

			return _ret;
		}

		/// <summary>
		/// Same lookup as GetItemPrice, but the product id comes from the package set.
		/// </summary>
		public string GetPackageItemPrice(MyData.Data.RV3_PackageSET _packageSet)
		{
			string _key = string.Empty;
			if(plugin_ != null) {
				_key = plugin_.GetPackageItemID(_packageSet);
			}

			if(itemPrice_.ContainsKey(_key)) {
				return itemPrice_[_key];
			}

			return null;
		}

		#endregion
	}
}
