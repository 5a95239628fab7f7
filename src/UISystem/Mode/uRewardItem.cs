/*
 * Shows one row of a rank reward list: the rank or rank range, a qualification text, and up to
 * three reward icons with amounts laid out side by side. The two Set overloads do the same work,
 * one for WGP reward tables and one for multiplayer reward tables. Slots whose amount is above
 * zero stay visible. The icon of the last of them goes to alignCenter_, which then centres the
 * row.
 */
using MyData.Data;
using Revolt3;
using STR = Revolt3.Constants.STR;
using UnityEngine;

namespace UISystem.Mode
{
    public class uRewardItem : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField] UILabel labRank_;
		/// <summary>
		/// Holds the ordinal suffix for ranks 1 to 3, and is empty for ranges.
		/// </summary>
		[SerializeField] UILabel labRank_Str_;

		[SerializeField]
		private uAlignCenter alignCenter_;

        [SerializeField] UISprite[] iconReward_ = new UISprite[3];
		[SerializeField] uWidgetWithLabel[] wwlReward_ = new uWidgetWithLabel[3];

        [SerializeField] UILabel labDesc_;
        #endregion

        #region Local Functions
        public void Set(RV3_WGPRewardTable _table)
		{
			//랭킹
			switch(_table.RankStart)
			{
			case 1:
				labRank_.text = "1";
				labRank_Str_.text = STR.ST;
				break;
			case 2:
				labRank_.text = "2";
				labRank_Str_.text = STR.ND;
				break;
			case 3:
				labRank_.text = "3";
				labRank_Str_.text = STR.RD;
				break;
			// Ranks past 3 show a range with separators, e.g. a start of 1001 and an end of 2000
			// shows "1,001 ~ 2,000".
			default:
				labRank_.text = Values.MakeString(_table.RankStart.ToString("#,0")," ~ ",_table.RankEnd.ToString("#,0"));
				labRank_Str_.text = string.Empty;
				break;
			}
            // The description takes the range end as its argument, formatted with separators, e.g.
            // "2,000".
            labDesc_.text = string.Format(STR.Qualify_within_the_top, _table.RankEnd.ToString("#,0"));
            //보상 이미지 및 문구
            float startPos = 0.0f;
			// Ends as the icon of the last slot with a positive amount, or stays null if no slot
			// has one.
			UIWidget lastWidget = null;
			iconReward_ [0].spriteName = Constants.GetRewardIconName(_table.RewardType1);
			wwlReward_ [0].text_ = _table.RewardValue1.ToString("#,0");
			// Each following slot starts where the previous slot's maxSize_ ends, plus a gap of
			// 25. With sizes 80 and 60, slot 1 sits at x 105 and slot 2 at x 190.
			startPos += wwlReward_ [0].maxSize_ + 25f;
			// An amount of zero or less hides the whole slot, and that slot's icon is not used for
			// centring.
			if (_table.RewardValue1 > 0)
				lastWidget = iconReward_ [0];
			else
				wwlReward_ [0].SetActive (false);

			iconReward_ [1].spriteName = Constants.GetRewardIconName(_table.RewardType2);
			wwlReward_ [1].text_ = _table.RewardValue2.ToString("#,0");
			// Slot 0 keeps its existing position; only slots 1 and 2 are moved.
			wwlReward_ [1].SetPos (new Vector3(startPos, 0,0));
			startPos += wwlReward_ [1].maxSize_ + 25f;
			if (_table.RewardValue2 > 0)
				lastWidget = iconReward_ [1];
			else
				wwlReward_ [1].SetActive (false);
			
			iconReward_ [2].spriteName = Constants.GetRewardIconName(_table.RewardType3);
			wwlReward_ [2].text_ = _table.RewardValue3.ToString("#,0");
			wwlReward_ [2].SetPos (new Vector3(startPos, 0,0));
			if (_table.RewardValue3 > 0)
				lastWidget = iconReward_ [2];
			else
				wwlReward_ [2].SetActive (false);

			// The last visible icon is assigned before alignCenter_.Set runs, so the centring uses
			// this row's content.
			alignCenter_.lastWidget_ = lastWidget;
			alignCenter_.Set ();
		}

        /// <summary>
        /// Builds the same layout as the WGP overload, reading the matching fields of the
        /// multiplayer reward table.
        /// </summary>
        public void Set(RV3_MultiPlayRewardTable _table)
        {
            //랭킹
            switch (_table.RankStart) {
                case 1:
                    labRank_.text = "1";
					labRank_Str_.text = STR.ST;
                    break;
                case 2:
                    labRank_.text = "2";
					labRank_Str_.text = STR.ND;
                    break;
                case 3:
                    labRank_.text = "3";
					labRank_Str_.text = STR.RD;
                    break;
                default:
                    labRank_.text = Values.MakeString(_table.RankStart.ToString("#,0")," ~ ",_table.RankEnd.ToString("#,0"));
					labRank_Str_.text = string.Empty;
                    break;
            }
			labDesc_.text = string.Format(STR.Qualify_within_the_top, _table.RankEnd.ToString("#,0"));
            //보상 이미지 및 문구
            float startPos = 0.0f;
			UIWidget lastWidget = null;
            iconReward_ [0].spriteName = Constants.GetRewardIconName(_table.RewardType1);
			wwlReward_ [0].text_ = _table.RewardValue1.ToString("#,0");
			startPos += wwlReward_ [0].maxSize_ + 25f;
			if (_table.RewardValue1 > 0)
				lastWidget = iconReward_ [0];
			else
				wwlReward_ [0].SetActive (false);

			iconReward_ [1].spriteName = Constants.GetRewardIconName(_table.RewardType2);
			wwlReward_ [1].text_ = _table.RewardValue2.ToString("#,0");
			wwlReward_ [1].SetPos (new Vector3(startPos, 0,0));
			startPos += wwlReward_ [1].maxSize_ + 25f;
			if (_table.RewardValue2 > 0)
				lastWidget = iconReward_ [1];
			else
				wwlReward_ [1].SetActive (false);

			iconReward_ [2].spriteName = Constants.GetRewardIconName(_table.RewardType3);
			wwlReward_ [2].text_ = _table.RewardValue3.ToString("#,0");
			wwlReward_ [2].SetPos (new Vector3(startPos, 0,0));
			if (_table.RewardValue3 > 0)
				lastWidget = iconReward_ [2];
			else
				wwlReward_ [2].SetActive (false);


			alignCenter_.lastWidget_ = lastWidget;
			alignCenter_.Set ();
        }
        #endregion

    } // End of Class : uRewardItem
} // End of Namespace : UISystem.Mode
