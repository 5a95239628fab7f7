using System.Collections.Generic;
using UnityEngine;

namespace Revolt3.Library.Input
{
	// Virtual buttons and axes the on-screen race controls press, plus click callbacks raised when a button goes down.
	public static class CrossPlatformInputManager
	{
		class VirtualButton
		{
			public bool m_Pressed;
			public float m_Axis;
			public DelegateDefault m_OnClick;
		}

		static Dictionary<string, VirtualButton> m_Buttons = new Dictionary<string, VirtualButton>();

		static VirtualButton Get(string _name)
		{
			VirtualButton button;
			if (!m_Buttons.TryGetValue(_name, out button))
			{
				button = new VirtualButton();
				m_Buttons.Add(_name, button);
			}
			return button;
		}

		public static void SetClickEvent(string _name, DelegateDefault _onClick)
		{
			VirtualButton button = Get(_name);
			button.m_OnClick -= _onClick;
			button.m_OnClick += _onClick;
		}

		// A null callback removes every callback of the button.
		public static void DeleteClickEvent(string _name, DelegateDefault _onClick)
		{
			VirtualButton button = Get(_name);
			if (_onClick == null)
				button.m_OnClick = null;
			else
				button.m_OnClick -= _onClick;
		}

		public static void SetButtonDown(string _name)
		{
			VirtualButton button = Get(_name);
			if (button.m_Pressed)
				return;
			button.m_Pressed = true;
			if (button.m_OnClick != null)
				button.m_OnClick();
		}

		public static void SetButtonUp(string _name)
		{
			Get(_name).m_Pressed = false;
		}

		// A finger sliding onto a held control presses it, sliding off releases it (no click).
		public static void SetButtonDragOver(string _name)
		{
			Get(_name).m_Pressed = true;
		}

		public static void SetButtonDragOut(string _name)
		{
			Get(_name).m_Pressed = false;
		}

		public static bool GetButton(string _name)
		{
			return Get(_name).m_Pressed;
		}

		public static void SetAxisPositive(string _name)
		{
			Get(_name).m_Axis = 1f;
		}

		public static void SetAxisNegative(string _name)
		{
			Get(_name).m_Axis = -1f;
		}

		public static void SetAxisZero(string _name)
		{
			Get(_name).m_Axis = 0f;
		}

		public static float GetAxis(string _name)
		{
			return Get(_name).m_Axis;
		}

		// Device back key (Escape) acts as the Cancel button.
		public static void UpdateUnityInput()
		{
			if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
			{
				SetButtonDown(Constants.Input.Cancel);
				SetButtonUp(Constants.Input.Cancel);
			}
		}

		// The virtual controls are set by the UI; nothing to poll at the fixed rate.
		public static void FixedUpdateUnityInput()
		{
		}
	}
}
