/*
 * Starts a Facebook Canvas purchase for one shop item and sends the asynchronous outcome to one of
 * two places: the caller's callback gets the payment id, and every failure goes to IABMgr.BuyError
 * with a code. BuyGems builds the item's payment-object URL and passes the payload through
 * unchanged.
 */
using UnityEngine;
using MyData;
//using Message;
using Revolt3;
using ProudNetClient;


///////////////////
//리볼트 3 Facebook 결제관련 모듈
///////////////////

public static class FBPayments
{

	const string PaymentObjectURL = "https://cdn.example/revolt3/WebPlayer/payments/{0}.html";

	/// <summary>
	/// IAP 구매
	/// </summary>
	public static void BuyGems(MyData.Data.eShopType _ShopType, int _ID, string _payload, DelegateString _callback = null)
	{
		string strObjectUrl = string.Empty;	
		// Special packages get a "p" prefix in the file name, so ID 5 becomes "p5" and other shop
		// types use "5".
		if (_ShopType == MyData.Data.eShopType.SpecialPackage) {
			strObjectUrl = string.Format(PaymentObjectURL, "p" + _ID.ToString());
		} else {
			strObjectUrl = string.Format(PaymentObjectURL, _ID.ToString());
		}

		//페이스북 결제 모듈 호출
		Facebook.Unity.FB.Canvas.Pay(strObjectUrl, 
			"purchaseitem", 1, null, null, _payload, null, null,
			delegate (Facebook.Unity.IPayResult result){
				Debug.Log ("PayCallback");
				if( result == null ) {
					// Null result and reported error share code 0, cancellation uses 2, and both
					// empty raw results and a missing payment_id use 1.
					IABMgr.Instance.BuyError (0);
				} else if( result.Error != null ) {
					IABMgr.Instance.BuyError (0);
				} else if ( result.Cancelled ) {
					IABMgr.Instance.BuyError (2);
				} else if (string.IsNullOrEmpty (result.RawResult)) {
					IABMgr.Instance.BuyError (1);
				} else {
					if( result.ResultDictionary != null && true == result.ResultDictionary.TryGetValue("payment_id", out object value) )
					{
						string strID = value.ToString();
						Debug.Log ("Payment complete");
						Debug.Log("Payment id:" + strID);
						// With no callback, a successful purchase reports nothing.
						if (_callback != null)
							_callback(strID);
					}
					else
					{
						IABMgr.Instance.BuyError (1);
					}
				}
			}
		);
	}

	/// <summary>
	/// 페이먼트의 유효성 체크
	/// </summary>
	static bool VerifyPayment(string paymentID)
	{
		return true;
	}

}
