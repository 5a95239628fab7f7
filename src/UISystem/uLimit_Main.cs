/*
 * Shows the popup for one limit-mode campaign stage and starts its race. OnOpen receives a
 * LimitValue that wraps the stage table. It fills the labels and child widgets from that table and
 * switches the lobby ticket display to the big type, which OnDestroy switches back. A start goes
 * through OnClick_RaceStart, either directly or from the car selection popup. After its checks, it
 * either sends a server request and continues in ReceiveCampaignRaceStart, or, with no connection,
 * calls MoveMainUI at once. IsRaceStart_ blocks repeated starts in between.
 */
namespace UISystem
{
    using Boomlagoon.JSON;
    using MyData.Data;
    using Revolt3;
    using Revolt3.Library;
    using Revolt3.Mode;
    using Revolt3.UI.Limit;
    using System.Collections;
    using UISystem.Mode;
    using UISystem.Mode.Campaign;
    using UnityEngine;
    using HttpResult = Revolt3.NetworkManager.HttpResult;

    public class uLimit_Main : SubUIBase
    {
        [SerializeField]
        private UILabel labTitle_;
        [SerializeField]
        private UILabel labChapterNum_;
        [SerializeField]
        private MainInfo info_;
        [SerializeField]
        private Mode.Campaign.uModeInfo modeInfo_;
        [SerializeField]
        private uTrackInfo trackInfo_;
        [SerializeField]
        private uRewards rewards_;
        [SerializeField]
        private uBottomMenu bottomMenu_;
        private LimitValue myValue_;
        private ePlayType selectType_;
        /// <summary>
        /// Set when a start request is sent or the UI moves on, and cleared in OnOpen and on a
        /// failed server reply, so extra clicks in between do nothing.
        /// </summary>
        private bool IsRaceStart_;
        private RV3_LimitGroupTable groupTable_;
        /// <summary>
        /// Created on the first MoveMainUI call and reused after that.
        /// </summary>
        private LobbyToRaceValue uiValue_;

        private void OnDestroy()
        {
            // Undoes the SetTicket_BigType call made in OnOpen.
            LobbyManager.Instance.SetTicket_SmallType();
        }

        public void OnClick_CarSelect()
        {
            // Hands OnClick_RaceStart to the cargo popup as its callback, so confirming there runs
            // the same checks as the start button.
            uPopupCargo_Mode.Value value2 = new uPopupCargo_Mode.Value(eGameMode.LIMIT, this.myValue_, new DelegateDefault(this.OnClick_RaceStart));
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_MODE, value2);
        }

        public void OnClick_RaceStart()
        {
            if (!this.IsRaceStart_)
            {
                // Entry checks are skipped when IsCampaignEnter is set. Otherwise the reinforced
                // stat total must reach EnterRC and the level must reach EnterLevel. For example,
                // EnterRC 500 with a total score of 480 shows the vehicle error and returns.
                if (!GameManager.Instance.IsCampaignEnter)
                {
                    if (this.myValue_.Table_.EnterRC > GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.TotalScore)
                    {
                        UIManager.OpenErrorPopup(HttpResult.ERR_NOT_ENOUGH_VEHICLE_CONDITION_TO_CAMPAIGN, null);
                        return;
                    }
                    if (this.myValue_.Table_.EnterLevel > GameManager.Instance.UserData.MyInfo.level)
                    {
                        UIManager.OpenErrorPopup(HttpResult.ERR_NOT_ENTER_CAMPAING_LEVEL, null);
                        return;
                    }
                }
                // A car not allowed for this group gets a message box; IsRaceStart_ stays false,
                // so the player can change car and retry.
                if (!Constants.GetLimitModeOpenState(this.groupTable_, GameManager.Instance.UserData.SelectedCarTableData))
                {
                    uMsgBox_Ok.Value value2 = new uMsgBox_Ok.Value(Constants.STR.LimitMode_ChangeCarErr_Title, Constants.STR.LimitMode_ChangeCarErr_Msg, null);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value2);
                }
                else if (NetworkManager.Instance.connectServer_)
                {
                    // A clear play count below 1 opens the ticket refresh popup for this stage
                    // instead of starting.
                    if (GameManager.Instance.UserData.GetCampaignClearPlayCount(this.myValue_.Table_.StageID) < 1)
                    {
                        uTicketCharge.Value value3 = new uTicketCharge.Value(eGameMode.LIMIT, this.myValue_.Table_.StageID);
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, value3);
                    }
                    else if (GameManager.Instance.UserData.CheckBattery(eTicketType.Battery, this.myValue_.Table_.EnterBattery))
                    {
                        // The flag is set before sending, so clicks are ignored until the reply
                        // arrives.
                        this.IsRaceStart_ = true;
                        Singleton<CampaignMgr>.Instance.SendCampaignRaceStart(this.myValue_.Table_.StageID, new NetworkManager.onCallBack(this.ReceiveCampaignRaceStart));
                    }
                    else
                    {
                        // Not enough battery for EnterBattery opens the refresh popup, passing 0
                        // instead of the stage ID.
                        uTicketCharge.Value value4 = new uTicketCharge.Value(eGameMode.LIMIT, 0);
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, value4);
                    }
                }
                else
                {
                    // With no server connection the race starts locally without a request.
                    this.IsRaceStart_ = true;
                    this.MoveMainUI();
                }
            }
        }

        private void ReceiveCampaignRaceStart(HttpResult _err, JSONObject _json)
        {
            if (_err == HttpResult.SUCCESS)
            {
                // On success the reply updates user, battery and single-stage data; room_key is
                // stored only if the reply contains it.
                GameManager.Instance.UserData.FromJsonObjectUserData(_json);
                GameManager.Instance.UserData.FromJsonObjectBattery(_json);
                if (_json.ContainsKey("room_key"))
                {
                    Singleton<CampaignMgr>.Instance.room_key = (int) _json.GetNumber("room_key");
                }
                GameManager.Instance.UserData.FromJsonObjectSinglestage(_json);
                this.MoveMainUI();
            }
            else
            {
                // Clearing the flag lets the player try again after the error popup.
                this.IsRaceStart_ = false;
                UIManager.OpenErrorPopup(_err, null);
            }
        }

        public override bool IsHideParentUI()
        {
            return true;
        }

        private void MoveMainUI()
        {
            if (this.uiValue_ == null)
            {
                this.uiValue_ = new LobbyToRaceValue();
            }
            this.uiValue_.GameMode_ = eGameMode.LIMIT;
            // A play type of Item selects TrackIDItem; any other type selects TrackIDSpeed.
            this.uiValue_.raceMode_ = uRaceType.PlayType;
            this.uiValue_.stageID_ = this.myValue_.Table_.StageID;
            if (this.uiValue_.raceMode_ == ePlayType.Item)
            {
                this.uiValue_.trackID_ = this.myValue_.Table_.TrackIDItem;
            }
            else
            {
                this.uiValue_.trackID_ = this.myValue_.Table_.TrackIDSpeed;
            }
            UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY_TO_RACE, this.uiValue_, true, new OpenSubUIValue[0]);
        }

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_LIMIT_MAIN;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // The cast throws if _value is not a LimitValue.
            this.myValue_ = (LimitValue) _value;
            this.IsRaceStart_ = false;
            this.groupTable_ = DataManager.GetRV3_LimitGroupTable(this.myValue_.Table_.GroupNum);
            this.labTitle_.text = GameManager.GetString(this.groupTable_.GroupString);
            this.labChapterNum_.text = this.myValue_.Table_.StageNum.ToString("0");
            // The stage counts as cleared only when its clear state equals 1; this flag feeds both
            // the rewards and the track info.
            bool bClear = GameManager.Instance.UserData.GetCampaignClearState(this.myValue_.Table_.StageID) == 1;
            this.rewards_.Set(this.myValue_.Table_, bClear);
            this.modeInfo_.Set(this.myValue_.Table_);
            this.ResetPlayCount();
            // The track info always uses the speed track, whatever play type is chosen later.
            RV3_TrackTable table = DataManager.GetRV3_TrackTable(this.myValue_.Table_.TrackIDSpeed);
            this.trackInfo_.Set(table, this.myValue_.Table_.LapCount, bClear);
            this.bottomMenu_.Set(this.myValue_.Table_, false);
            // The ticket display type comes from mode table row 4.
            RV3_ModeTable table2 = DataManager.GetRV3_ModeTable(4);
            LobbyManager.Instance.SetTicket_BigType(table2.ERType);
            return base.OnOpen(_value);
        }

        /// <summary>
        /// Public so the shown play count can be refreshed after opening; it reads the count fresh
        /// from user data each time.
        /// </summary>
        public void ResetPlayCount()
        {
            int campaignClearPlayCount = GameManager.Instance.UserData.GetCampaignClearPlayCount(this.myValue_.Table_.StageID);
            this.info_.Set(this.myValue_.Table_, campaignClearPlayCount);
        }

        /// <summary>
        /// Carries the campaign stage table row from the caller into OnOpen.
        /// </summary>
        public class LimitValue : UIValueBase
        {
            public RV3_CampaignModeTable Table_;

            public LimitValue(RV3_CampaignModeTable _Table)
            {
                this.Table_ = _Table;
            }
        }
    }
}
