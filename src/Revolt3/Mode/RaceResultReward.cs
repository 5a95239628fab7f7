/*
 * Holds reward entries parsed from server JSON for a race result. ResultReward converts the reward
 * type and sub type strings to enum values by name when constructed. ResultLotteryReward rebuilds
 * its list from the rndbox object, whose id and group number are later sent back when the lottery
 * is played.
 */
using Boomlagoon.JSON;
using MyData.Data;
using Revolt3.Library;
using Revolt3.Race;
using static Revolt3.User.Data;
using System;
using System.Collections.Generic;
using System.Text;

namespace Revolt3.Mode
{
    /// <summary>
    /// One reward line; RewardType records which result list it belongs to, while Type is the
    /// reward kind parsed from text.
    /// </summary>
    public class ResultReward
    {
        public eResultRewardType RewardType;
        public eRewardType Type;
        public int Value = 0;
        public int Index = 0;
        public eStageClearSubType SubType;

        public ResultReward(eResultRewardType _RewardType, string _Type, int _Value, int _Index = 0, string _SubType = "None")
        {
            RewardType = _RewardType;
            // Enum.Parse matches member names and throws when the string names no member, so one
            // malformed reward aborts the whole parse.
            Type = (eRewardType)Enum.Parse(typeof(eRewardType), _Type);
            Value = _Value;
            Index = _Index;
            // The default "None" is parsed like any other name; main, random and lottery rewards
            // all pass it.
            SubType = (eStageClearSubType)Enum.Parse(typeof(eStageClearSubType), _SubType);
        }
    }
    public class ResultLotteryReward
    {
        public int Index = 0;
        public int GroupNum = 0;
        public List<ResultReward> Reward = new List<ResultReward>();

        public void FromJsonObject(JSONObject json)
        {
            // Cleared first, so a response without rndbox leaves an empty list while Index and
            // GroupNum keep the previous response's values.
            Reward.Clear();
            if(json.ContainsKey("rndbox"))
            {
                JSONObject rndbox = json.GetObject("rndbox");
                Index =(int)rndbox.GetNumber("id");
                GroupNum = (int)rndbox.GetNumber("groupNum");

                // The box is read as three slots with suffixes 1 to 3; each slot's RewardID
                // becomes its Index.
                ResultReward data1 = new ResultReward(
                    eResultRewardType.Lottery,
                    rndbox.GetString("RewardType1"),
                    (int)rndbox.GetNumber("RewardValue1"),
                    (int)rndbox.GetNumber("RewardID1"),
                    "None");
                Reward.Add(data1);

                ResultReward data2 = new ResultReward(
                        eResultRewardType.Lottery,
                        rndbox.GetString("RewardType2"),
                        (int)rndbox.GetNumber("RewardValue2"),
                        (int)rndbox.GetNumber("RewardID2"),
                        "None");
                Reward.Add(data2);

                ResultReward data3 = new ResultReward(
                    eResultRewardType.Lottery,
                    rndbox.GetString("RewardType3"),
                    (int)rndbox.GetNumber("RewardValue3"),
                    (int)rndbox.GetNumber("RewardID3"),
                    "None");
                Reward.Add(data3);
            }
        }
    }
}
