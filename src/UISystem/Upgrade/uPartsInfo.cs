/*
 * Shows a part type's upgrade step range and a short "RC +n" effect. SetStep shows Max when the
 * end step is zero or above the part maximum. When the end step is more than one above the start,
 * it shows start→start+1 plus a "+n" jump label. SetNextRc stores the gain, and RcUpEffect shows
 * it after 0.1 s and hides it 2 s later.
 */
using UnityEngine;

namespace UISystem.Upgrade
{
	public class uPartsInfo : MonoBehaviour
	{
		[SerializeField]
		private uUpgradeItem upgradeItem_;
		[SerializeField]
		private uWidgetWithLabel labStep_;
		[SerializeField]
		private UILabel labStep_Start_;
		[SerializeField]
		private UILabel labStep_End_;
		[SerializeField]
		private UILabel labStep_Jump_;

		[SerializeField]
		private GameObject objRcUpEf_;
		[SerializeField]
		private UILabel labRcUp_;
		private int nextRc_;

		public void Set(ePartsType _type)
		{
			labStep_.text_ = Revolt3.Constants.STR.Step;

			upgradeItem_.type_ = _type;
			upgradeItem_.Init();
		}

		public void SetStep(int _start, int _end)
		{
			labStep_Start_.text = _start.ToString();
			labStep_Jump_.gameObject.SetActive(false);
			labStep_End_.gameObject.SetActive(true);

			if(_end > Revolt3.Constants.GlobalWeight_INT.PartsMaxLevel || _end == 0)
			{
				labStep_Start_.text = Revolt3.Constants.STR.Max;
				labStep_End_.gameObject.SetActive(false);
			}
			else if(_end > _start + 1)
			{
				// For start 3 and end 6, the end label reads 4 and the jump label reads "+2".
				int _count = (_end - _start) - 1;
				labStep_End_.text = (_start + 1).ToString();
				labStep_Jump_.text = Values.MakeString("+", _count.ToString());
				labStep_Jump_.gameObject.SetActive(true);
			}
			else
			{
				labStep_End_.text = _end.ToString();
			}
		}

		public void SetNextRc(int _nextRc)
		{
			nextRc_ = _nextRc;
		}

		public void RcUpEffect()
		{
			objRcUpEf_.SetActive(false);
			// Cancels every pending invoke on this component, including EffectOff, so a repeated
			// call restarts both the 0.1 s delay and the 2 s display.
			CancelInvoke();
			Invoke("EffectOn", 0.1f);
		}

		void EffectOn()
		{
			labRcUp_.text = Values.MakeString("RC +", nextRc_.ToString("#,0"));
			objRcUpEf_.SetActive(true);
			Invoke("EffectOff", 2f);
		}

		void EffectOff()
		{
			objRcUpEf_.SetActive(false);
		}
	}
}
