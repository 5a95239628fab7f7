/*
 * On every open, sets the scroll panel and its arrow bar to one and two depth steps above the
 * nearest parent UIPanel, so both draw over it, and hides objGf365_.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UISystem.Mode.GP;

namespace UISystem
{
	/// <summary>
	/// 마이 인포 UI
	/// </summary>
	public class uPopupMyInfo : SubUIBase
	{
		[SerializeField] UIPanel PopupScroll;
		[SerializeField] UIPanel PopupScrollArrowBar;

		[SerializeField] GameObject 	objGf365_;
		
		
		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_MYINFO;
		}

		public override IEnumerator OnOpen( UIValueBase _value )
		{
			UIPanel _panel = GetComponentInParent<UIPanel>();
			int _depth =_panel.depth;

			PopupScroll.depth		 		= _depth + 1;
			PopupScrollArrowBar.depth 		= _depth + 2;
			objGf365_.SetActive(false);
			return base.OnOpen ( _value );
		}
	}
}
