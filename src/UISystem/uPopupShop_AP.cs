/*
 * Shows a popup that lists three rechargeable resources from the RV3_EnterResourceTable rows and
 * lets the player buy one after a confirmation box. OnOpen caches the table in table_ and fills
 * each count label and price widget from the row at the same index. Each buy button is fixed to
 * one row (0, 1 or 2) and opens a uMsgBox_BuyIt whose confirm callback calls Charge with that
 * index. Charge checks the cost locally and sends the purchase through NetworkManager, reporting
 * an analytics payment event in that request's callback. If the cost is not covered, it shows a
 * not-enough error instead.
 */
using System.Collections;
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem
{
    public class uPopupShop_AP : SubUIBase
    {
        [SerializeField]
        private UILabel[] labCount_ = null;
        [SerializeField]
        private uWidgetWithLabel[] wwlPrice_ = null;

        /// <summary>
        /// Refilled on every open, and Charge and the callbacks it builds read it by index, so
        /// OnOpen must run before any buy button is clicked.
        /// </summary>
        private RV3_EnterResourceTable[] table_ = null;

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SHOP_AP; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            table_ = DataManager.GetRV3_EnterResourceTables();

            // Row i feeds label i and price widget i, so the table needs at least labCount_.Length
            // rows and wwlPrice_ at least as many entries.
            for (int i = 0; i < labCount_.Length; ++i)
            {
                labCount_[i].text = table_[i].BuyERRechargeCount.ToString();
                // The "#,0" format groups thousands and drops decimals, so a cost of 1500 shows as
                // 1,500 under a culture that uses commas.
                wwlPrice_[i].text_ = table_[i].ERRechargeCostCount.ToString("#,0");
            }

            return base.OnOpen(_value);
        }

        public override bool IsHideParentUI() { return true; }

        public void OnClick_BuyBattery()
        {
            int index = 0;
            uMsgBox_BuyIt.Value msgValue = new uMsgBox_BuyIt.Value(table_[index].ERRechargeCostCount.ToString("#,0"), eCostType.Gem, uMsgBox_BuyIt.Value.eType.Battery, () => 
            {
                Charge(index);
            });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, msgValue);
        }

        public void OnClick_BuyTicket()
        {
            int index = 1;
            uMsgBox_BuyIt.Value msgValue = new uMsgBox_BuyIt.Value(table_[index].ERRechargeCostCount.ToString("#,0"), eCostType.Gem, uMsgBox_BuyIt.Value.eType.Battery, () =>
            {
                Charge(index);
            });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, msgValue);
        }

        public void OnClick_BuyToken()
        {
            int index = 2;
            uMsgBox_BuyIt.Value msgValue = new uMsgBox_BuyIt.Value(table_[index].ERRechargeCostCount.ToString("#,0"), eCostType.Gem, uMsgBox_BuyIt.Value.eType.Battery, () =>
            {
                Charge(index);
            });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, msgValue);
        }

        private void Charge(int i)
        {
            if (null == table_[i])
            {
                return;
            }

            if (GameManager.Instance.UserData.CheckCost(table_[i].ERRechargeCostType, table_[i].ERRechargeCostCount))
            {
                NetworkManager.Instance.ShopBuy_AP(table_[i].ERType, () =>
                {
                    eANAL_LABEL analLabel = eANAL_LABEL.NONE;
                    eCostType _costType = eCostType.Gem;
                    int _costCount = 0;

                    // The label is taken from the row when the callback runs, and a type other
                    // than Battery, Ticket or Token leaves it NONE so no event is sent.
                    switch (table_[i].ERType)
                    {
                        case eTicketType.Battery: analLabel = eANAL_LABEL.BATTERY;  break;
                        case eTicketType.Ticket: analLabel = eANAL_LABEL.TICKET;  break;
                        case eTicketType.Token: analLabel = eANAL_LABEL.TOKEN;  break;
                        default: break;
                    }

                    _costType = table_[i].ERRechargeCostType;
                    _costCount = table_[i].ERRechargeCostCount;

                    if (!analLabel.Equals(eANAL_LABEL.NONE))
                    {
                        AnalyticsManager.Instance.SendPaymentEvent(analLabel,
                                                                   _costType,
                                                                   -1,
                                                                   _costCount);
                    }
                });
            }
            else
            {
                // Any cost type other than BP or Gem falls through to the gold error.
                if (eCostType.BP == table_[i].ERRechargeCostType)
                {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_BP);
                }
                else if (eCostType.Gem == table_[i].ERRechargeCostType)
                {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM);
                }
                else
                {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD);
                }
            }
        }
    }
}
