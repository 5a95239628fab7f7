/*
 * Shows the matching main panel with a countdown to the end of the current day and up to four
 * entries from the manager's matching rank info. Set registers itself as the manager's rank-change
 * callback, so later updates redraw the panel, and OnDestroy clears that callback.
 */
using UnityEngine;
using Revolt3.Mode;

namespace Multi
{
    public class uMatchingMain : MonoBehaviour {
        [SerializeField]
        private Revolt3.UI.uTimer TodayEndTime_;
        [SerializeField]
        private uRank[] RankList = new uRank[4];

        void OnDestroy()
        {
            if ( Revolt3.Library.Singleton<MultiMgr>.Instance ) {
                Revolt3.Library.Singleton<MultiMgr>.Instance.onChangeMatchingRankInfo = null;
            }
        }

        void Start()
        {
            if(TodayEndTime_ != null)
            {
                TodayEndTime_.SetEndTime(DateClass.GetSecUntilTodaysEnd());
            }
            
        }

        public void Hide() {
            gameObject.SetActive( false );
        }

        public void Set() {
            gameObject.SetActive( true );

            // All four rows are hidden first. Entries past the fourth are skipped by the check
            // below, and rows with no entry stay hidden.
            for ( int i = 0; i < 4; i++ ) {
                RankList[i].Hide();
            }
            for ( int i = 0; i < Revolt3.Library.Singleton<MultiMgr>.Instance.MatchingRankInfo.rankList.Count; i++ ) {
                if ( i < 4 ) {
                    RankList[i].Set( Revolt3.Library.Singleton<MultiMgr>.Instance.MatchingRankInfo.rankList[i] );
                }
            }

            // Registering after the first fill means every later rank update runs this same
            // redraw.
            Revolt3.Library.Singleton<MultiMgr>.Instance.onChangeMatchingRankInfo = Set;
        }

        public void OnClick_RewardList() {
            // The rewards popup opens with no race day type and the multiplayer game mode.
            UISystem.uPopupMode_Rewards.Value value = new UISystem.uPopupMode_Rewards.Value( MyData.Data.eRaceDayType.None, eGameMode.MULTIPLAY);
            UISystem.UIManager.Instance.OpenSubUI( eSubUI.SU_POPUP_MODE_REWARDS, value );
        }
    }
}
