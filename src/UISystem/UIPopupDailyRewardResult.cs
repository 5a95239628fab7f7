/*
 * Displays one attendance reward. It fills the reward item in the OFF state with the given type,
 * index and amount. The message is formatted from GetDailyRewardDesc with the coin name, the gem
 * name, or, for any other type, the item table's material name. The amount is shown with thousands
 * separators, and the box background takes the box sprite's colour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyData.Data;
using Revolt3;
using UISystem.DailyRewards;

namespace UISystem
{
    public class uPopupDailyRewardResult : SubUIBase
    {
        #region innerclass
        public class Value : UIValueBase
        {
            public eAttendanceRewardType itemType_;
            /// <summary>
            /// Read only when the type is neither Coin nor Gem, and then used as the item table ID.
            /// </summary>
            public int Index_;
            public int value_;

            public Value(eAttendanceRewardType _itemType, int _Index, int _value)
            {
                itemType_ = _itemType;
                Index_ = _Index;
                value_ = _value;
            }
        }
        #endregion

        #region serialize
        [SerializeField]
        uDailyRewardItem rewardItem_;
        [SerializeField]
        UISprite rewardBox_;
        [SerializeField]
        UISprite rewardBoxBg_;
        [SerializeField] UILabel msg_;
        #endregion

        #region fields
        Value value_;
        #endregion

        #region mono
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_DAILYREWARD_RESULT; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            value_ = (Value)_value;

            // The last argument, the VIP double level, is always 0 here.
            rewardItem_.Init(uDailyRewardItem.eSTATE.OFF, value_.itemType_, value_.Index_, value_.value_, 0);
            if(value_.itemType_ == eAttendanceRewardType.Coin)
            {
                // "N0" renders 12345 as "12,345" under an English culture, with no decimals.
                msg_.text = string.Format(Constants.STR.GetDailyRewardDesc, Constants.STR.Coin, value_.value_.ToString("N0"));
            }
            else if (value_.itemType_ == eAttendanceRewardType.Gem)
            {
                msg_.text = string.Format(Constants.STR.GetDailyRewardDesc, Constants.STR.Gem, value_.value_.ToString("N0"));
            }
            else
            {
                // Any non-currency reward is looked up by Index_ to get the localised material
                // name.
                var table = DataManager.GetRV3_ItemTable(value_.Index_);
                msg_.text = string.Format(Constants.STR.GetDailyRewardDesc, GameManager.GetString(table.MaterialName), value_.value_.ToString("N0"));
            }
            rewardBoxBg_.color = rewardBox_.color;

            return base.OnOpen(_value);
        }
        #endregion
    }

}
