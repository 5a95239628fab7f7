/*
 * Shows one way to get an item as a row with a message and either a selectable marker or a lock
 * marker. One Set overload takes ready text and a select flag. The other stores a condition type
 * and table ID, builds the text in GetConditionMsg and decides the lock in SetLockItem from the
 * player's campaign progress or the limit mode open state. type_ and detailCondition_ are the
 * shared state that both click handlers read, so a Set call must come first. OnClick_Item opens
 * the matching shop or mode popup while the lock marker is hidden, and OnClick_LockItem explains
 * the lock.
 */
namespace UISystem
{
    using MyData;
    using Revolt3;
    using static Revolt3.Constants;
    using UnityEngine;

    public class uConditionItem : MonoBehaviour
    {
        [SerializeField]
        private GameObject objSelect_;
        [SerializeField]
        private GameObject objLock_;
        [SerializeField]
        private GameObject objTimer_;
        [SerializeField]
        private UILabel labMsg_;
        [SerializeField]
        private uTimer timer_;
        /// <summary>
        /// Picks which message, lock rule and click action apply.
        /// </summary>
        private MyData.Data.eGetConditionType type_;
        /// <summary>
        /// Row ID passed to GetRV3_CampaignModeTable, for both the CampaignMode and LimitMode
        /// types.
        /// </summary>
        private int detailCondition_;

        /// <summary>
        /// Leaves detailCondition_ unchanged, so a later click uses the ID stored by an earlier
        /// call, or 0 on a fresh component.
        /// </summary>
        public void Set(MyData.Data.eGetConditionType _type, string _msg, bool _select)
        {
            this.type_ = _type;
            this.labMsg_.text = _msg;
            if (this.type_ == MyData.Data.eGetConditionType.None)
            {
                // Nothing in this class turns the message label back on, so a reused row once set
                // to None keeps its text hidden.
                this.labMsg_.cachedGameObject.SetActive(false);
                this.objSelect_.SetActive(false);
                this.objLock_.SetActive(false);
            }
            else if (_select)
            {
                this.objSelect_.SetActive(true);
                this.objLock_.SetActive(false);
            }
            else
            {
                this.objSelect_.SetActive(false);
                this.objLock_.SetActive(true);
            }
        }

        public void Set(MyData.Data.eGetConditionType _type, int _detailCondition)
        {
            this.type_ = _type;
            this.detailCondition_ = _detailCondition;
            this.labMsg_.text = this.GetConditionMsg();
            this.SetLockItem();
        }

        private void SetLockItem()
        {
            // Starts true, so shop, drawing and event types always show as selectable.
            bool _select = true;
            if (this.type_ == MyData.Data.eGetConditionType.None)
            {
                this.labMsg_.cachedGameObject.SetActive(false);
                this.objSelect_.SetActive(false);
                this.objLock_.SetActive(false);
            }
            else
            {
                if (this.type_ == MyData.Data.eGetConditionType.CampaignMode)
                {
                    MyData.Data.RV3_CampaignModeTable campaignModeTable = MyData.Data.DataManager.GetRV3_CampaignModeTable(this.detailCondition_);
                    // A missing row gives chapter 0 and stage 0, which any progress past chapter 0
                    // unlocks.
                    int chapterNum = (campaignModeTable == null) ? 0 : campaignModeTable.ChapterNum;
                    int stageNum = (campaignModeTable == null) ? 0 : campaignModeTable.StageNum;
                    if (GameManager.Instance.UserData.ProgressChapterNum > chapterNum)
                    {
                        _select = true;
                    }
                    else if (GameManager.Instance.UserData.ProgressChapterNum == chapterNum)
                    {
                        // Within the current chapter, stages up to one past the cleared stage are
                        // open. With progress stage 3, stage 4 is selectable and stage 5 is
                        // locked.
                        if (stageNum > (GameManager.Instance.UserData.ProgressStageNum + 1))
                        {
                            _select = false;
                        }
                        else
                        {
                            _select = true;
                        }
                    }
                    else if (GameManager.Instance.UserData.ProgressChapterNum < chapterNum)
                    {
                        // A later chapter opens only at its first stage, and only when the player
                        // cleared the last stage of the chapter just before it. With progress at
                        // chapter 2, stage StageCount, chapter 3 stage 1 opens, but chapter 4
                        // stays locked.
                        if (((GameManager.Instance.UserData.ProgressStageNum == GlobalWeight_INT.StageCount) && (stageNum == 1)) && ((chapterNum - GameManager.Instance.UserData.ProgressChapterNum) == 1))
                        {
                            _select = true;
                        }
                        else
                        {
                            _select = false;
                        }
                    }
                }
                else if (this.type_ == MyData.Data.eGetConditionType.LimitMode)
                {
                    _select = this.GetLimitOpenState();
                }
                // The two markers are always opposite here, and OnClick_Item uses the lock marker
                // as its gate.
                this.objSelect_.SetActive(_select);
                this.objLock_.SetActive(!_select);
            }
        }

        /// <summary>
        /// Fixed strings for the shop, drawing and event types, and format strings filled with
        /// chapter and stage or with group name and stage. Any other type, None included, yields an
        /// empty string.
        /// </summary>
        private string GetConditionMsg()
        {
            if (this.type_ == MyData.Data.eGetConditionType.PartsPackageShop)
            {
                return STR.Condition_PartsPackage;
            }
            if (this.type_ == MyData.Data.eGetConditionType.AfterMarket)
            {
                return STR.Condition_AfterMarket;
            }
            if (this.type_ == MyData.Data.eGetConditionType.BPShop)
            {
                return STR.Condition_BpShop;
            }
            if (this.type_ == MyData.Data.eGetConditionType.Drawing)
            {
                return STR.Condition_Drawing;
            }
            if (this.type_ == MyData.Data.eGetConditionType.Event)
            {
                return STR.Condition_OnlyEvent;
            }
            if (this.type_ == MyData.Data.eGetConditionType.CampaignMode)
            {
                MyData.Data.RV3_CampaignModeTable campaignModeTable = MyData.Data.DataManager.GetRV3_CampaignModeTable(this.detailCondition_);
                // A missing row formats as chapter 0, stage 0.
                return string.Format(STR.Condition_Campaign, (campaignModeTable == null) ? 0 : campaignModeTable.ChapterNum,
                    (campaignModeTable == null) ? 0 : campaignModeTable.StageNum);
            }
            if (this.type_ != MyData.Data.eGetConditionType.LimitMode)
            {
                return string.Empty;
            }
            // The group name comes from the limit group named by the campaign row's GroupNum,
            // passed through GameManager.GetString. A missing row leaves an empty name and stage
            // 0.
            string groupName = string.Empty;
            int stage = 0;
            MyData.Data.RV3_CampaignModeTable VTable = MyData.Data.DataManager.GetRV3_CampaignModeTable(this.detailCondition_);
            if (VTable != null)
            {
                MyData.Data.RV3_LimitGroupTable LVTable = MyData.Data.DataManager.GetRV3_LimitGroupTable(VTable.GroupNum);
                groupName = (LVTable == null) ? string.Empty : GameManager.GetString(LVTable.GroupString);
                stage = VTable.StageNum;
            }
            return string.Format(STR.Condition_Limit, groupName, stage);
        }

        private bool GetLimitOpenState()
        {
            // A missing campaign row counts as closed. Otherwise the group table, which may be
            // null, and the ID go to Constants.GetLimitModeOpenState.
            MyData.Data.RV3_CampaignModeTable VTable = MyData.Data.DataManager.GetRV3_CampaignModeTable(this.detailCondition_);
            if (VTable == null)
            {
                return false;
            }
            int groupID = VTable.GroupNum;
            MyData.Data.RV3_LimitGroupTable LVTable = MyData.Data.DataManager.GetRV3_LimitGroupTable(groupID);
            return Constants.GetLimitModeOpenState(LVTable, this.detailCondition_);
        }

        public void OnClick_Item()
        {
            // Locked rows ignore this click; OnClick_LockItem handles them.
            if (!objLock_.activeSelf)
            {
                if (this.type_ == MyData.Data.eGetConditionType.AfterMarket)
                {
                    uPopupShop_BPAM.Value value = new uPopupShop_BPAM.Value(eShopBPAMType.AfterMarket);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_BPAM, value);
                }
                else if (this.type_ == MyData.Data.eGetConditionType.BPShop)
                {
                    uPopupShop_BPAM.Value value2 = new uPopupShop_BPAM.Value(eShopBPAMType.BPMarket);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_BPAM, value2);
                }
                else if (this.type_ == MyData.Data.eGetConditionType.CampaignMode)
                {
                    // The looked-up row is passed as is, even when it is null.
                    uPopupMode_Campaign.CampaignModeValue value3 =
                        new uPopupMode_Campaign.CampaignModeValue(MyData.Data.DataManager.GetRV3_CampaignModeTable(this.detailCondition_), false);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, value3);
                }
                else if (this.type_ == MyData.Data.eGetConditionType.Drawing)
                {
                    // Drawing opens its popup with no argument. Event and None have no branch and
                    // do nothing.
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS, null);
                }
                else if (this.type_ == MyData.Data.eGetConditionType.LimitMode)
                {
                    MyData.Data.RV3_CampaignModeTable VTable = MyData.Data.DataManager.GetRV3_CampaignModeTable(this.detailCondition_);
                    if (VTable == null)
                    {
                        return;
                    }
                    uLimit_Main.LimitValue value = new uLimit_Main.LimitValue(VTable);
                    // When the limit popup is already open, the code reruns its OnOpen with the
                    // new value instead of opening a second one, then calls CloseSubUI(1, null).
                    // The coroutine is started on this component, so it stops if this row's object
                    // is destroyed or deactivated.
                    if (UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_LIMIT_MAIN) != null)
                    {
                        uLimit_Main ui = (uLimit_Main)UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_LIMIT_MAIN);
                        base.StartCoroutine(ui.OnOpen(value));
                        UIManager.Instance.CloseSubUI(1, null);
                        return;
                    }
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_MAIN, value);
                }
                else if (this.type_ == MyData.Data.eGetConditionType.PartsPackageShop)
                {
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN, new uPopupShop_Main.Value(eShopMainType.PartsPackage));
                }
            }
        }

        public void OnClick_LockItem()
        {
            // Only the campaign and limit types show a lock explanation; other types ignore the
            // click.
            if (this.type_ == MyData.Data.eGetConditionType.CampaignMode)
            {
                uMsgBox_Ok.Value messageBoxValue = new uMsgBox_Ok.Value(STR.ConditionItem_Lock_Campaign_Title, STR.ConditionItem_Lock_Campaign_Msg, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, messageBoxValue);
            }
            else if (this.type_ == MyData.Data.eGetConditionType.LimitMode)
            {
                uMsgBox_Ok.Value value2 = new uMsgBox_Ok.Value(STR.ConditionItem_Lock_Limit_Title, STR.ConditionItem_Lock_Limit_Msg, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value2);
            }
        }
    }
}
