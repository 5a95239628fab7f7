/*
 * Shows one GP reward tier: the rank with its ordinal suffix in a bold label, and the battle point
 * reward below it.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Mode
{
    public class uModeRewards : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField] uBoldLabel     blabRank_;
        [SerializeField] uWidgetWithLabel wwlItem_;
		#endregion

		#region Local Functions
		public void Set(int _rank, int _rewardBp)
		{
			// Rank 1 gets ST, rank 2 gets ND, and every other rank, such as 3, gets RD. All are
			// drawn with a big bold front part at size 3.
			if (_rank == 1) {
				string strValue = Values.MakeString (_rank.ToString(), Constants.STR.ST);
				blabRank_.Set (uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, strValue, 3f);
			} else if(_rank == 2) {
				string strValue = Values.MakeString (_rank.ToString (), Constants.STR.ND);
				blabRank_.Set (uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, strValue, 3f);
			} else {
				string strValue = Values.MakeString (_rank.ToString(), Constants.STR.RD);
				blabRank_.Set (uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, strValue, 3f);
			}
			// Centres the bold label after its text has been set.
			blabRank_.SetAlignCenter ();

			//BattlePoint
            wwlItem_.text_ = _rewardBp.ToString("#,0");
        }
        #endregion

    } // End of Class : uModeRewards
} // End of Namespace : UISystem.Mode
