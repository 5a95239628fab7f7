/*
 * Button variant that shows an effect GameObject while held instead of swapping sprites, plays the
 * click sound on press and calls PressDown and PressUp for subclasses. The effect is hidden when
 * the button is enabled and on release.
 */
using UnityEngine;

namespace UISystem
{
	public class Btn_Base_Active : MonoBehaviour 
	{
		[SerializeField] private GameObject effectUI_ = null;
		public GameObject EffectUI { get { return effectUI_; } }

		[SerializeField] private bool clickSound_ = true;

		public void Enable()
		{
			this.GetComponent<Collider>().enabled = true;
		}

		public void Disable()
		{
			this.GetComponent<Collider>().enabled = false;

		}

		void OnEnable()
		{
			if(effectUI_ != null)
				effectUI_.SetActive(false);
		}

		void OnPress(bool _press)
		{
			if(_press)
			{
				if(effectUI_ != null)
					effectUI_.SetActive(true);
				if(clickSound_)
				{
					Revolt3.SoundMgr.Instance.OnClickSound();
				}
				PressDown();
			}
			else
			{
				if(effectUI_ != null)
					effectUI_.SetActive(false);
				// Unlike Btn_Base, there is no drag check here: PressUp fires for any release over
				// the pressed object.
				if (UICamera.currentTouch.pressed == UICamera.currentTouch.current) 
				{
					PressUp();
				}
			}
		}

		public virtual void PressDown()
		{
		}

		public virtual void PressUp()
		{
		}
	}
}
