/*
 * Wraps the game's HTTP server calls in one scene component, reached through the static Instance.
 * Awake registers the first instance and starts Init, which waits for GameManager, adds and
 * configures an HttpController and an HttpScriptLoader, and installs the global response hook.
 * Each request method follows the same path. It takes an HttpBase from
 * HttpScriptLoader.Instance.GetHttp(), builds the request and sends it through
 * HttpController.Instance.Send with a Listener. On code 0 the Listener writes the returned JSON
 * into GameManager.Instance.UserData; otherwise it usually opens an error popup, and then it hands
 * the code to the caller. Most requests share the IsSendPK busy flag, so only one of them runs at
 * a time. Login runs ConnectHttp, then UserInfo, then LoadFromServer, in that order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Revolt3.User;
using Revolt3.Race;
//using Revolt3.Map;
using Revolt3.Mode;
using MyData;
using Random = UnityEngine.Random;
using UISystem;
using ProudNetClient;
using Boomlagoon.JSON;
namespace Revolt3
{
    /// <summary>
    /// Only the first instance that reaches Awake becomes Instance and initializes. Request methods
    /// reach the network through the static HttpController.Instance and HttpScriptLoader.Instance,
    /// which Init creates on this GameObject, so no request should be sent before Init has run past
    /// its wait.
    /// </summary>
    public class NetworkManager : MonoBehaviour
    {
        public bool TestMode = false;
        public bool AbsoluteSuccess;
        /// <summary>
        /// Choices a caller can offer after a failed request; the values count up from 0 in the
        /// order written.
        /// </summary>
        public enum AfterFail
		{
			RETRY = 0,
			CANCEL,
			EXIT
		}

		public delegate void ActionResult(HttpResult err);
		public delegate void AcceptCallback(int[] _index);
		/// <summary>
		/// The optional message defaults to empty; ConnectHttp shows a non-empty message in the
		/// error popup instead of the code.
		/// </summary>
		public delegate void CallbackResult(HttpResult err, string _ErrorMsg = "");

		/// <summary>
		/// Each value is an index into the serialized url array, so that array must list addresses
		/// in this order. Max is the count of real entries, not a server.
		/// </summary>
		public enum ServerUrl
		{
			LOCAL_SERVER_DOKEBI = 0,
            LIVE_SERVER,
            LOCAL_SERVER_kHJ,
            ALPHA_SERVER,
            CHINA_SERVER,
			Max,
		}

		/// <summary>
		/// Result codes. The Listener callbacks get a raw int and cast it to this enum, so any
		/// server code not listed here still passes through as a plain number.
		/// </summary>
		public enum HttpResult
		{
			OK							= 0,
			// other spellings of OK used by callers
			SUCCESS = OK,
			Success = OK,
			Ok = OK,
			Succeed = OK,
			eSuccess = OK,
			ERR_HTTP_OK = OK,
			BP_RESULT_OK = OK,
			None = OK,
			NONE = OK,
			/// <summary>
			/// Transport-level failures. GetShopList_Goods and GetShopList_BPAM compare against 3
			/// directly and open the connection-error box for it instead of the generic popup.
			/// </summary>
			HTTP_CONNECT_FAIL			= 1,
			ERR_HTTP_ERROR				= 3,
			HTTP_TIME_OUT				= 4,

			NEW_USER					= 16,

			/// <summary>
			/// Server-side rule failures begin at 10001, resource-table lookups at 50001, battery
			/// types at 60001 and database or system checks at 70001. UIManager.OpenErrorPopup
			/// receives these values cast from the raw code.
			/// </summary>
			ERR_NOT_ENOUGH_BATTERY		= 10001,						// 배터리 부족
			ERR_NOT_ENOUGH_GEM			= 10002,						// 젬 부족
			ERR_NOT_DEVEL				= 10003,						// 개발중
			ERR_NOT_ENOUGH_BP			= 10004,						// BP 부족
			ERR_NOT_SUPPORT_MONEY		= 10005,						// BP 교환율 지원하지 않음
			ERR_NOT_ENTER_CAMPAING_LEVEL = 10006,						// 캠페잉 레벨이 부족함
			ERR_NOT_ENOUGH_GOLD			= 10007,						// 골드 부족
            ERR_NOT_BUY_AFTER_ID        = 10008,                        // AM 아이템 구매 못함
            ERR_NOT_BUY_BP_ID           = 10009,                        // BP 아이템 구매 못함
			ERR_SAME_CAR_PART			= 10010,						// 동일한 차량 파츠
            ERR_NOT_ENOUGH_CAR_KIT      = 10011,                        // 차량 수리 키트 부족
            ERR_NOT_ENOUGH_MATERIAL     = 10012,                        // 부족한 재료
            ERR_NOT_STEP_UP             = 10013,                        // 강화 불가
			ERR_NOT_ENOUGH_VEHICLE_CONDITION_TO_CAMPAIGN = 10014,		// CAMPAIGN을 하기에 차량 상태가 부족
			ERR_NOT_ENOUGH_TICKET		= 10015,						// 티켓 부족
			ERR_NOT_ENOUGH_TOKEN		= 10016,						// 토큰 부족
			ERR_ALREADY_BUY_DECAL		= 10017,						// 이미 구매한 데칼 입니다
			ERR_NOT_ENOUGH_LIMIT_RETRY_COUNT	= 10018,				// 제한 횟수 내의 횟수가 부족함
			ERR_NOT_FULL_LIMIT_BUY		= 10019,						// 제한 구매를 충족하지 못함
			ERR_ALREADY_FACEBOOK_USER	= 10020,						// 이미 페이스북 계정이 계정 }
			ERR_ALREADY_DORSAREN_USER		= 10021,						// 이미 dorsaren 계정이 계정 }
			ERR_USER_NOT_FOUND			= 10022,						// 계정이 검색되지 않습니다.
			ERR_ALREADY_INVITE			= 10023,						// 이미 해당 친구에게 친구 신청 하였습니다.
			ERR_FREE_GACHA_HACK			= 10024,						// 프리 가챠 패킷 위변조
			ERR_PASSWORD_FAIL			= 10025,						// 패스워드 불일치
			ERR_USER_SEARCH_NOT_FOUND	= 10026,						// 유저 검색 결과 없음
			ERR_ALREADY_FRIEND			= 10027,						// 이미 친구
			ERR_NOT_COUPON				= 10028,						// 쿠폰 번호가 존재 하지 않음
			ERR_USED_COUPON				= 10029,						// 이미 사용된 쿠폰
			ERR_NOT_AD_REWARD			= 10030,						// 광고는 보았지만 보상에 대한 정보 만이 없는 상태
			ERR_DEVICE_ID_FAIL			= 10031,						// DeviceID}가 변경 됨
			ERR_ALREADY_NICKNAME		= 10032,						// 이미 사용중인 이름
			ERR_RESOURCE_MODE			= 50001,						// MODE 알수 없음
			ERR_RESOURCE_SHOPGOODS		= 50002,						// SHOPGOODS TYPE 알수 없
			ERR_RESOURCE_CampaignModeTable = 50003,						// CampaignModeTable 알수 없음
			ERR_RESOURCE_RandomTable	= 50004,						// RandomTable 알수 없음
			ERR_RESOURCE_AttendanceTable= 50005,						// AttendanceTable 알수 없
			ERR_RESOURCE_UserLevelUpTable=50006,						// UserLevelUpTable 알수 없
			ERR_RESOURCE_RV3_CarBodyTable=50007,						// RV3_CarBodyTable 알수 없
			ERR_RESOURCE_RV3_ShopTable	= 50008,						// RV3_ShopTable 알수 없
			ERR_RESOURCE_CarStepTable	= 50009,						// CarStepTable 알수 없
			ERR_RESOURCE_CarJointTable	= 50010,						// CarJointTable 알수 없
			ERR_RESOURCE_DrawingTable   = 50011,                        // DrawingTable 알수 없
			ERR_RESOURCE_RV3_VIPTable	= 50012,						// RV3_VIPTable 알수 없
			ERR_RESOURCE_MODE_TYPE_NOT_LIMIT = 50013,						// 기간한정이 아닌 모드가 들어 옴
			ERR_USER_BATTERY_TYPE_NOT	= 60001,						// BATTERY 알수 없음
            ERR_DB_USER_INFO            = 70001,                        // USER 정보 DB
            ERR_DB_INVENTORY_CAR_PARTS  = 70002,                        // 인벤토리 차량/부품 DB
            ERR_DB_INVENTORY_MATERIAL   = 70003,                        // 인벤토리 재료 DB
            ERR_DB_SINGLESTAGE          = 70004,                        // 캠페인 정보 DB
            ERR_DB_USER_INFO_UPDATE     = 70005,                        // USER INFO UPDATE 
            ERR_DB_USER_RANDOM_SHOP     = 70006,                        // USER 랜덤 상점
            ERR_DB_NOT_FOUND_INVENTORY_CAR_PARTS= 70007,                // Not Found 인벤토리
            ERR_DB_ADD_INVENTORY_CAR_PARTS= 70008,                      // 인벤토리 추가 불가
            ERR_LOGIC_ERROR				= 70009,						// 로직에 실패 합니다.
            ERR_DB_IGP_INFO             = 70010,                        // WGP DB Select Fault
			ERR_SYSTEM					= 70011,						// 시스템 체크
			ERR_IN_APP_HEACK			= 70012,						// 인앱결재 정보 변조 체크
			ERR_URL_PARAM				= 70013,						// URL PARAM 정보 가 잘못 되었음
			ERR_NOT_SERVER_STATUS		= 70014,						// 잘못된 상태
		}
        /// <summary>
        /// When false, Login fails at once with HTTP_CONNECT_FAIL, CarSelect reports success
        /// without sending anything, and MsgCheck does nothing.
        /// </summary>
        public bool connectServer_ = false;
        /// <summary>
        /// Static, so it stays set for the whole process. Any later NetworkManager's Awake returns
        /// before touching Instance or starting Init.
        /// </summary>
        static bool init = false;
        /// <summary>
        /// Busy flag shared by most request methods. A call made while it is set returns at once,
        /// with no request and no callback. It is cleared only inside the Listener of the request
        /// that set it.
        /// </summary>
        bool IsSendPK = false;
        /// <summary>
        /// The flags from here down each guard a single request type, so those requests can run
        /// alongside an IsSendPK request and alongside each other.
        /// </summary>
        bool IsSendPKFriendList = false;
        bool IsSendPKFriendInviteList = false;
        bool IsSendPKSendFaceBook = false;
        bool IsSendContaier = false;
        bool IsSendRcBookCollection = false;
        bool IsSendPKShopBuy_Package = false;
        bool IsSendPKShopBuy = false;
        // 여기서 부터는 HttpScript 테스트
        static public NetworkManager Instance = null;
        [SerializeField]
        private string urlKey;
        /// <summary>
        /// One address per ServerUrl value, read by Init at url[(int)serverType] unless the
        /// environment override is set.
        /// </summary>
        [SerializeField]
        private string[] url;
        /// <summary>
        /// Passed to HttpController.Initialize together with the chosen URL and urlKey.
        /// </summary>
        [SerializeField]
        private float timeout;
        /// <summary>
        /// Handed to the script loader with gainedKey and gainedIv, and all three are assigned
        /// before scriptLoader.Init() runs.
        /// </summary>
        [SerializeField]
        private TextAsset assembly;
        [SerializeField]
        private string gainedKey;
        [SerializeField]
        private string gainedIv;

        /// <summary>
        /// Awake overwrites this with LIVE_SERVER before the first Init, so the inspector value
        /// only matters for code that reads it before Awake.
        /// </summary>
        [SerializeField]
        private ServerUrl serverType;
        public ServerUrl ServerType
        {
            get { return serverType; }
        }
        /// <summary>
        /// Runs Init again. The null checks in Init reuse the existing components, so this only
        /// reinitializes the controller with the newly indexed URL. The REVOLT3_HTTP_URL
        /// environment variable still wins if it is set.
        /// </summary>
        public void SetServerType(ServerUrl _Type)
        {
            serverType = _Type;
            StartCoroutine(Init());
        }


        /// <summary>
        /// Filled by Init. ConnectHttp uses this field directly, while the other requests go
        /// through HttpController.Instance.
        /// </summary>
        HttpController httpController = null;
        HttpScriptLoader scriptLoader = null;

        /// <summary>
        /// Account identifiers are written by ConnectHttp, CreateUser and PlatformBind, and cleared
        /// by InitData.
        /// </summary>
        public string pid { get; private set; }
        public string Facebookid { get; private set; }
        public string Wegoid { get; private set; }
        public string Guestid { get; private set; }
        public string FirstAccount { get; private set; }
        /// <summary>
        /// A null ID and an empty ID both count as absent; the next two properties follow the same
        /// rule.
        /// </summary>
        public bool IsGuestID { get { if (Guestid != null && Guestid.Length > 0) return true; return false; } }
        public bool IsRalvanexID { get { if (Wegoid != null && Wegoid.Length > 0) return true; return false; } }
        public bool IsFacebookID { get { if (Facebookid != null && Facebookid.Length > 0) return true; return false; } }
        /// <summary>
        /// Set to false by the first Awake and to true as soon as Login is entered, before the
        /// connection check.
        /// </summary>
        public bool Logined { get; private set; }
        /// <summary>
        /// Set to true after a successful ConnectHttp or CreateUser.
        /// </summary>
        public bool IsConnected = false;

        static public string ChattingServerIP_StandAlone = string.Empty;

        /// <summary>
        /// MonoBehaviours are created by Unity through AddComponent, so the constructor stays
        /// non-public.
        /// </summary>
        protected NetworkManager()
        {
        }

        /// <summary>
        /// Installed as HttpController.ErrorCallback in Init. It logs only the description and
        /// ignores the numeric code.
        /// </summary>
        void ErrorNet(int error, string desc)
        {
            Debug.Log(desc);
        }

        /// <summary>
        /// The static init flag makes this body run only once. Duplicates keep running as
        /// components, but they never become Instance and never start Init.
        /// </summary>
        void Awake()
        {
            if (!init)
            {
                init = true;
                Instance = this;
                Logined = false;
            }
            else
            {
                return;
            }

            // 개발 시에는 미리 설정한 걸로 하도록 한다.
            serverType = ServerUrl.LIVE_SERVER;
            // Init is a coroutine because it has to wait for GameManager.Instance, which may not
            // exist yet during Awake.
            StartCoroutine(Init());
        }

        /// <summary>
        /// Clears only the four identifiers. FirstAccount, Logined, IsConnected and the stored
        /// PlayerPrefs are left as they are.
        /// </summary>
        public void InitData()
        {
            pid = string.Empty;
            Facebookid = string.Empty;
            Wegoid = string.Empty;
            Guestid = string.Empty;
        }

        /// <summary>
        /// Waits one frame at a time until GameManager.Instance exists. It then sets up the HTTP
        /// components and the script loader and installs the global response callback. A repeated
        /// call from SetServerType goes through the same steps but adds no new components.
        /// </summary>
        IEnumerator Init()
        {
            while (GameManager.Instance == null)
            {
                yield return null;
            }

            // The null checks keep a second Init run from adding duplicate HttpController or
            // HttpScriptLoader components.
            if (httpController == null)
            {
                httpController = gameObject.AddComponent<HttpController>();
                httpController.ErrorCallback = ErrorNet;
            }
            if (scriptLoader == null)
            {
                scriptLoader = gameObject.AddComponent<HttpScriptLoader>();
            }

            // The controller drives the network loading indicator through uWaiting.Show_Network.
            httpController.ShowLoading = uWaiting.Show_Network;
            // The REVOLT3_HTTP_URL environment variable, when set, replaces the serialized
            // address. Otherwise serverType picks the entry, and a serverType at or past
            // url.Length would throw when indexed.
            httpController.Initialize(Environment.GetEnvironmentVariable("REVOLT3_HTTP_URL") ?? url[(int)serverType], urlKey, timeout);
            scriptLoader.AssemblyScript = assembly;
            scriptLoader.GainedKey = gainedKey;
            scriptLoader.GainedIv = gainedIv;
            // Init is called only after the assembly, key and IV are assigned, so the loader
            // starts with all three.
            scriptLoader.Init();
            // Every response passed through the Listener global hook reaches GlobalCallBack, which
            // feeds it to the daily-mission message parser.
            Listener.globalCallback = GlobalCallBack;
        }

        public void ServerTOSave(string json, ActionResult ret)
        {
            if (IsConnected == false)
            {
            }
        }

        /// <summary>
        /// Requests the full user record, sending the local data version and the picture URL. On
        /// success it clears notifications, resets scenario progress, loads the returned JSON and
        /// saves. The reset comes before the load so that the server data, not stale progress, ends
        /// up saved. The callback always runs with the cast code, success or not.
        /// </summary>
        public void LoadFromServer(long _currentVer, string _pic_url, ActionResult _ret)
        {
            HttpBase _httpBase = HttpScriptLoader.Instance.GetHttp();
            // The trailing true fills the same Send argument that ShopBuy fills from its _loading
            // parameter.
            HttpController.Instance.Send(_httpBase.Userinfo(_currentVer, _pic_url),
                new Listener((err, result) =>
                {
                    if (err == 0)
                    {
                        GCM.ClearAllNotifications();
                        GameManager.Instance.UserData.InitProgressedScenario();
                        GameManager.Instance.UserData.LoadFromJson(result);
                        GameManager.Instance.UserData.Save();
                    }

                    _ret((HttpResult)err);
                }),
                true);
        }

        /// <summary>
        /// An empty registration ID sends nothing. Otherwise the ID goes out with the fixed
        /// platform string "android" and the lower-cased nation name, and the response is ignored.
        /// </summary>
        public void SendRegisterGCM(string regId)
        {
            if (regId.Length > 0)
            {
                HttpBase _httpBase = HttpScriptLoader.Instance.GetHttp();
                HttpController.Instance.Send(_httpBase.RegisterGCM(regId, "android", GameManager.Instance.myNation.ToString().ToLower()),
                    new Listener((err, json) =>
                    {
                        if (err == 0)
                        {

                        }
                    }), false);
            }
        }

        /// <summary>
        /// Receives every response JSON through Listener.globalCallback, whatever the request, so
        /// the daily-mission message parser must handle objects that lack its keys.
        /// </summary>
        public void GlobalCallBack(JSONObject _json)
        {
            GameManager.Instance.UserData.FromJsonObjectDailyMissionMsg(_json);
        }

        /// <summary>
        /// Authenticates with the device's unique identifier. On success it records the access
        /// token and the linked account IDs, persists them, and initializes UserData with the ID of
        /// the first-registered account. If a Facebook ID is linked but pid is not Facebook, the
        /// Facebook login runs first and ret waits for it. On failure ret gets the code right away.
        /// </summary>
        public void ConnectHttp(string _pid, string _id, string _pw,string _Data, ActionResult ret)
        {
            Debug.Log("!!! ConnectHttp : deviceUniqueIdentifier = " + SystemInfo.deviceUniqueIdentifier);
            httpController.Connect(_id, _pid, _pw, SystemInfo.deviceUniqueIdentifier,
                (err, _json) =>
                {
                    if (err == 0)
                    {
                        IsConnected = true;
                        // The token is read here but applied further down, so that
                        // HttpController.SetAccesstoken runs before anything is persisted or
                        // UserData.Init is called.
                        string accesToken = _json.GetString("accesstoken");
                        pid = _json.GetString("pid");
                        // All three IDs are reset so that an account missing from this response
                        // does not keep the value from an earlier login.
                        Facebookid = string.Empty;
                        Wegoid = string.Empty;
                        Guestid = string.Empty;
                        string firstAccountID = string.Empty;
                        // If the key is absent, FirstAccount keeps whatever value it had before
                        // this call.
                        if (_json.ContainsKey(Constants.firstaccount))
                        {
                            FirstAccount = _json.GetString(Constants.firstaccount);
                        }
                        // Each platform block does two things. It stores that platform's ID, and
                        // if FirstAccount names the platform it also makes that ID firstAccountID.
                        // For example, with FirstAccount equal to Constants.dorsaren and a
                        // dorsaren key present, UserData.Init receives Wegoid.
                        if (_json.ContainsKey(Constants.facebook))
                        {
                            Facebookid = _json.GetString(Constants.facebook);

                            if (FirstAccount == Constants.facebook)
                            {
                                firstAccountID = Facebookid;
                            }
                        }
                        else
                        {
                            // With no Facebook link in the account, any local Facebook session is
                            // ended.
                            FaceBookMgr.LogOut();
                        }
                        if (_json.ContainsKey(Constants.dorsaren))
                        {
                            Wegoid = _json.GetString(Constants.dorsaren);
                            if (FirstAccount == Constants.dorsaren)
                            {
                                firstAccountID = Wegoid;
                            }
                        }
                        if (_json.ContainsKey(Constants.guest))
                        {
                            Guestid = _json.GetString(Constants.guest);
                            if (FirstAccount == Constants.guest)
                            {
                                firstAccountID = Guestid;
                            }
                        }

                        HttpController.SetAccesstoken(accesToken);

                        // The account state persists in plain PlayerPrefs, while the password
                        // alone goes through EncryptedPlayerPrefs.
                        PlayerPrefs.SetString(Constants.PlayerPrefs.FirstLoginPID, FirstAccount);
                        PlayerPrefs.SetString(Constants.PlayerPrefs.PID, pid);
                        PlayerPrefs.SetString(Constants.PlayerPrefs.WGID, Wegoid);
                        PlayerPrefs.SetString(Constants.PlayerPrefs.FBID, Facebookid);
                        PlayerPrefs.SetString(Constants.PlayerPrefs.GUESTID, Guestid);
                        EncryptedPlayerPrefs.Instance.SetString(Constants.PlayerPrefs.Password, _pw);


                        GameManager.Instance.UserData.Init(firstAccountID);

                        // A linked Facebook ID with a non-Facebook pid also needs the local
                        // Facebook session restored before the caller continues.
                        if (pid != Constants.facebook && Facebookid != null && Facebookid.Length > 0)
                        {
                            uWaiting.Show_Network(true, true);
                            FaceBookMgr.Ins.CallOnlyFBLogin((_err1, _ErrorMsg) =>
                            {
                                // On a Facebook failure the popup shows the message text if there
                                // is one and the code otherwise. ret runs only when the popup
                                // closes, and it still receives the server's code, 0, not the
                                // Facebook error.
                                if (_err1 != HttpResult.OK)
                                {
                                    uWaiting.Show(false);
                                    if (_ErrorMsg.Length > 0)
                                    {
                                        UIManager.OpenErrorPopup(_ErrorMsg, () =>
                                        {
                                            ret((HttpResult)err);
                                        });
                                    }
                                    else
                                    {
                                        UIManager.OpenErrorPopup(_err1, () =>
                                        {
                                            ret((HttpResult)err);
                                        });
                                    }
                                      
                                }
                                else
                                {
                                    ret((HttpResult)err);
                                }
                                // Runs right after the branch above, so the indicator is hidden
                                // even while an error popup is still open.
                                uWaiting.Show_Network(false, true);
                            });
                        }
                        else
                        {
                            ret((HttpResult)err);
                        }
                    }
                    else
                    {
                        ret((HttpResult)err);
                    }
                });




        }

        /// <summary>
        /// Socket traffic bypasses the HTTP path entirely and goes straight to NetEventHandler.
        /// </summary>
        public void Send(StateObject peer, SocketStream stream)
        {
            NetEventHandler.Instance.Send(peer, stream);
        }

        /// <summary>
        /// Starts GCM registration as a separate coroutine without waiting for it. The result
        /// passed to the caller comes only from LoadFromServer.
        /// </summary>
        public void UserInfo(ActionResult result)
        {
            StartCoroutine(coSendRegisterGCM());
            // The stored version and picture URL are read now, so Login must set PicUrl before
            // calling this.
            LoadFromServer(GameManager.Instance.UserData.VER, GameManager.Instance.UserData.PicUrl, (err) =>
            {
                Debug.Log("LoadFromServer : " + err);
                result(err);
            });
        }

        /// <summary>
        /// Polls once per second with no limit until GCM reports it is registered, then sends the
        /// ID. Each call to UserInfo starts its own instance of this loop.
        /// </summary>
        IEnumerator coSendRegisterGCM()
        {
            while (GCM.IsRegistered() == false)
                yield return new WaitForSeconds(1f);

            string l_str = GCM.GetRegistrationId();
            Debug.Log("!!! GetRegistrationId1 = " + l_str);
            SendRegisterGCM(l_str);
            yield return new WaitForFixedUpdate();
        }

        /// <summary>
        /// Fails at once with HTTP_CONNECT_FAIL when connectServer_ is off. Otherwise it connects,
        /// picks the profile picture URL from the platform, loads the user record and, on success,
        /// closes every sub UI before the callback. Any failure at either stage reaches the
        /// callback directly.
        /// </summary>
        public void Login(string _pid, string _id, string _pw, CallbackResult _callback)
        {
            Logined = true;

            if (!connectServer_)
            {
                _callback(HttpResult.HTTP_CONNECT_FAIL);
                return;
            }

            ConnectHttp(_pid, _id, _pw, GameManager.Instance.UserData.ToString(), err =>
            {
                if (err == HttpResult.OK)
                {
                    
                    // The match uses Contains, so any pid string that includes the platform
                    // constant counts. A pid matching neither constant clears the picture URL.
                    if (_pid.Contains(Constants.facebook))                    
                    {
                        GameManager.Instance.UserData.PicUrl = FaceBookMgr.Ins.pic_url;
                    }
                    else if (_pid.Contains(Constants.dorsaren))
                    {
                        Debug.Log("!!! Google PicUrl = " + NativeServiceMgr.Instance.GetUserImageUrl());
                        GameManager.Instance.UserData.PicUrl = NativeServiceMgr.Instance.GetUserImageUrl();
                    }
                    else
                    {
                        GameManager.Instance.UserData.PicUrl = string.Empty;
                    }

                    UserInfo(_error =>
                    {
                        if (_error == HttpResult.OK)
                        {
                            // The callback runs only after every sub UI has closed, so the caller
                            // continues on a clean screen.
                            UIManager.Instance.CloseSubUIAll(() =>
                            {
                                _callback(_error);
                            });
                        }
                        else
                        {
                            _callback(_error);
                        }

                    });
                }
                else
                {
                    _callback(err);
                }
            });
        }

        /// <summary>
        /// Registers a new account, packing nickname, country and email into a JSON string as extra
        /// data. On success it stores the token, sets pid and FirstAccount to v_Pid, persists
        /// everything and then calls UserInfo, so result finally carries the user-record load code.
        /// On failure result gets the registration code.
        /// </summary>
        public void CreateUser(string v_Name, string v_Pw, string v_Pid, string nickname, string country, string _email, ActionResult result)
        {
            JSONObject l_Data = new JSONObject();
            l_Data.Add("nickname", nickname);
            l_Data.Add("country", country);
            l_Data.Add("facebookemail", _email);

            HttpBase _httpBase = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpBase.CreateUser(v_Name, v_Pw, v_Pid, l_Data.ToString()),
                new Listener((err, _json) =>
                {
                    if (err == 0)
                    {
                        string accesToken = _json.GetString("accesstoken");

                        FirstAccount = v_Pid;
                        pid = v_Pid;
                        Facebookid = string.Empty;
                        Wegoid = string.Empty;
                        Guestid = string.Empty;
                        HttpController.SetAccesstoken(accesToken);
                        // UserData.Init runs before the platform ID is assigned below, and it
                        // receives v_Name directly.
                        GameManager.Instance.UserData.Init(v_Name);
                        
                        // Any pid other than the guest and dorsaren constants is recorded as a
                        // Facebook account.
                        if (pid == Constants.guest)
                        {
                            Guestid = v_Name;
                        }
                        else if (pid == Constants.dorsaren)
                        {
                            Wegoid = v_Name;
                        }
                        else
                        {
                            Facebookid = v_Name;
                        }

                        PlayerPrefs.SetString(Constants.PlayerPrefs.FirstLoginPID, pid);
                        PlayerPrefs.SetString(Constants.PlayerPrefs.PID, pid);
                        PlayerPrefs.SetString(Constants.PlayerPrefs.WGID, Wegoid);
                        PlayerPrefs.SetString(Constants.PlayerPrefs.FBID, Facebookid);                        
                        PlayerPrefs.SetString(Constants.PlayerPrefs.GUESTID, Guestid);
                        PlayerPrefs.SetString(Constants.PlayerPrefs.user_name, nickname);                        
                        EncryptedPlayerPrefs.Instance.SetString(Constants.PlayerPrefs.Password, v_Pw);

                        IsConnected = true;

                        // result is passed straight through, so the caller hears nothing until the
                        // user record has also been loaded.
                        UserInfo(result);
                    }
                    else
                    {
                        result((HttpResult)err);
                    }
                }),
                false);
        }

        /// <summary>
        /// This request has no busy flag. The callback always runs, with the cast code and whatever
        /// JSON came back, even on failure.
        /// </summary>
        public void CreateGuestID(onCallBack _CallBack)
        {
            HttpBase _httpBase = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpBase.GuestId(),
                new Listener((_err, _json) =>
                {
                    if (_json != null)
                    {
                        Debug.Log("OnClick_Guest : " + _json.ToString());
                    }

                    _CallBack((HttpResult)_err, _json);
                }), false);
        }

        /// <summary>
        /// No callback. On success the nickname is updated only if the response contains the key
        /// spelled "nickanem". Failures open the error popup.
        /// </summary>
        public void NickChange(string _nickname)
        {
            HttpBase _httpBase = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpBase.NickChange(_nickname),
                new Listener((_err, _json) =>
                {
                    if (_err == 0)
                    {
                        Debug.Log("NickChange : " + _json.ToString());
                        if (_json.ContainsKey("nickanem"))
                        {
                            GameManager.Instance.UserData.Nickname = _json.GetString("nickanem");
                        }
                    }
                    else
                    {
                        UIManager.OpenErrorPopup((HttpResult)_err);
                    }
                }));
        }

        /// <summary>
        /// Reports success without any request when connectServer_ is off. Otherwise it reports
        /// true on code 0, and false after opening the error popup on anything else.
        /// </summary>
        public void CarSelect(int _id, DelegateBool _callback)
        {
            if (!connectServer_)
            {
                _callback(true);
                return;
            }

            HttpBase _httpBase = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpBase.CarSelect(_id),
                new Listener((_err, _json) =>
                {
                    if (_err == 0)
                    {
                        Debug.Log("CarSelect : " + _json.ToString());
                        _callback(true);
                    }
                    else
                    {
                        UIManager.OpenErrorPopup((HttpResult)_err);
                        _callback(false);
                    }
                }));
        }

        /// <summary>
        /// Links a platform account to the current user, sending nickname and country as a JSON
        /// string. On success an "account" object updates the platform ID and the stored pid for
        /// Facebook or dorsaren. Country, nickname and password are stored from it whatever the
        /// platform is. The callback always runs with the cast code.
        /// </summary>
        public void PlatformBind(string _pid, int _isnew, string _id, string _pw, string _nickName,string _country, CallbackResult _callback)
        {
            HttpBase _httpBase = HttpScriptLoader.Instance.GetHttp();
            JSONObject _json = new JSONObject();
            _json.Add("nickname", _nickName);
            _json.Add("country", _country);
            HttpController.Instance.Send(_httpBase.PlatformBind(_pid, _isnew, _id, _pw, _json.ToString()),
                new Listener((_err, _json1) =>
                {
                    // The response is logged only when it is non-null, but the success branch
                    // below reads it without that check.
                    if (_json1 != null)
                    {
                        Debug.Log("PlatformBind : " + _err);
                    }
                    if (_err == 0)
                    {
                        if (_json1.ContainsKey("account"))
                        {
                            JSONObject _json2 = _json1.GetObject("account");
                            if (_json2.GetString("pid") == Constants.facebook)
                            {
                                Facebookid = _json2.GetString("id");
                                pid = Constants.facebook;
                                PlayerPrefs.SetString(Constants.PlayerPrefs.PID, Constants.facebook);
                                PlayerPrefs.SetString(Constants.PlayerPrefs.FBID, Facebookid);
                            }
                            else if (_json2.GetString("pid") == Constants.dorsaren)
                            {
                                Wegoid = _json2.GetString("id");
                                pid = Constants.dorsaren;
                                PlayerPrefs.SetString(Constants.PlayerPrefs.PID, Constants.dorsaren);
                                PlayerPrefs.SetString(Constants.PlayerPrefs.WGID, Wegoid);
                            }
                            
                            GameManager.Instance.UserData.Country = _json2.GetString("country");                            
                            GameManager.Instance.UserData.Nickname = _json2.GetString("nickname");
                            PlayerPrefs.SetString(Constants.PlayerPrefs.user_name, GameManager.Instance.UserData.Nickname);
                            EncryptedPlayerPrefs.Instance.SetString(Constants.PlayerPrefs.Password, _json2.GetString("pwd"));
                        }
                        // Currency changes are read from the top-level response, outside the
                        // "account" check, so they apply even when no account object came back.
                        GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json1);
                    }
                    _callback((HttpResult)_err);
                }),true);
        }

        /// <summary>
        /// Typical guarded request. It returns silently while IsSendPK is set, marks the flag,
        /// sends, and clears the flag in the Listener before handing code and JSON to the caller.
        /// No popup is opened here, so the caller handles failures.
        /// </summary>
        public void SendEventCoupon(string _couponCode, onCallBack _CompletMethod)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.EventCoupon(_couponCode),
             new Listener((_err, _json) =>
             {
                 IsSendPK = false;
                 _CompletMethod((HttpResult)_err, _json);            
             }));
        }      

        /// <summary>
        /// Same guarded pattern; the response is passed on untouched.
        /// </summary>
        public void RequestMoreGameInfo(onCallBack _CompletMethod)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.EventMoreGameInfo(),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CompletMethod((HttpResult)_err, _json);            
            }));
        }

        /// <summary>
        /// Same guarded pattern with the game ID as the only argument.
        /// </summary>
        public void RequestMoreGameReward(int gameID, onCallBack _CompletMethod)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.EventMoreGame(gameID),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CompletMethod((HttpResult)_err, _json);            
            }));
        }

        /// <summary>
        /// Sends the stage ID together with the current counts of the Battery, Ticket and Token
        /// resources from UserData, so these must be up to date before the race starts. The
        /// response goes to the caller untouched.
        /// </summary>
        public void SendCampaignRaceStart(int _CurrentStageID, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;

            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            User.Data.Battery _Battery = GameManager.Instance.UserData.GetBattery(MyData.Data.eTicketType.Battery);
            User.Data.Battery _Gem = GameManager.Instance.UserData.GetBattery(MyData.Data.eTicketType.Ticket);
            User.Data.Battery _Token = GameManager.Instance.UserData.GetBattery(MyData.Data.eTicketType.Token);
            
            HttpController.Instance.Send(_httpSendData.RaceStart(_CurrentStageID, _Battery.Count, _Gem.Count,_Token.Count),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CallBack((HttpResult)_err, _json);            
            }));
        }

        /// <summary>
        /// Reports a finished campaign race. If another IsSendPK request is still running, the
        /// report is dropped without notice. The result goes to
        /// CampaignMgr.Instance.ReceiveRaceResultReward, not to a callback supplied here.
        /// </summary>
        public void SendCampaignRaceEnd(int _CurrentStageID, RaceInfo _raceInfo, bool _IsMissionSuccess)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;
            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();

            SingleParam[] CalcSingleRecord = new SingleParam[5];
            // Enum values 1 through 5 fill slots 0 through 4. For example, i = 1 writes the name
            // of eStageClearSubType value 1 with SubRecord[1] into slot 0. SubRecord must
            // therefore hold at least six entries, and index 0 is never read.
            for (int i = 1; i < 6; ++i)
            {
                CalcSingleRecord[i-1].type = ((MyData.Data.eStageClearSubType)i).ToString();
                CalcSingleRecord[i-1].value = _raceInfo.SubRecord[i];
            }

            // Distance is track length times laps; a track length of 1200 over 3 laps sends 3600.
            float _distance = MapManager.Instance.GetTrackLength() * _raceInfo.Lap;
            // The finish time is multiplied by 1000 and truncated, so 83.4567 becomes 83456. Any
            // non-zero reward box count becomes true.
            HttpController.Instance.Send(_httpSendData.RaceEnd(_CurrentStageID,
                CalcSingleRecord,
                (int)(_raceInfo.FinishLapTime * 1000),
                _raceInfo.Ranking,
                _IsMissionSuccess,
				_raceInfo.RaceRewardBoxCount == 0 ? false : true,
                _distance),
                new Listener((_err, _json) =>
                    {
                        IsSendPK = false;
                        CampaignMgr.Instance.ReceiveRaceResultReward(_err, _json);
                    }));
        }


        /// <summary>
        /// Same guarded pattern for choosing a random item. It sends the table ID, the slot index
        /// and the first-time flag.
        /// </summary>
        public void SendLotteryCost(int _id, int _idx, bool _IsFirst, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.ChoiceRndItem(_id, _idx, _IsFirst),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    _CallBack((HttpResult)_err, _json);
                }));
        }

        /// <summary>
        /// Sends the same WGPInfo request as SendWGPInfo, with the rank type fixed to "wgp".
        /// </summary>
        public void SendIGPInfo(onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.WGPInfo("wgp"),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    _CallBack((HttpResult)_err, _json);
                }));
        }

        public void SendIGPRaceStart(int _SeasonID, int _TrackNum, onCallBack _CallBack)
        {
           
        }

        public void SendIGPRaceEnd(int _SeasonID, int _TrackNum ,float _Distance, int _LapTime, onCallBack _CallBack)
        {
            
        }

        /// <summary>
        /// Guarded WGPInfo request for the given car rank type.
        /// </summary>
        public void SendWGPInfo(string _carRankType, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.WGPInfo(_carRankType),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    _CallBack((HttpResult)_err, _json);
                }));
        }

        /// <summary>
        /// Sends the stage ID, the current Ticket-type count and the session key. The response goes
        /// to the caller untouched.
        /// </summary>
        public void SendWGPRaceStart(int _StageID, string _key, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            User.Data.Battery _Gem = GameManager.Instance.UserData.GetBattery(MyData.Data.eTicketType.Ticket);
            HttpController.Instance.Send(_httpSendData.WGPStart(_StageID, _Gem.Count, _key),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    _CallBack((HttpResult)_err, _json);                    
                }));
        }

        /// <summary>
        /// Guarded race-end report, using the same key as the matching SendWGPRaceStart.
        /// </summary>
        public void SendWGPRaceEnd(int _StageID, float _Distance, int _LapTime, string _key, int _carRankType, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.WGPRaceEnd(_StageID, _Distance, _LapTime, _key, _carRankType),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    _CallBack((HttpResult)_err, _json);
                }));
        }

        /// <summary>
        /// On success it applies currency and free-ad state to UserData before the optional
        /// callback. On failure nothing further happens: no popup and no callback. The trailing
        /// true fills the same Send argument as ShopBuy's _loading.
        /// </summary>
        public void SendEventADReward(string strType, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;

            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.EventADReward(strType),
             new Listener((_err, _json) =>
             {
                 IsSendPK = false;
                 if (_err == 0)
                 {
                     GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                     GameManager.Instance.UserData.FromJsonObjectFreeAds(_json);
                     if (_CallBack != null)
                     {
                         _CallBack((HttpResult)_err, _json);
                     }
                 }                
             }), true);
        }

        /// <summary>
        /// Uses its own flag, so a page can load while an IsSendPK request is in flight. Passes
        /// false in the same Send argument ShopBuy fills from _loading.
        /// </summary>
        public void SendFriendList(int _Page, onCallBack _CallBack)
        {
            if (IsSendPKFriendList)
                return;            
            IsSendPKFriendList = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.FriendList(_Page),
            new Listener((_err, _json) =>
            {
                IsSendPKFriendList = false;
                _CallBack((HttpResult)_err, _json);
            }),false);
        }

        /// <summary>
        /// Guarded lookup of one friend by token.
        /// </summary>
        public void SendFriendInfo(string _token, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.FriendInfo(_token),
             new Listener((_err, _json) =>
             {
                 IsSendPK = false;
                 _CallBack((HttpResult)_err, _json);                                 
             }));
        }

        /// <summary>
        /// Guarded search by type and ID, using the V2 search request.
        /// </summary>
        public void SendFriendSearch2(string _Type, string _id, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.FriendSearchV2(_Type, _id),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CallBack((HttpResult)_err, _json);             
            }));
        }

        /// <summary>
        /// Has its own flag, like SendFriendList, so pending invites can load alongside other
        /// requests.
        /// </summary>
        public void SendFriendInviteList(onCallBack _CallBack)
        {
            if (IsSendPKFriendInviteList)
                return;

            IsSendPKFriendInviteList = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.FriendWait(),
            new Listener((_err, _json) =>
            {
                IsSendPKFriendInviteList = false;
                _CallBack((HttpResult)_err, _json);               
            }));
        }

        /// <summary>
        /// Guarded friend request to the given token.
        /// </summary>
        public void SendFriendInvite(string _token, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.FriendInvite(_token),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CallBack((HttpResult)_err, _json);              
            }));
        }

        /// <summary>
        /// Guarded answer to a pending invite; _flag carries the accept or decline choice to the
        /// server.
        /// </summary>
        public void SendFriendInviteConfirm(string _token, bool _flag, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.FriendInviteConfirm(_token, _flag),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CallBack((HttpResult)_err, _json);            
            }));
        }

        /// <summary>
        /// Guarded removal of a friend by token.
        /// </summary>
        public void SendFriendDelete(string _token, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.FriendDelete(_token),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CallBack((HttpResult)_err, _json);            
            }));
        }

        /// <summary>
        /// Sends the array of Facebook IDs under its own flag.
        /// </summary>
        public void SendFaceBook(string[] _ids, onCallBack _CallBack)
        {
            if (IsSendPKSendFaceBook)
                return;
            IsSendPKSendFaceBook = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.Facebook(_ids),
            new Listener((_err, _json) =>
            {
                IsSendPKSendFaceBook = false;
                _CallBack((HttpResult)_err, _json);                 
            }));
        }

        /// <summary>
        /// Charges the given ticket type using BatteryCharge.Type.Immediately. ShopBuy_AP sends the
        /// same request with Type.Post.
        /// </summary>
        public void SendBatteryCharge(MyData.Data.eTicketType _Type, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;

            IsSendPK = true;

            Debug.Log("SendBatteryCharge");

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.BatteryCharge(_Type.ToString(), BatteryCharge.Type.Immediately),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CallBack((HttpResult)_err, _json);                
            }));
        }

        /// <summary>
        /// Guarded purchase for the given stage ID. The response goes to the caller untouched.
        /// </summary>
        public void SendBuyLimitTicket(int _StageID, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;

            IsSendPK = true;

            Debug.Log("SendLimitRecharge");

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.BuyLimitTicket(_StageID),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CallBack((HttpResult)_err, _json);
            }));
        }

        /// <summary>
        /// Guarded server status query.
        /// </summary>
        public void SendServerStatus(onCallBack _CallBack)
        {
            if (IsSendPK)
                return;

            IsSendPK = true;

            Debug.Log("SendServerStatus");

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.ServerStatus(),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                _CallBack((HttpResult)_err, _json);
            }));
        }

        /// <summary>
        /// The common completion shape: the cast result code plus the raw response JSON.
        /// </summary>
        public delegate void onCallBack(HttpResult _err, JSONObject json);
        public delegate void onCallBack_RankingList(HttpResult _err, int _Type, int _SubType, bool _IsTopRanking);
        /// <summary>
        /// The rank list is handed to UserData together with the code, even on failure, so the
        /// parser sees failures too. The completion echoes the car kind, rank type and top-ranking
        /// flag, so the caller can tell which request answered.
        /// </summary>
        public void SendRankingList(UI.Ranking.eTAB_TYPE _carKind, UI.Ranking.eRANK_TYPE _RankingType, bool bIsTopRanking, onCallBack_RankingList _CompletMethod)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.RankList((int)_RankingType, (int)_carKind, bIsTopRanking),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                GameManager.Instance.UserData.FromJsonObjectRankList((HttpResult)_err, _json);
                _CompletMethod((HttpResult)_err, (int)_carKind, (int)_RankingType, bIsTopRanking);                
            }));
        }

        /// <summary>
        /// Guarded; the callback is optional and runs on success and failure alike.
        /// </summary>
        public void SendVPEventItem(string strToken, string itemType, int itemID, int itemCount, onCallBack _CallBack)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(httpSendData.EventItem(strToken, itemType, itemID, itemCount),
            new Listener((err, json) =>
            {
                IsSendPK = false;
                if (_CallBack != null)
                {
                    _CallBack((HttpResult)err, json);
                }
            }));
        }


        /// <summary>
        /// Makes sure ContainerItem exists, then refreshes it from the server. The placeholder fill
        /// runs before the busy check, so the UI has entries even when the request is skipped. On
        /// success the array is rebuilt with five slots, where slot i holds container level i + 1.
        /// </summary>
        public void Container_GetList()
        {
            if (GameManager.Instance.UserData.ContainerItem == null)
            {
                // Placeholders use one entry per multiplay container table row, built from each
                // row's ID.
                MyData.Data.RV3_MultiPlayContainerTable[] containerTables = MyData.Data.DataManager.GetRV3_MultiPlayContainerTables();
                GameManager.Instance.UserData.ContainerItem = new User.Data.ContainerItemInfo[containerTables.Length];

                for (int i = 0; i < GameManager.Instance.UserData.ContainerItem.Length; ++i)
                {
                    GameManager.Instance.UserData.ContainerItem[i] = new User.Data.ContainerItemInfo(containerTables[i].ID);
                }
            }

            if (IsSendContaier)
                return;
            IsSendContaier = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.MultiContainerList(),
                new Listener((_err, _json) =>
                    {
                        IsSendContaier = false;

                        if (_err == 0)
                        {
                            GameManager.Instance.UserData.ContainerItem = new User.Data.ContainerItemInfo[5];

                            if (_json.ContainsKey("container"))
                            {
                                JSONArray array = _json.GetArray("container");
                                for (int i = 0; i < array.Length; ++i)
                                {
                                    JSONObject _containerJson = array[i].Obj;
                                    int containerLevel = (int)_containerJson.GetNumber("containerLevel");
                                    int quantity = (int)_containerJson.GetNumber("quantity");                // 현재 보유 갯수
                                    int openReqtime = (int)_containerJson.GetNumber("openReqtime");                // 개방에 걸리는 시간
                                    bool openState = _containerJson.GetBoolean("isOpen");                             // 오픈 상태. 오픈 상태이고 openReqtime 이면 개봉이 가능한 상태. 오픈상태가 아닌 것은 damy 값

                                    // Levels outside 1 to 5 are ignored, and a repeated level
                                    // overwrites the earlier entry. For example, server levels 2
                                    // and 4 fill slots 1 and 3.
                                    if (containerLevel > 0 && containerLevel <= GameManager.Instance.UserData.ContainerItem.Length)
                                    {
                                        User.Data.ContainerItemInfo reInfo = new User.Data.ContainerItemInfo(containerLevel, quantity, openReqtime, openState);
                                        GameManager.Instance.UserData.ContainerItem[containerLevel - 1] = reInfo;
                                    }
                                }
                            }

                            // Slots the server did not send get default entries; in the example
                            // above, slots 0, 2 and 4 get levels 1, 3 and 5.
                            for (int i = 0; i < GameManager.Instance.UserData.ContainerItem.Length; ++i)
                            {
                                if (GameManager.Instance.UserData.ContainerItem[i] == null)
                                {
                                    GameManager.Instance.UserData.ContainerItem[i] = new User.Data.ContainerItemInfo(i + 1);
                                }
                            }
                        }
                        else
                        {
                            UIManager.OpenErrorPopup((HttpResult)_err);
                        }
                    }),false);
        }


        /// <summary>
        /// Starts opening a container. Missing response keys default to 0. A containerLevel of 0
        /// gives idx −1, so no slot changes but the callback still runs. ContainerItem must already
        /// exist, because its Length is read here; Container_GetList creates it.
        /// </summary>
        public void Container_Open(int _ID, DelegateDefault _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.MultiContainerOpen(_ID),
                new Listener((_err, _json) =>
                    {
                        IsSendPK = false;

                        Debug.Log("ContainerOpen : " + _err + ", " + _json);
                        if (_err == 0)
                        {
                            int containerLevel = 0;
                            if (_json.ContainsKey("containerLevel"))
                            {
                                containerLevel = (int)_json.GetNumber("containerLevel");
                            }

                            int quantity = 0;
                            if (_json.ContainsKey("quantity"))
                            {
                                quantity = (int)_json.GetNumber("quantity");                // 현재 보유 갯수
                            }

                            int openReqtime = 0;
                            if (_json.ContainsKey("openReqtime"))
                            {
                                openReqtime = (int)_json.GetNumber("openReqtime");                // 개방에 걸리는 시간
                            }

                            int idx = containerLevel - 1;
                            if (idx >= 0 && idx < GameManager.Instance.UserData.ContainerItem.Length)
                            {
                                // Updates the existing slot in place with the new quantity and
                                // time and marks it open.
                                GameManager.Instance.UserData.ContainerItem[idx].Set(quantity, openReqtime, true);
                            }

                            if (_callback != null)
                            {
                                _callback();
                            }
                        }
                        else
                        {
                            UIManager.OpenErrorPopup((HttpResult)_err);
                        }
                    }));
        }



        /// <summary>
        /// Collects a container's reward. The slot comes from _ID − 1, not from the response. Gem
        /// and gold are replaced with the server totals. The reward is moved into inventory, the
        /// result popup opens and the mail count is refreshed. _callback is invoked without a null
        /// check, so callers must pass one.
        /// </summary>
        public void Container_GetReward(int _ID, DelegateDefault _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.MultiContainerReward(_ID),
                new Listener((_err, _json) =>
                    {
                        IsSendPK = false;
                        Debug.Log("ContainerReward : " + _err + ", " + _json);
                        if (_err == 0)
                        {
                            int idx = _ID - 1;
                            if (idx >= 0 && idx < GameManager.Instance.UserData.ContainerItem.Length)
                            {
                                GameManager.Instance.UserData.ContainerItem[idx].SetOff();
                            }

                            if (_json.ContainsKey("UserGem"))
                            {
                                GameManager.Instance.UserData.MyInfo.gem = (int)_json.GetNumber("UserGem");
                            }
                            if (_json.ContainsKey("UserGold"))
                            {
                                GameManager.Instance.UserData.MyInfo.gold = (int)_json.GetNumber("UserGold");
                            }

                            if (_json.ContainsKey("reward"))
                            {
                                JSONArray rewardArray = _json.GetArray("reward");
                                GameManager.Instance.UserData.FromContainerItemToInven(rewardArray);
                                // The popup gets the slot index and the reward array as a JSON
                                // string.
                                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CUBEBOX_RESULT, new uPopupCubeboxResult.Value(idx, rewardArray.ToString()));
                            }

                            // Refreshes the unread mail count, since rewards may arrive as mail.
                            MsgCheck();

                            _callback();
                        }
                        else
                        {
                            UIManager.OpenErrorPopup((HttpResult)_err);
                        }
                    }));
        }


        /// <summary>
        /// Reads _color[0] to _color[3], so the array needs at least four entries. On success the
        /// car and part inventory is reloaded from the response.
        /// </summary>
        public void SelectDecal(int _jointId, int _slot, int[] _color, DelegateDefault _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.ChoiceDecal(_jointId, _slot, _color[0], _color[1], _color[2], _color[3]),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;
                   if (_err.Equals(0))
                   {
                       GameManager.Instance.UserData.FromJsonObjectInventoryCarsParts(_json);

                       if (_callback != null)
                       {
                           _callback();
                       }
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }


        /// <summary>
        /// On success it applies the currency change before reloading the car and part inventory.
        /// The optional callback runs only on success.
        /// </summary>
        public void BuyDecal(int _jointId, int _slot, int _decalGroupId, DelegateDefault _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.BuyDecal(_jointId, _slot, _decalGroupId),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;

                   if (_err.Equals(0))
                   {
                       GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                       GameManager.Instance.UserData.FromJsonObjectInventoryCarsParts(_json);

                       if (_callback != null)
                       {
                           _callback();
                       }
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }


        /// <summary>
        /// Not guarded by IsSendPK, so it can overlap other requests, and other handlers call it
        /// after rewards. Only the unread mail count changes, and only when the key is present.
        /// Failures are silent.
        /// </summary>
        public void MsgCheck()
        {
            if (!connectServer_)
            {
                return;
            }

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.MsgCheck(),
                new Listener((_err, _json) =>
                {
                    if (_err.Equals(0))
                    {
                        if (_json.ContainsKey("msgcount"))
                        {
                            GameManager.Instance.UserData.newMailCount_ = (int)_json.GetNumber("msgcount");
                        }
                    }
                }),false);
        }


        /// <summary>
        /// Loads the mailbox into UserData. The callback runs only on success.
        /// </summary>
        public void GetMailList(DelegateDefault _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.MsgList(),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    Debug.Log("Ok : "+(_callback == null)+", "+_err+", "+_err.Equals(0));
                    if (_err.Equals(0))
                    {
                        GameManager.Instance.UserData.FromJsonObjectMessage(_json);

                        if (_callback != null)
                        {
                            _callback();
                        }
                    }
                    else
                    {
                        UIManager.OpenErrorPopup((HttpResult)_err);
                    }
                }));
        }


        /// <summary>
        /// Claims a mail item. The index is sent as ulong, so a negative int would wrap to a huge
        /// value. On success battery, currency and inventory are updated, the cargo list is rebuilt
        /// when the inventory changed, and the monthly date is refreshed. The callback fires only
        /// if the response lists read messages.
        /// </summary>
        public void AcceptMail(int _index, AcceptCallback _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.MsgRead((ulong)_index),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;

                    if (_err.Equals(0))
                    {
                        GameManager.Instance.UserData.FromJsonObjectBattery(_json);
                        GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                        if (GameManager.Instance.UserData.FromJsonObjectInven(_json))
                        {
                            GameManager.Instance.UserData.InitCargoList();
                        }

                        if (_json.ContainsKey("monthly_fixed_amount"))
                        {
                            DateTime MonthlyFixedAmountDate;
                            string parseFormat = "yyyy-MM-dd HH:mm:ss";
                            // The expected format is year-month-day with a 24-hour time. If
                            // parsing fails, TryParseExact outputs DateTime.MinValue, and that
                            // value is still stored.
                            DateTime.TryParseExact(_json.GetString("monthly_fixed_amount"), parseFormat, null, System.Globalization.DateTimeStyles.None, out MonthlyFixedAmountDate);
                            GameManager.Instance.UserData.MyInfo.monthlyDate = MonthlyFixedAmountDate;
                        }

                        if (_json.ContainsKey("message_read"))
                        {
                            JSONArray array = _json.GetArray("message_read");

                            // Collects the "index" of each read-message entry in server order, for
                            // the caller to remove those mails.
                            int[] _indexes = new int[array.Length];
                            for (int i = 0; i < array.Length; ++i)
                            {
                                _indexes[i] = (int)array[i].Obj.GetNumber("index");
                            }

                            if (_callback != null)
                            {
                                _callback(_indexes);
                            }
                        }
                    }
                    else
                    {
                        UIManager.OpenErrorPopup((HttpResult)_err);
                    }
                }));
        }


        /// <summary>
        /// A single response fills both the daily mission list and the challenge list.
        /// </summary>
        public void GetMissionList(DelegateDefault _callback)
        {
            if (IsSendPK)
                return;

            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.Daily_mission(),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    Debug.Log("GetDailyMissionList : " + (HttpResult)_err + ", " + (_json == null));
                    if (_err.Equals(0))
                    {
                        GameManager.Instance.UserData.FromJsonObjectDailyMissionList(_json);
                        GameManager.Instance.UserData.FromJsonObjectChallengeList(_json);

                        if (_callback != null)
                        {
                            _callback();
                        }
                    }
                    else
                    {
                        UIManager.OpenErrorPopup((HttpResult)_err);
                    }
                }));
        }


        /// <summary>
        /// Claims one mission reward, sent as the ID and kind. On success currency and battery are
        /// updated. The callback gets the "type" value from the "dailly_mission" object, and only
        /// if that key is present.
        /// </summary>
        public void MissionSuccess(int _id, int _kind, DelegateInt _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.Daily_reward(_id, _kind),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    Debug.Log("DailyMissionSuccess : " + (HttpResult)_err + ", " + (_json == null));
                    if (_err.Equals(0))
                    {
                        GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                        GameManager.Instance.UserData.FromJsonObjectBattery(_json);

                        if (_json.ContainsKey("dailly_mission"))
                        {
                            JSONObject missionJson = _json.GetObject("dailly_mission");
                            if (_callback != null)
                            {
                                _callback((int)missionJson.GetNumber("type"));
                            }
                        }
                    }
                    else
                    {
                        UIManager.OpenErrorPopup((HttpResult)_err);
                    }
                }));
        }


        /// <summary>
        /// Sends the same reward request with ID 0. The callback gets "total_count" when it is
        /// present.
        /// </summary>
        public void MissionSuccess_All(int _kind, DelegateInt _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.Daily_reward(0, _kind),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    if (_err.Equals(0))
                    {
                        Debug.Log("MissionSuccess_ALL : " + _json.ToString());
                        GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                        GameManager.Instance.UserData.FromJsonObjectBattery(_json);

                        if (_json.ContainsKey("total_count") &&_callback!=null)
                        {
                            _callback((int)_json.GetNumber("total_count"));
                        }
                    }
                    else
                    {
                        UIManager.OpenErrorPopup((HttpResult)_err);
                    }
                }));
        }


        /// <summary>
        /// Has its own flag. On success it creates the completion list if needed and appends every
        /// CollectionIdx from the response without clearing the list first. The completion check
        /// runs only when the "collection" key exists.
        /// </summary>
        public void GetRcBookCollection()
        {
            if (IsSendRcBookCollection)
                return;

            IsSendRcBookCollection = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.Collection_Get(),
                new Listener((_err, _json) =>
                {
                    IsSendRcBookCollection = false;

                    if (_err.Equals(0))
                    {
                        if (GameManager.Instance.UserData.RcBook_CompleteList == null)
                        {
                            GameManager.Instance.UserData.RcBook_CompleteList = new List<int>();
                        }

                        if (_json.ContainsKey("collection"))
                        {
                            JSONArray array = _json.GetArray("collection");

                            for (int i = 0; i < array.Length; ++i)
                            {
                                JSONObject jsonCompeltedIDKey = array[i].Obj;
                                int ID = (int)jsonCompeltedIDKey.GetNumber("CollectionIdx");

                                GameManager.Instance.UserData.RcBook_CompleteList.Add(ID);
                            }

                            GameManager.Instance.UserData.CheckCompleteRcBook();
                        }
                    }
                    else
                    {
                        UIManager.OpenErrorPopup((HttpResult)_err);
                    }
                }),false);
        }


        /// <summary>
        /// Claims a collection reward. The collection ID is appended to RcBook_CompleteList, which
        /// must already exist; GetRcBookCollection creates it. Gem and coin amounts are added to
        /// the current totals, unlike Container_GetReward, which replaces them.
        /// </summary>
        public void GetRcBookReward(int _collectionID, DelegateDefault _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.Collection_Reward(_collectionID),
                new Listener((_err, _json) =>
                {
                    IsSendPK = false;
                    if (_err.Equals(0))
                    {
                        GameManager.Instance.UserData.RcBook_CompleteList.Add(_collectionID);

                        if (_json.ContainsKey("Gem"))
                        {
                            GameManager.Instance.UserData.MyInfo.gem += (int)_json.GetNumber("Gem");
                        }

                        if (_json.ContainsKey("Coin"))
                        {
                            GameManager.Instance.UserData.MyInfo.gold += (int)_json.GetNumber("Coin");
                        }

                        if (_json.ContainsKey("items"))
                        {
                            JSONArray array = _json.GetArray("items");
                            if (GameManager.Instance.UserData.FromRcBookRewardToInven(array))
                            {
                                GameManager.Instance.UserData.InitCargoList();
                            }
                        }

                        GameManager.Instance.UserData.CheckCompleteRcBook();

                        if (_callback != null)
                        {
                            _callback();
                        }
                    }
                    else
                    {
                        UIManager.OpenErrorPopup((HttpResult)_err);
                    }
                }));
        }

        /// <summary>
        /// The callback gets the payload string only on success and only if the key is present.
        /// Otherwise it is never called.
        /// </summary>
        public void GetPayload(DelegateCallback<string> _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            Debug.Log("NetworkMgr_Shop : ShopBuy");
            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.Payload(),
            new Listener((_err, _json) =>
            {
                IsSendPK = false;
                if (_err.Equals(0))
                {
                    if (_json.ContainsKey("payload"))
                    {
                        if (_callback != null)
                        {
                            _callback(_json.GetString("payload"));
                        }
                    }
                }
                else
                {
                    UIManager.OpenErrorPopup((HttpResult)_err);
                }
            }));
        }


        /// <summary>
        /// Buys a package under its own flag. _token is JSON that may carry OrderId and Token, and
        /// a null token sends both as empty strings. If a token is present with no order ID, "test"
        /// is sent as the order ID. On success the server's totals replace the local ones, package
        /// items enter inventory, a purchase event is logged and the mail count is refreshed.
        /// </summary>
        public void ShopBuy_Package(int _id, string _token, DelegateInt _callback = null, bool _loading = true)
        {
            if (IsSendPKShopBuy_Package)
                return;
            IsSendPKShopBuy_Package = true;

            Debug.Log("NetworkMgr_Shop : ShopBuy_Package");
            string _market = string.Empty;
            string _shopToken = string.Empty;
            string _nation = GameManager.Instance.myNation.ToString();
            string _orderID = string.Empty;
            _market = "android";
            if (_token != null)
            {
                JSONObject l_Object = JSONObject.Parse(_token);
                if (l_Object.ContainsKey("OrderId"))
                {
                    _orderID = l_Object.GetString("OrderId");
                }

                if (l_Object.ContainsKey("Token"))
                {
                    _shopToken = l_Object.GetString("Token");
                }

                if (_market.Equals("android"))
                {
                    if (!_shopToken.Equals(string.Empty))
                    {
                        if (_orderID.Equals(string.Empty))
                        {
                            _orderID = "test";
                        }
                    }
                }
            }

            // Quantity is fixed at 1, and the market is always "android", so the platform check
            // above always passes.
            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.BuyPackage(_id, 1, _market, _shopToken, _nation, _orderID),
               new Listener((_err, _json) =>
               {
                   IsSendPKShopBuy_Package = false;
                   if (_err.Equals(0))
                   {
                       if (_json.ContainsKey("Gem"))
                       {
                           GameManager.Instance.UserData.MyInfo.gem = (int)_json.GetNumber("Gem");
                       }
                       if (_json.ContainsKey("Coin"))
                       {
                           GameManager.Instance.UserData.MyInfo.gold = (int)_json.GetNumber("Coin");
                       }
                       if (_json.ContainsKey("vip_exp"))
                       {
                           GameManager.Instance.UserData.MyInfo.vip_exp = (int)_json.GetNumber("vip_exp");
                       }
                       if (_json.ContainsKey("vip_level"))
                       {
                           GameManager.Instance.UserData.MyInfo.vip_level = (int)_json.GetNumber("vip_level");
                       }

                       GameManager.Instance.UserData.Shop.InitPackageItem(_json);
                       if (_json.ContainsKey("Items"))
                       {
                           JSONArray array = _json.GetArray("Items");
                           if (GameManager.Instance.UserData.FromPackageItemToInven(array))
                           {
                               GameManager.Instance.UserData.InitCargoList();
                           }
                       }
                       // The final true marks this analytics event as a package purchase; ShopBuy
                       // passes false.
                       AnalyticsManager.Instance.SendPurchaseEvent(_id.ToString(), _orderID, _shopToken, true);
                       MsgCheck();
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }

                   // The callback runs on success and failure alike, with the raw code.
                   if (_callback != null)
                   {
                       _callback(_err);
                   }
               }), _loading);
        }

        /// <summary>
        /// Buys a shop item under its own flag, parsing _token the same way as ShopBuy_Package. On
        /// success it applies currency and battery. Every type except Coin__ also updates inventory
        /// and its type-specific shop state, then refreshes the lobby car view and saves. Failures
        /// open no popup here; the caller gets the raw code.
        /// </summary>
        public void ShopBuy(MyData.Data.eShopType _shopType, int _id, string _token, DelegateInt _callback = null, bool _loading = true)
        {
            if (IsSendPKShopBuy)
                return;
            IsSendPKShopBuy = true;

            Debug.Log("NetworkMgr_Shop : ShopBuy_GEM");
            string _market = string.Empty;
            string _shopToken = string.Empty;
            string _orderID = string.Empty;
            _market = "android";
            string _nation = GameManager.Instance.myNation.ToString();
            if (_token != null)
            {
                Debug.Log("Billing Token received");
                JSONObject l_Object = JSONObject.Parse(_token);
                if (l_Object.ContainsKey("OrderId"))
                {
                    _orderID = l_Object.GetString("OrderId");
                }

                if (l_Object.ContainsKey("Token"))
                {
                    _shopToken = l_Object.GetString("Token");
                }

                if (_market.Equals("android"))
                {
                    if (!_shopToken.Equals(string.Empty))
                    {
                        if (_orderID.Equals(string.Empty))
                        {
                            _orderID = "test";
                        }
                    }
                }
            }

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.BuyShop(_shopType.ToString(), _id, 1, _market, _shopToken, _nation, _orderID),
               new Listener((_err, _json) =>
               {
                   IsSendPKShopBuy = false;
                   if (_err.Equals(0))
                   {
                       if (!_shopType.Equals(MyData.Data.eShopType.AfterMarket) && !_shopType.Equals(MyData.Data.eShopType.BPShop)) 
                       {
                           // AfterMarket 구매 서버에서 인앱결제 못하도록 추가 / BPShop은 보이지 않지만 과거 정보 러빙를 이용해 인앱결재 아이템 구매를 구분 
                           AnalyticsManager.Instance.SendPurchaseEvent(_id.ToString(), _orderID, _shopToken, false);
                       }

                       Debug.Log("BuyShop_InApp : " + _json.ToString());
                       GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);

                       GameManager.Instance.UserData.FromJsonObjectBattery(_json);

                       if (_shopType != MyData.Data.eShopType.Coin__)
                       {
                           if (GameManager.Instance.UserData.FromJsonObjectInven(_json))
                           {
                               GameManager.Instance.UserData.InitCargoList();
                           }

                           // The monthly expiry comes from the response when present. Otherwise it
                           // is extended locally by the table's MonthlyTerm; for example, a stored
                           // date plus a term of 30 gives a date 30 days later.
                           if (_shopType == MyData.Data.eShopType.Monthly)
                           {
                               DateTime MonthlyFixedAmountDate = GameManager.Instance.UserData.MyInfo.monthlyDate;
                               if (_json.ContainsKey("monthly_fixed_amount"))
                               {
                                   string parseFormat = "yyyy-MM-dd HH:mm:ss";
                                   DateTime.TryParseExact(_json.GetString("monthly_fixed_amount"), parseFormat, null, System.Globalization.DateTimeStyles.None, out MonthlyFixedAmountDate);
                               }
                               else
                               {
                                   Debug.LogError("Not Found : monthly_fixed_amount");
                                   var table = MyData.Data.DataManager.GetRV3_ShopGoodsTable(_id);
                                   MonthlyFixedAmountDate = MonthlyFixedAmountDate.AddDays(table.MonthlyTerm);
                               }
                               GameManager.Instance.UserData.MyInfo.monthlyDate = MonthlyFixedAmountDate;
                           }
                           else if (_shopType == MyData.Data.eShopType.BPShop)
                           {
                               // After a purchase the random stock is rebuilt from a response
                               // object. ShopRefresh rebuilds it from an array instead.
                               GameManager.Instance.UserData.Shop.InitRandomItem(_json.GetObject("BPShop"), true);
                           }
                           else if (_shopType == MyData.Data.eShopType.AfterMarket)
                           {
                               GameManager.Instance.UserData.Shop.InitRandomItem(_json.GetObject("after"), false);
                           }

                           LobbyManager.Instance.SetCarInfo();
                           GameManager.Instance.UserData.Save();
                       }
                   }

                   if (_callback != null)
                   {
                       _callback(_err);
                   }
               }), _loading);
        }


        /// <summary>
        /// Rerolls the BP shop for BPShop; any other type rerolls the after-market stock. The
        /// refresh count is stored on BpSet_ or AfterSet_, which must already exist; in this class
        /// GetShopList_BPAM assigns them. The result is saved, and the callback runs only on
        /// success.
        /// </summary>
        public void ShopRefresh(MyData.Data.eShopType _type, DelegateDefault _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            Debug.Log("NetworkMgr_Shop : ShopRefresh");
            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.ShopReflash(_type.ToString()),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;
                   if (_err.Equals(0))
                   {
                       Debug.Log("Shop Refresh : " + _json.ToString());
                       if (_type == MyData.Data.eShopType.BPShop)
                       {
                           GameManager.Instance.UserData.Shop.InitRandomItem(_json.GetArray("bp"), true);
                           GameManager.Instance.UserData.Shop.BpSet_.refreshCount_ = (int)_json.GetNumber("reflash_count");
                       }
                       else
                       {
                           GameManager.Instance.UserData.Shop.InitRandomItem(_json.GetArray("after"), false);
                           GameManager.Instance.UserData.Shop.AfterSet_.refreshCount_= (int)_json.GetNumber("reflash_count");
                       }

                       GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);

                       GameManager.Instance.UserData.Save();
                       if (_callback != null)
                       {
                           _callback();
                       }
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }

        /// <summary>
        /// Same battery charge request as SendBatteryCharge but with BatteryCharge.Type.Post. It
        /// also refreshes single-stage data from the response.
        /// </summary>
        public void ShopBuy_AP(MyData.Data.eTicketType _type, DelegateDefault _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(httpSendData.BatteryCharge(_type.ToString(), BatteryCharge.Type.Post),
               new Listener((err, json) =>
               {
                   IsSendPK = false;
                   if (err == 0)
                   {
                       GameManager.Instance.UserData.FromJsonObjectChangeMoney(json);

                       GameManager.Instance.UserData.FromJsonObjectBattery(json);

                       GameManager.Instance.UserData.FromJsonObjectSinglestage(json);
                       
                       if (_callback != null)
                       {
                           _callback();
                       }
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)err);
                   }
               }));
        }


        /// <summary>
        /// Loads the goods shop for the player's nation and level. Each category is rebuilt only if
        /// its key is present, so categories that are absent keep their old contents. Code 3 opens
        /// the connection-error box; other failures open the error popup.
        /// </summary>
        public void GetShopList_Goods(DelegateDefault _getFinish)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            Debug.Log("NetworkMgr_Shop : GetShopList_Goods");
            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.ShopList_V2_Goods(GameManager.Instance.myNation.ToString(),GameManager.Instance.UserData.MyInfo.level),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;
                   if (_err.Equals(0))
                   {
                       Debug.Log("ShopList : " + _json.ToString());

                       if (_json.ContainsKey("monthly"))
                       {
                           GameManager.Instance.UserData.Shop.InitMonthlyItem(_json.GetArray("monthly"));
                       }

                       if (_json.ContainsKey("coin"))
                       {
                           GameManager.Instance.UserData.Shop.InitCoinItem(_json.GetArray("coin"));
                       }

                       if (_json.ContainsKey("gem"))
                       {
                           GameManager.Instance.UserData.Shop.InitGemItem(_json.GetArray("gem"));
                       }

                       if (_json.ContainsKey("package"))
                       {
                           GameManager.Instance.UserData.Shop.InitCoinPackageItem(_json.GetArray("package"));
                       }

                       if (_json.ContainsKey("packagePack"))
                       {
                           GameManager.Instance.UserData.Shop.InitPackageItem(_json.GetObject("packagePack"));
                       }
                       if (_getFinish != null)
                       {
                           _getFinish();
                       }
                   }
                   else if(_err == 3)
                   {
                       UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_CONNECTION_ERROR);
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }


        /// <summary>
        /// Loads the BP and after-market random stock and replaces their config objects when
        /// present. These are the BpSet_ and AfterSet_ that ShopRefresh later writes into.
        /// </summary>
        public void GetShopList_BPAM(DelegateDefault _getFinish)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            Debug.Log("NetworkMgr_Shop : GetShopList_BPAM");
            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.ShopList_V2_BP(GameManager.Instance.myNation.ToString()),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;
                   if (_err.Equals(0))
                   {
                       Debug.Log("ShopList : " + _json.ToString());

                       if (_json.ContainsKey("bp"))
                       {
                           GameManager.Instance.UserData.Shop.InitRandomItem(_json.GetArray("bp"), true);
                       }

                       if (_json.ContainsKey("after"))
                       {
                           GameManager.Instance.UserData.Shop.InitRandomItem(_json.GetArray("after"), false);
                       }

                       if (_json.ContainsKey("bp_shop_cfg"))
                       {
                           GameManager.Instance.UserData.Shop.BpSet_ = new User.Data.ShopRandomSet(_json.GetObject("bp_shop_cfg"));
                       }

                       if (_json.ContainsKey("after_shop_cfg"))
                       {
                           GameManager.Instance.UserData.Shop.AfterSet_ = new User.Data.ShopRandomSet(_json.GetObject("after_shop_cfg"));
                       }


                       if (_getFinish != null)
                       {
                           _getFinish();
                       }
                   }
                   else if (_err == 3)
                   {
                       UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_CONNECTION_ERROR);
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }


        /// <summary>
        /// A table ID of 0 is logged as an error but the request is still sent. The bundle and free
        /// flags go out as 1 or 0. On success the reward array is read before the inventory and
        /// currency updates, and it is passed to _callback as a JSON string. _callback is called
        /// without a null check.
        /// </summary>
        public void GetExclusiveItem(MyData.Data.RV3_DrawingTable _table, bool _freeGacha, bool _bundle, DelegateCallback<string> _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            int _ID = _table.ID;
            if (_ID.Equals(0))
            {
                Debug.LogError("GetExclusive Item(Gacha) Error : " + _table.DrawingType);
            }
            else
            {
                Debug.Log("GetExclusize Item(Gacha) : "+_table.DrawingType+"["+_ID+"] , bundle : "+_bundle);
            }

            int _bundleValue = 0;
            if (_bundle)
            {
                _bundleValue = 1;
            }

            int _freeCount = 0;
            if (_freeGacha)
            {
                _freeCount = 1;
            }

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.Gacha(_ID, _bundleValue,_freeCount),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;
                   if (_err.Equals(0))
                   {
                       Debug.Log("GetExclusiveItem : " + _json.ToString());
                       JSONArray array = _json.GetArray("reward");

                       if (GameManager.Instance.UserData.FromJsonObjectInven(_json))
                       {
						   GameManager.Instance.UserData.InitCargoList();
                       }
                        
                       GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);

                       GameManager.Instance.UserData.FromJsonObjectFreeGacha(_json);

                       LobbyManager.Instance.SetCarInfo();
                       GameManager.Instance.UserData.Save();

                       _callback(array.ToString());
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }

        /// <summary>
        /// Opens a gift gacha from a mail entry by sending the mail index with bundle value 2 and
        /// free count 1. Success updates UserData the same way as GetExclusiveItem, but the
        /// callback gets the whole response.
        /// </summary>
        public void GetExclusiveItem_Gift(int _mailIndex, DelegateCallback<JSONObject> _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.Gacha(_mailIndex, 2, 1),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;
                   if (_err.Equals(0))
                   {
                       Debug.Log("Gacha : "+_json);
                       if (GameManager.Instance.UserData.FromJsonObjectInven(_json))
                       {
                           GameManager.Instance.UserData.InitCargoList();
                       }

                       GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                       GameManager.Instance.UserData.FromJsonObjectFreeGacha(_json);
                       LobbyManager.Instance.SetCarInfo();
                       GameManager.Instance.UserData.Save();

                       _callback(_json);
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }

        /// <summary>
        /// The item category is fixed to "material". On success inventory and currency are applied
        /// and saved, and the optional callback runs.
        /// </summary>
        public void SellInventoryItem(int _itemId, int _qty, DelegateDefault _callback = null)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            Debug.Log("NetworkMgr_Shop : SellInventoryItem");
            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.SellItem("material", _itemId, _qty),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;
                   if (_err.Equals(0))
                   {
                       if (GameManager.Instance.UserData.FromJsonObjectInven(_json))
                       {
                           GameManager.Instance.UserData.InitCargoList();
                       }
                       GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                       GameManager.Instance.UserData.Save();

                       if (_callback != null)
                       {
                           _callback();
                       }
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }


        /// <summary>
        /// On failure the callback gets false before the error popup opens. On success inventory,
        /// currency and the lobby car view are refreshed before true is reported.
        /// </summary>
        public void CarUpgrade(int _jointId, int _index, int _slot, ePartsType _type, DelegateBool _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            Debug.Log("NetworkMgr_Upgrade : CarUpgrade");
            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.CarUpgrade(_jointId, _index, _slot, _type.ToString()),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;
                   if (_err.Equals(0))
                   {
                       GameManager.Instance.UserData.FromJsonObjectInventoryCarsParts(_json);
                       if (GameManager.Instance.UserData.FromJsonObjectInven(_json))
                       {
                           GameManager.Instance.UserData.InitCargoList();
                       }

                       GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
                       LobbyManager.Instance.SetCarInfo();
                       if (_callback != null)
                       {
                           _callback(true);
                       }
                   }
                   else
                   {
                       if (_callback != null)
                       {
                           _callback(false);
                       }
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }


        /// <summary>
        /// On success the car and part inventory and the cargo list are updated before the lobby
        /// car view refreshes, so the view sees the new car.
        /// </summary>
        public void GetNewCar(int _bodyIndex, DelegateDefault _callback)
        {
            if (IsSendPK)
                return;
            IsSendPK = true;

            Debug.Log("NetworkMgr_Upgrade : GetNewCar");
            HttpBase _httpSendData = HttpScriptLoader.Instance.GetHttp();
            HttpController.Instance.Send(_httpSendData.CarBuy(_bodyIndex),
               new Listener((_err, _json) =>
               {
                   IsSendPK = false;
                   if (_err.Equals(0))
                   {                       
                       GameManager.Instance.UserData.FromJsonObjectInventoryCarsParts(_json);
                       if (GameManager.Instance.UserData.FromJsonObjectInven(_json))
                       {
                           GameManager.Instance.UserData.InitCargoList();
                       }
                       LobbyManager.Instance.SetCarInfo();
                       if (_callback != null)
                       {
                           _callback();
                       }
                   }
                   else
                   {
                       UIManager.OpenErrorPopup((HttpResult)_err);
                   }
               }));
        }

        /// <summary>
        /// State for a single timeout watchdog. BeginCheckTimeOut fills these fields and
        /// CheckTimeOut reads them, so only one watchdog can be active at a time.
        /// </summary>
        bool bCheckingTimeOut = false;
        bool mbHideLoadingOnTimeOut = false;
        object mLoadingObj = null;
        DelegateDefault mOnTimeOut = null;
        float mWaitTime = 0.0f;
        /// <summary>
        /// After mWaitTime seconds it hides the loading indicator if asked and runs the timeout
        /// handler once, then clears it. It always opens the HTTP_TIME_OUT popup and clears the
        /// active flag.
        /// </summary>
        IEnumerator CheckTimeOut()
        {            
            yield return new WaitForSeconds(mWaitTime);
            if (mbHideLoadingOnTimeOut)
                RV3Tools.ShowLoading(false, mLoadingObj);
            if (mOnTimeOut != null)
            {
                mOnTimeOut();
                mOnTimeOut = null;
            }
            // 공용적으로 에러 처리
            UIManager.OpenErrorPopup(HttpResult.HTTP_TIME_OUT);
            bCheckingTimeOut = false;
        }
        /// <summary>
        /// Ignored while a watchdog is already running, and the new arguments are dropped. The
        /// coroutine is started by name so that StopCheckTimeOut can stop it by name. The default
        /// wait is 5 seconds.
        /// </summary>
        public void BeginCheckTimeOut(bool bHideLoadingOnTimeOut = true, object loadingObj = null, DelegateDefault onTimeOut = null, float fWaitTime = 5.0f)
        {            
            if (bCheckingTimeOut)
                return;
            bCheckingTimeOut = true;
            mbHideLoadingOnTimeOut = bHideLoadingOnTimeOut;
            mLoadingObj = loadingObj;
            mOnTimeOut = onTimeOut;
            mWaitTime = fWaitTime;
            StartCoroutine("CheckTimeOut");
        }

        /// <summary>
        /// Stops the watchdog before it fires, so no popup or handler runs. Does nothing if no
        /// watchdog is active.
        /// </summary>
        public void StopCheckTimeOut()
        {
            if (!bCheckingTimeOut)
                return;
            bCheckingTimeOut = false;
            StopCoroutine("CheckTimeOut");
        }
    }

}
