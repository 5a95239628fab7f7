/*
 * Drives the startup patch screen. On open it plays the BGM, shows the local version, registers
 * five handlers on the PatchManager attached to this GameObject, and starts CorLoadSqliteData.
 * That coroutine waits for local data to load. With no server connection it offers offline play or
 * exit; otherwise it calls StartPatch. PatchManager then reports back through the registered
 * callbacks, which update the loading bar and open message boxes. A watchdog coroutine restarts
 * the whole sequence if IsPatchCheckComplete is not set in time. Once patching completes, MoveUI
 * initializes bundles and game data and opens either the tutorial race loader or the lobby loader.
 */
using eSelGameResult = Revolt3.Constants.eSelGameResult;
using STR = Revolt3.Constants.STR;
using PrefKEY = Revolt3.Constants.PrefKEY;
using NATIONINFO = Revolt3.Constants.NATIONINFO;

using UnityEngine;
using System.Collections;
using eRaceMode = MyData.Data.ePlayType;
using eCarRace = Revolt3.PlayerManager.eRace;


namespace UISystem
{
    //=========================================================
    public class uDownload : MainUIBase
    {
        /// <summary>
        /// Set up as a download bar in OnOpen. Its file count and percent are then driven by
        /// VersionCheckComplete and DownLoadComplete.
        /// </summary>
        [SerializeField]
        uLoadingBar			loading_;
        [SerializeField]
        uToolTip            toolTip_;
		
		/// <summary>
		/// Cleared after being handed to SoundMgr, so a later OnOpen on this instance skips setting
		/// the BGM again.
		/// </summary>
		[SerializeField]
		AudioClip			acBGM;

		[SerializeField]
		UILabel				m_Version;

		/// <summary>
		/// Fetched from this GameObject in OnOpen. Every later method uses it without a null check,
		/// so OnOpen must run first.
		/// </summary>
		PatchManager		patchMgr_;
		

        /// <summary>
        /// Set by the patch callbacks. CheckUpdateDelay polls it once per second and ends its
        /// timeout without retrying once it is true.
        /// </summary>
        bool IsPatchCheckComplete = false;

        //=========================================================
        public override eMainUI GetUIType() { return eMainUI.MU_DOWNLOAD; }

        //=========================================================
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            loading_.Init(eLoadingBarType.DOWNLOAD);
			// BGM 설정
			if (null != acBGM)
			{
				Revolt3.SoundMgr.Instance.SetBgm(acBGM);
				acBGM = null;
				Revolt3.SoundMgr.Instance.PlayBgm();
			}

			if (null != m_Version)
			{
				// The text joins the three local version numbers with dots and appends the patch
				// path type in parentheses.
				m_Version.text = Values.MakeString("Vers ", Revolt3.Constants.LocalGameVersion.ToString(),".",
														Revolt3.Constants.LocalHighVersion.ToString(),".",
														Revolt3.Constants.LocalLowVersion.ToString(), " (",
														Revolt3.Constants.PatchPathType.ToString(), ")" );
			}

			patchMgr_ = gameObject.GetComponent<PatchManager>();
			// The handlers must be registered before CorLoadSqliteData reaches StartPatch, since
			// every later step arrives through them.
			patchMgr_.SetCallback(PatchVersionCheckComplete, VersionCheckComplete, DownLoadComplete, PatchCompleteCallback, RetryPatchDownload);

			

			
			
            // Started rather than yielded on, so OnOpen finishes after one frame while loading
            // continues in the background.
            StartCoroutine(CorLoadSqliteData());
			

            yield return null;
        }

        //=========================================================
        public override void OnKeyEscape()
        {
        }

        //=========================================================
        IEnumerator CheckUpdateDelay()
        {
            // Counts whole seconds, because each pass waits one second. For example, if the two
            // constants summed to 30, about 30 seconds without a completed check would trigger a
            // retry.
            float _delay = 0f;

            while (true)
            {
                if (_delay >= Revolt3.Constants.MaxDelayUpdateCheckTime + Revolt3.Constants.MaxRetryUpdateCheckTime)
                {
                    break;
                }

                // Any callback that sets the flag ends this watchdog quietly.
                if (IsPatchCheckComplete)
                {
                    yield break;
                }

                yield return new WaitForSeconds(1f);

                ++_delay;
            }

            // Reached only when the time limit runs out.
            RetryPatchDownload();
        }

        //=========================================================
        void RetryPatchDownload()
        {
            Debug.Log("CheckUpdateDelay : Download Restart");
            
            // Stops PatchManager's coroutines and all of this component's, including a running
            // CheckUpdateDelay. The fresh CorLoadSqliteData below then starts a new watchdog.
            patchMgr_.StopAllCoroutines();
            StopAllCoroutines();

            StartCoroutine(CorLoadSqliteData());
        }

        //=========================================================
        IEnumerator CorLoadSqliteData()
        {
			// Avoids stacking a second wait box when a retry reruns this coroutine while the first
			// box is still open.
			if(UIManager.Instance.GetCurSubUIType() != eSubUI.SU_MSGBOX_WAIT)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_WAIT);
			}

            // Starts the timeout before loading, so a stall in loadSqliteData or in patching also
            // leads to a retry.
            StartCoroutine(CheckUpdateDelay());

            yield return new WaitForEndOfFrame();

			yield return StartCoroutine(patchMgr_.loadSqliteData());

            // Treated as offline if either the server flag is false or the device reports no
            // network. The flag is then forced to false, which makes uLoadLobby skip login and
            // load lobby objects directly.
            if (false == Revolt3.NetworkManager.Instance.connectServer_ || NetworkReachability.NotReachable == Application.internetReachability)
            {
                Revolt3.NetworkManager.Instance.connectServer_ = false;

				// If saved user data fails to load, the only button exits. Otherwise confirming
				// continues offline through Callback_OfflineAccess, which runs
				// PatchCompleteCallback.
				if(false == Revolt3.GameManager.Instance.UserData.Load())
				{
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, new uMsgBox_Ok.Value(STR.PleaseConnectInternet, Callback_Exit));
				}
				else
				{
					uMsgBox_YesNo.Value _myValue = new uMsgBox_YesNo.Value("", eCautionButtonType.CONFIRM_CANCLE, Callback_OfflineAccess, Callback_Exit);
					_myValue.SetMsg(STR.PleaseConnectInternet);
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, _myValue);
				}
            }
            else
            {
                // From here on, the flow continues only in the callbacks registered in OnOpen.
                patchMgr_.StartPatch();

            }
        }
        

        //=========================================================
        void PatchVersionCheckComplete(int _error, string _ErrorMsg = "")
        {
            // The int code is cast to ePatchState. Values not listed do nothing here, but they
            // still mark the check complete below.
            switch ((Revolt3.Constants.ePatchState)_error)
            {
                case Revolt3.Constants.ePatchState.Download:
                    {
                        CallBack_NextCreateDownLoadList();
                    }
                    break;
                case Revolt3.Constants.ePatchState.LoadError:
                    {
                        //Patch Error
                        Debug.Log("Path Version Check Error!! 1");
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, new uMsgBox_Ok.Value(_ErrorMsg, Callback_FileLoadError));
                    }
                    break;
                case Revolt3.Constants.ePatchState.GoToMarket:
                    {
                        Debug.Log("Path Version Check Error!! 2");
                        // Unlike the LoadError and ServerDown cases, this case goes through
                        // CloseSubUI with the current sub UI count instead of opening the box on
                        // top.
                        int _subUICnt = UIManager.Instance.GetSubUICount();

                        uMsgBox_Ok.Value _msg = new uMsgBox_Ok.Value(STR.NewUpdate_Market2, Callback_GoToMarket);
                        UIManager.Instance.CloseSubUI(_subUICnt, new OpenSubUIValue(eSubUI.SU_MSGBOX_OK, _msg));
                    }
                    break;
				case Revolt3.Constants.ePatchState.ChoiceMarket:
					{
						Debug.Log("Path Version Check Error!! 3");
						int _subUICnt = UIManager.Instance.GetSubUICount();

						// Yes leads to Callback_GoToMarket. No keeps the current install and
						// carries on by building the download list.
						uMsgBox_YesNo.Value _msg = new uMsgBox_YesNo.Value("", eCautionButtonType.YES_NO, Callback_GoToMarket, CallBack_NextCreateDownLoadList);
						// The version shown joins the local game version with
						// patchMgr_.AppVersion. For example, 3 and "2.5" give "3.2.5".
						_msg.SetMsg(string.Format(STR.NewUpdate_Market, Values.MakeString(Revolt3.Constants.LocalGameVersion.ToString(), ".", patchMgr_.AppVersion)));
						UIManager.Instance.CloseSubUI(_subUICnt, new OpenSubUIValue(eSubUI.SU_MSGBOX_YESNO, _msg));
					}
					break;
                case Revolt3.Constants.ePatchState.ServerDown:
                    {
                        Debug.Log("Path Version Check Error!! 4");
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, new uMsgBox_Ok.Value(STR.CheckServer, Callback_GoHome));
                    }
                    break;
                default:
                    break;
            }
            // Set after every state, including errors, so the watchdog does not restart patching
            // behind an open message box.
            IsPatchCheckComplete = true;
        }

        //=========================================================
        void VersionCheckComplete(int _error, int _count, long _totalSize, string _ErrorMsg = "")
        {
            // A load error swaps one sub UI for an exit-only message box.
            if (_error == (int)Revolt3.Constants.ePatchState.LoadError)
            {
                Debug.Log("Version Check Error!!");

                OpenSubUIValue _subUI = new OpenSubUIValue(eSubUI.SU_MSGBOX_OK, new uMsgBox_Ok.Value(_ErrorMsg, Callback_Exit));
                UIManager.Instance.CloseSubUI(1, _subUI);
            }
            else
            {
                Debug.Log("VersionCheck : " + _error + ", " + _count + ", " + _totalSize);
                // The bar restarts at 0 of _count files. DownLoadComplete later raises the count
                // as files arrive.
                loading_.SetTotalCount(_count);
                loading_.SetLoadCount(0);

                CheckWifiDownload(_totalSize);
            }

            IsPatchCheckComplete = true;
        }

        //=========================================================
        void DownLoadComplete(int error, int count, int totalCount, long currentSize, long totalSize, string _ErrorMsg = "")
        {
            if (error == (int)Revolt3.Constants.ePatchState.LoadError)
            {
                uMsgBox_Ok.Value _value = new uMsgBox_Ok.Value(_ErrorMsg, Callback_Exit);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _value);
            }
            else
            {
                loading_.SetLoadCount(count);

                // Byte ratio of the current download. For example, 5,242,880 of 20,971,520 bytes
                // gives 0.25.
                float _percent = currentSize / (float)totalSize;
                loading_.SetPercent(_percent);
            }
        }

        //=========================================================
        void CheckWifiDownload(long _totalSize)
        {
			

            // A positive size asks the user first, and confirming calls patchMgr_.StartDownload
            // directly. Zero or a negative size writes the version file and completes immediately.
            if (_totalSize > 0)
            {
                // For example, 15,728,640 bytes / 1,048,576 = 15.0, which the "0.0" format shows
                // as "15.0".
                float mByte = _totalSize / (1024f * 1024f);
                uMsgBox_Ok.Value _value = new uMsgBox_Ok.Value(string.Format(STR.DownloadUpdate,mByte.ToString("0.0")), patchMgr_.StartDownload);

                OpenSubUIValue _subUI = new OpenSubUIValue(eSubUI.SU_MSGBOX_OK, _value);
                // Closes one sub UI and opens the download prompt in its place.
                UIManager.Instance.CloseSubUI(1, _subUI);
            }
            else
            {
                patchMgr_.CheckWriteVersionFile();
                PatchCompleteCallback();
            }

            // Runs in both branches, so the tooltip plays whether or not anything is downloaded.
            if (null != toolTip_)
            {
                toolTip_.PlayToolTip();
            }
        }

        //=========================================================
        void PatchCompleteCallback()
        {
            // A CheckServer value of 1 turns completion into the ServerDown box, whose only button
            // exits. This also applies to the offline path.
            if(patchMgr_.CheckServer.Equals(1))
            {
                PatchVersionCheckComplete((int)Revolt3.Constants.ePatchState.ServerDown);
                return;
            }

            Debug.Log("Patch Complete");
            // Also set here because this method can be reached without the other callbacks,
            // through offline access or a zero-size patch.
            IsPatchCheckComplete = true;

            loading_.SetPercent(1f);
            StartCoroutine(MoveUI());
        }

        //=========================================================
        IEnumerator MoveUI()
        {
            // 번들 내부 맵에서 매매에시스 사용시 필요 함
            // bundle 로딩전에 manifest 로딩이 필요함
            yield return StartCoroutine(Revolt3.BundleMgr.Ins.Initialize());

			// 게임 매니저 초기화 ===========
			Revolt3.GameManager.Instance.InitDefaultData();
            
            // These sounds come from bundles, so they are loaded only after BundleMgr.Initialize
            // has finished.
            Revolt3.SoundMgr.Instance.LoadBundleCarSound();
            Revolt3.SoundMgr.Instance.LoadBundleItemSound();

            // Polls once per frame until the main UI lock clears before opening the next main UI.
            while (UIManager.Instance.IsMainUILock)
            {
                yield return new WaitForEndOfFrame();
            }

			// A missing key reads as 0, so a first launch goes to the tutorial race. uLoadLobby
			// sets the key to 1 once the tutorial is over.
			int iTutorialFlag = PlayerPrefs.GetInt("tutorial_clear", 0);
			if(0 == iTutorialFlag)
			{
				// The tutorial is campaign stage 1 in Speed mode, using that stage's TrackIDSpeed
				// as the track.
				LobbyToRaceValue uiValue = new LobbyToRaceValue();
				uiValue.GameMode_ = eGameMode.CAMPAIGN;
				uiValue.raceMode_ = MyData.Data.ePlayType.Speed;
				uiValue.stageID_ = 1;

				uiValue.trackID_ = MyData.Data.DataManager.GetRV3_CampaignModeTable(uiValue.stageID_).TrackIDSpeed;
				UIManager.Instance.OpenMainUI(eMainUI.MU_LOAD_TUTORIAL_RACE, uiValue);
			}
			else
			{
				UIManager.Instance.OpenMainUI(eMainUI.MU_LOADLOBBY);
			}
        }

        //=========================================================
        void Callback_Exit()
        {
            Revolt3.GameManager.Instance.Exit();
        }

        //=========================================================
        void Callback_OfflineAccess()
        {
            PatchCompleteCallback();
        }


        //=========================================================
        void Callback_FileLoadError()
        {
            // Like Callback_Exit and Callback_GoHome, this only exits the game.
            Revolt3.GameManager.Instance.Exit();
        }

        //=========================================================
        void Callback_GoToMarket()
        {
            // Registers OpenMarketUrl as the GameManager's quit delegate before exiting.
            Revolt3.GameManager.Instance.DelegateApplicationQuit = OpenMarketUrl;
            Revolt3.GameManager.Instance.Exit();
        }

        //=========================================================
        void OpenMarketUrl()
        {
            // A non-empty APKDownloadURL takes precedence. An empty one falls back to the fixed
            // store link.
            if(0 < Revolt3.Constants.APKDownloadURL.Length)
            {
                Application.OpenURL(Revolt3.Constants.APKDownloadURL);
            }
            else
            {
                Application.OpenURL("market://details?id=com.example.revolt3global");
            }
        }

        //=========================================================
        void CallBack_NextCreateDownLoadList()
        {
            // Started on this component, so StopAllCoroutines in RetryPatchDownload also stops it.
            StartCoroutine(patchMgr_.CreateDownLoadList());
        }

        //=========================================================
        void Callback_GoHome()
        {
            Revolt3.GameManager.Instance.Exit();
        }
    }
}
