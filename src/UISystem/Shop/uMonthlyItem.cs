/*
 * Shows one monthly reward as an icon and an "X n" count. The challenge-table overload forwards
 * its first reward type and count to the reward-type overload, which hides the object for a count
 * of zero; the item-ID overload looks up an item table instead and uses a fixed piece icon for car
 * pieces.
 */
using UnityEngine;

namespace UISystem.Shop
{
    public class uMonthlyItem : MonoBehaviour
    {
        [SerializeField]
        private UISprite iconItem_ = null;
        [SerializeField]
        private UILabel labCount_ = null;

        // Init
        #region Init

        #endregion Init

        // Util
        #region Util
        public void Set(MyData.Data.RV3_DailyChallangeTable _table)
        {
            Set(_table.RewardType1, _table.RewardCount1);
        }

        public void Set(int _itemID, int _itemCount)
        {
            MyData.Data.RV3_ItemTable itemTable = MyData.Data.DataManager.GetRV3_ItemTable(_itemID);
            // An unknown item ID only logs, leaving the previous icon and count.
            if (null == itemTable)
            {
                Debug.Log("uMonthlyItem : " + _itemID + " is null");
                return;
            }

            if (MyData.Data.eMaterialType.Piece != itemTable.MaterialType)
            {
                iconItem_.spriteName = itemTable.MaterialIcon;
            }
            else
            {
                iconItem_.spriteName = "icon_piece";
            }

            labCount_.text = "X " + _itemCount.ToString();
        }

        public void Set(MyData.Data.eRewardType _type, int _count)
        {
            // Nothing in this class reactivates the object, so one hidden by a zero count stays
            // hidden on later nonzero calls.
            if( _count == 0 )
            {
                gameObject.SetActive(false);
                return;
            }

            labCount_.text = "X " + _count.ToString();
            iconItem_.spriteName = Revolt3.Constants.GetRewardIconName(_type);
        }
        #endregion Util

        // Event Handler
        #region Event Handler
        #endregion Event Handler
    }
}
