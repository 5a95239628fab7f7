/*
 * Shows up to three retry-count icons, as many as the player's VIP level allows, coloring used
 * ones white and the rest gray.
 */
using UnityEngine;

namespace Revolt3.UI.Limit
{
    public class MainInfo : MonoBehaviour
    {
        [SerializeField] private UISprite[] goCountIcons = new UISprite[3];
        
		public void Set(MyData.Data.RV3_CampaignModeTable _Table, int _Count)
        {
            // The VIP table for the current VIP level sets VIPLimitRetryCount, which decides how
            // many icons are visible.
            var vipInfo_ = MyData.Data.DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level);

            for(int i = 0; i < goCountIcons.Length; ++i)
            {
                // For example, with VIPLimitRetryCount 2 and _Count 1, icon 0 is white, icon 1 is
                // gray and icon 2 is hidden; _Table is not read here.
                if(i < vipInfo_.VIPLimitRetryCount)
                {
                    goCountIcons[i].gameObject.SetActive(true);
                    if (i < _Count)
                        goCountIcons[i].color = Constants.Col.White;
                    else
                        goCountIcons[i].color = Constants.Col.Gray;
                }
                else
                {
                    goCountIcons[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
