/*
 * Shows the player's season GP position and season points, read from the GP manager's WGP info.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;

namespace UISystem.Mode
{
	public class uModeInfo : MonoBehaviour
	{
        #region Serialized Variables
        [SerializeField] UILabel labValueSeasonPos_;
		[SerializeField] UILabel labValueSeasonP_;
		#endregion

		#region Local Functions
		public void Set()
		{
			// A SeasonPos of -1 shows "-". Otherwise N0 adds group separators.
			if (Singleton<GPMgr>.Instance.WGPInfo_.SeasonPos == -1) {
				labValueSeasonPos_.text = "-";
			} else {
				labValueSeasonPos_.text = Singleton<GPMgr>.Instance.WGPInfo_.SeasonPos.ToString ("N0");
			}

			// Season points are written even when zero, showing "0".
			labValueSeasonP_.text = Singleton<GPMgr>.Instance.WGPInfo_.SeasonP.ToString ("N0");
 		}
		#endregion

    } // End of Class : uModeInfo
} // End of Namespace : UISystem.Mode
