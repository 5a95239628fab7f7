/*
 * Writes one rank's race stats into five labels. These are the rank letter as icon text, a
 * localized grand-prix title, and the first-place, second-place and best-ranking values formatted
 * through shared string templates.
 */
using static Revolt3.Constants;
using MyData;
using UnityEngine;

namespace UISystem.MyInfo
{
    public class uRaceModeInfo : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTitle_;
        [SerializeField]
        private UILabel labRankIcon_;
        [SerializeField]
        private UILabel labWinCount_;
        [SerializeField]
        private UILabel lab2ndCount_;
        [SerializeField]
        private UILabel labMaxRank_;

        /// <summary>
        /// The last argument holds the best ranking, not a count. It goes through the rank
        /// template, while the two counts use the count template.
        /// </summary>
        public void Set(MyData.Data.eCarRankType _rankType, int _winCount,int _2ndCount, int _maxCount)
        {
            // For None the icon label is not touched, so it keeps whatever text it had before.
            if(MyData.Data.eCarRankType.None != _rankType)
            {
                labRankIcon_.text = _rankType.ToString();
            }

            if(MyData.Data.eCarRankType.D == _rankType)
            {
                labTitle_.text = Values.MakeString(STR.WGPRank_D, " ", STR.GrandPrix);
            }
            else if(MyData.Data.eCarRankType.C == _rankType)
            {
                labTitle_.text = Values.MakeString(STR.WGPRank_C, " ", STR.GrandPrix);
            }
            else if (MyData.Data.eCarRankType.B == _rankType)
            {
                labTitle_.text = Values.MakeString(STR.WGPRank_B, " ", STR.GrandPrix);
            }
            else
            {
                // Any rank other than D, C or B, including None, clears the title.
                labTitle_.text = string.Empty;
            }

            labWinCount_.text = string.Format(STR.TotalCount, _winCount);
            lab2ndCount_.text = string.Format(STR.TotalCount, _2ndCount);
            labMaxRank_.text = string.Format(STR.TotalRank, _maxCount);
        }
    }
}
