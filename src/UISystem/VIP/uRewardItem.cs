/*
 * Shows one VIP reward line. SetMsg writes its text, and SetLock swaps the on/off objects and
 * switches every background between "Bg" and "Bg_Lock".
 */
using UnityEngine;

namespace UISystem.VIP
{
	public class uRewardItem : MonoBehaviour
	{
		[SerializeField]
		private UILabel labRewardMsg_;
		[SerializeField]
		private GameObject objOn_;
		[SerializeField]
		private GameObject objOff_;

		[SerializeField]
		private UISprite[] bg_;

		public void SetMsg(string _msg)
		{
			labRewardMsg_.text = _msg;
		}

		public void SetLock(bool _isLock)
		{
			objOn_.SetActive(!_isLock);
			objOff_.SetActive(_isLock);

			string spriteName_ = _isLock ? "Bg_Lock" : "Bg";

			for(int i_ = 0; i_ < bg_.Length; i_++)
				bg_[i_].spriteName = spriteName_;
		}
	}
}
