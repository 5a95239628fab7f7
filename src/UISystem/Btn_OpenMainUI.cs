/*
 * Opens the configured main UI on release, without running the EventDelegate list.
 */
using UnityEngine;
using Revolt3;

namespace UISystem
{
	public class Btn_OpenMainUI : Btn_NGUIEvent
	{
		[SerializeField] eMainUI mainUI_;

		public override void PressUp()
		{
			UIManager.Instance.OpenMainUI(mainUI_);
		}
	}
}
