/*
 * Component that holds inspector-assigned references for one race-record row: labels for track,
 * played count, length, rank and a message, plus three time parts.
 */
using UnityEngine;

namespace UISystem.MyInfo
{
    public class uRaceRecordItem : MonoBehaviour
    {
        public int						    index_;
        public int						    listIndex_;

        [SerializeField]
        private UILabel						labValueTrack_;
        [SerializeField]
        private UILabel						labValuePlayed_;
        [SerializeField]
        private UILabel						labValueLength_;
        [SerializeField]
        private UILabel						labValueRank_;
        [SerializeField]
        private UILabel						labValueMsg_;

        /// <summary>
        /// Each time part (M, S, SS) has both a uWidgetWithLabel and a separate UILabel.
        /// </summary>
        [SerializeField]
        private uWidgetWithLabel			wwlTimeM_;
        [SerializeField]
        private UILabel						labTimeM_;
        [SerializeField]
        private uWidgetWithLabel			wwlTimeS_;
        [SerializeField]
        private UILabel						labTimeS_;
        [SerializeField]
        private uWidgetWithLabel			wwlTimeSS_;
        [SerializeField]
        private UILabel						labTimeSS_;
    }
}
