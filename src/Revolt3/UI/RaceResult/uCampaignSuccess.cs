/*
 * Runs the success panel for campaign and limit races. OnEnable fills in the best lap, the main
 * reward, the retry battery cost and the sub challenge rewards from the CampaignMgr result.
 * Animation events are passed on to the child reward components. The retry click reads
 * EnterBattery_, which OnEnable stores, so the panel must be enabled before the button is used. A
 * retry either asks the server first and restarts in its callback, or, when offline, restarts
 * straight away through the same coroutine.
 */
using UnityEngine;
using System.Collections;
using UISystem;

namespace Revolt3.UI.RaceResult
{
	/// <summary>
	/// Campaign success.
	/// </summary>
    public class uCampaignSuccess : MonoBehaviour
    {
		public uBestLapTime			LapTime;
		public uReward				MainReward;   // 메인 보상
		public uSubChallengeMain	SubReward;    // 서브 챌린지 보상

        [SerializeField]
        private UILabel				Label_RetryRaceBatteryCount;
        [SerializeField]
        private GameObject			objBtnRetry_;
        [SerializeField]
        private GameObject			objBtnShare_;

		/// <summary>
		/// Battery cost of the current stage, copied in OnEnable. It keeps its previous value, 0
		/// before any copy, when GameManager is missing.
		/// </summary>
		int EnterBattery_;
	
		#region RaceResult Animation Event Frames.

		/// <summary>
		/// 서브 챌린지 1 재생
		/// </summary>
		public void		PlaySubChallenge1()
		{
			SubReward.PlaySubChallenge1();
		}

		/// <summary>
		/// 서브 챌린지 2 재생
		/// </summary>
		public void		PlaySubChallenge2()
		{
			SubReward.PlaySubChallenge2();
		}

		/// <summary>
		/// 재생 메인 보상 애니 이펙트.
		/// </summary>
		public void		PlayMainRewardAniEF()
		{
			MainReward.PlayAniEF();
			SoundMgr.PlayUISound(SoundMgr.eUISound.End_money);
		}

		/// <summary>
		/// 재생 총계 보상 애니 이펙트.
		/// </summary>
		public void		PlayTotalRewardAniEF()
		{
			SubReward.PlayTotalRewardAniEF();
		}

		#endregion

		/// <summary>
		/// 게임오브젝트 On
		/// </summary>
		void OnEnable()
		{
			// During the two race result tutorial steps, share and replay are hidden. ReplayBtn is
			// looked up as a sibling under the share button's parent.
			if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.RACE_RESULT_OK || 
                Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.RACE_RESULT_OK2nd)
			{
                objBtnShare_.SetActive(false);
                objBtnShare_.transform.parent.Find("ReplayBtn").gameObject.SetActive(false);                
			}

			if (GameManager.Instance != null)
			{
				if (GameManager.Instance.CurrentGameMode != eGameMode.CAMPAIGN && GameManager.Instance.CurrentGameMode != eGameMode.LIMIT)
				{
					// Other game modes leave here, so the battery label and SubReward.Set are
					// skipped as well.
					return;
				}

				Mode.CampaignMgr.ResultInfo resultInfo = Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result;
				if (resultInfo.IsBestTime)
				{
					// LapTime.Set activates its own object, so Hide is needed in the other branch
					// to clear a lap shown before.
					LapTime.Set(resultInfo.MyBestTime, resultInfo.MyOldBestTime);
				}
				else
				{
					LapTime.Hide();
				}

				// Only the first main reward is shown. An empty list shows 0 coins, so the panel
				// never keeps stale values.
				if (resultInfo.MainReward.Count > 0)
				{
					MainReward.Set(resultInfo.MainReward[0].Type, resultInfo.MainReward[0].Value, false);
				}
				else
				{
					MainReward.Set(MyData.Data.eRewardType.Coin, 0, false);
				}

				EnterBattery_ = GameManager.Instance.CurrentStageTable.EnterBattery;

				// The retry button is only toggled for Campaign stages; other stage types keep its
				// current active state.
				if (GameManager.Instance.CurrentStageTable.CampaignModeType == MyData.Data.eCampaignModeType.Campaign)
				{
					// 일반 챔페인 스테이지 보스전 이상일 경우에만 Retry Race 버튼을 보여준다.
					objBtnRetry_.SetActive(GameManager.Instance.CurrentStageTable.StageType == MyData.Data.eStageType.Boss);
				}
			}

			// The "0" format prints the whole number, so a cost of 3 shows as "3".
			Label_RetryRaceBatteryCount.text = EnterBattery_.ToString("0");
			SubReward.Set();
		}

		/// <summary>
		/// Raises the click retry race event.
		/// </summary>
		public void	OnClick_RetryRace()
		{
			// Without a server connection, the battery and clear count checks are skipped and the
			// race restarts locally.
			if (NetworkManager.Instance.connectServer_ == true)
			{
				if (GameManager.Instance.CurrentGameMode == eGameMode.LIMIT)
				{
					// A limit stage with no recorded clear play opens the refill box with the
					// stage ID. A battery shortfall below opens it with 0 instead.
					if (GameManager.Instance.UserData.GetCampaignClearPlayCount(GameManager.Instance.CurrentStageID) < 1)
					{
						uTicketCharge.Value val = new uTicketCharge.Value(eGameMode.LIMIT, GameManager.Instance.CurrentStageID);
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, val);
						return;
					}

					if (GameManager.Instance.UserData.CheckBattery(MyData.Data.eTicketType.Battery, EnterBattery_) == true)
					{
						Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.SendCampaignRaceReStart(ReceiveCampaignRaceReStart);
					}
					else
					{
						uTicketCharge.Value val = new uTicketCharge.Value(eGameMode.LIMIT, 0);
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, val);
					}
				}
				else
				{
					if (GameManager.Instance.UserData.CheckBattery(MyData.Data.eTicketType.Battery, EnterBattery_) == true)
					{
						Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.SendCampaignRaceReStart(ReceiveCampaignRaceReStart);
					}
					else
					{
						uTicketCharge.Value val = new uTicketCharge.Value(eGameMode.CAMPAIGN, 0);
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, val);
					}
				}
			}
			else
			{
				RestartRace();
			}
		}

		/// <summary>
		/// Receives the campaign race re start.
		/// </summary>
		/// <param name="_err">Error.</param>
		/// <param name="_json">Json.</param>
		void ReceiveCampaignRaceReStart(NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
		{
			if (_err == NetworkManager.HttpResult.SUCCESS)
			{
				// User data, battery and single stage data are all refreshed from the response
				// before the race restarts, so the new battery count is in place.
				GameManager.Instance.UserData.FromJsonObjectUserData(_json);
				GameManager.Instance.UserData.FromJsonObjectBattery(_json);
				GameManager.Instance.UserData.FromJsonObjectSinglestage(_json);

				ReplayMgr.Ins.State = ReplayMgr.STATE.Recording;

				RestartRace();
			}
			else
			{
				UIManager.OpenErrorPopup(_err);
			}
		}

		void	RestartRace()
		{
			StartCoroutine(this.RestartRaceCoroutine());
		}

		/// <summary>
		/// Restarts the race coroutine.
		/// </summary>
		/// <returns>The race coroutine.</returns>
		IEnumerator	RestartRaceCoroutine()
		{
			// CloseSubUI(1) is polled once per frame until it reports true; only then does the
			// restart sequence run.
			while (true)
			{
				if (UIManager.Instance.CloseSubUI(1) == true)
				{
					break;
				}

				yield return new WaitForEndOfFrame();
			}

			// Recording is set here as well as in the server callback, because the offline path
			// reaches this coroutine without that callback.
			ReplayMgr.Ins.State = ReplayMgr.STATE.Recording;

			SoundMgr.Instance.StopBgm();

			MapManager.Instance.InitMapObject();

			// The map objects are reset before GameManager restarts, and the countdown starts last
			// with no delay.
			GameManager.Instance.Restart();

			GameManager.Instance.StartCountDown(0.0f);
		}

		/// <summary>
		/// 재생 리플레이
		/// </summary>
		public void	OnClick_Replay()
		{
			// The replay starts only when the sub UI close callback fires, while the analytics
			// event is sent at once.
			UIManager.Instance.CloseSubUI(
				delegate ()
				{
					ReplayMgr.Ins.PlayReplay();
				}
				, 1);

			AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.INGAME.ToString(), eANAL_ACTION.REPLAY.ToString(), eANAL_LABEL.TOTAL.ToString());
		}

		public void OnClick_Share()
		{
			Revolt3.Mode.CampaignMgr.ResultInfo resultInfo = Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result;

			// The time is in milliseconds and is cut to hundredths. For example, 83456 gives min
			// 1, sec 83 % 60 = 23 and msc 456 / 10 = 45, which reads "01:23.45".
			int min = resultInfo.MyBestTime / 60000;
			int sec = (resultInfo.MyBestTime / 1000) % 60;
			int msc = (resultInfo.MyBestTime % 1000) / 10;

			string str_BestLap = string.Format("{0:00}:{1:00}.{2:00}", min, sec, msc);

			if (GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN)
			{
				MyData.Data.RV3_TrackTable TrackTable = MapManager.Instance.GetCurTrackTable();

				string strContents = string.Format(Constants.STR.FBShare_CampaignRaceTime_Desc,
                                                    GameManager.Instance.CurrentChapterNum + "-" + GameManager.Instance.CurrentStageNum, 
                                                    GameManager.GetEnumString(TrackTable.MapName.ToString()), 
                                                    GameManager.Instance.UserData.Nickname, 
                                                    str_BestLap);
            
				FaceBookMgr.Ins.UploadScreenShot(strContents, CallbackUpload);
			}
			else
			{
				// Any mode other than campaign is treated as limit here, and the group name is
				// read from the group table of the current stage.
				MyData.Data.RV3_LimitGroupTable GrpTable = MyData.Data.DataManager.GetRV3_LimitGroupTable(GameManager.Instance.CurrentStageTable.GroupNum);

				string strContents = string.Format(Constants.STR.FBShare_LimitRaceTime_Desc, 
                                                    GameManager.GetString(GrpTable.GroupString),
                                                    GameManager.Instance.CurrentStageNum, 
                                                    GameManager.Instance.UserData.Nickname, 
                                                    str_BestLap);

				FaceBookMgr.Ins.UploadScreenShot(strContents, CallbackUpload);
			}		
		}

		void	CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg = "")
		{
			if (_err == NetworkManager.HttpResult.SUCCESS)
			{
				AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.SHARE.ToString(), eANAL_LABEL.RACE_RESULT.ToString());
				uMsgBox_Ok.Value okData = new uMsgBox_Ok.Value(Constants.STR.FBShare_Success, null);
				UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, okData);
			}
			else
			{
				// A non-empty error message is shown in a titled popup; otherwise the generic
				// popup for the HTTP result is used.
				if(_ErrorMsg.Length > 0)
				UISystem.UIManager.OpenPopup(Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg);
				else
				UIManager.OpenErrorPopup(_err);
			}
		}
	}
}
