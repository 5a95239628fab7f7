/*
 * Detail popup for one inventory material. On open it stores the item table row and subscribes
 * InitData to the inventory change event, so the list and info panels refill whenever materials
 * change. It also shows the sell price. OnClose removes the subscription, and the sell button
 * opens the sell popup for the same row.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3;
using UISystem.Inventory;

namespace UISystem
{
    public class uPopupInventory_Info : SubUIBase
    {
        public class Value : UIValueBase
        {
            public RV3_ItemTable itemTable_;

            public Value(RV3_ItemTable _table)
            {
                itemTable_ = _table;
            }
        }

        #region serialize
        [SerializeField] uFindMaterialList materialList_;
        [SerializeField] uMaterialInfo materialInfo_;

        [SerializeField] UILabel labSell_;
        [SerializeField] uWidgetWithLabel wwlPrice_;
        #endregion

        #region fields
        RV3_ItemTable itemTable_;
        #endregion


        #region monoBehavior
        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_INVENTORY_INFO; 
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Paired with the removal in OnClose; without that removal, InitData would keep
            // running after the popup closes.
            GameManager.Instance.UserData.OnChangeInventoryMaterials += InitData;

            itemTable_ = ((Value)(_value)).itemTable_;
            InitData();

            // A leading space plus the price with thousands separators, so 1500 appears as "1,500"
            // inside the format string.
            wwlPrice_.text_ = string.Format(" " + Constants.STR.SellItemPrice, itemTable_.SellPrice.ToString("#,0"));

            return base.OnOpen(_value);
        }

        public override IEnumerator OnClose()
        {
            GameManager.Instance.UserData.OnChangeInventoryMaterials -= InitData;

            return base.OnClose();
        }
        #endregion

        void InitData()
        {
            materialList_.Set(itemTable_);
            materialInfo_.Set(itemTable_);
        }

        public void OnClick_Sell()
        {
            var value = new uPopupInventory_Sell.Value(itemTable_);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVENTORY_SELL, value);
        }
    }
}
