/*
 * Toggle button that flips between an enabled and a disabled sprite on release and exposes
 * PressDown and PressUp for subclasses. isEnable_ holds the toggle state, and Enable, Disable and
 * SetEnable set it and pick the matching sprite.
 */
using UnityEngine;
using Revolt3;

namespace UISystem
{
	public class Btn_Base_Toggle : MonoBehaviour 
	{
		[SerializeField] private UISprite btnImg_ = null;
		public UISprite BtnImg { get { return btnImg_; } }

		private bool isEnable_ = false;

		[SerializeField] private string enableImg_ = string.Empty;
		public string EnableImg { get { return enableImg_; } protected set { enableImg_ = value; } }

		[SerializeField] private string disableImg_ = string.Empty;
		public string DisableImg { get { return disableImg_; } }

		[SerializeField] private string btnSound_ = "UI_click";

		void Awake()
		{
			OnAwake();
		}

		protected virtual void OnAwake() { }

		void OnEnable()
		{
			if(btnImg_)
				btnImg_.spriteName = enableImg_;
		}

		void OnPress(bool _press)
		{
			if(_press)
			{
				PressDown();
			}
			else
			{
				// The flip happens on every release, even one off the button, but only when a
				// sprite is assigned. PressUp then follows only for a release over the pressed
				// object.
				if(btnImg_ != null)
				{
					SetEnable(!isEnable_);
				}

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

		public void Enable()
		{
			isEnable_ = true;
			if(btnImg_ != null && enableImg_ != string.Empty)
			{
				btnImg_.spriteName = enableImg_;
			}
		}

		public void Disable()
		{
			isEnable_ = false;
			if(btnImg_ != null && disableImg_ != string.Empty)
			{
				btnImg_.spriteName = disableImg_;
			}
		}

		public void SetEnable(bool _isEnable)
		{
			if(_isEnable)
				Enable();
			else
				Disable();
		}
	}
}
