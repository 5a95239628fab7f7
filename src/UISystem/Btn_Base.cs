/*
 * Base NGUI button that swaps its UISprite between normal, pressed and disabled sprite names and
 * turns NGUI press messages into PressDown and PressUp calls for subclasses. Awake caches the
 * GameObject and Transform, then calls OnAwake for subclass setup. A press shows the pressed
 * sprite, plays the click sound if enabled and calls PressDown. A release restores the normal
 * sprite and may call PressUp.
 */
using UnityEngine;
using Revolt3;


namespace UISystem
{
	public class Btn_Base : MonoBehaviour 
	{
		[SerializeField] private UISprite btnImg_ = null;
		public UISprite BtnImg { get { return btnImg_; } }

		[SerializeField] private string normalImg_ = string.Empty;
		public string NormalImg { get { return normalImg_; } set { normalImg_ = value; } }

		[SerializeField] private string pressImg_ = string.Empty;
		public string PressImg { get { return pressImg_; } set { pressImg_ = value; } }

		[SerializeField] private string disableImg_ = string.Empty;
		public string DisableImg { get { return disableImg_; } set { disableImg_ = value; } }

		[SerializeField] private bool clickSound_ = true;

		public GameObject go_ = null;
		public Transform trans_ = null;

		void Awake()
		{
			go_ = gameObject;
			trans_ = transform;
			OnAwake();
		}

		protected virtual void OnAwake() { }

		void OnEnable()
		{
			if(btnImg_)
				btnImg_.spriteName = normalImg_;
		}

		void OnPress(bool _press)
		{
			if(_press)
			{
				if(btnImg_ != null)
				{
					btnImg_.spriteName = pressImg_;
				}
				if(clickSound_)
				{
					Revolt3.SoundMgr.Instance.OnClickSound();
				}
				PressDown();
			}
			else
			{
				if(btnImg_ != null)
				{
					btnImg_.spriteName = normalImg_;
				}
				// PressUp runs only when the touch never started a drag and is released over the
				// object it pressed, so a drag or a slide off the button cancels the click.
				if ((!UICamera.currentTouch.dragStarted) && UICamera.currentTouch.pressed == UICamera.currentTouch.current) 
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
			// A null or empty name keeps the current sprite rather than blanking it. Toggling the
			// collider decides whether the button can be hit at all.
			if(btnImg_ != null && normalImg_ != null && normalImg_ != string.Empty)
			{
				btnImg_.spriteName = normalImg_;
			}
			
			if(this.GetComponent<Collider>() != null)
			{
				this.GetComponent<Collider>().enabled = true;
			}
		}

		public void Disable()
		{
			if(btnImg_ != null && disableImg_ != null && disableImg_ != string.Empty)
			{
				btnImg_.spriteName = disableImg_;
			}

			if(this.GetComponent<Collider>() != null)
			{
				this.GetComponent<Collider>().enabled = false;
			}
		}

		public void BtnActive(bool _active)
		{
			// go_ is normally set in Awake; this covers calls made before Awake has run, such as
			// on an object that was never active.
			if(go_ == null)
			{
				go_ = this.gameObject;
			}

			go_.SetActive(_active);
		}

		public void SetCurImg(bool _isPress)
		{
			if(_isPress)
			{
				btnImg_.spriteName = pressImg_;
			}
			else
			{
				btnImg_.spriteName = normalImg_;
			}
		}

		public void SetCurColor(Color _color)
		{
			btnImg_.color = _color;
		}

		public void SetCurSprite(string _name)
		{
			btnImg_.spriteName = _name;
		}
	}
}
