/*
 * Fills the three campaign reward slots for a stage from its mode table, using either the retry
 * icon IDs or the first-clear ones. An ID of zero or less becomes a coin slot. Any other ID is
 * looked up in the item table, and the result is passed to that slot.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
using UISystem;

namespace UISystem.Mode.Campaign
{
    public class uRewards : MonoBehaviour
	{
        #region Serialized Variables
        [SerializeField]
		private uRewardItem[] items_ = new uRewardItem[3];
        #endregion

        #region Local Functions
        public void Set(RV3_CampaignModeTable _table, bool _retry)
		{
			int[] icons = new int[3];

			// Retry or First...
			if (_retry)
			{
				icons = new int[3]
				{
					_table.ClearRewardRetryIcon1,
					_table.ClearRewardRetryIcon2,
					_table.ClearRewardRetryIcon3
				};
			}
			else
			{
				// On first clear the middle entry is fixed at -1, so slot 1 always shows a coin.
				icons = new int[3]
				{
					_table.ClearRewardFirstIcon1,
					-1,
					_table.ClearRewardFirstIcon3
				};
			}

			for(int i = 0; i < icons.Length; ++i)
			{
				if (icons [i] <= 0) 
					items_ [i].SetCoin();
				else
				{
					// Item Table...
					RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable (icons[i]);
					// An ID missing from the item table leaves that slot as it was.
					if (itemTable != null)
					{
						items_ [i].SetItem (itemTable);
					}
				}
			}			
		}

        public void OnClick_Rewards()
        {
        }
        #endregion
    } // End of Class : uRewards
} // End of Namespace : UISystem.Mode.Campaign
