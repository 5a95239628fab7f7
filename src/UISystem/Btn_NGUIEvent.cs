/*
 * Btn_Base subclass that runs a serialized EventDelegate list on press or release, as chosen by
 * eventTriggerType_. Btn_Base handles the sprites and the sound.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3;


namespace UISystem
{
	public class Btn_NGUIEvent : Btn_Base 
	{
		public enum eEventTriggerType
		{
			ETT_NONE,
			ETT_PRESS_UP,
			ETT_PRESS_DOWN,
		}

		[SerializeField]
		private eEventTriggerType eventTriggerType_ = eEventTriggerType.ETT_PRESS_UP;

		[HideInInspector]
		[SerializeField]
		private List<EventDelegate> onClickEvents_ = new List<EventDelegate>();

		protected override void OnAwake()
		{
			if(BtnImg != null)
			{
				// When no normal sprite is set, the sprite shown at startup becomes NormalImg, so
				// a release restores that sprite instead of an empty name.
				if(NormalImg == null || NormalImg.Equals(string.Empty))
				{
					NormalImg = BtnImg.spriteName;
				}
			}
		}

		void OnEnable() { }

		public List<EventDelegate> OnClickEvents { get { return onClickEvents_; } }

		public override void PressUp()
		{
			if(eventTriggerType_ == eEventTriggerType.ETT_PRESS_UP)
			{
				base.PressUp();

				EventDelegate.Execute(onClickEvents_);
			}
		}

		public override void PressDown()
		{
			if(eventTriggerType_ == eEventTriggerType.ETT_PRESS_DOWN)
			{
				base.PressDown();

				EventDelegate.Execute(onClickEvents_);
			}
		}
	}
}
