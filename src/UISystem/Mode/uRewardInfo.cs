/*
 * Fills the daily and leaderboard reward previews on the WGP screen from the reward tables, and
 * opens the full reward popup for either period. Set walks the table rows once and keeps only rows
 * for the current GP car rank. It hands each preview slot a rank and that row's first reward
 * value.
 */
using MyData.Data;
using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;
using UnityEngine;

namespace UISystem.Mode
{
    public class uRewardInfo : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField] uModeRewards[] dailyRewards_ = new uModeRewards[ 3 ];
		[SerializeField] uModeRewards[] leaderboardRewards_ = new uModeRewards[ 3 ];
		#endregion

		#region Local Functions
		public void Set()
		{
			RV3_WGPRewardTable[] tables = DataManager.GetRV3_WGPRewardTables ();
			int dailyCnt = 0;
			int leaderboardCnt = 0;
			for (int i = 0; i < tables.Length; ++i) {
				// Rows for other car ranks are ignored.
				if (tables [i].RankType != Singleton<GPMgr>.Instance.curGpxCarRank)
					continue;
				if (dailyCnt < dailyRewards_.Length && tables [i].RaceDayType == eRaceDayType.Daily) {
					// A row fills the next slot only when its RankStart is the next expected rank,
					// so slots get ranks 1, 2 and 3 in order. For example, a rank 2 row that comes
					// before the rank 1 row is skipped.
					if (tables [i].RankStart == (dailyCnt + 1)) {
						dailyRewards_ [dailyCnt++].Set (tables [i].RankStart, tables [i].RewardValue1);
					}
				}
				if (leaderboardCnt < leaderboardRewards_.Length && tables[i].RaceDayType == eRaceDayType.Weekly) {
					if (tables [i].RankStart == (leaderboardCnt + 1)) {
						leaderboardRewards_ [leaderboardCnt++].Set (tables [i].RankStart, tables [i].RewardValue1);
					}
				}

				// Stops early once every slot in both lists is filled.
				if (dailyCnt >= dailyRewards_.Length && leaderboardCnt>= leaderboardRewards_.Length)
					break;
			}
		}
		#endregion

		public void OnClick_Daily()
		{
			// The daily button opens the reward popup for daily WGP rewards. OnClick_RaceEnd does
			// the same for weekly rewards.
			uPopupMode_Rewards.Value popupValue = new uPopupMode_Rewards.Value (eRaceDayType.Daily,eGameMode.WGP);
			UIManager.Instance.OpenSubUI (eSubUI.SU_POPUP_MODE_REWARDS, popupValue);
		}

		public void OnClick_RaceEnd()
		{
			uPopupMode_Rewards.Value popupValue = new uPopupMode_Rewards.Value (eRaceDayType.Weekly,eGameMode.WGP);
			UIManager.Instance.OpenSubUI (eSubUI.SU_POPUP_MODE_REWARDS, popupValue);
		}
    } // End of Class : uRewardInfo
} // End of Namespace : UISystem.Mode
