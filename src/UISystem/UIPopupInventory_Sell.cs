/*
 * Sell dialog for one material. On open it reads the owned count, shows it, sets the total to zero
 * and disables the button. Any inventory change closes the dialog through OnBtnClose; that
 * subscription is removed in OnClose. OnChange_Value parses the typed amount again, recomputes the
 * total price, and enables the button only for a non-empty amount no greater than the owned count.
 * The button sends the sale request, and its completion callback records an analytics event.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3;
using UISystem.Inventory;


namespace UISystem
{
    public class uPopupInventory_Sell : SubUIBase
    {
        public class Value : UIValueBase
        {
            public RV3_ItemTable table_;
            public Value(RV3_ItemTable _table)
            {
                table_ = _table;
            }
        }

        #region serializeField
        [SerializeField]
        UILabel labValue_Count_;
        [SerializeField]
        UILabel labValue_Total_;
        [SerializeField]
        UILabel labInput_;

        [SerializeField] 
        Btn_NGUIEvent btn_;
        #endregion

        #region fields
        RV3_ItemTable itemTable_;
        /// <summary>
        /// Owned count captured once at open; the dialog closes on any inventory change rather than
        /// refreshing it.
        /// </summary>
        int totalCount_;
        /// <summary>
        /// Last parsed input amount, sent as the quantity in the sale request.
        /// </summary>
        int sellCount_;
        #endregion

        #region monoBehavior
        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_INVENTORY_SELL; 
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            itemTable_ = ((Value)_value).table_;

            // Any change to inventory materials closes this dialog, so the owned count in
            // totalCount_ never goes stale while it is shown.
            GameManager.Instance.UserData.OnChangeInventoryMaterials += OnBtnClose;
            totalCount_ = GameManager.Instance.UserData.GetInvenCount(itemTable_.ID);

            labValue_Count_.text = totalCount_.ToString("#,0");
            labValue_Total_.text = "0";

            // The button starts disabled until an amount is typed.
            SetButton(false);

            return base.OnOpen(_value);
        }

        public override IEnumerator OnClose()
        {
            GameManager.Instance.UserData.OnChangeInventoryMaterials -= OnBtnClose;

            return base.OnClose();
        }
        #endregion

        public void OnClick_Button()
        {
            NetworkManager.Instance.SellInventoryItem(itemTable_.ID, sellCount_, CallbackSellComplete);
        }

        /// <summary>
        /// Sends only the analytics event; the label combines MATERIAL and the item ID, for example
        /// MATERIAL_1001.
        /// </summary>
        void CallbackSellComplete()
        {
            AnalyticsManager.Instance.SendEvent(
                eANAL_CATEGORY.LOBBY.ToString(),
                eANAL_ACTION.SELL.ToString(),
                eANAL_LABEL.MATERIAL.ToString() + "_" + itemTable_.ID.ToString(),
                1f
                );
        }

        public void OnChange_Value()
        {
            bool b = true;

            if (labInput_.text.Length < 1)
            {
                b = false;
                sellCount_ = 0;
            }
            else
            {
                // For example, input "12" with SellPrice 50 shows a total of "600".
                sellCount_ = int.Parse(labInput_.text);
            }

            labValue_Total_.text = (sellCount_ * itemTable_.SellPrice).ToString("#,0");

            // Amounts above the owned count disable the button; a typed 0 is still within range
            // and leaves it enabled.
            if (sellCount_ > totalCount_)
            {
                b = false;
            }

            SetButton(b);
        }

        void SetButton(bool _continue)
        {
            if (_continue)
            {
                btn_.Enable();
            }
            else
            {
                btn_.Disable();
            }
        }
    }
}
