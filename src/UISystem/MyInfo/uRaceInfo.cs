/*
 * Fills three race-mode panels, one each for car ranks D, C and B, on Start. Each panel gets that
 * rank's first-place count, second-place count and best ranking from the game manager's user info.
 */
using static Revolt3.Constants;
using static Revolt3.User.Data;
using UnityEngine;

namespace UISystem.MyInfo
{
    public class uRaceInfo : MonoBehaviour
    {
        [SerializeField]
        private uRaceModeInfo rankD_;
        [SerializeField]
        private uRaceModeInfo rankC_;
        [SerializeField]
        private uRaceModeInfo rankB_;

        private void Start()
        {
            var user = Revolt3.GameManager.Instance.UserData.MyInfo;

            // Each panel gets its rank type first, which picks its title and icon text, then that
            // rank's three stats in Set's parameter order.
            rankD_.Set(MyData.Data.eCarRankType.D, user.wgp_d_1st_cnt, user.wgp_d_2nd_cnt, user.wgp_d_best_ranking);
            rankC_.Set(MyData.Data.eCarRankType.C, user.wgp_c_1st_cnt, user.wgp_c_2nd_cnt, user.wgp_c_best_ranking);
            rankB_.Set(MyData.Data.eCarRankType.B, user.wgp_b_1st_cnt, user.wgp_b_2nd_cnt, user.wgp_b_best_ranking);
        }
    }
}
