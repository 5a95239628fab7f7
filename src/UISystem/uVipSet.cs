/*
 * Shows a VIP badge for a level. It looks the level up in the VIP table, picks the icon sprite by
 * VIP type, and turns on only the uVipStar entry that matches the table's star count, tinted by
 * type. The type and star count are kept as read-only properties.
 */
using UnityEngine;

namespace UISystem
{
    public class uVipSet : MonoBehaviour
    {
         public MyData.Data.eVipType vipType_ { get; private set; }
         public int vipRank_ { get; private set; }

        [SerializeField] private UISprite iconVip_;
        [SerializeField] uVipStar[] vipStar_;

        int vipLevel = -1;

        public void Set(int _vipLevel)
        {
            // Asking for the same level again is skipped. The level is cached before the lookup,
            // so a level missing from the table is also skipped afterwards.
            if (vipLevel == _vipLevel)
                return;

            vipLevel = _vipLevel;                        

			MyData.Data.RV3_VIPTable vip_table = MyData.Data.DataManager.GetRV3_VIPTable( _vipLevel );
            if (vip_table == null ) 
			{
				return;
			}   

            vipType_ = vip_table.VIPType;
           
            if ( vip_table.VIPType == MyData.Data.eVipType.Bronze )
            {
                iconVip_.spriteName = "icon_vip_bronze";
            }
            else if ( vip_table.VIPType == MyData.Data.eVipType.Gold )        
            {
                iconVip_.spriteName = "icon_vip_gold";
            }
            else if ( vip_table.VIPType == MyData.Data.eVipType.Silver)
            {
                iconVip_.spriteName = "icon_vip_silver";
            }
            else
            {
                // Any type other than Bronze, Gold or Silver uses the bronze icon.
                iconVip_.spriteName = "icon_vip_bronze";
            }
            
            vipRank_ = vip_table.VIPStar;
            // Only the entry at VIPStar - 1 is shown; VIPStar 3 activates index 2. A value of 0 or
            // one past the array leaves every entry hidden.
            int star = vip_table.VIPStar - 1;

            for (int i = 0; i < vipStar_.Length; ++i)
            {
                if (i == star)
                {
                    vipStar_[i].Set(vip_table.VIPType);
                    vipStar_[i].SetActive(true);
                }
                else
                {
                    vipStar_[i].SetActive(false);
                }
            }
        }
    }
}
