/*
 * Shows the player's total race count and total distance driven, refreshed on Start or through
 * Set. The count is the sum of campaign, limit and grand-prix races.
 */
using static Revolt3.Constants;
using UnityEngine;

namespace UISystem.MyInfo
{
    public class uTotalRace : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTotalCount_;
        [SerializeField]
        private UILabel labTotalRange_;

        private void Start()
        {
            Set();
        }

        public void Set()
        {
            int totalCount = Revolt3.GameManager.Instance.UserData.MyInfo.totalrace_campaign + Revolt3.GameManager.Instance.UserData.MyInfo.totalrace_limit + Revolt3.GameManager.Instance.UserData.MyInfo.totalrace_gp;
            labTotalCount_.text = string.Format(STR.TotalCount, totalCount);
            // The stored range is divided by 1000 before formatting, so 12500 shows as 12.5.
            labTotalRange_.text = string.Format(STR.TotalRange, Revolt3.GameManager.Instance.UserData.totalRace_.totalRange_ / 1000f);
        }
    }
}
