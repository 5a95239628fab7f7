//using Revolt3.Game;
using Revolt3.Library;
using System.Collections.Generic;
using MyData.Data;
using static Revolt3.User.Data;
using Revolt3.Car;
using Boomlagoon.JSON;
using UISystem.Mode.Campaign;
//using UISystem.Mode.Character;
using UISystem;
using System;
using Revolt3.Race;
//using UISystem.Data;
//using UISystem.Mode.Garage;
//using Revolt3.Audio;
//using UISystem.Mode.UITIP;

namespace Revolt3.Mode
{
	/// <summary>
	/// Singleton holding one campaign race across its start request, its end and the server's
	/// reward response; CurrentStageID_, IsMissionSuccess_ and Result are written by one step and
	/// read by the next.
	/// </summary>
	public class CampaignMgr : Singleton<CampaignMgr>
    {
        public class ResultInfo
        {
            /// <summary>
            /// Error code from the reward response; only zero leads to the payload being parsed
            /// into the fields below.
            /// </summary>
            public int err = 0;

            /// <summary>
            /// Release sets this to 1; the offline path replaces it with the final ranking, the
            /// online path with race_best_time's rank.
            /// </summary>
            public int MyRank = 0;
            public int MyBestTime = 0;
            public int MyOldBestTime = 0;
            public bool IsChapterclearMsg = false;

            /// <summary>
            /// Sum of main and sub reward values only; random item and box rewards are not added.
            /// </summary>
            public int TotalRewardValue = 0;
            public List<ResultReward> MainReward = new List<ResultReward>();
            public List<ResultReward> SubReward = new List<ResultReward>();
            public List<ResultReward> RndReward = new List<ResultReward>();
            public List<ResultReward> BoxReward = new List<ResultReward>();
            public ResultLotteryReward LotteryReward = new ResultLotteryReward();

            /// <summary>
            /// Baseline taken by Release before a response updates user data; the level and exp
            /// comparisons read it.
            /// </summary>
            public Info OldMyInfo = new Info();
            /// <summary>
            /// One slot per player index up to Constants.MaxPlayer, overwritten by Set on each
            /// successful response.
            /// </summary>
            public PlayerInfo[] RaceInfoList = new PlayerInfo[Constants.MaxPlayer];
            public struct PlayerInfo
            {
                public int FinalRanking;
                public string pic_url;
                public string country;
                public string nickname;
                public float FinishLapTime;
                public int PlayerType;

                /// <summary>
                /// PlayerType codes: -1 when no race info, 1 for the player, 2 for a boss, 0
                /// otherwise. The player test runs first, so an info flagged as both counts as 1.
                /// On null the other fields keep their earlier values.
                /// </summary>
                public void Set(RaceInfo _Info)
                {
                    if (null == _Info)
                    {
                        PlayerType = -1;
                        return;
                    }
                    FinalRanking = _Info.FinalRanking;
                    pic_url = _Info.DescInfo.pic_url;
                    country = _Info.DescInfo.country;
                    nickname = _Info.DescInfo.nickname;
                    FinishLapTime = _Info.FinishLapTime;
                    if (true == _Info.IsPlayer)
                    {
                        PlayerType = 1;
                    }
                    else if(true == _Info.IsBoss)
                    {
                        PlayerType = 2;
                    }
                    else
                    {
                        PlayerType = 0;
                    }
            }
            }
            /// <summary>
            /// Meaningful only after Release has taken the baseline and user data has since been
            /// updated.
            /// </summary>
            public bool  IsLevelUp
            {
                get
                {
                    if (OldMyInfo.level < GameManager.Instance.UserData.Level)
                        return true;
                    else
                        return false; 
                }
            }

            /// <summary>
            /// Must run before user data is refreshed from a response, since OldMyInfo becomes the
            /// baseline. err, IsChapterclearMsg, LotteryReward and RaceInfoList are not reset here.
            /// </summary>
            public void Release()
            {
                GameManager.Instance.UserData.MyInfo.CopyUserData(ref OldMyInfo);
                this.MyRank = 1;
                this.MyBestTime = 0;
                this.MyOldBestTime = 0;
                this.TotalRewardValue = 0;
                MainReward.Clear();
                SubReward.Clear();
                RndReward.Clear();
                BoxReward.Clear();
            }

            /// <summary>
            /// Times compare as integers, lower is better. An old best of 0 means no earlier record
            /// and never counts. Example: old 65000 and new 64800 give true; equal times give
            /// false.
            /// </summary>
            public bool IsBestTime
            {
                get 
                {
                    if (0 == MyOldBestTime)
                        return false;

                    if (MyBestTime < MyOldBestTime)
                        return true;
                    return false;
                }
            }
        }


        
        #region var, property
        /// <summary>
        /// -1 until SendCampaignRaceStart stores a stage; restart and end both reuse the stored
        /// value.
        /// </summary>
        public int CurrentStageID_ = -1;

        /// <summary>
        /// Reset at the start of each SendCampaignRaceEnd, then read by the receive handler for the
        /// analytics label and the result screen.
        /// </summary>
        public bool IsMissionSuccess_ = false;

        public ResultInfo Result = new ResultInfo();
        public  RaceInfo MyRaceInfo_;
        public int room_key = 0;

        /// <summary>
        /// True when level or exp differs from the baseline, so a level change alone also counts.
        /// </summary>
        private bool IsGetExp
        {
            get
            {
                if (GameManager.Instance.UserData.Level == Result.OldMyInfo.level && GameManager.Instance.UserData.Exp == Result.OldMyInfo.exp)
                {
                    return false;
                }
                return true;
            }
        }
		

        /// <summary>
        /// Checked before IsGetExp in OpenRaceResult_LevelRewards, since a level change would
        /// satisfy that test too.
        /// </summary>
        private bool IsLevelUp
        {
            get
            {
                if (GameManager.Instance.UserData.Level > Result.OldMyInfo.level)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region ResultRace
        /// <summary>
        /// Picks the next sub screen in priority order: level up, then exp rewards, then the plain
        /// finish screen. Each branch passes the current sub UI count to CloseSubUI along with the
        /// screen to open, and returns its result.
        /// </summary>
        public bool OpenRaceResult_LevelRewards(UIRaceRsultValue _value)
        {
            int iSubUICount = UIManager.Instance.GetSubUICount();
            if (true == IsLevelUp)
            {
                return UIManager.Instance.CloseSubUI(iSubUICount, new OpenSubUIValue(eSubUI.SU_EFFECT_LEVELUP, _value));
            }

            if (true == IsGetExp)
            {
                return UIManager.Instance.CloseSubUI(iSubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_LEVEL_REWARDS, _value));
            }

            return UIManager.Instance.CloseSubUI(iSubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, _value));
        }
        #endregion

        #region SEND MSG
        /// <summary>
        /// 캠페인 레이스 시작
        /// </summary>
        /// <param name="_StageID"></param>
        /// <param name="_CallBack"></param>
        public void SendCampaignRaceStart(int _StageID, NetworkManager.onCallBack _CallBack)
        {
            // Stored before sending so restart and end refer to the same stage.
            CurrentStageID_ = _StageID;

            NetworkManager.Instance.SendCampaignRaceStart(CurrentStageID_, _CallBack);
        }
        /// <summary>
        /// 캠페인 레이스 재시작
        /// </summary>
        /// <param name="_CallBack"></param>
        public void SendCampaignRaceReStart(NetworkManager.onCallBack _CallBack)
        {
            // Resends the start for the stored stage; if no start ran yet, the id is -1.
            NetworkManager.Instance.SendCampaignRaceStart(CurrentStageID_, _CallBack);
        }
        /// <summary>
        /// 캠페인 레이스 끝
        /// </summary>
        /// <param name="_raceInfo"></param>
        /// <param name="_BossRanking"></param>
        public void SendCampaignRaceEnd(RaceInfo _raceInfo, int _BossRanking)
        {
            IsMissionSuccess_ = false;
            MyRaceInfo_ = _raceInfo;

            // A recording run is stopped here; a replay keeps its state and takes the replay
            // branch below.
            if (ReplayMgr.Ins.State == ReplayMgr.STATE.Recording)
                ReplayMgr.Ins.State = ReplayMgr.STATE.Idle;

            // A retired race is never a success and skips both rules.
            if (true != (GameManager.Instance.RaceManager).IsRetire())
            {
                RV3_CampaignModeTable rv3Table = GameManager.Instance.CurrentStageTable;

                if (rv3Table.StageClearBaseType == eStageClearType.Boss)
                {
                    // Rankings count from 1 as best, so beating the boss means a smaller number:
                    // 2nd with the boss 3rd succeeds, 3rd with the boss 2nd fails.
                    if (_raceInfo.FinalRanking < _BossRanking)//보스전은 높은 랭킹이 갖는다.
                    {
                        IsMissionSuccess_ = true;
                    }
                }
                else
                {
                    // Other stages succeed at or above the table's threshold and use Ranking, not
                    // FinalRanking: Ranking 3 with a base value of 3 passes, 4 fails.
                    if (_raceInfo.Ranking <= rv3Table.StageClearBaseValue)
                    {
                        IsMissionSuccess_ = true;
                    }
                }
            }

            // bNetworkErr is true when connectServer_ is; trial mode forces it false, so trial
            // races stay local.
            bool bNetworkErr = NetworkManager.Instance.connectServer_;
            if(GameManager.Instance.CurrentGameMode == eGameMode.TRIAL)
            {
                bNetworkErr = false;
            }

            // Three outcomes. Replays only show their result and send nothing. Connected runs send
            // the end request and show results later from ReceiveRaceResultReward. Otherwise
            // Result is reset locally with just the final ranking.
            if(ReplayMgr.Ins.State == ReplayMgr.STATE.Replay)
            {
                if (uStage.UI != null)
                    uStage.UI.ShowReplayResult(IsMissionSuccess_);
            }
            else if (true == bNetworkErr) //인터넷 접속 됐을 경우
            {
                NetworkManager.Instance.SendCampaignRaceEnd(CurrentStageID_, _raceInfo, IsMissionSuccess_);
            }
            else
            {
                Result.Release();
                Result.MyRank = _raceInfo.FinalRanking;
                if (uStage.UI != null)
                {
                    if (GameManager.Instance.CurrentGameMode == eGameMode.TRIAL)
                        uStage.UI.ShowTrialResult(IsMissionSuccess_);
                    else
                        uStage.UI.ShowCampaignResult(IsMissionSuccess_);
                }
            }
        }
        /// <summary>
        /// 가챠 돌리기
        /// </summary>
        /// <param name="_IsFirst"></param>
        /// <param name="_CallBack"></param>
        public void SendLotteryCost(bool _IsFirst, NetworkManager.onCallBack _CallBack)
        {
            // Index and GroupNum come from the rndbox in the last reward response; before any
            // response they are 0.
            NetworkManager.Instance.SendLotteryCost(Result.LotteryReward.Index, Result.LotteryReward.GroupNum, _IsFirst, _CallBack);
        }
        #endregion

        #region ReceiveMessage
        public void ReceiveRaceResultReward(int _eer, JSONObject _json )
        {
            Result.err = _eer;
            // Release runs even on error, taking the baseline from user data before this response
            // is applied.
            Result.Release();

            if (_eer == 0)
            {
                //Log 보내기
                eANAL_CATEGORY eAnalCategory = eANAL_CATEGORY.RACE_CAMPAIN;
                int groupNo = GameManager.Instance.CurrentChapterNum;
                int Value = GameManager.Instance.CurrentStageNum;
                // LIMIT mode logs under its own category and uses the group number in place of the
                // chapter number.
                if (GameManager.Instance.CurrentGameMode.Equals(eGameMode.LIMIT))
                {
                    eAnalCategory = eANAL_CATEGORY.RACE_LIMIT;
                    groupNo = GameManager.Instance.CurrentGroupNum;
                    Value = GameManager.Instance.CurrentStageNum;
                }
                
                string strLabel = string.Empty;
                if(IsMissionSuccess_)
                {
                    if(uRaceType.PlayType.Equals(ePlayType.Item))
                        strLabel = eANAL_LABEL.ITEM_SUC.ToString();
                    else
                        strLabel = eANAL_LABEL.SPEED_SUC.ToString();
                }
                else
                {
                    if (uRaceType.PlayType.Equals(ePlayType.Item))
                        strLabel = eANAL_LABEL.ITEM_FAIL.ToString();
                    else
                        strLabel = eANAL_LABEL.SPEED_FAIL.ToString();
                }
                // Numbers are formatted with two digits, so group 3 and stage 7 appear as 03 and
                // 07 in the action text.
                AnalyticsManager.Instance.SendEvent(eAnalCategory.ToString(), Values.MakeString( eANAL_ACTION.STAGE.ToString(), "_", groupNo.ToString("00"), "_",Value.ToString("00")), strLabel, 1f);

                //내 정보 갱신
                GameManager.Instance.UserData.FromJsonObjectUserData(_json);
                GameManager.Instance.UserData.FromJsonObjectBattery(_json); //배터리 정보 갱신

                // The cargo list is rebuilt only when the inventory parse reports true.
                if(GameManager.Instance.UserData.FromJsonObjectInven(_json)) // 창고 + 캐릭터 정보 갱신
                {
                    GameManager.Instance.UserData.InitCargoList();
                }

                GameManager.Instance.UserData.FromJsonObjectSinglestage(_json);//싱글레이스 정보 갱신
                GameManager.Instance.UserData.FromJsonObjectTotalRace(_json); //멀티레이스 정보 갱신
                
                // Each slot is overwritten from the race manager's info for the same index; a null
                // info marks the slot with PlayerType -1.
                for (int i = 0; i < Constants.MaxPlayer; ++i)
                {
                    Result.RaceInfoList[i].Set(GameManager.Instance.RaceManager.GetRaceInfo(i));
                }

                Result.LotteryReward.FromJsonObject(_json);

                // Optional; without it MyRank stays 1 from Release and both times stay 0, so
                // IsBestTime is false.
                if (_json.ContainsKey("race_best_time"))
                {
                    JSONObject jsonBestTime = _json.GetObject("race_best_time");

                    Result.MyRank= (int)jsonBestTime.GetNumber("rank");
                    Result.MyBestTime = (int)jsonBestTime.GetNumber("best_time");
                    Result.MyOldBestTime = (int)jsonBestTime.GetNumber("old_best_time");
                }

                // A missing key resets the flag, which Release leaves alone.
                if (_json.ContainsKey("chapterclear"))
                {
                    Result.IsChapterclearMsg = _json.GetBoolean("chapterclear");
                }
                else
                {
                    Result.IsChapterclearMsg = false;
                }

                if (_json.ContainsKey("reward"))
                {
                    JSONArray arrReward = _json.GetArray("reward");
                    
                    for (int i = 0; i < arrReward.Length; ++i)
                    {
                        // Entries without rewardtype are skipped; a rewardtype naming no enum
                        // member makes Enum.Parse throw and stops the loop.
                        if (arrReward[i].Obj.ContainsKey("rewardtype"))
                        {
                            eResultRewardType eRewardType = (eResultRewardType)Enum.Parse(typeof(eResultRewardType), arrReward[i].Obj.GetString("rewardtype"));

                            // Main and sub rewards add to TotalRewardValue and keep Index 0; only
                            // sub rewards read a type field as their sub type.
                            if (eRewardType == eResultRewardType.mainreward)
                            {
                                ResultReward mrData = new ResultReward(
                                    eResultRewardType.mainreward,
                                    arrReward[i].Obj.GetString("key"),
                                    (int)arrReward[i].Obj.GetNumber("value"),
                                    0,
                                    "None");
                                Result.TotalRewardValue += mrData.Value;
                                Result.MainReward.Add(mrData);
                            }
                            else if (eRewardType == eResultRewardType.subreward)
                            {
                                ResultReward srData = new ResultReward(
                                    eResultRewardType.subreward,
                                    arrReward[i].Obj.GetString("key"),
                                    (int)arrReward[i].Obj.GetNumber("value"),
                                    0,
                                    arrReward[i].Obj.GetString("type"));
                                Result.TotalRewardValue += srData.Value;
                                Result.SubReward.Add(srData);
                            }
                            else if (eRewardType == eResultRewardType.rndItem)
                            {
                                // Random item and box rewards carry their id as Index and stay out
                                // of the total.
                                ResultReward rrData = new ResultReward(
                                    eResultRewardType.rndItem,
                                    arrReward[i].Obj.GetString("key"),
                                    (int)arrReward[i].Obj.GetNumber("value"),
                                    (int)arrReward[i].Obj.GetNumber("id"),
                                    "None");

                                Result.RndReward.Add(rrData);
                            }
                            else if (eRewardType == eResultRewardType.rndbox)
                            {
                                ResultReward rrData = new ResultReward(
                                    eResultRewardType.rndbox,
                                    arrReward[i].Obj.GetString("key"),
                                    (int)arrReward[i].Obj.GetNumber("value"),
                                    (int)arrReward[i].Obj.GetNumber("id"),
                                    "None");

                                Result.BoxReward.Add(rrData);
                            }
                        }
                    }
                }
                // User data is saved only when err is zero.
                GameManager.Instance.UserData.Save();
            }

            // Runs whatever err was, so on error the result screen opens with the lists emptied by
            // Release and the flag set by SendCampaignRaceEnd.
            if (UIManager.Instance.GetCurMainUIType() == eMainUI.MU_STAGE)
            {
                if (uStage.UI != null)
                {
                    uStage.UI.ShowCampaignResult(IsMissionSuccess_);
                }
            }
        }
        #endregion
        

    }
}
