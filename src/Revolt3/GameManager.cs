/*
 * Acts as the single persistent game controller that survives scene loads, owns the race manager,
 * the user data component and the option settings, and drives input and race updates every frame.
 * Awake sets the static instance and builds core state, and Start then sets up analytics, push
 * notifications and the tutorial flags before opening the first main UI. App pause and quit
 * schedule local notifications from the user's timers once user data has arrived, and resuming
 * clears them. Update also polls for friend race invitations once a second, and static helpers
 * look up localized strings, error text and nitro tables.
 */
#define NO_DEBUG
using UnityEngine;
using UnityEngine.Advertisements;


using Revolt3.Library;
using Revolt3.Library.Input;
using Revolt3.User;
using Revolt3.Race;
using MyData.Data;

using UISystem;
using UISystem.Mode.Campaign;

//using AndroidUserManager = Revolt3.User.AndroidUserManager;

//using GoogleAd;
using Revolt3.Mode;
//using Revolt3.FaceBook;

namespace Revolt3
{
    /// <summary>
    /// Singleton component: Awake stores this object in instance_ and keeps it across scene loads,
    /// and OnDestroy clears it, so Instance is null before Awake and after destruction.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        protected GameManager() { }
        static private GameManager instance_ = null;
        static public GameManager Instance
        {
            get
            {
                return GameManager.instance_;
            }
        }
        #region GCM
        public string m_Android_Gcm_SenderID = "YOUR_GCM_SENDER_ID";
        #endregion

        #region Local Push
        /// <summary>
        /// Unused by the shown code; LocalPush gives each notification a fixed id instead.
        /// </summary>
        int lastNotificationId = 0;
        /// <summary>
        /// Makes sure notifications are scheduled only once per background period: pause or quit
        /// set it before calling LocalPush, and resuming from pause clears it.
        /// </summary>
        bool IsSetLocalPush = false;
        [System.NonSerialized]
        public bool ReceiveUserData = false; // User Data를 서버로 부터 받았는지 여부 (로컬 푸쉬에 사용됨 (받지 않았을때는 쏠수 없음))
        /// <summary>
        /// Set once by OnDeviceTokenReceived and sent to the server only if the network is
        /// connected at that moment.
        /// </summary>
        public string iOSToken { get; private set; }

        /// <summary>
        /// Undoes the global settings changed in Awake and OnApplicationPause, and removes the
        /// cancel handler so the input manager no longer calls into a destroyed object.
        /// </summary>
        void OnDestroy()
        {
            GCM.SetAppRunned(false);
            Time.timeScale = 1f;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;

            CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Cancel, OnCancelBtn);

            instance_ = null;
        }
        public DelegateDefault DelegateApplicationQuit = null;

        /// <summary>
        /// Runs the quit delegate first, then schedules local notifications only if pause has not
        /// already done so and user data has been received, because LocalPush reads timers from
        /// UserData.
        /// </summary>
        void OnApplicationQuit()
        {
            if (DelegateApplicationQuit != null) DelegateApplicationQuit();

            if (IsSetLocalPush) return;
            IsSetLocalPush = true;

            if (!ReceiveUserData)
            {
                Debug.Log("!!! OnApplicationQuit : ReceiveUserData == false");
                return;
            }
            LocalPush();
        }
        #endregion


        /// <summary>
        /// Screen size captured once in Awake, so later resolution changes do not alter these
        /// values.
        /// </summary>
        int m_RealScreenWidth;
        int m_RealScreenHeight;
        public int RealScreenWidth { get { return m_RealScreenWidth; } }
        public int RealScreenHeight { get { return m_RealScreenHeight; } }

        #region 이벤트 플래그 처리 팝업출력
        [SerializeField] private int m_EventFlag;
        public int EventFlag
        {
            get { return m_EventFlag; }
            set { m_EventFlag = value; }
        }
        public bool IsEventFlag
        {
            get
            {
                bool isShowPopup = false;
                if( m_EventFlag.Equals(0) )
                {
                    isShowPopup = false;
                }

                return isShowPopup;
            }
        }
        #endregion

        #region 캠페인 기본 데이터 초기값
        [SerializeField]
        private bool campaignAllClear_;
        [SerializeField]
        private bool campaignAllEnter_;

        [SerializeField]
        private bool InitTutorial_;

        [SerializeField]
        private bool SkipTutorial_;

        /// <summary>
        /// Public flags with no logic in this class; other code reads them.
        /// </summary>
        public bool IsAutoRace = false;
        
        public bool IsAutoNewCarOff = false;

        /// <summary>
        /// Default nation, replaced in InitGCM when the device's ISO3 country code matches a member
        /// of eNationType.
        /// </summary>
        public MyData.Data.eNationType myNation = MyData.Data.eNationType.GBR;

        /// <summary>
        /// Main UI opened by Start.
        /// </summary>
        [SerializeField]
        private eMainUI startUI_ = eMainUI.MU_LOGO_DORSAREN;

        public bool IsCampaignClear { get { return campaignAllClear_; } }
        public bool IsCampaignEnter { get { return campaignAllEnter_; } }

        public RaceManager RaceManager { get; private set; }
		public Data UserData { get; private set; }
        public OptionInfo OptionInfo { get; private set; }

        /// <summary>
        /// True as soon as at least one friend wait request is in the user data list; UserData must
        /// be set or this throws.
        /// </summary>
        public bool IsNewWaitInvateFriend // 친구의 대기요청이 들어옴? 
        {
            get
            {
                return UserData.WaitInvateFriendList.Count > 0 ? true : false;
            }
        }

        // 경주중에 설정됨..
        public eGameMode CurrentGameMode
        {
            get { return RaceManager.GameMode; }
            set { RaceManager.GameMode = value; }
        }

        // 멀티에서 내 차할때 때려야 한다 
        public bool IsMultiRaceItemHit(Revolt3.Car.CarController _Onwer)
        {
            if( CurrentGameMode == eGameMode.MULTIPLAY )
                if( Singleton<MultiMgr>.Instance.IsMyObserver == true ) return false;
                else
                    if (_Onwer.ControlType == Revolt3.Car.CarController.Control.LocalPlayer || _Onwer.IsMyAI )
                    return true;

            return false;
        }

        /// <summary>
        /// Reading gives None when there is no RaceManager, and setting creates a RaceManager on
        /// demand, so the mode can be set before Awake has built one.
        /// </summary>
        public ePlayType CurrentRaceMode
        {
            get
            {
                if (RaceManager == null) return ePlayType.None;
                return RaceManager.Mode;
            }
            set
            {
                if (RaceManager == null) RaceManager = new RaceManager();
                RaceManager.Mode = value;
            }
        }

        /// <summary>
        /// Plain flag that other code sets for the tutorial race.
        /// </summary>
        private bool m_IsTutorialRace = false;
        public bool TutorialRace
        {
            get { return m_IsTutorialRace; }
            set { m_IsTutorialRace = value; }
        }

        //경주이후 쓰일 데이터
        public int CurrentChapterNum
        {
            get
            {
                if(CurrentStageTable != null) return CurrentStageTable.ChapterNum;
                return 0;
            }
        }

        /// <summary>
        /// These stage getters read CurrentStageTable, falling back to 0 when no stage is set
        /// (CurrentStageID falls back to -1), so callers can tell "no stage" from a real stage ID.
        /// </summary>
        public int CurrentStageNum
        {
            get
            {
                if(CurrentStageTable != null) return CurrentStageTable.StageNum;
                return 0;
            }
        }

        public int CurrentGroupNum
        {
            get
            {
                if(CurrentStageTable != null) return CurrentStageTable.GroupNum;
                return 0;
            }
        }

        //현재 진행중인 스타디ID
        public int CurrentStageID
        {
            get
            {
                if(CurrentStageTable != null) return CurrentStageTable.StageID;
                return -1;
            }
        }

        /// <summary>
        /// Set only through SetCurrentStageTable, and read by the stage getters and by the race
        /// difficulty lookup.
        /// </summary>
        public MyData.Data.RV3_CampaignModeTable CurrentStageTable { get; private set; }
        public void SetCurrentStageTable(MyData.Data.RV3_CampaignModeTable _table)
        {
            CurrentStageTable = _table;
        }
        #endregion
        #region 서버 공지

        /// <summary>
        /// One server notice built from JSON: Index and mType come from the object, while the start
        /// and end times are passed in already parsed.
        /// </summary>
        public class cServerStatus
        {
            public enum eNoticeType
            {
                Periodic = 0,
                Temporary = 1,
                Emergency = 2, 
            }

            /// <summary>
            /// Numeric notice index read from the JSON "Index" field.
            /// </summary>
            public int Index = 0;
            public eNoticeType NoticeType = eNoticeType.Periodic;
            /// <summary>
            /// Lets IsInspection report an upcoming notice only once before its start time.
            /// </summary>
            public bool IsRead = false;
            public System.DateTime StartTime = new System.DateTime();

            public System.DateTime EndTime = new System.DateTime();

            public cServerStatus( Boomlagoon.JSON.JSONObject _Data, System.DateTime _StartTime, System.DateTime _EndTime )
            {
                Index = (int)_Data.GetNumber( "Index" );
                NoticeType = (eNoticeType)(int)_Data.GetNumber( "mType" );
                StartTime = _StartTime;
                EndTime = _EndTime;
            }

            /// <summary>
            /// True only while the local clock is strictly between StartTime and EndTime.
            /// </summary>
            public bool IsIng
            {
                get
                {
                    System.DateTime _Now = System.DateTime.Now;

                    if( _Now.Ticks < EndTime.Ticks &&
                        _Now.Ticks > StartTime.Ticks )
                        return true;

                    return false;
                }
            }

            /// <summary>
            /// True while the notice is active and not yet ended. Before the start it is true once,
            /// on the first check within the hour before start, and that check marks the notice
            /// read. Example: with start 1800 s away the difference is -1800 s, which is above
            /// -3600, so the first call returns true and later calls until the start return false.
            /// </summary>
            public bool IsInspection
            {
                get
                {
                    System.DateTime _Now = System.DateTime.Now;

                    if( _Now.Ticks < EndTime.Ticks )
                    {
                        // Now minus StartTime in ticks: negative before the start, positive after
                        // it.
                        long diffStartTime = _Now.Ticks - StartTime.Ticks;

                        System.TimeSpan diffElspTime = new System.TimeSpan(diffStartTime);


                        if (diffElspTime.TotalSeconds > 0)
                            return true;
                        else if (IsRead == false && diffElspTime.TotalSeconds > -3600)
                        {
                            IsRead = true;
                            return true;
                        }
                    }

                    return false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Resets the global weight tables and loads tilt sensitivity from PlayerPrefs, defaulting
        /// to 0.5. OptionInfo must already exist, which InitUserInfo in Awake ensures.
        /// </summary>
        public void InitDefaultData()
        {
            // Global Weight
            Constants.GlobalWeight_REAL.Init();
            Constants.GlobalWeight_INT.Init();
            Constants.GlobalWeight_TEXT.Init();
            OptionInfo.Control.TiltSensitivity = PlayerPrefs.GetFloat(Constants.PlayerPrefs.TiltSensitivity, 0.5f);
        }

        #region Awake, Start, Update
        public bool IsAutoFlip = true;
		 
        /// <summary>
        /// Order matters: the instance is set first so code called later in Awake can use
        /// GameManager.Instance, and RaceManager is created before the first Update runs.
        /// </summary>
        void Awake()
        {
            GameManager.instance_ = this;
            GameObject.DontDestroyOnLoad(this.gameObject);

            // The first trip to the lobby after launch, and again after logout, is flagged here.
            IsFirstMoveLobby = true;

            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            RaceManager = new RaceManager();

            // Registers the back/cancel input handler; OnDestroy removes it.
            CrossPlatformInputManager.SetClickEvent(Constants.Input.Cancel, OnCancelBtn);
            SoundMgr.Init();
            Singleton<PlayerManager>.Instance.Clear();

            // Finds the tagged Data component and loads options, so UserData and OptionInfo exist
            // before Start and InitDefaultData use them.
            InitUserInfo();

            m_RealScreenWidth = Screen.width;
            m_RealScreenHeight = Screen.height;
        }
        /// <summary>
        /// Tuning values exposed in the inspector; this class does not read them.
        /// </summary>
        public float BodyScale = 3f;
        public float ExcellentStartBoosterTime = 4f;
        public float GoodStartBoosterTime = 2f;

        /// <summary>
        /// Sets up Android push through the push services, picks the player's nation from the
        /// device locale, and registers the callbacks for messages, registration and errors. It
        /// ends by marking the app as running so incoming messages are handled in game.
        /// </summary>
        void InitGCM()
        {
            ValuePotionManager.SetPushEnable(true);
            ValuePotionManager.InitGCM(m_Android_Gcm_SenderID);

            using (AndroidJavaClass jc = new AndroidJavaClass("java.util.Locale"))
            {
                using (AndroidJavaObject sj = jc.CallStatic<AndroidJavaObject>("getDefault"))
                {
                    Debug.Log("current Nation = " + sj.Call<string>("getDisplayCountry") + ", " + sj.Call<string>("getISO3Country"));

                    // ISO3 codes such as GBR are matched by name against eNationType; an unknown
                    // code leaves myNation unchanged instead of throwing.
                    string nation = sj.Call<string>("getISO3Country");
                    Debug.Log("Select Nation : " + nation);
                    if (System.Enum.IsDefined(typeof(MyData.Data.eNationType), nation))
                        myNation = (MyData.Data.eNationType)System.Enum.Parse(typeof(MyData.Data.eNationType), nation);
                }
            }


            GCM.Initialize();
            GCM.Register(m_Android_Gcm_SenderID);

            GCM.SetErrorCallback((errorId) =>
            {
                Debug.Log("Error!!! " + errorId);
            });

            // 푸시 메시지가 왔을 때.
            GCM.SetMessageCallback((table) =>
            {
                Debug.Log("Message!!! " + table.ToString());

                string ticker = "1";
                if (table.ContainsKey("ticker"))
                {
                    try
                    {
                        ticker = table["ticker"] as string;
                    }
                    catch
                    {
                        Debug.LogError("!!! SetMessageCallback : parsing error(string) key: ticker");
                    }
                }

                if (ticker == "0" && table.ContainsKey("content_text"))
                {
                    try
                    {
                        ticker = table["content_text"] as string;
                        NoticeMgr.Instance.Play(ticker);
                    }
                    catch
                    {
                        Debug.LogError("!!! SetMessageCallback : parsing error(string) key: content_text");
                    }
                }

            });

            // 구글 서버에 정상적으로 등록이 완료 되었다고 응답이 왔을 때.
            GCM.SetRegisteredCallback((registrationId) =>
            {
                Debug.Log("Registered!!! " + registrationId);
            });

            GCM.SetUnregisteredCallback((registrationId) =>
            {
                Debug.Log("Unregistered!!! " + registrationId);
            });

            GCM.SetDeleteMessagesCallback((total) =>
            {
                Debug.Log("DeleteMessages!!! " + total);
            });


            GCM.SetAppRunned(true);
        }
        /// <summary>
        /// Schedules local notifications for pending timers as the app leaves the foreground, using
        /// fixed ids: 1 for battery full charge, 2 and 3 for the free standard and premium draws,
        /// and 4 + i for container slot i. Each delay adds 60 to the remaining time. Example:
        /// container 2 opening in 300 s gets id 6 with a delay of 360.
        /// </summary>
        void LocalPush()
        {
            // Marks the app as not running before scheduling, so the notifications are treated as
            // app-closed ones.
            GCM.SetAppRunned(false);

            // Nothing is scheduled when the user has turned notifications off at the system level.
            if (!GCM.GetNotificationsEnabled()) return;

            long l_fullChargeTime = UserData.BatteryFullChargeTime(MyData.Data.eTicketType.Battery);
            // A remaining time of zero or less means the timer is already done, so no notification
            // is sent; the same rule applies to every timer below.
            if (l_fullChargeTime > 0) 
            {
                UnityEngine.Debug.Log("!!! l_fullChargeTime = " + l_fullChargeTime);
                GCM.SendNotification(1, l_fullChargeTime + 60, Constants.STR.PushNotification_FullBatteryTitle, Constants.STR.PushNotification_FullBattery);
            }

            long l_FreeStandartGachaTime = UISystem.uGachaBtn.FreeStandartGachaTime();
            if (l_FreeStandartGachaTime > 0)
            {
                UnityEngine.Debug.Log("!!! l_FreeStandartGachaTime = " + l_FreeStandartGachaTime);
                GCM.SendNotification(2, l_FreeStandartGachaTime + 60, Constants.STR.PushNotification_FreeGachaTitle, Constants.STR.PushNotification_FreeStandardGacha);
            }

            long l_FreePremiumGachaTime = UISystem.uGachaBtn.FreePremiumGachaTime();

            if (l_FreePremiumGachaTime > 0)
            {
                UnityEngine.Debug.Log("!!! l_FreePremiumGachaTime = " + l_FreePremiumGachaTime);
                GCM.SendNotification(3, l_FreePremiumGachaTime + 60, Constants.STR.PushNotification_FreeGachaTitle, Constants.STR.PushNotification_FreePremiumGacha);
            }

            for (int i = 0; i < Instance.UserData.ContainerItem.Length; ++i)
            {
                if (Instance.UserData.ContainerItem[i].IsOpen)
                {
                    // Remaining time of an opened container, measured against DateClass.Now rather
                    // than the system clock.
                    System.TimeSpan limitTime = Instance.UserData.ContainerItem[i].RewardTime - DateClass.Now;
                    int rewardTime = (int)limitTime.TotalSeconds;

                    if (rewardTime > 0)
                    {
                        UnityEngine.Debug.Log("!!! ContainerItem(" + i + ") = " + rewardTime);
                        GCM.SendNotification(4 + i, rewardTime + 60, Constants.STR.Notice_CubeOpen_Title, Constants.STR.Notice_CubeOpen_Desc);
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing while an analytics campaign is active. Otherwise it lets the screen sleep
        /// while paused and keeps it awake in play. On pause it clears old notifications and
        /// schedules new ones once. On resume it clears them, marks the app running and allows the
        /// next pause to schedule again.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (AnalyticsManager.Instance.IsActiveCampain)
            {
                Debug.Log("############# GameManager::OnApplicationPause!! RETURN !!!!");
                return;
            }
            if (pauseStatus)
            {
                Screen.sleepTimeout = (int)SleepTimeout.SystemSetting;
            }
            else
            {
                Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
            }

            // Notifications need timers from user data, so both pause and resume stop here until
            // the server data has arrived; the sleep timeout above is still updated.
            if (!ReceiveUserData)
            {
                Debug.Log("!!! OnApplicationPause : ReceiveUserData == false");
                return;
            }

            if (pauseStatus)
            {
                if (IsSetLocalPush) return;
                IsSetLocalPush = true;
                GCM.ClearAllNotifications();
                LocalPush();
            }
            else
            {
                GCM.SetAppRunned(true);
                GCM.ClearAllNotifications();
                IsSetLocalPush = false;
            }
        }

        /// <summary>
        /// Can be called again safely: UserData is looked up by tag only while it is still null,
        /// OptionInfo is created only once, and the options are reloaded every call.
        /// </summary>
        public void InitUserInfo()
        {
            if( UserData == null )
            {
                GameObject UserDataObj = GameObject.FindGameObjectWithTag( Constants.Tag.UserData );
                if( UserDataObj != null )
                {
                    UserData = UserDataObj.GetComponent<Data>();
                }
            }

            if( OptionInfo == null )
            {
                OptionInfo = new OptionInfo();
            }

            // Loads the saved options into OptionInfo, whether it is new or existing.
            OptionInfo.RoadData();
        }
        
        public bool IsDeviceTokenReceived { get; private set; }

        /// <summary>
        /// Handles the iOS device token once by unsubscribing itself, stores it, and registers it
        /// with the server only if already connected. IsDeviceTokenReceived lets other code send it
        /// later.
        /// </summary>
        void OnDeviceTokenReceived( IOSNotificationDeviceToken token )
        {
            Debug.LogWarning( "OnTokenReceived : " + token.tokenString );
			iOSToken = token.tokenString;

			IOSNotificationController.OnDeviceTokenReceived -= OnDeviceTokenReceived;
            IsDeviceTokenReceived = true;

            if (NetworkManager.Instance.IsConnected)
            {
                NetworkManager.Instance.SendRegisterGCM(iOSToken);
            }
		}

        void HandleOnLocalNotificationReceived( ISN_LocalNotification notification )
        {
            Debug.LogWarning( "!!! HandleOnLocalNotificationReceived" );
        }

        /// <summary>
        /// Only unsubscribes, so it reacts to a single schedule result.
        /// </summary>
        void OnNotificationScheduleResult( ISN_Result res )
        {
            IOSNotificationController.OnNotificationScheduleResult -= OnNotificationScheduleResult;
        }
        /// <summary>
        /// Runs after every Awake, so analytics and push setup can rely on the instance and user
        /// data being in place; the first main UI opens last.
        /// </summary>
        void Start()
        {
            AnalyticsManager.Instance.Init();
            InitGCM();

            IsSetLocalPush = false;

            // The InitTutorial_ inspector flag wins over SkipTutorial_: it clears the saved
            // tutorial state and turns skipping off before the skip check below.
            if (InitTutorial_)
            {
                PlayerPrefs.SetInt("tutorial_clear", 0);
                SkipTutorial_ = false;
            }
            if (SkipTutorial_)
            {
                PlayerPrefs.SetInt("tutorial_clear", 1);
            }

            UIManager.Instance.OpenMainUI(startUI_);
        }

        /// <summary>
        /// Handles the iOS locale callback once by unsubscribing itself after setting myNation from
        /// the country code.
        /// </summary>
        void GetLocale(ISN_Locale locale)
        {
            Debug.Log("GetLocale : " + locale.CountryCode);
            myNation = (MyData.Data.eNationType)System.Enum.Parse(typeof(MyData.Data.eNationType2), locale.CountryCode);

            IOSNativeUtility.OnLocaleLoaded -= GetLocale;
        }

		public bool IsFirstMoveLobby = true;
        /// <summary>
        /// Returns the game to a logged-out state and opens the lobby loading UI last. Flags are
        /// reset first so the reloaded lobby fetches the friend list and user data again.
        /// Coroutines tied to the current main UI are stopped before the user and network data are
        /// wiped, so they do not run on cleared data.
        /// </summary>
        public void UserLogout()
        {
            ReceiveUserData = false;
            IsFirstMoveLobby = true;
            
            IsInitFriendList = false;
            uRaceType.Reset();
            Singleton<uTutorialMgr>.Instance.CurStep = uTutorialMgr.eTutorialStep.NONE;
            if (FaceBookMgr.IsLoggedIn)
            {
                FaceBookMgr.LogOut();
            }
            Singleton<ChattingMgr>.Instance.Disconnect();
            LobbyManager.Instance.ReleasePlayerCar();

            CoroutineMgr.StopCoroutine(UIManager.Instance.GetCurMainUIType());

            UserData.InitData();
            NetworkManager.Instance.InitData();

            UIManager.Instance.OpenMainUI( eMainUI.MU_LOADLOBBY );
        }
        #endregion

		/// <summary>
		/// Input physics step runs at the fixed physics rate, apart from the per-frame input update
		/// in Update.
		/// </summary>
		void FixedUpdate()
		{
			CrossPlatformInputManager.FixedUpdateUnityInput();
		}
		
        /// <summary>
        /// Updates the race before reading input each frame, and checks friend invitations at most
        /// once per real-time second.
        /// </summary>
        void Update()
        {
            if (RaceManager != null)
                RaceManager.Update();

			CrossPlatformInputManager.UpdateUnityInput();

            #region Update SendInvitedMultiFriendRace
            // realtimeSinceStartup is used so the one-second check keeps going when Time.timeScale
            // is changed.
            if (IsInvitedMultiFriendRaceCoroutine && CheckSendInvitedMultiFriendUpdateTime < Time.realtimeSinceStartup)
            {
                CheckSendInvitedMultiFriendUpdateTime = Time.realtimeSinceStartup + 1f;

                CheckInvitedMultiFriendRace();
            }
            #endregion
        }

		public MyData.Data.RV3_CampaignModeTable GetCurrentCampaignModeTable()
		{
			return CurrentStageTable;
		}
        #region Currenct Stage가 있도록 수정. 
		/// <summary>
		/// Reads difficulty from the current stage table, so a stage must be set through
		/// SetCurrentStageTable first.
		/// </summary>
		public float GetTrackDifficulty()
		{
			return CurrentStageTable.TrackDifficulty;
		}
        #endregion
        #region 친구 리스트 갱신
        /// <summary>
        /// Caches whether the friend list was loaded; it is set only on a successful response, so a
        /// failed request is retried on the next SendFriendList call.
        /// </summary>
        bool IsInitFriendList = false;
        /// <summary>
        /// Called after a friend list arrives so the UI can refresh its invite notice.
        /// </summary>
        public DelegateDefault ChangeNotifyInviteFriend = null;

        // 강제 리로드
        public void ReSendFriendList()
        {
            IsInitFriendList = false;
            SendFriendList();
        }

        // 자동 리로드
        public void SendFriendList()
        {
            if( IsInitFriendList == true ) return;

            if (NetworkManager.Instance.connectServer_)
            {
                NetworkManager.Instance.SendFriendList(0, (_err, _json) =>
                {
                    if (_err == NetworkManager.HttpResult.None)
                    {
                        IsInitFriendList = true;
                        Instance.UserData.FromJsonObjectFriendList(_json);

                        if (ChangeNotifyInviteFriend != null)
                            ChangeNotifyInviteFriend();
                    }
                });
            }
        }
        #endregion

        #region Start Replay
        public void Exit()
        {
            Application.Quit();
        }

        // 경주 시작먼저(커튼) 해놓고 카운트다운을 돌린다
        public void StartCountDown( float _Sec = 0 )
        {
            RaceManager.ReadyRace( _Sec );
        }

        /// <summary>
        /// Resets the stage UI, restarts recording unless a replay is playing, and resets replay
        /// playback in either case before restarting the race and camera. Skipping the recording
        /// reset would leave the previous run's frames in the new recording.
        /// </summary>
        public void Restart()
        {
            if( uStage.UI != null )
                uStage.UI.Reset();

            if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
            {
                ReplayMgr.Ins.ResetRecording();
                ReplayMgr.Ins.State = ReplayMgr.STATE.Recording;
            }
            ReplayMgr.Ins.ResetUpdate();

            RaceManager.Restart();
            CameraManager.Instance.Init();
        }

        /// <summary>
        /// Only Speed and Item races link the stage UI delegates; other modes do nothing here.
        /// </summary>
        public void ReadyRace()
        {
            switch( CurrentRaceMode )
            {
            case MyData.Data.ePlayType.Speed:
            case MyData.Data.ePlayType.Item:
            {
                    if( uStage.UI != null ) uStage.UI.LinkDelegate();
            }
                break;
            }
        }
        #endregion
        #region 뒤로가기
        /// <summary>
        /// Back key routing: an open exit menu is closed first, then an open sub UI gets the
        /// escape, and only with no sub UI does the main UI get it.
        /// </summary>
        void OnCancelBtn()
        {
            if( uExitMenu.Instance.activeSelf == true )
            {
                uExitMenu.Instance.OnClick_Continue();
            }
            else
            {
                eSubUI sub_ui = UIManager.Instance.GetCurSubUIType();

                if( sub_ui != eSubUI.SU_NONE )
                {
                    UIManager.Instance.GetCurSubUI().OnKeyEscape();
                }
                else
                {
                    UIManager.Instance.GetCurMainUI().OnKeyEscape();
                }
            }
        }
        #endregion

        #region WEBVIEW
        /// <summary>
        /// Opens the web view popup with a value built from the chosen URL enum.
        /// </summary>
        public void LoadURL( eWEBVIEW_URL eURL )
        {
            uWebView.Value v = new uWebView.Value( eURL );
            UIManager.Instance.OpenSubUI( eSubUI.SU_POPUP_WEBVIEW, v );
        }
        #endregion

        #region Static Function
        #region Nitro CSV list
        // CSV 이긴한데..
        static MyData.Data.RV3_NitroChargeSpeedTable[] NitroChargeSpeedTables;
        static MyData.Data.RV3_NitroChargeTimeTable[] NitroChargeTimeTables;

        /// <summary>
        /// Loads the nitro tables only when they are missing or empty, so calling it again costs
        /// nothing. It must run before the index getters, which use the arrays directly.
        /// </summary>
        public static void SetRaceTable()
        {
            if (NitroChargeSpeedTables == null || NitroChargeSpeedTables.Length == 0)
                NitroChargeSpeedTables = MyData.Data.DataManager.GetRV3_NitroChargeSpeedTables();

            if (NitroChargeTimeTables == null || NitroChargeTimeTables.Length == 0)
                NitroChargeTimeTables = MyData.Data.DataManager.GetRV3_NitroChargeTimeTables();
        }

        /// <summary>
        /// Indices at or past the end return the last row. Example: with 5 rows, index 7 returns
        /// row 4.
        /// </summary>
        public static MyData.Data.RV3_NitroChargeSpeedTable GetNitroChargeSpeedTable( int _Index )
        {
            if (_Index >= NitroChargeSpeedTables.Length)
            {
                return NitroChargeSpeedTables[NitroChargeSpeedTables.Length - 1];
            }
            return NitroChargeSpeedTables[_Index];
        }

        public static MyData.Data.RV3_NitroChargeTimeTable GetNitroChargeTimeTables( int _Index )
        {
            if (_Index >= NitroChargeTimeTables.Length)
            {
                return NitroChargeTimeTables[NitroChargeTimeTables.Length - 1];
            }
            return NitroChargeTimeTables[_Index];
        }

        /// <summary>
        /// Returns 0 before SetRaceTable has loaded the table, unlike the getters, which need the
        /// array.
        /// </summary>
        public static int GetNitroChargeTimeTablesCount()
        {
            if (NitroChargeTimeTables == null) return 0;
            return NitroChargeTimeTables.Length;
        }

		#endregion

        /// <summary>
        /// Returns the description of the string enum entry with this ID, or the ID itself when
        /// there is no entry, so unknown keys still show readable text.
        /// </summary>
        public static string GetEnumString(string v_ID)
        {
            MyData.Data.RV3_StringEnumTable _StringEnum = MyData.Data.DataManager.GetRV3_StringEnumTable(v_ID);
            if (_StringEnum == null)
                return v_ID;

            return MyData.Data.DataManager.GetRV3_StringEnumTable(v_ID).Desc;
        }

        /// <summary>
        /// Looks up localized text using the error's enum name as the key; without an entry it
        /// formats the common error message with the numeric code.
        /// </summary>
        public static string GetErrString( NetworkManager.HttpResult _err )
        {
            MyData.Data.RV3_StringEnumTable _StringEnum = MyData.Data.DataManager.GetRV3_StringEnumTable( _err.ToString() );
            if( _StringEnum != null ) return _StringEnum.Desc;
            return string.Format( Constants.STR.CommonErrorMsg, (int)_err );
        }

        /// <summary>
        /// Same lookup for server error results, but an entry with an empty description also falls
        /// back to the numbered common message.
        /// </summary>
        public static string GetErrString( ErrorResult _err )
        {
            MyData.Data.RV3_StringEnumTable _StringEnum = MyData.Data.DataManager.GetRV3_StringEnumTable( _err.ToString() );
            if( _StringEnum != null && _StringEnum.Desc.Length > 0 ) return _StringEnum.Desc;
            return string.Format( Constants.STR.CommonErrorMsg, (int)_err );
        }

        /// <summary>
        /// Fetches localized text by ID. If the lookup throws, the language is set again from
        /// PlayerPrefs, falling back to the system language, and the finally block tries once more.
        /// That retry also runs when the first lookup returned null without throwing. Returns an
        /// empty string when no entry is found.
        /// </summary>
        public static string GetString(int v_ID)
        {
            MyData.Data.RV3_StringTable _Table = null;
            try
            {
                _Table = MyData.Data.DataManager.GetRV3_StringTable(v_ID);
            }
            catch
            {
                MyData.Data.DataManager.SetMyLanguage((SystemLanguage)PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage, (int)Application.systemLanguage));
            }
            finally
            {
                if (_Table == null)
                    _Table = MyData.Data.DataManager.GetRV3_StringTable(v_ID);
            }

            if (_Table != null)
                return _Table.Desc;
            
            return string.Empty;
        }

        /// <summary>
        /// Maps decal slots 0 to 4 onto Index1 to Index5 of the group table; any other slot gives
        /// 0.
        /// </summary>
        public static int GetBodyDecalTableIndex(MyData.Data.RV3_CarDecalGroupTable _Table, int _Slot)
        {
            switch (_Slot)
            {
                case 0: return _Table.Index1;
                case 1: return _Table.Index2;
                case 2: return _Table.Index3;
                case 3: return _Table.Index4;
                case 4: return _Table.Index5;
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Counts nested show requests so that one caller hiding the loading indicator does not
        /// hide it while others still need it.
        /// </summary>
        private int m_LoadingBarCount;
        /// <summary>
        /// Each show raises the count and keeps the indicator visible. An immediate hide resets the
        /// count to 0 and hides at once. A delayed hide lowers the count and hides only when it
        /// reaches 0 or below. Example: two shows give 2, one delayed hide gives 1 and stays
        /// visible, and the second gives 0 and hides.
        /// </summary>
        public void ShowLoading(bool IsShow, bool IsImmediate = true)
        {
            Debug.Log("ShowLoading : " + IsShow);
            bool _IsShow = IsShow;
            if (_IsShow)
            {
                ++m_LoadingBarCount;
            }
            else
            {
                --m_LoadingBarCount;
            }

            if (!_IsShow && IsImmediate)
            {
                m_LoadingBarCount = 0;
            }
            else if ( !_IsShow && m_LoadingBarCount <= 0)
            {
                m_LoadingBarCount = 0;
            }
            else
            {
                _IsShow = true;
            }

            uWaiting.Instance.SetActive(_IsShow);
        }

        #region 친구 초대 받아서 바로 참여하기

        /// <summary>
        /// Set once an invitation request has gone out, which blocks further requests until
        /// SetCheckInvitedMultiFriendRace or ResetInvitedMultiFriendRace clears it.
        /// </summary>
        bool SendInvitedMultiFriend = false;
        /// <summary>
        /// Real time before which no invitation check may run; the setters below push it forward to
        /// space out checks.
        /// </summary>
        float CheckInvitedMultiFriendRaceTime = 0;
        /// <summary>
        /// Turns on the per-second polling in Update.
        /// </summary>
        bool IsInvitedMultiFriendRaceCoroutine = false;
        float CheckSendInvitedMultiFriendUpdateTime = 0;

        /// <summary>
        /// True only when no request is pending and the waiting time has passed.
        /// </summary>
        bool CheckSendInvitedMultiFriend
        {
            get
            {
                if (SendInvitedMultiFriend) return false;

                if (CheckInvitedMultiFriendRaceTime < Time.realtimeSinceStartup)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Starts invitation polling: resets the multiplayer state, clears the pending request, and
        /// lets the first check run after one second.
        /// </summary>
        public void SetCheckInvitedMultiFriendRace()
        {
            Debug.Log("!!! SetCheckInvitedMultiFriendRace()");
            Singleton<MultiMgr>.Instance.State = MultiMgr.eSTATE.None;

            IsInvitedMultiFriendRaceCoroutine = true;

            SendInvitedMultiFriend = false;
            CheckInvitedMultiFriendRaceTime = Time.realtimeSinceStartup + 1;
        }

        /// <summary>
        /// Delays the next invitation check by five seconds, for example after an enter-race
        /// message box closes.
        /// </summary>
        public void SetCloseEnterMultiRace()
        {
            CheckInvitedMultiFriendRaceTime = Time.realtimeSinceStartup + 5;
        }

        /// <summary>
        /// Clears the pending request but waits 15 seconds before checking again.
        /// </summary>
        public void ResetInvitedMultiFriendRace()
        {
            SendInvitedMultiFriend = false;
            CheckInvitedMultiFriendRaceTime = Time.realtimeSinceStartup + 15;
        }

        /// <summary>
        /// Runs from Update. The request goes out only when this client is outside any race. While
        /// the enter-race box is showing, a lobby or race loading screen is active, or the
        /// multiplayer manager refuses checks, the next attempt moves five seconds later.
        /// </summary>
        void CheckInvitedMultiFriendRace()
        {
            if (!CheckSendInvitedMultiFriend) return;

            eSubUI subUI = UIManager.Instance.GetCurSubUIType();
            if (subUI == eSubUI.SU_MSGBOX_ENTERMULTIRACE)
            {
                CheckInvitedMultiFriendRaceTime = Time.realtimeSinceStartup + 5;
                return;
            }

            eMainUI mainUI = UIManager.Instance.GetCurMainUIType();
            if (mainUI == eMainUI.MU_LOADLOBBY || mainUI == eMainUI.MU_LOBBY_TO_RACE ||
                mainUI == eMainUI.MU_RACE_TO_LOBBY || mainUI == eMainUI.MU_LOAD_TUTORIAL_RACE)
            {
                CheckInvitedMultiFriendRaceTime = Time.realtimeSinceStartup + 5;
                return;
            }

            if( !Singleton<MultiMgr>.Instance.IsCheckInvitedMultiFriendRace )
            {
                CheckInvitedMultiFriendRaceTime = Time.realtimeSinceStartup + 5;
                return;
            }

            // Sending sets the pending flag first, so later polls stop until a reset.
            if (Instance.CurrentRaceMode == ePlayType.None)
            {
                SendInvitedMultiFriend = true;
                Singleton<ChattingMgr>.Instance.GetFriendRaceInvitation();
            }
        }
        #endregion

        #region 디버그용
        [SerializeField]
        bool m_ShowDebugCode = false;
        public bool IsShowDebugCode { get { return m_ShowDebugCode; } }

        [SerializeField]
        bool m_AlonePlayGame = false;
        public bool AlonePlayGame { get { return m_AlonePlayGame; } }

        /// <summary>
        /// Track ID set in the inspector for testing; this class does not read it.
        /// </summary>
        public int TestTrackID;

        #endregion
    }
}
