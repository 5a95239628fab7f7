/*
 * Holds the state of the two grand-prix modes and the server round trip of a race in one of them.
 * IGPInfo_ and WGPInfo_ are filled from server JSON by Info.FromJsonObject. SendWGPRaceStart
 * passes the id and key held in WGPInfo_. SendWGPRaceEnd either shows the result at once for a
 * retired racer or posts the finish to the server. ReceiveWGPRaceEnd then compares the old and new
 * rank and best time in WGPInfo_ to fill Result_ before the result screen opens. CheckClassUnlock
 * is a coroutine that sets the class unlock flags from the start grades of the user's cars.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;

using Revolt3.Library;
using MyData.Data;
//using Revolt3.Stage;
using Revolt3.Race;
using Revolt3.Car;
//using Revolt3.EventMgr;

namespace Revolt3.Mode
{
	public class GPMgr : Singleton<GPMgr>
	{
		[Serializable]
		public class Info
		{
			public int SeasonPos    = 0;
			public int SeasonP      = 0;
			/// <summary>
			/// A point on the Time.realtimeSinceStartup clock, not a remaining duration; see how
			/// igpinfo sets it.
			/// </summary>
			public float SeasonEndTime = 0;
			
			public int TodayPos = 0;
			public int BestLapTime = 0;
			
			public float ToDayEndTime = 0;
			public int TrackNum = 0;
			public int TrackID  = 0;
			public int Lap      = 0;
			public int SeasonId = 0;
			public int Id       = 0;
			public int MaxTime = 0;
			public int AICarGroupID = 0;


			public string SecurityKey;
			public int playCountOfRecentlyPlayedLeague;

			public Info() {}

			/// <summary>
			/// Applies the gpmode, igpinfo and igp_info blocks in that order, so a later block
			/// overwrites TodayPos and BestLapTime set by an earlier one; only the key field is
			/// read at the top level.
			/// </summary>
			public void FromJsonObject(JSONObject json)
			{
				if(json.ContainsKey("gpmode"))	
				{
					JSONObject _json = json.GetObject("gpmode");
					

					TodayPos	= (int)_json.GetNumber("today_rank");
					BestLapTime	= (int)_json.GetNumber("besttime");
					SeasonPos	= (int)_json.GetNumber("seasonRank");
					SeasonP		= (int)_json.GetNumber("seasonPoint");
					Id			= (int)_json.GetNumber("id");
					TrackID 	= (int)_json.GetNumber("trackID");
					Lap			= (int)_json.GetNumber("lab");
					MaxTime		= (int)_json.GetNumber("maxTime");
					AICarGroupID = (int)_json.GetNumber("aICarGroupID");

					// The table is looked up by the id in WGPInfo_; when this object is WGPInfo_,
					// that is the id parsed just above.
					RV3_WGPTable wgpTable = DataManager.GetRV3_WGPTable(GPMgr.Instance.WGPInfo_.Id);
					if(wgpTable != null)
					{
						TrackNum = wgpTable.TrackNum;
					}

					if (_json.ContainsKey("playCount")) {
						playCountOfRecentlyPlayedLeague = (int)_json.GetNumber ("playCount");
					}
				}

				if(json.ContainsKey("igpinfo"))	
				{
					JSONObject _json = json.GetObject("igpinfo");

					SeasonPos			= (int)_json.GetNumber("seasion_rank");
					SeasonP				= (int)_json.GetNumber("current_p");
					// Turns the server's remaining seconds into a local deadline: with 3600 left
					// at startup time 100, SeasonEndTime becomes 3700.
					SeasonEndTime		= (int)_json.GetNumber("seasion_end_time") + Time.realtimeSinceStartup;
				
					TodayPos			= (int)_json.GetNumber("today_rank");
					BestLapTime			= (int)_json.GetNumber("besttime");
					ToDayEndTime		= (int)_json.GetNumber("today_end_time") + Time.realtimeSinceStartup;
					TrackNum			= (int)_json.GetNumber("trackNum");
					TrackID				= (int)_json.GetNumber("track");
					Lap					= (int)_json.GetNumber("lap");
					SeasonId			= (int)_json.GetNumber("seasonId");
				}
				if(json.ContainsKey("igp_info"))
				{
					JSONObject _json = json.GetObject("igp_info");
					TodayPos	= (int)_json.GetNumber("rank");
					BestLapTime	= (int)_json.GetNumber("laptime");
				}
				if(json.ContainsKey("key"))
				{
					SecurityKey	= json.GetString("key");
				}
			}
		}


		public class ResultRank
		{

			public int rank;
			public string pic_url;
			public UInt64 uuid;
			public string nickname;
			public string country;
			public int laptime;
			public int level;

			public ResultRank() {}

			public void FromJsonObject(JSONObject _json)
			{
				rank = (int)_json.GetNumber( "rank" );

				if( _json.ContainsKey("pic_url") )
					pic_url = _json.GetString( "pic_url" );
				else
					pic_url = string.Empty;

				uuid = (UInt64)_json.GetNumber( "uuid" );
				nickname = _json.GetString( "nickname" );
				country = _json.GetString( "country" );
				laptime = (int)_json.GetNumber( "laptime" );
				level = (int)_json.GetNumber( "level" );
			}
		}

		public class ResultInfo
		{
			public int err;

			public int MyOldRank = 0;
			public int MyRank = 0;
			public int MyBestTime = 0;
			public int MyOldBestTime = 0;

			//랭킹리스트
			public List<ResultRank> RankList = new List<ResultRank>();

			public ResultInfo() {}

			/// <summary>
			/// Resets before each race end; ranks go to 1, not 0, so IsRankUp gives 0 until new
			/// ranks are set.
			/// </summary>
			public void Release()
			{
				MyOldRank = 1;
				MyRank = 1;
				MyBestTime = 0;
				MyOldBestTime = 0;
				
				RankList.Clear();
			}

			public bool IsBestTime
			{
				get
				{
					// A lower time is better: an old best of 65000 and a new one of 64200 gives
					// true.
					if(MyBestTime < MyOldBestTime)
						return true;
					return false;
				}
			}

			public int IsRankUp
			{
				get
				{
					// A positive value means the player moved up: an old rank of 12 and a new rank
					// of 9 give 3.
					return MyOldRank - MyRank;
				}
			}

			public void FromJsonObjectRankList(JSONObject json)
			{
				// The list is cleared first, so a reply without playrank leaves it empty.
				RankList.Clear();
				if(json.ContainsKey("playrank"))	
				{
					JSONArray _jarray = json.GetArray("playrank");
					for(int i = 0; i < _jarray.Length; ++i)
					{
						ResultRank _rank = new ResultRank();
						_rank.FromJsonObject( _jarray[i].Obj );
						RankList.Add( _rank );
					}
				}
			}
		}

		public GPMgr.Info IGPInfo_ = new GPMgr.Info();
		public GPMgr.Info WGPInfo_ = new GPMgr.Info();
		public GPMgr.ResultInfo Result_ = new GPMgr.ResultInfo();

		public void SendWGPInfo(string carRankType,  NetworkManager.onCallBack _CallBack)
		{
			NetworkManager.Instance.SendWGPInfo(carRankType, _CallBack);
		}

		public void SendWGPRaceStart( NetworkManager.onCallBack _CallBack )
		{
			NetworkManager.Instance.SendWGPRaceStart( WGPInfo_.Id , WGPInfo_.SecurityKey , _CallBack );
		}
		
		public Race.RaceInfo MyRaceInfo_;

		public eCarRankType curGpxCarRank;

		/// <summary>
		/// Result_ is reset before either branch, so a retired racer sees the reset values on the
		/// result screen.
		/// </summary>
		public void SendWGPRaceEnd(float _Distance, Race.RaceInfo _MyRaceInfo)
		{
			MyRaceInfo_ = _MyRaceInfo;
			Result_.Release();
			
			// Replay recording is stopped before the result is sent or shown.
			if(ReplayMgr.Ins.State == ReplayMgr.STATE.Recording) ReplayMgr.Ins.State = ReplayMgr.STATE.Idle;

			if(GameManager.Instance.RaceManager.IsRetire())
			{
				if( null != UISystem.uStage.UI )
					UISystem.uStage.UI.WGPResult();
			}
			else
			{
				// The finish lap time is sent as whole milliseconds: 62.345 s becomes 62345, with
				// the fraction cut off.
				NetworkManager.Instance.SendWGPRaceEnd(WGPInfo_.Id, _Distance, (int)(MyRaceInfo_.FinishLapTime * 1000), WGPInfo_.SecurityKey, (int)curGpxCarRank, new NetworkManager.onCallBack(ReceiveWGPRaceEnd));
			}
			Debug.Log("SendWGPRaceEnd IsRetire: " + GameManager.Instance.RaceManager.IsRetire());
		}
		
		private void ReceiveWGPRaceEnd(NetworkManager.HttpResult _err, JSONObject _json)
		{
			if ( _err == NetworkManager.HttpResult.Ok ) 
			{
				//결과 셋팅
				Result_.MyOldRank = WGPInfo_.TodayPos;
				Result_.MyOldBestTime = WGPInfo_.BestLapTime;

				int oldTrackId = WGPInfo_.TrackID;

				WGPInfo_.FromJsonObject(_json);

				// On a new track, or with no earlier rank, old equals new, so the screen shows no
				// rank change and IsBestTime is false.
				if ( WGPInfo_.TrackID != oldTrackId
				    || Result_.MyOldRank <= 0)
				{
					Result_.MyOldRank = WGPInfo_.TodayPos;
					Result_.MyOldBestTime = WGPInfo_.BestLapTime;
				}
				
				Result_.MyRank = WGPInfo_.TodayPos;
				Result_.MyBestTime = WGPInfo_.BestLapTime;
				Result_.FromJsonObjectRankList(_json);
			}
			else
			{
				Debug.LogError("ReceiveWGPRaceEnd error: " + _err.ToString());
			}
			
			// The result screen opens on both success and error, so the flow goes on even when the
			// request fails.
			if( null != UISystem.uStage.UI )
				UISystem.uStage.UI.WGPResult();
		}

        public bool unlockedClassC = false;
        public bool unlockedClassB = false;

        /// <summary>
        /// Runs as a coroutine and yields one frame per car. It skips the scan, the waiting screen
        /// and the wait when both classes are already unlocked.
        /// </summary>
        public IEnumerator CheckClassUnlock(DelegateDefault onFinishedCheck = null)
        {
            bool _unlockedClassB = Instance.unlockedClassB;
            bool _unlockedClassC = Instance.unlockedClassC;

            if (_unlockedClassB && _unlockedClassC)
            {
                if (onFinishedCheck != null) onFinishedCheck();
                yield break;
            }

            uWaiting.Show(true, this);

            int cnt_startGradeC = 0;
            int cnt_startGradeB = 0;

            for (int i = 0; i < GameManager.Instance.UserData.CarTableDataList.Count; i++)
            {
                CarTableData tableData = GameManager.Instance.UserData.CarTableDataList[i];

                // A start grade of 2 counts toward class C and 3 toward class B; other grades are
                // not counted.
                if (tableData.BodyTable.BodyStartGrade.Equals(2))
                {
                    cnt_startGradeC++;
                }
                else if (tableData.BodyTable.BodyStartGrade.Equals(3))
                {
                    cnt_startGradeB++;
                }
                yield return null;
            }

            // The flags only go from false to true; this check never locks a class again.
            if (!_unlockedClassB && cnt_startGradeB > 0)
            {
                Instance.unlockedClassB = true;
            }
            if (!_unlockedClassC && cnt_startGradeC > 0)
            {
                Instance.unlockedClassC = true;
            }

            uWaiting.Show(false, this);


            if (onFinishedCheck != null) onFinishedCheck();
        }
	}
}
