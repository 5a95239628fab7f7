/*
 * Sets up a package list card either from an item ID and count or from a coin amount. Both paths
 * give the card front the standard style with UI shadow; the item path hides the cost view and
 * shows the car view for car pieces or the item view otherwise, while the coin path hides both and
 * shows the coin amount in the cost view.
 */
using UnityEngine;
using Revolt3.UI.Card;

namespace UISystem.Shop
{
    public class uPackageListItem : MonoBehaviour
    {
		[SerializeField]
		protected Revolt3.UI.Card.BackBG Front = null;
		[SerializeField]
		private Revolt3.UI.Card.Car CarInfo = null;
		[SerializeField]
		private Revolt3.UI.Card.Item ItemInfo = null;
        [SerializeField]
        private Revolt3.UI.Card.uCostReward CostInfo = null;

        // Util
        #region Util
        public void Init(int _itemID, int _count)
        {
            CostInfo.Hide();

            MyData.Data.RV3_ItemTable itemTable = MyData.Data.DataManager.GetRV3_ItemTable(_itemID);
            // An unknown item ID hides the whole card after logging.
            if( null == itemTable )
            {
                Debug.Log("PackageListItem : " + _itemID + " is null");
                gameObject.SetActive(false);
                return;
            }

            Front.Set(eTYPE.Standard, BackBG.eSHADOW_TYPE.UI);               

            if (itemTable.MaterialType != MyData.Data.eMaterialType.Piece)
            {
                CarInfo.Hide();
                ItemInfo.Set(itemTable, _count);
            }
            else if (itemTable.MaterialType == MyData.Data.eMaterialType.Piece)
            {
                ItemInfo.Hide();
                CarInfo.Set(itemTable, _count);
            }
        }

        public void Init(int _coinValue)
        {
            CarInfo.Hide();
            ItemInfo.Hide();

            Front.Set(eTYPE.Standard, BackBG.eSHADOW_TYPE.UI);
            CostInfo.Set(MyData.Data.eRewardType.Coin, _coinValue);
        }
        #endregion Util

        // Event Handler
        #region Event Handler
        #endregion Event Handler
    }
}
