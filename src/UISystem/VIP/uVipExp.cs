/*
 * Shows progress toward a given VIP level against the player's server-side level and exp.
 */
using UnityEngine;

namespace UISystem.VIP
{
	public class uVipExp : MonoBehaviour
	{
		[SerializeField]
		private UILabel labLv_;
		[SerializeField]
		private UILabel labVipExp_;
		[SerializeField]
		private UISlider sliderExp_;

		public void Set(MyData.Data.RV3_VIPTable _nowTable)
		{
			// Returns before touching any label when no game manager exists.
			if(Revolt3.GameManager.Instance == null)
				return;

			int serverLv_ = Revolt3.GameManager.Instance.UserData.MyInfo.vip_level;
			int serverLvExp_ = Revolt3.GameManager.Instance.UserData.MyInfo.vip_exp;

			labLv_.text = string.Format(Revolt3.Constants.STR.Lv, _nowTable.VIPLevel);

			// Levels already passed show a full bar with the reached message, and levels not yet
			// reached show an empty bar. For the current level, the bar is exp over the row's
			// next-level exp, so 300 of 1200 gives 0.25; at max level the bar is full.
			if(serverLv_ > _nowTable.VIPLevel)
			{
				labVipExp_.text = Revolt3.Constants.STR.VIPMsg_Ok;
				sliderExp_.value = 1.0f;
			}
			else if(serverLv_ < _nowTable.VIPLevel)
			{
				labVipExp_.text = Revolt3.Constants.STR.VIPMsg_Fail;
				sliderExp_.value = 0;
			}
			else
			{
				if(serverLv_ == Revolt3.Constants.GlobalWeight_INT.VipMaxLevel)
				{
					labVipExp_.text = Revolt3.Constants.STR.VIPMsg_MaxLv;
					sliderExp_.value = 1.0f;
				}
				else
				{
					labVipExp_.text = Values.MakeString(serverLvExp_.ToString(), " / ", _nowTable.VIPNextExp.ToString());
					sliderExp_.value = Mathf.InverseLerp(0.0f, _nowTable.VIPNextExp, serverLvExp_);
				}
			}
		}
	}
}
