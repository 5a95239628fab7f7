/*
 * Holds inspector-assigned references to a uUserName widget and a boss UISprite for one HUD icon.
 */
using UnityEngine;
namespace Revolt3.UI
{
	public class HudIconItem : MonoBehaviour {
		#region Field
		[SerializeField]
		private uUserName NickName = null;
		[SerializeField]
		private UISprite BossIcon = null;
		#endregion
		#region Function
		public void Set () {

		}
		#endregion
	}
}
