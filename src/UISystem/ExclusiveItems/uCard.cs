/*
 * A reward card that can flip open. Set stores the card's content and the callback to run when its
 * flip tween ends, and it keeps the tap button off while the card is meant to animate on its own.
 * Open flips the card over 0.3 seconds and disables the button.
 */
using UnityEngine;
using Card = Revolt3.UI.Card;
using MyData.Data;

namespace UISystem.ExclusiveItems
{
	public class uCard : Card.Main 
	{
		private EventDelegate.Callback tweenCallback_ = null;

		public bool Set(eRewardType _Type, int _Index, int _Count, EventDelegate.Callback _callback, bool IsAni = true)
		{
			EnableBtn(!IsAni);
		
			Set(_Type, _Index, _Count);
			
			tweenCallback_ = _callback;
			
			return true;
		}
	
		public void SetCardType(eDrawingType _type)
		{
			// Drawing types are shifted down by one to card types and clamped at 0, so 0 and 1
			// both map to 0.
			int type = (int)_type-1;
			if (type < 0)
			{
				type = 0;
			}
			Back.Set((Card.eTYPE)type, Card.BackBG.eSHADOW_TYPE.UI);
			Front.Set((Card.eTYPE)type, Card.BackBG.eSHADOW_TYPE.UI);
		}
		
		public void OnClick_Item()
		{
			Open(false);
		}
		
		public void Open(bool _set)
		{
			Set(_set);
			OnClick_Select();
			
			StartTweenRotation(0.3f, true, tweenCallback_);
			EnableBtn(false);
		}
	}		
}
