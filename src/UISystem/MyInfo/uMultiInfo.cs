/*
 * Shows the player's multiplayer league points (total, season and today) and the per-rank finish
 * counts from the user's MyInfo, filling them once when the component starts.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;

namespace UISystem.MyInfo
{
    public class uMultiInfo : MonoBehaviour {
        #region Serialized Variables
        [SerializeField]
		private uWidgetWithLabel wwlTotalLP_;

		[SerializeField]
		private UILabel labSeasonLP_;

		[SerializeField]
		private UILabel labTodayLP_;

		[SerializeField]
		private UILabel[] labRankCount_ = new UILabel[3];
        #endregion

        #region Local Functions
        // Use this for initialization
        void Start () {
			Set ();
		}
		
		void Set()
		{
			// Numbers use group separators, e.g. 12345 shows as "12,345".
			wwlTotalLP_.text_ = GameManager.Instance.UserData.MyInfo.multi_totalLP.ToString ("#,0");	

			labSeasonLP_.text = GameManager.Instance.UserData.MyInfo.multi_seasonLP.ToString ("#,0");	
			labTodayLP_.text = GameManager.Instance.UserData.MyInfo.multi_todayLP.ToString ("#,0");	

			// One label per rank: the length of labRankCount_ sets how many entries of
			// multi_rank_cnt are read, three by default.
			for (int i = 0; i < labRankCount_.Length; i++) 
				labRankCount_ [i].text = GameManager.Instance.UserData.MyInfo.multi_rank_cnt [i].ToString ("#,0");
		}
        #endregion
    } // End of Class : uMultiInfo
} // End of Namespace : UISystem.MyInfo
