/*
 * Shows today's GP rank and best lap time in the bottom menu, both read from the GP manager's WGP
 * info.
 */
using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;
using UISystem;
using UnityEngine;

namespace UISystem.Mode.GP
{
    public class uBottomMenu : MonoBehaviour
    {
        #region Serialized Variables
		[SerializeField] UILabel			labValueTodayPos_;
 		[SerializeField] UILabel			labValueTodayBest_;
		#endregion

		#region Local Functions
		public void Set()
		{
			//Today Rank
			if (Singleton<GPMgr>.Instance.WGPInfo_.TodayPos == -1) {
				// A TodayPos of -1 shows "-" in place of a rank.
				labValueTodayPos_.text = "-";
			} else {
				// N0 adds group separators, e.g. 1234 shows as "1,234".
				labValueTodayPos_.text = Singleton<GPMgr>.Instance.WGPInfo_.TodayPos.ToString ("N0");
			}
 
			// Today Best
			int Min = (Singleton<GPMgr>.Instance.WGPInfo_.BestLapTime/60000);
			// BestLapTime is in milliseconds. For 83456, Min is 1, Sec is 83 % 60 = 23 and Mil is
			// 456 / 10 = 45, shown as "01:23.45".
			int Sec = (Singleton<GPMgr>.Instance.WGPInfo_.BestLapTime/1000)%60;
			int Mil = (Singleton<GPMgr>.Instance.WGPInfo_.BestLapTime%1000)/10;
			if (labValueTodayBest_)
				labValueTodayBest_.text = string.Format ("{0:00}:{1:00}.{2:00}", Min, Sec, Mil);
 		}
		#endregion
    } // End of Class : uBottomMenu
} // End of Namespace : UISystem.Mode.GP
