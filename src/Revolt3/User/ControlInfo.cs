/*
 * Holds control settings whose setters each write straight to PlayerPrefs, while getters read only
 * the fields; tilt sensitivity is stored raw but returned remapped.
 */
using UnityEngine;
using System;

namespace Revolt3.User
{
    [Serializable]
	public struct ControlInfo
	{
		public enum TYPE
		{
			ButtonA,
			ButtonB,
			ButtonB_Flip,
			ButtonC,
			ButtonD,
			TiltA,
			TiltA_Flip,
			TiltB,

			Wheel,
			Wheel_Flip,

			Sliding,
			Max
		}

		private TYPE type;
		//홀드 모드
		private bool isAccHold;

		//어시스톤 모드
		private bool isAssistance;

		//틸트 감도
		private float tiltSensitivity;

		public TYPE Type { get { return type; } set { type = value; PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_Type, (int)type); } }

		public bool IsAccHold { get { return isAccHold; } set { isAccHold = value; if(isAccHold) PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_IsAccHold, 1); else PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_IsAccHold, 0); } }

		public bool IsAssistance { get { return isAssistance; } set { isAssistance = value; if (isAssistance) PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_IsAssistance, 1); else PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_IsAssistance, 0); } }

		public float TiltMinAngle { get; private set; }

		public float TiltSensitivity
		{
			get
			{
				return tiltSensitivity;
			}

			set
			{
				// The raw value is what is persisted; the getter returns the remapped value below,
				// so the two differ.
				PlayerPrefs.SetFloat(Constants.PlayerPrefs.TiltSensitivity, value);

				TiltMinAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.TiltMinAngle).Value;
                // Up to 0.5 the sensitivity runs from 0.5 to 1.5 and scales the table's minimum
                // angle, e.g. 0.25 gives 0.75 and three quarters of that angle; above 0.5 it runs
                // from 0 to 2 and the angle stays unscaled, e.g. 0.75 gives 1.5.
                if (value <= 0.5f)
                {
                    tiltSensitivity = Mathf.Lerp(0.5f, 1.5f, value);
                    TiltMinAngle = TiltMinAngle * tiltSensitivity;
                }
                else
                {
                    tiltSensitivity = Mathf.Lerp(0, 2.0f, value);
                }
			}
		}
	}
}
