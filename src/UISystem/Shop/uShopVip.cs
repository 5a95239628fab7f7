/*
 * Keeps the shop's VIP panel current by polling user data every half second while its labels
 * exist. Start launches CorSetVip through CoroutineMgr. Each pass reads the level and exp, reloads
 * the VIP table row only when the level changed, and writes the labels, the slider and vipSet_.
 * OnClick_VIP opens the VIP popup and sends an analytics view event.
 */
using UnityEngine;
using System.Collections;

namespace UISystem.Shop
{
	public class uShopVip : MonoBehaviour
	{
		[SerializeField]
		UILabel labVipLv_Now_;
		[SerializeField]
		UILabel labVipLv_Next_;
		[SerializeField]
		UILabel labVipExp_;
		[SerializeField]
		UISlider sliderExp_;
		[SerializeField]
		uVipSet vipSet_;

		MyData.Data.RV3_VIPTable vipTable_;

		void Start()
		{
			CoroutineMgr.StartCoroutine(CorSetVip(), false);
		}

		IEnumerator CorSetVip()
		{
			for(;;)
			{
				// Ends the loop once the label is gone; a destroyed Unity object compares equal to
				// null.
				if(labVipLv_Now_ == null)
					break;

				int nowLv_ = Revolt3.GameManager.Instance.UserData.Vip_level;
				int nextLv_ = Revolt3.GameManager.Instance.UserData.Vip_level + 1;

				// The next level is capped at the maximum, so at maximum both labels show the same
				// level.
				if(nextLv_ > Revolt3.Constants.GlobalWeight_INT.VipMaxLevel)
					nextLv_ = Revolt3.Constants.GlobalWeight_INT.VipMaxLevel;

				if(vipTable_ == null || vipTable_.VIPLevel != nowLv_)
					vipTable_ = MyData.Data.DataManager.GetRV3_VIPTable(Revolt3.GameManager.Instance.UserData.Vip_level);

				labVipLv_Now_.text = string.Format(Revolt3.Constants.STR.VipLv, nowLv_.ToString("0"));
				labVipLv_Next_.text = string.Format(Revolt3.Constants.STR.Lv, nextLv_.ToString("0"));

				if(nowLv_ == Revolt3.Constants.GlobalWeight_INT.VipMaxLevel)
				{
					labVipExp_.text = Revolt3.Constants.STR.MaxLevel;
					sliderExp_.value = 1.0f;
				}
				else
				{
					labVipExp_.text = Values.MakeString(Revolt3.GameManager.Instance.UserData.Vip_exp.ToString(), " / ", vipTable_.VIPNextExp.ToString());
					// InverseLerp clamps to 0–1, so 250 exp of 1000 gives 0.25.
					sliderExp_.value = Mathf.InverseLerp(0.0f, vipTable_.VIPNextExp, Revolt3.GameManager.Instance.UserData.Vip_exp);
				}

				vipSet_.Set(Revolt3.GameManager.Instance.UserData.Vip_level);

				yield return new WaitForSeconds(0.5f);
			}
		}

		public void OnClick_VIP()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_VIP, null);
			AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.VIEW.ToString(), eANAL_LABEL.VIP_SHOP.ToString(), 1);
		}
	}
}
