/*
 * Pushes the seconds left until the season ends and until today ends into two countdown timers,
 * skipping any timer that is not assigned.
 */
using UnityEngine;
using Revolt3;
using Revolt3.UI;

namespace UISystem.Mode.GP
{
    public class uEndTimer : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField]
		Revolt3.UI.uTimer			SeasonEndTime_;
		[SerializeField]
		Revolt3.UI.uTimer			TodayEndTime_;
        #endregion

        #region Local Functions
        /// <summary>
        /// Both remaining-second values are read from DateClass each time this is called.
        /// </summary>
        public void Set()
        {
			if(SeasonEndTime_ != null)
				SeasonEndTime_.SetEndTime(DateClass.GetSecUntilSeasonsEnd());

			if(TodayEndTime_ != null)
				TodayEndTime_.SetEndTime(DateClass.GetSecUntilTodaysEnd());			
		}
        #endregion

    } // End of Class : uEndTimer
} // End of Namespace : UISystem.Mode.GP
