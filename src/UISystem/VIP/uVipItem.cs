/*
 * Fills eight reward lines from one VIP table row and keeps the row's index. item_ must hold at
 * least eight entries.
 */
using UnityEngine;

namespace UISystem.VIP
{
	public class uVipItem : MonoBehaviour
	{
		[SerializeField]
		private uRewardItem[] item_;

		public int index_;

		public void Set(int _index, MyData.Data.RV3_VIPTable _table)
		{
			index_ = _index;

			// Each slot maps to one column and locks when that column is zero; the battery slot
			// locks below 1.
			item_[0].SetLock(_table.BatteryMax < 1);
			item_[0].SetMsg(_table.BatteryMax.ToString());

			item_[1].SetLock(_table.VIPAutoUse == 0);
			item_[1].SetMsg(Revolt3.Constants.STR.Activate);

			item_[2].SetLock(_table.VIPEasyStep == 0);
			item_[2].SetMsg(Revolt3.Constants.STR.Activate);

			item_[3].SetLock(_table.PremiumDrawingOff == 0.0f);
			// The discount is stored as a fraction, so 0.5 prints as 50%.
			item_[3].SetMsg(Values.MakeString(Revolt3.Constants.STR.Sale, " ", (_table.PremiumDrawingOff*100.0f).ToString(), "%"));

			item_[4].SetLock(_table.VIPDrawingOpen == 0);
			item_[4].SetMsg(Revolt3.Constants.STR.Activate);

			item_[5].SetLock(_table.VIPLimitRechargeCount == 0);
			item_[5].SetMsg(_table.VIPLimitRechargeCount.ToString());

			item_[6].SetLock(_table.VIPAddTicket == 0);
			item_[6].SetMsg(_table.VIPAddTicket.ToString());

			item_[7].SetLock(_table.VIPAddToken == 0);
			item_[7].SetMsg(_table.VIPAddToken.ToString());
		}
	}
}
