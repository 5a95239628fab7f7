/*
 * Toggle button that also runs a serialized EventDelegate list on press or release, as chosen by
 * eventTriggerType_. Btn_Base_Toggle flips the toggle state before it calls PressUp, so release
 * callbacks run after any flip.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3;

namespace UISystem
{
	public class Btn_NGUIEvent_Toggle : Btn_Base_Toggle 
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

		public List<EventDelegate> OnClickEvents { get { return onClickEvents_; } }

		public override void PressUp()
		{
			if(eventTriggerType_ == eEventTriggerType.ETT_PRESS_UP)
			{
				EventDelegate.Execute(onClickEvents_);
			}
		}

		public override void PressDown()
		{
			if(eventTriggerType_ == eEventTriggerType.ETT_PRESS_DOWN)
			{
				EventDelegate.Execute(onClickEvents_);
			}
		}
	}
}
