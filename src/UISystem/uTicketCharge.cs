/*
 * Runs a popup that lets the player pay to refill the entry resource for a game mode. It can also
 * rebuy attempts for a LIMIT stage. Set fills in the title, message, price and buttons from
 * Value_, which OnOpen receives. SubType_ 0 means a general refill priced by the mode's
 * enter-resource table. A non-zero SubType_ with LIMIT means a per-stage rebuy priced at
 * GlobalWeight_INT.LimitRecharge gems. OnClick_Continue checks locally that the player can afford
 * it before sending the request, and ReceiveBatteryCharge applies the server reply, logs the
 * payment and closes the popup.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3;
using Boomlagoon.JSON;
using static Revolt3.Constants;
using Revolt3.Mode;

namespace UISystem
{
    public class uTicketCharge : SubUIBase
    {
        public enum CostType
        {
            XP,
            GEM,
            COIN,
        }
        public UILabel Label_Title_Tickets_Refresh;
        public GameObject objBtnSet_Continue;
        public GameObject objBtnSet_Confirm;
        

        [SerializeField]
        private UILabel Label_Msg;
        [SerializeField]
        private uWidgetWithLabel wwlPrice_;
        [SerializeField]
        private UISprite icon_;

        Value Value_;

        /// <summary>
        /// Enter-resource table for the mode; it is set only on the SubType_ 0 path.
        /// OnClick_Continue and ReceiveBatteryCharge read it for the cost and the resource type.
        /// </summary>
        RV3_EnterResourceTable EnterTable_;

        private void OnDestroy()
        {
            EnterTable_ = null;
        }

        #region SubUIBase

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_TICKETS_REFRESH;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            Value_ = _value as Value;

            Set();

            return base.OnOpen(_value);
        }

        #endregion

        public void Set()
        {
            // A failed mode or resource lookup returns early and leaves the popup as it was.
            // EnterTable_ then stays null, so OnClick_Continue does nothing.
            if(Value_.SubType_ == 0)
            {
                RV3_ModeTable ModeTable = DataManager.GetRV3_ModeTable((int)Value_.GameMode_);
                if(ModeTable == null)
                {
                    return;
                }

                EnterTable_ = DataManager.GetRV3_EnterResourceTable(ModeTable.ERType);
                if (EnterTable_ == null)
                {
                    return;
                }

                SetButton(true);

                if(Value_.GameMode_ == eGameMode.BATTLE)
                {
                    if (Label_Title_Tickets_Refresh)
                    {
                        Label_Title_Tickets_Refresh.text = Constants.STR.BATTERYS_REFRESH;
                    }
                    Label_Msg.text = Constants.STR.Mgr_BatterysRefresh;
                }
                else if(Value_.GameMode_ == eGameMode.LIMIT)
                {
                    if (Label_Title_Tickets_Refresh)
                    {
                        Label_Title_Tickets_Refresh.text = Constants.STR.BATTERYS_REFRESH;
                    }
                    Label_Msg.text = Constants.STR.Mgr_BatterysRefresh;
                }
                else if(Value_.GameMode_ == eGameMode.WGP)
                {
                    if (Label_Title_Tickets_Refresh)
                    {
                        Label_Title_Tickets_Refresh.text = Constants.STR.TICKETS_REFRESH;
                    }
                    Label_Msg.text = Constants.STR.Mgr_TicketsRefresh;
                }
                else
                {
                    if (Label_Title_Tickets_Refresh)
                    {
                        Label_Title_Tickets_Refresh.text = Constants.STR.TOKENS_REFRESH;
                    }
                    Label_Msg.text = Constants.STR.Mgr_TokensRefresh;
                }

                // The icon changes only for gem or coin costs. Other cost types keep whatever
                // sprite the prefab already had.
                if(EnterTable_.ERRechargeCostType == eCostType.Gem)
                {
                    icon_.spriteName = "icon-jem";
                }
                else if(EnterTable_.ERRechargeCostType == eCostType.Coin)
                {
                    icon_.spriteName = "icon-coin";
                }

                // The price gets thousands separators: 1500 shows as "1,500" and 0 shows as "0".
                wwlPrice_.text_ = EnterTable_.ERRechargeCostCount.ToString("###,##0");
            }
            else if(Value_.GameMode_ == eGameMode.LIMIT)
            {
                RV3_VIPTable VIPTable = DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level);
                int buyCount = GameManager.Instance.UserData.GetCampaignClearBuyCount(Value_.SubType_);
                // The buy count is what GetCampaignClearBuyCount returns for this SubType_. The
                // message shows it next to the VIP level's recharge limit.
                if(buyCount > 0)
                {
                    SetButton(true);
                    
                    if (Label_Title_Tickets_Refresh)
                    {
                        Label_Title_Tickets_Refresh.text = Constants.STR.LIMIT_REFRESH;
                    }
                    Label_Msg.text = string.Format(Constants.STR.Mgr_LimitRetryRefresh, buyCount, VIPTable.VIPLimitRechargeCount);
                    icon_.spriteName = "icon-jem";
                    wwlPrice_.text_ = GlobalWeight_INT.LimitRecharge.ToString("#,0");
                }
                else
                {
                    // With no buys left, only the confirm button remains, and the price and icon
                    // are hidden.
                    SetButton(false);
                    
                    if (Label_Title_Tickets_Refresh)
                    {
                        Label_Title_Tickets_Refresh.text = Constants.STR.LIMIT_REFRESH;
                    }
                    Label_Msg.text = Revolt3.Constants.STR.Recharge_Tomorrow;
                    icon_.cachedGameObject.SetActive(false);
                    wwlPrice_.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows exactly one of the two button sets: continue (pay) or confirm (dismiss only).
        /// </summary>
        void SetButton(bool _continueSet)
        {
            objBtnSet_Continue.SetActive(_continueSet);
            objBtnSet_Confirm.SetActive(!_continueSet);
        }

        public void OnClick_Continue()
        {
            if (Value_.SubType_ == 0)
            {
                if (EnterTable_ == null)
                {
                    return;
                }

                // The balance is checked on the client before any request. When it is too low, an
                // error popup matching the cost type opens, with gold used for any type other than
                // BP or gem.
                if (GameManager.Instance.UserData.CheckCost(EnterTable_.ERRechargeCostType, EnterTable_.ERRechargeCostCount))
                {
                    NetworkManager.Instance.SendBatteryCharge(EnterTable_.ERType, ReceiveBatteryCharge);
                }
                else
                {
                    if (EnterTable_.ERRechargeCostType == eCostType.BP)
                    {
                        UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_BP);
                    }
                    else if (EnterTable_.ERRechargeCostType == eCostType.Gem)
                    {
                        UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM);
                    }
                    else
                    {
                        UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD);
                    }
                }
            }
            else if(Value_.GameMode_ == eGameMode.LIMIT)
            {
                if (GameManager.Instance.UserData.CheckCost(eCostType.Gem, GlobalWeight_INT.LimitRecharge))
                {
                    // The LIMIT rebuy uses the same reply handler as the general refill.
                    NetworkManager.Instance.SendBuyLimitTicket(Value_.SubType_, ReceiveBatteryCharge);
                }
                else
                {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM);
                }
            }
        }

        public void ReceiveBatteryCharge(NetworkManager.HttpResult _err, JSONObject _json)
        {
            if(_err.Equals(NetworkManager.HttpResult.OK))
            {
                // On success, the money, battery and stage data are read back from the reply
                // before the popup closes.
                GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                GameManager.Instance.UserData.FromJsonObjectBattery(_json);
                
                GameManager.Instance.UserData.FromJsonObjectSinglestage(_json);

                if (Value_.GameMode_ == eGameMode.MULTIPLAY)
                {
                    Revolt3.Library.Singleton<MultiMgr>.Instance.RechargeToken();
                }

                // The analytics label depends on the path taken. If no label is chosen, for
                // example a resource type outside the three handled, no payment event is sent.
                eANAL_LABEL label = eANAL_LABEL.NONE;
                eCostType costType = eCostType.Gem;
                int costValue = 0;
                if(Value_.SubType_ == 0)
                {
                    switch(EnterTable_.ERType)
                    {
                        case eTicketType.Battery:   label = eANAL_LABEL.BATTERY; break;
                        case eTicketType.Ticket:    label = eANAL_LABEL.TICKET; break;
                        case eTicketType.Token:     label = eANAL_LABEL.TOKEN; break;
                    }

                    costType = EnterTable_.ERRechargeCostType;
                    costValue = EnterTable_.ERRechargeCostCount;
                }
                else if(Value_.GameMode_.Equals(eGameMode.LIMIT))
                {
                    label = eANAL_LABEL.REFILL;
                    costType = eCostType.Gem;
                    costValue = GlobalWeight_INT.LimitRecharge;
                }

                
                if(!label.Equals(eANAL_LABEL.NONE))
                {
                    AnalyticsManager.Instance.SendPaymentEvent(label, costType, -1, costValue);
                }

                OnBtnClose();
            }
            else
            {
                // On an error, the sub UI is closed first, and the error popup opens in the close
                // callback so it is not shown under this popup.
                UIManager.Instance.CloseSubUI(()=>{
                    UIManager.OpenErrorPopup(_err);
                },1);
            }
        }

        public void Onclick_Cancel()
        {
            OnBtnClose();
        }

        /// <summary>
        /// Opening parameters for this popup. SubType_ 0 asks for the general refill, and any other
        /// value is passed to the per-stage buy-count lookup and the SendBuyLimitTicket request.
        /// </summary>
        public class Value : UIValueBase
        {
            public eGameMode GameMode_;
            public int SubType_;

            public Value(eGameMode _eGameMode, int _SubType = 0)
            {
                GameMode_ = _eGameMode;
                SubType_ = _SubType;
            }
        }
    }
}
