/*
 * Implements every billing member as a no-op. Init never calls InitComplete, BillingStart reports
 * no result or error, and both ID lookups return null instead of "0".
 */
using UnityEngine;

namespace Revolt3 {
	public class IAB_Ios : IAB_Base {

		public override void Init()
		{
		}

		public override void BillingStart(MyData.Data.eShopType _type, int _itemID, string _payload)
		{
		}

		public override void BillingResult(string _msg)
		{
		}

		public override string GetItemID(int _itemID)
		{
			return null;
		}

		public override string GetPackageItemID(MyData.Data.RV3_PackageSET _packageSet)
		{
			return null;
		}

		public override void BillingError(string _msg)
		{
		}
	}
}
