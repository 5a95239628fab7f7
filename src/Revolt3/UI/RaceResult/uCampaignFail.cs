/*
 * Fills the failed-race result panel each time it is enabled, using total and best lap seconds
 * from CampaignMgr's race info, the current stage's battery cost, and the first main reward (or
 * zero coins if there is none). Retry goes through the server when it is connected. Every mode
 * needs enough battery, and LIMIT also needs the stage to have been cleared at least once; a
 * shortage opens the ticket refresh box instead. A successful reply loads user, battery and stage
 * data before the race restarts, and offline the race restarts locally.
 */
using UnityEngine;
using System.Collections;
using UISystem;

namespace Revolt3.UI.RaceResult
{
	/// <summary>
	/// Campaign fail.
	/// </summary>
    public class uCampaignFail : MonoBehaviour
    {
		[SerializeField] UILabel Label_TotalLapTime = null;
		[SerializeField] UILabel Label_BestLapTime = null;
		[SerializeField] UILabel Label_RetryRaceBatteryCount = null;

		[SerializeField] uReward MainReward;

		/// <summary>
		/// Set in OnEnable and checked by OnClick_RetryRace, so a retry relies on the value read
		/// when the panel was last enabled.
		/// </summary>
		private int EnterBattery_ = 0;

		/// <summary>
		/// 게임오브젝트 On
		/// </summary>
		void OnEnable()
		{
			// An early return leaves the labels and EnterBattery_ as they were.
			if (Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance == null || Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.MyRaceInfo_ == null)
			{
				return;
			}

			// Seconds become milliseconds, and msc is hundredths: 83.456 s gives 83456, so min 1,
			// sec 23, msc 45, shown as "01:23.45".
			int totalLapTime = (int)(Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.MyRaceInfo_.FinishLapTime * 1000.0f);
			int bestLapTime = (int)(Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.MyRaceInfo_.BestLapTime * 1000.0f);
			int min = totalLapTime / 60000;
			int sec = (totalLapTime / 1000) % 60;
			int msc = (totalLapTime % 1000) / 10;
			// A negative time gives negative parts under C# truncation, for example -1500 gives
			// min 0, sec -1, msc -50; each part is clamped to 0, so the label reads "00:00.00".
			if (min < 0)
			{
				min = 0;
			}

			if (sec < 0)
			{
				sec = 0;
			}

			if (msc < 0)
			{
				msc = 0;
			}

			if (Label_TotalLapTime)
			{
				Label_TotalLapTime.text = string.Format("{0:00}:{1:00}.{2:00}", min, sec, msc);
			}

			min = bestLapTime / 60000;
			sec = (bestLapTime / 1000) % 60;
			msc = (bestLapTime % 1000) / 10;
			if (min < 0)
			{
				min = 0;
			}

			if (sec < 0)
			{
				sec = 0;
			}

			if (msc < 0)
			{
				msc = 0;
			}

			if (Label_BestLapTime)
			{
				Label_BestLapTime.text = string.Format("{0:00}:{1:00}.{2:00}", min, sec, msc);
			}

			EnterBattery_ = GameManager.Instance.CurrentStageTable.EnterBattery;
			Label_RetryRaceBatteryCount.text = EnterBattery_.ToString("0");

			Mode.CampaignMgr.ResultInfo resultInfo = Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result;
			// Only the first main reward is shown.
			if (resultInfo.MainReward.Count > 0)
			{
				MainReward.Set(resultInfo.MainReward[0].Type, resultInfo.MainReward[0].Value, true);
			}
			else
			{
				MainReward.Set(MyData.Data.eRewardType.Coin, 0, true);
			}
		}

		/// <summary>
		/// Raises the click retry race event.
		/// </summary>
		public void	OnClick_RetryRace()
		{
			if (NetworkManager.Instance.connectServer_ == true)
			{
				eGameMode nextGameMode = GameManager.Instance.CurrentGameMode;

				if (nextGameMode != eGameMode.LIMIT)
				{
					if (GameManager.Instance.UserData.CheckBattery(MyData.Data.eTicketType.Battery, EnterBattery_) == true)
					{
						Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.SendCampaignRaceReStart(ReceiveCampaignRaceReStart);
					}
					else
					{
						// Every non-LIMIT mode opens the box as CAMPAIGN with stage 0.
						uTicketCharge.Value val = new uTicketCharge.Value(eGameMode.CAMPAIGN, 0);
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, val);
					}
				}
				else
				{
					// In LIMIT mode the stage must have been cleared at least once before the
					// battery check runs; otherwise the box opens with this stage's ID.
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
		private void ReceiveCampaignRaceReStart(NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
		{
			if (_err == NetworkManager.HttpResult.SUCCESS)
			{
				// The server data is applied before the restart, so the new race sees the updated
				// battery and stage state.
				GameManager.Instance.UserData.FromJsonObjectUserData(_json);
				GameManager.Instance.UserData.FromJsonObjectBattery(_json);
				GameManager.Instance.UserData.FromJsonObjectSinglestage(_json);

				RestartRace();
			}
			else
			{
				// On failure only the error popup opens, and the race is not restarted.
				UIManager.OpenErrorPopup(_err);
			}
		}

		/// <summary>
		/// Restarts the race.
		/// </summary>
		void RestartRace()
		{
			StartCoroutine(this.RestartRaceCoroutine());
		}

		IEnumerator RestartRaceCoroutine()
		{
			// Polls once per frame until CloseSubUI(1) reports success, and only then resets the
			// race.
			while (true)
			{
				if (UIManager.Instance.CloseSubUI(1) == true)
				{
					break;
				}

				yield return new WaitForEndOfFrame();
			}

			// Switches the replay back to recording for the new run, then stops the music, resets
			// the map objects, restarts the game and starts the countdown with no delay.
			ReplayMgr.Ins.State = ReplayMgr.STATE.Recording;

			SoundMgr.Instance.StopBgm();

			MapManager.Instance.InitMapObject();

			GameManager.Instance.Restart();

			GameManager.Instance.StartCountDown(0.0f);
		}

		/// <summary>
		/// Raises the click replay event.
		/// </summary>
		public void OnClick_Replay()
		{
			// The replay starts only in the callback, after the sub UI has closed.
			UIManager.Instance.CloseSubUI(
				delegate ()
				{
					ReplayMgr.Ins.PlayReplay();
				}
				, 1);
		}

		/// <summary>
		/// Raises the click exclusive items event.
		/// </summary>
		public void OnClick_ExclusiveItems()
		{
			UISystem.OpenSubUIValue oSUV = new OpenSubUIValue(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS);
			uRaceToLobby.Value val = new uRaceToLobby.Value(oSUV);
			// The exclusive-items popup request goes along in the lobby transition value rather
			// than opening here.
			UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, val, true);
		}
    }
}
