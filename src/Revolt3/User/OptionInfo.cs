/*
 * Loads control settings from PlayerPrefs into Control and derives whether acceleration is
 * automatic.
 */
using MyData;
using UnityEngine;

namespace Revolt3.User
{
    [System.Serializable]
	public class OptionInfo
	{
		public ControlInfo Control;
		/// <summary>
		/// Missing keys default to ButtonA, hold on and assistance on; because assignment goes
		/// through the ControlInfo setters, every value read or defaulted is written back, so all
		/// three keys exist afterwards. Tilt sensitivity is not loaded here.
		/// </summary>
		public void RoadData()
		{
			if(PlayerPrefs.HasKey(Constants.PlayerPrefs.Control_Type))
			{
				Control.Type = (ControlInfo.TYPE)PlayerPrefs.GetInt(Constants.PlayerPrefs.Control_Type);

			}
			else
			{
				Control.Type = ControlInfo.TYPE.ButtonA;
			}

			if(PlayerPrefs.HasKey(Constants.PlayerPrefs.Control_IsAccHold))
			{
				// Any stored value other than 1 counts as off.
				if(PlayerPrefs.GetInt(Constants.PlayerPrefs.Control_IsAccHold) == 1)
					Control.IsAccHold = true;
				else
					Control.IsAccHold = false;

			}
			else
			{
				Control.IsAccHold = true;
			}

			if(PlayerPrefs.HasKey(Constants.PlayerPrefs.Control_IsAssistance))
			{
				if(PlayerPrefs.GetInt(Constants.PlayerPrefs.Control_IsAssistance) == 1)
					Control.IsAssistance = true;
				else
					Control.IsAssistance = false;

			}
			else
			{
				Control.IsAssistance = true;
			}
		}

		public bool IsAccHold { get { return Control.IsAccHold; } }
		/// <summary>
		/// ButtonA, ButtonD, TiltB and Sliding accelerate automatically whatever the hold flag;
		/// other types follow it.
		/// </summary>
		public bool IsAutoAcc { get { if(Control.Type == ControlInfo.TYPE.ButtonA || 
			Control.Type == ControlInfo.TYPE.ButtonD || Control.Type == ControlInfo.TYPE.TiltB || Control.Type == ControlInfo.TYPE.Sliding)
		{
			return true;
			}
			return Control.IsAccHold;
			}
		}
	}
}
