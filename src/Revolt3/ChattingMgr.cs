/*
 * Runs the game's chat client over a networking library's NetClient: a singleton component
 * connects to a chat server chosen by build type, logs in and turns server messages into chat
 * lines, notices, shutdown warnings, PvP server addresses and friend-invite results. Update pumps
 * the client with FrameMove, and every server handler bound in InitServer runs inside that call,
 * so nothing arrives while NetworkState is Close. The connection moves Init → Connecting →
 * LoggingOn, or to Failed or Close, and the join, leave and offline handlers start the
 * TryReConnect coroutine. Each request method keeps its callback in one field that the matching
 * reply handler later calls, so a second request sent before the reply replaces the first
 * callback. Incoming text goes through FilterLanguage, and AddChat then sends it to whichever chat
 * UI is open.
 */
using UnityEngine;
using System.Collections;
using System;
using Nettention.Proud;
using UISystem;
using System.Collections.Generic;
using MyData.Data;
using Multi;
//using Data;

namespace Revolt3
{
/// <summary>
/// Chat network singleton; its state fields are changed both by public request methods and by the
/// server reply handlers that run inside Update.
/// </summary>
public class ChattingMgr : Revolt3.Library.Singleton<ChattingMgr>
{
	/// <summary>
	/// Connection state; Connecting blocks a second ConnectServer call, and LoggingOn is the only
	/// state in which the friend requests are sent.
	/// </summary>
	public enum eNETWORK_STATE
	{
        Init,                           // 초기화 상태
		Connecting,                     // 서버 접속중
		LoggingOn,                      // 로그인할려고 함
		Failed,                         // 서버 접속 불가
        Close,                          // 이상이 생겨 연결이 끊김
	}
		
	/// <summary>
	/// DEFAULT_CS stores chat in the local history and lobby; ROOM_FRIEND_P2P hands it to the
	/// multiplayer room popup instead.
	/// </summary>
	public enum eMODE
	{
        DEFAULT_CS,                         // 기본 CS 구조
        ROOM_FRIEND_P2P,                    // 방에서 대화상태
	}

    /// <summary>
    /// Cast straight from the int the server sends, so the order of members sets their numeric
    /// values.
    /// </summary>
    public enum eMSG_LEVEL
    {
        NORMAL,
        WHISPER,
        SYSTEM,
        MY_WHISPER,
        NOTICE,
    }

    /// <summary>
    /// The explicit values match the msgType int passed to ShutDown; any other value is ignored
    /// there.
    /// </summary>
    public enum eSHUTDOWN_MSG_TYPE
    {
        Notification = 1,               // Display the press message
        Countdown = 2,                  // Display the time before shutting down signal
        ForceShutdown = 3,              // Force shutdown signal
    }

	/// <summary>
	/// The server address is picked from these by NetworkManager.ServerType in ClientConnect.
	/// </summary>
	private const string SERVER_IP_LIVE = "203.0.113.10";
	private const string SERVER_IP_ALPHA = "203.0.113.11";
	private const string SERVER_IP_CHINA = "203.0.113.12";
	private const int SERVER_PORT = 20360;
	private const string PROTOCOL_VER_STRING = "{0x72889a29,0xaef2,0x4823,{0xb9,0x56,0xc7,0x88,0xb0,0x69,0x5a,0x3d}}";

    /// <summary>
    /// Upper bound for the DEFAULT_CS history in dicChatInfo and the window that GetRecentList
    /// scans.
    /// </summary>
    public const int MAX_CHAT_COUNT = 30;

	[SerializeField]
	public Color colorDefault = Color.white;
	[SerializeField]
	public Color colorMyChat = Color.cyan;
	[SerializeField]
	public Color colorSystemMsg = Color.yellow;
	[SerializeField]
	public Color colorWhisper = new Color(1.0f, 0.5f, 1.0f);
	[SerializeField]
	public Color colorGMChat = new Color(0f, 1f, 0f);

	// Proud Net 에 연결하기 위해서는 NetClient 객체를 반드시 파괴하기 전까지 파괴해서는 안된다. pg.59
	private NetClient netClient = new NetClient();
	private ChatC2S.Proxy C2SProxy = new ChatC2S.Proxy();
	private ChatS2C.Stub S2CStub = new ChatS2C.Stub();

	/// <summary>
	/// Keyed by the running curTotalChatIndex, so keys only grow and the history can be trimmed by
	/// key.
	/// </summary>
	private Dictionary<int, ChatInfo> dicChatInfo = new Dictionary<int, ChatInfo>();	// 채팅 텍스트 저장

    [HideInInspector]
    public List<NoticeMsg> notices = new List<Multi.NoticeMsg>();

    /// <summary>
    /// Characters allowed right after a filtered word for it to count as a whole word in
    /// FilterLanguage.
    /// </summary>
    private const string DELIMITERS             = " ,.|1~!";    // 구분자들.

    /// <summary>
    /// Single callback slots that the matching reply handler calls; each new request overwrites its
    /// slot.
    /// </summary>
    private DelegateDefault onFinishChangeRegion;
    private DelegateDefault onFinishGetNoticeList;
    private DelegateDefault onFinishAddNotice;
    private DelegateDefault onFinishDelNotice;
    private DelegateDefault onFinishOnceNotice;

    [HideInInspector]
	public eMODE curMode = eMODE.DEFAULT_CS;
	// netClient 에 연결하려는 자가 제어가능한 상태
	[HideInInspector]
	public eNETWORK_STATE NetworkState = eNETWORK_STATE.Init;
	/// <summary>
	/// Key that the next stored chat gets; it only increases and is never reset here.
	/// </summary>
	[HideInInspector]
	private int curTotalChatIndex = 0;	// 지금까지 출력한 채팅 인덱스 저장.
    [HideInInspector]
	public uPopupMulti_MainInfo multiUI_ = null;
    [HideInInspector]
	public eREGION mCurRegion = eREGION.NONE;

    List<string> listFilterLangs = null;
    [SerializeField]
	private bool DEBUG_CHAT = false;
	/// <summary>
	/// Guards TryReConnect so that only one retry loop runs while the handlers keep asking for
	/// reconnects.
	/// </summary>
	private bool bTryingReconnect = false;
	/// <summary>
	/// Set by ReqChangeRegion and cleared by a successful ChangeRegion reply; while set,
	/// ShowNoticeEvery stops at its next wake-up.
	/// </summary>
	private bool bChangingRegion = false;
    /// <summary>
    /// Seconds between notice refreshes passed to ShowNoticeEvery; the default is 600, so ten
    /// minutes.
    /// </summary>
    [SerializeField]
    private int NOTICE_TERM_SECS = 600;
    /// <summary>
    /// Makes only the very first ShowNoticeEvery run wait an extra 15 seconds when attendance info
    /// exists.
    /// </summary>
    private bool bNoticeFirstTime = true;

	[HideInInspector]
	public int PvpServerInfoType = 0;	// 멀티플레이라면 0, PVP 라면 1, 길드 매치는 2
	/// <summary>
	/// True once a PvP address reply was received; cleared on Disconnect, join failure and loss of
	/// the link, but the cached address and port are kept.
	/// </summary>
	private bool IsReceivePvpServerInfo = false;
	private string PvpServerAddr = string.Empty;
	private ushort PvpServerPort = 0;
	/// <summary>
	/// One-shot: cleared after it is called with an address and port.
	/// </summary>
	private DelegateStringInt callbackPvpServerInfo;
	/// <summary>
	/// Set when the waiting UI is hidden, so the 5-second coCloseShow timeout does not hide it a
	/// second time.
	/// </summary>
	private bool IsReceivePK = false;

	/// <summary>
	/// Friend request callbacks; each is called once by its reply handler and then cleared.
	/// </summary>
	private DelegateErrorResult callbackInviteFriend;
	private DelegateErrorResult callbackAcceptFriend;
	private DelegateErrorResult callbackRejectFriend;

	/// <summary>
	/// IsAcceptAllFriend sends AcceptFriend replies to the batch coroutine instead of to the
	/// callback; IsSendAcceptFriend is true while a batch waits for its reply.
	/// </summary>
	private bool IsAcceptAllFriend = false;
	private bool IsSendAcceptFriend = false;

    // GM 이름들.
    List<string> listGMName = new List<string>();

	/// <summary>
	/// Recreates any of these objects that is null so later calls can use them without null checks.
	/// </summary>
	private void Awake()
	{
		// null check.
		if (dicChatInfo == null) {
			dicChatInfo = new Dictionary<int, ChatInfo>();
		}
	    if (listGMName == null) {
	        listGMName = new List<string>();
	    }
		if (netClient == null) {
			netClient = new NetClient();
		}
		if (C2SProxy == null) {
			C2SProxy = new ChatC2S.Proxy();
		}
		if (S2CStub == null) {
			S2CStub = new ChatS2C.Stub();
		}
	}

    /// <summary>
    /// Disposes the NetClient and drops the proxy, stub and chat history when the component is
    /// destroyed.
    /// </summary>
    private void OnDestroy()
	{
		if (netClient != null) {
			netClient.Dispose();
		}
		C2SProxy = null;
		S2CStub = null;
        dicChatInfo.Clear();
	}
		
	void Update()
	{
		// 서버 온라인 상태이고 netClient 핸들이 제대로 넘어온 경우만.
		if (NetworkState != eNETWORK_STATE.Close &&
			netClient != null) {
            // Proud API 를 구동시키는 역할을 하며 부수적으로 각 이벤트 핸들러 들을 호출해준다.
            netClient.FrameMove();
		}
	}
		
	/// <summary>
	/// Sets Close before calling netClient.Disconnect, so the leave and offline handlers see Close
	/// and do not start a reconnect; Update also stops pumping the client.
	/// </summary>
	public void Disconnect()
	{
		Debug.Log("!!!Disconnect");
		NetworkState = eNETWORK_STATE.Close;
		IsReceivePvpServerInfo = false;
		netClient.Disconnect();
	}

	/// <summary>
	/// Attaches the proxy and stub and binds every event handler; ConnectServer calls it only from
	/// Init, so it runs once for each client.
	/// </summary>
	public void InitServer()
	{
		netClient.AttachProxy(C2SProxy);
		netClient.AttachStub(S2CStub);
		// 서버 이벤트 핸들러.
		// 로그인 완료 처리.
		netClient.JoinServerCompleteHandler = delegate(ErrorInfo info, ByteArray replyFromServer)
		{
			// On a good join the state becomes LoggingOn, the shard login is sent with the user
			// UUID, and the PvP address is fetched ahead of time with no callback.
			if (info.errorType == ErrorType.Ok) {
				NetworkState = eNETWORK_STATE.LoggingOn;
				Debug.Log("!!!Logging on... GetLocalHostID = " + netClient.GetLocalHostID());

                C2SProxy.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend,
										(long)GameManager.Instance.UserData.UUID,
										Protocol.shard_num);
				if (DEBUG_CHAT) {
                    AddChat("System", "Chatting Server Connected..", eMSG_LEVEL.SYSTEM);
                }

				SendPvpServerInfo();

				GameManager.Instance.SetCheckInvitedMultiFriendRace();
			} else {
				NetworkState = eNETWORK_STATE.Failed;
				IsReceivePvpServerInfo = false;
				Debug.Log("!!! FAIL! : " + info.errorType);
				if (DEBUG_CHAT) {
                    AddChat("System", "Failed Connecting Chatting Server..", eMSG_LEVEL.SYSTEM);
                }
				// If a retry loop is already running, this call returns at once and that loop
				// keeps going because the state is now Failed.
				StartCoroutine(TryReConnect());
			}
		};

		// 접속 끊김 처리.
		netClient.LeaveServerHandler = delegate(ErrorInfo info)
		{
			Debug.Log("LeaveServerComplete");
			Debug.Log("!!! Disconnected from server: " + info.ToString());
			// 리모트에서 직접 끊어준 경우가 아닌 경우에만. (disconnect 를 직접 호출한 경우를 제외)
			if (NetworkState != eNETWORK_STATE.Close) {
				// Reached only when the link dropped without Disconnect; marks Close and starts
				// retrying.
				NetworkState = eNETWORK_STATE.Close;
				IsReceivePvpServerInfo = false;
				if (DEBUG_CHAT) {
                    AddChat("System", "Disconnected from server..", eMSG_LEVEL.SYSTEM);
                }
				StartCoroutine(TryReConnect());
			}
		};

		// 서버가 정상 작동하지 않는 경우 이벤트 핸들러.
		netClient.ServerOfflineHandler = delegate(RemoteOfflineEventArgs args)
		{
			Debug.Log("!!! ServerOfflineHandler : " + args.remoteHostID);
			// 리모트에서 직접 끊어준 경우가 아닌 경우에만. (disconnect 를 직접 호출한 경우를 제외)
			if (NetworkState != eNETWORK_STATE.Close) {
				if (DEBUG_CHAT) {
                    AddChat("System", "Chatting Server Off-line.", eMSG_LEVEL.SYSTEM);
                }
				// Disconnect sets Close, so the LeaveServerHandler that may follow does not start
				// a reconnect.
				Disconnect();
			}
		};

		netClient.ServerOnlineHandler = delegate(RemoteOnlineEventArgs args)
		{
			Debug.Log("!!! ServerOnlineHandler : " + args.remoteHostID);
		};

		// 에러 핸들러.
		netClient.ErrorHandler = delegate(ErrorInfo _error)
		{
			Debug.Log("!!! ErrorHandler : " + _error.errorType);
		};

		// 멀티플레이에서 사용할 Stub Delegate 은 별도로 셋팅 해야함.
		S2CStub.Login = Login;
		// Binds each server-to-client message to its handler below; the handler then runs inside
		// FrameMove.
		S2CStub.Chat = Chat;
		S2CStub.SystemMsg = SystemMsg;
		S2CStub.EnterChannel = EnterChannel;
		S2CStub.LeaveChannel = LeaveChannel;
		S2CStub.PvpServerInfo = PvpServerInfo;
		S2CStub.ShutDown = ShutDown;
		S2CStub.GetFriendRaceInvitation = GetFriendRaceInvitation;
		S2CStub.InviteFriend = InviteFriend;
		S2CStub.AcceptFriend = AcceptFriend;
		S2CStub.RejectFriend = RejectFriend;
		S2CStub.NotifyInviteFriend = NotifyInviteFriend;
        S2CStub.ChangeRegion = ChangeRegion;
        S2CStub.NoticeList = NoticeList;
        S2CStub.AddNotice = AddNotice;
        S2CStub.DelNotice = DelNotice;
        S2CStub.OnceNotice = OnceNotice;
    }

	/// <summary>
	/// Retries while the state is Failed or Close, 5 seconds apart; retryCount starts at 5 and the
	/// loop breaks once it goes below 0, so at most 6 attempts (about 30 seconds), stopping earlier
	/// if the state becomes Connecting or LoggingOn.
	/// </summary>
	public IEnumerator TryReConnect()
	{
		if (bTryingReconnect) {
			yield break;
		}
		bTryingReconnect = true;
		yield return new WaitForEndOfFrame();

		// If a join fails during a 5-second wait, the join handler sets Failed and this loop tries
		// again on its next pass.
		int retryCount = 5;
		// 끊긴 경우만 조건을 봐서 다시 접속 시도.

		while (NetworkState == eNETWORK_STATE.Failed ||
				NetworkState == eNETWORK_STATE.Close) {
			ConnectServer();
			yield return new WaitForSeconds(5.0f);
			retryCount--;
			if (retryCount < 0) {
				break;
			}
		}
		bTryingReconnect = false;
	}

	/// <summary>
	/// From Init it runs InitServer first, from Failed or Close it only reconnects, and in
	/// Connecting or LoggingOn it does nothing.
	/// </summary>
	public void ConnectServer()
	{
		if (NetworkState == eNETWORK_STATE.Connecting) {
			Debug.LogWarning("!!! ConnectChattingServer : NetworkState == eNETWORK_STATE.Connecting");
			return;
		}
		Debug.Log("!!! ConnectingChattingServer");
		if (NetworkState == eNETWORK_STATE.Init) {
			InitServer();
			ClientConnect();
		} else if (NetworkState == eNETWORK_STATE.Failed || NetworkState == eNETWORK_STATE.Close) {
			ClientConnect();
		}
	}

	/// <summary>
	/// Sets Connecting before Connect, so Update pumps FrameMove again and the result comes back
	/// through JoinServerCompleteHandler.
	/// </summary>
	private void ClientConnect()
	{
		NetworkState = eNETWORK_STATE.Connecting;

		NetConnectionParam cp = new NetConnectionParam();

		// 서버 연결 정보는 항상 고정적이므로 메인 서버 주소는 입력식으로 하지 않고 여기에서 직접 입력한다.
		// 로그인 서버 주소는 지금은 굳이 입력하지 않고 프로젝트 셋팅에서 모바일 런타임이면 자동으로 입력되도록 처리한다.
		// 공개 버젼과 개발용 버젼은 빌드 셋팅하는 프로젝트 옵션에 표시하는 것으로 한다.
		if (NetworkManager.Instance.ServerType == NetworkManager.ServerUrl.LIVE_SERVER) {
			cp.serverIP = SERVER_IP_LIVE;
			cp.clientAddrAtServer = SERVER_IP_LIVE;
		} else if (NetworkManager.Instance.ServerType == NetworkManager.ServerUrl.CHINA_SERVER) {
			cp.serverIP = SERVER_IP_CHINA;
			cp.clientAddrAtServer = SERVER_IP_CHINA;
		}else{
			// Any server type other than LIVE or CHINA goes to the alpha address.
			cp.serverIP = SERVER_IP_ALPHA;
			cp.clientAddrAtServer = SERVER_IP_ALPHA;
		}

		cp.serverPort = SERVER_PORT;

		// 네트 워크에 LAN 선을 고속도로로 뽑아 낸 경우
		// 프로토콜 버젼 정보가 클라이언트와 서버에서 일치하지 않아서 억지로 연결하려고 할 때 LagWarning.err.txt 로그가 채워지는 것을 방지한다.
		cp.enableAutoConnectionRecovery = true;
		// The GUID string is parsed into a System.Guid and wrapped for the library; the server
		// rejects the join when it is not the same on both sides.
		System.Guid guid = new System.Guid(PROTOCOL_VER_STRING);
		cp.protocolVersion = new Nettention.Proud.Guid(guid);

		// 이 함수를 호출하면 OnJoinServerComplete 가 나온다.
		netClient.Connect(cp);
	}
		
	// handle Event
	private bool Login(HostID remote, RmiContext rmiContext, ErrorResult result)
	{
		// Any nonzero login result is shown to the user as an error popup with the result name.
		if (result != 0) {
            UIManager.OpenPopup(Constants.STR.Error, result.ToString(), null);
		}
		Debug.Log("!!! Login : rmiContext.relayed = " + rmiContext.relayed);

        return true;
	}

	private bool Chat(HostID remote, RmiContext rmiContext, string nickName, string chatMsg, int msgLevel)
	{
		// Network를 통한 채팅인 경우에만!
		if (curMode == eMODE.DEFAULT_CS) {
            // A SYSTEM message whose first 13 characters read "enter channel" in any case is used
            // up as a region change and not shown; only its last character is parsed, so "Enter
            // Channel 2" sets region 2 (EU).
            if (msgLevel == (int)eMSG_LEVEL.SYSTEM && chatMsg.Length >= 13 && chatMsg.Substring(0, 13).ToLower().Equals("enter channel")) {
                int regionIdx = 0;
                if (int.TryParse(chatMsg.Substring(chatMsg.Length - 1, 1), out regionIdx)) {
                    SetCurRegion(regionIdx);
                }
            } else {
                AddChat(nickName, chatMsg, (eMSG_LEVEL)msgLevel);
            }
		}

        return true;
	}

	private bool SystemMsg(HostID remote, RmiContext rmiContext, string nickName, string msgS)
	{
		// Network를 통한 채팅인 경우에만!
		if (curMode == eMODE.DEFAULT_CS) {
			AddChat(nickName, msgS, eMSG_LEVEL.SYSTEM);
		}

        return true;
	}

	private bool EnterChannel(HostID remote, RmiContext rmiContext, ErrorResult result)
	{
		Debug.Log("!!! EnterChannel : rmiContext.relayed = " + rmiContext.relayed);
		return true;
	}

	private bool LeaveChannel(HostID remote, RmiContext rmiContext, ErrorResult result)
	{
		Debug.Log("!!! LeaveChannel : rmiContext.relayed = " + rmiContext.relayed);
		return true;
	}

	// 서버로 전송.
	public void SendChat(string msg, eMSG_LEVEL msgLevel = eMSG_LEVEL.NORMAL)
	{
		//다른 클라이언트로 브로드 캐스팅.
		Debug.Log("!!! SendChat (" + GameManager.Instance.UserData.UUID + "): " + msg);
		// Sends the user UUID, the text and the level over a secure reliable send; nothing is
		// added to the local history here.
		C2SProxy.Chat(HostID.HostID_Server, RmiContext.SecureReliableSend,
							(long)GameManager.Instance.UserData.UUID, msg, (int)msgLevel);
	}

	/// <summary>
	/// Filters the text, drops commands, stores the line in DEFAULT_CS mode, shows it in the lobby,
	/// room or chat popup that is open, and plays it as a notice when its level is NOTICE.
	/// </summary>
	public void AddChat(string name, string msg, eMSG_LEVEL eMsgLevel)
	{
		FilterLanguage(ref msg);

		ChatInfo chatInfo = new ChatInfo(name, msg, eMsgLevel);

		// Checked after filtering: a line whose text starts with '/' is only logged; the
		// empty-length check keeps msg[0] from throwing on an empty string.
		if (msg.Length > 0 && msg[0] == '/') {
			Debug.Log(string.Format("Ignored Chat: [{0}] {1}", name, msg));
			return;
		}

		if (curMode == eMODE.DEFAULT_CS) {
			dicChatInfo.Add(curTotalChatIndex++, chatInfo);
			// Trims by key: when the count goes over MAX_CHAT_COUNT, the key curTotalChatIndex -
			// MAX_CHAT_COUNT is removed; for example, adding key 40 makes the index 41 and removes
			// key 11.
			if (dicChatInfo.Count > MAX_CHAT_COUNT) {
				dicChatInfo.Remove(curTotalChatIndex - MAX_CHAT_COUNT);
			}

            // 로비판에 채팅을 추가.
            if (UIManager.Instance.GetCurMainUIType() == eMainUI.MU_LOBBY && eMsgLevel != eMSG_LEVEL.MY_WHISPER) {
                // MY_WHISPER lines are kept out of the lobby panel, and SYSTEM lines are flagged
                // to it.
                uLobby loUI = UIManager.Instance.GetCurMainUI() as uLobby;
				loUI.chatLobby.AddChat(chatInfo, eMSG_LEVEL.SYSTEM == chatInfo.msgLevel);
            }
		} else if (curMode == eMODE.ROOM_FRIEND_P2P) {
			// The room popup is looked up once from the current sub UI and cached; if the current
			// sub UI is of another type, the line is not shown in room mode.
			if (multiUI_ == null) {
				multiUI_ = UIManager.Instance.GetCurSubUI() as uPopupMulti_MainInfo;
			}
			if (multiUI_ != null) {
				multiUI_.AddChat(chatInfo);
			}
		}

		// The chat popup gets the line in either mode, as long as it is the current sub UI.
		if (UIManager.Instance.GetCurSubUIType() == eSubUI.SU_POPUP_CHATTING) {
			uPopupChatting chatUI = UIManager.Instance.GetCurSubUI() as uPopupChatting;
			chatUI.AddChat(chatInfo);
		}

        // NoticeMgr plays the filtered text, not the raw one.
        if (eMsgLevel == eMSG_LEVEL.NOTICE) {
            NoticeMgr.Instance.Play(msg);
        }
    }

    /// <summary>
    /// In DEFAULT_CS mode it returns stored lines in key order; in room mode it copies the room
    /// popup's list.
    /// </summary>
    public List<ChatInfo> GetRecentList()
	{
		List<ChatInfo> chatList = new List<ChatInfo>();
        if (Instance.curMode == eMODE.DEFAULT_CS) {
			// Scans keys from curTotalChatIndex - MAX_CHAT_COUNT up to curTotalChatIndex and skips
			// missing ones; after 10 chats it scans -20..10 and returns keys 0..9.
			for (int i = curTotalChatIndex - MAX_CHAT_COUNT; i <= curTotalChatIndex; ++i) {
                if (dicChatInfo.ContainsKey(i)) {
                    chatList.Add(dicChatInfo[i]);
                }
			}
        } else if (Instance.curMode == eMODE.ROOM_FRIEND_P2P) {
			if (multiUI_ == null) {
			multiUI_ = UIManager.Instance.GetCurSubUI() as uPopupMulti_MainInfo;
			}
			if (multiUI_ != null) {
				for (int i = 0; i < multiUI_.chatFriendRoom.mListChat.Count; ++i) {
					chatList.Add(multiUI_.chatFriendRoom.mListChat[i]);
				}
			}
        }

        return chatList;
	}

    /// <summary>
    /// Masks filtered words in msg with asterisks of the same length, but only where the match
    /// begins the text or follows a space and is followed by a DELIMITERS character or the end of
    /// the text.
    /// </summary>
    private void FilterLanguage(ref string msg)
    {
        bool bWideMatching = false;                                                                                 // 문장 부분 일치까지 금지어를 막을것인가.
        bool bResultWithSameSize = false;                                                                           // 결과물이 채팅 길이를 벗어나지 않게 강제 할 것인가.
        bool bExceptionInBeginOrEndPartSpace = false;

        List<int> listWordsSizes = new List<int>();

        /// 금지어들의 리스트를 메모리에 올린다.
        if (listFilterLangs == null) {
            // The word list is read from the data tables once, lowercased, and then cached for
            // every later call.
            listFilterLangs = new List<string>();

            DataList<RV3_FilterChat> listData = DataManager.GetRV3_FilterChats();

            foreach (RV3_FilterChat data in listData) {
                string filterWord = data.FilterChat.ToLower();
                listFilterLangs.Add(filterWord);

                // 두글자인 경우 구분자 생성.
                if (bWideMatching && filterWord.Length == 2) {
                    for (int i = 0; i < DELIMITERS.Length; ++i) {
                        listFilterLangs.Add(string.Format("{0}{1}{2}", filterWord[0], DELIMITERS[i], filterWord[1]));
                    }
                }
            }
        }

        // 결과가 넘어가는것 방지.
        if (bResultWithSameSize) {
            int nNextSum = 0;
            string[] strWords = msg.Split(' ');

            string strVelidatedChat = string.Empty;
            foreach (string strWord in strWords) {
                strVelidatedChat += strWord;

                nNextSum += strWord.Length;
                listWordsSizes.Add(nNextSum);
            }

            string strLower = strVelidatedChat.ToLower();

            foreach (string strFilter in listFilterLangs) {
                bool check = true;
                while (check) {
                    int idx = strLower.IndexOf(strFilter);
                    if (idx >= 0) {
                        int len = strFilter.Length;
                        strVelidatedChat = strVelidatedChat.Substring(0, idx) + ReplacementString(len) + strVelidatedChat.Substring(idx + len);
                        strLower = strLower.Substring(0, idx) + ReplacementString(len) + strLower.Substring(idx + len);
                    } else {
                        check = false;
                    }
                }
            }

            msg = strVelidatedChat;

            for (int splitIndex = listWordsSizes.Count - 2; splitIndex >= 0; splitIndex--) {
                msg = msg.Substring(0, listWordsSizes[splitIndex]) + " " + msg.Substring(listWordsSizes[splitIndex]);
            }
        } else {
            // Matches are searched in a lowercased copy, so the filter ignores case while msg
            // keeps its own casing.
            string strLower = msg.ToLower();
            foreach (string strFilter in listFilterLangs) {
                bool checker = true;
                while (checker) {
                    int findIdx = strLower.IndexOf(strFilter);
                    if (findIdx >= 0) {
                        int findLen = strFilter.Length;
                        // Every match is starred in the lowercased copy whether or not it is
                        // masked in msg, so the next IndexOf moves on to a later match and the
                        // while loop ends.
                        strLower = strLower.Substring(0, findIdx) + ReplacementString(findLen) + strLower.Substring(findIdx + findLen);

                        if (!bExceptionInBeginOrEndPartSpace) {
                            // With filter "ab": "Ab cd" starts at 0 and is followed by a space, so
                            // msg becomes "** cd"; in "cab" the match follows 'c', so msg stays
                            // "cab".
                            bool bIsFirst = (findIdx == 0) || strLower[findIdx - 1].Equals(' ');
                            bool bIsEnd = false;
                            if (strLower.Length >= (findIdx + strFilter.Length + 1)) {
                                bIsEnd = DELIMITERS.Contains(strLower[findIdx + strFilter.Length].ToString());
                            } else {
                                bIsEnd = true;
                            }

                            if (!bIsFirst || !bIsEnd)
                                continue;
                        }

                        // msg is spliced at the same index and length as the lowercased copy, so
                        // both strings keep the same positions.
                        msg = msg.Substring(0, findIdx) + ReplacementString(findLen) + msg.Substring(findIdx + findLen);
                    } else
                        checker = false;
                }
            }
        }
    }

    /// <summary>
    /// Builds a string of length asterisks; 0 or a negative length gives an empty string.
    /// </summary>
    private string ReplacementString(int length)
    {
        string outputStr = string.Empty;
        for (int i = 0; i < length; i++) {
            outputStr += "*";
        }
        return outputStr;
    }

    // Region 반환 체크.
    private void SetCurRegion(int _region)
    {
        // On a region change the notice coroutine is stopped and started again by its string name,
        // because StopCoroutine by name only stops coroutines that were started by name.
        try {
            eREGION region = (eREGION)_region;
            if (region != mCurRegion) {
                mCurRegion = region;
                StopCoroutine("ShowNoticeEvery");
                StartCoroutine("ShowNoticeEvery", NOTICE_TERM_SECS);
            }

            if (DEBUG_CHAT) {
                AddChat("SYSTEM", "SetCurRegion : " + mCurRegion.ToString(), eMSG_LEVEL.SYSTEM);
            }
        } catch {
            Debug.LogError("Error - Enter Channel : " + _region);
        }
    }

    // 공지사항 표시 코루틴.
    IEnumerator ShowNoticeEvery(int termSeconds)
    {
        // The 15-second delay happens once per component, and only when attendance info is
        // present.
        if (bNoticeFirstTime) {
            bNoticeFirstTime = false;
            if (GameManager.Instance.UserData.AttendenceInfo_ != null) {
                yield return new WaitForSeconds(15.0f);
            }
        }

        while (true) {
            // Each pass asks for the notice list and posts every notice as a NOTICE line when the
            // reply comes in; this takes the shared notice-list callback slot.
            ReqGetNoticeList(() => {
                foreach (NoticeMsg msg in notices) {
                    AddChat(string.Empty, msg.notice, eMSG_LEVEL.NOTICE);
                }
            });

            yield return new WaitForSeconds(termSeconds);
            // Checked only after each wait, so the loop ends at most one interval after a region
            // change begins or the login state is lost.
            if (bChangingRegion || NetworkState != eNETWORK_STATE.LoggingOn) {
                yield break;
            }
        }
    }
    
	/// <summary>
	/// Reconnects only from Failed or Close, without InitServer, so from Init it does nothing.
	/// </summary>
	public void CheckStateAndReConnect()
	{
		if (NetworkState == eNETWORK_STATE.Failed || NetworkState == eNETWORK_STATE.Close) {
			ClientConnect();
		}
    }

    /// <summary>
    /// Sends the region change and sets bChangingRegion; the reply comes in through the
    /// ChangeRegion handler.
    /// </summary>
    public void ReqChangeRegion(int regionIdx, DelegateDefault _onFinishChangeRegion = null)
    {
        onFinishChangeRegion = _onFinishChangeRegion;
        C2SProxy.ChangeRegion(HostID.HostID_Server, RmiContext.SecureReliableSend, regionIdx);

        bChangingRegion = true;
    }

    public void ReqGetNoticeList(DelegateDefault _onFinishGetList = null)
    {
        onFinishGetNoticeList = _onFinishGetList;

        C2SProxy.GetNoticeList(HostID.HostID_Server, RmiContext.SecureReliableSend);
    }

    public void ReqAddNotice(string _notice, DelegateDefault onFinishAddNoti = null)
    {
        onFinishAddNotice = onFinishAddNoti;

        C2SProxy.AddNotice(HostID.HostID_Server, RmiContext.SecureReliableSend, _notice);
    }

    public void ReqDelNotice(int _index, DelegateDefault onFinishDelNoti = null)
    {
        onFinishDelNotice = onFinishDelNoti;

        C2SProxy.DelNotice(HostID.HostID_Server, RmiContext.SecureReliableSend, _index);
    }

    public void ReqOnceNotice(string _notice, DelegateDefault onFinishOnceNoti = null)
    {
        onFinishOnceNotice = onFinishOnceNoti;

        C2SProxy.OnceNotice(HostID.HostID_Server, RmiContext.SecureReliableSend, _notice);
    }

    /// <summary>
    /// On success it applies the region, which restarts notices when the region differs, calls the
    /// callback and clears bChangingRegion; on failure it logs and hides the loading UI, and
    /// bChangingRegion stays set.
    /// </summary>
    private bool ChangeRegion(HostID remote, RmiContext rmiContext, ErrorResult result, int region)
    {
        if (DEBUG_CHAT) {
            AddChat(string.Empty, "ChangeRegion: " + region.ToString() + " " + result.ToString(), eMSG_LEVEL.SYSTEM);
        }
        if (result == ErrorResult.Result_Ok) {
            SetCurRegion(region);

            if (onFinishChangeRegion != null) {
                onFinishChangeRegion();
            }
            bChangingRegion = false;
        } else {
            Debug.LogError(result.ToString());
            RV3Tools.ShowLoading(false, this);
            return true;
        }

        return true;
    }

    /// <summary>
    /// Replaces the contents of notices with the server list and then calls the stored callback,
    /// which is not cleared, so it runs again on later list replies.
    /// </summary>
    private bool NoticeList(HostID remote, RmiContext rmiContext, List<NoticeMsg> noticelist)
    {
        if (DEBUG_CHAT) {
            AddChat(string.Empty, "NoticeList: count=" + noticelist.Count, eMSG_LEVEL.SYSTEM);
        }
        
        notices.Clear();
        foreach (NoticeMsg notice in noticelist) {
            notices.Add(notice);
            Debug.Log(notice.idx.ToString() + " : " + notice.notice);
        }

        if (onFinishGetNoticeList != null) {
            onFinishGetNoticeList();
        }

        return true;
    }

    /// <summary>
    /// Calls the add-notice callback only on Result_Ok; failures are only logged.
    /// </summary>
    private bool AddNotice(HostID remote, RmiContext rmiContext, ErrorResult result)
    {
        if (DEBUG_CHAT) {
            AddChat(string.Empty, "AddNotice: " + result.ToString(), eMSG_LEVEL.SYSTEM);
        }

        if (result == ErrorResult.Result_Ok) {
            if (onFinishAddNotice != null) {
                onFinishAddNotice();
            }
        } else {
            Debug.LogError(result.ToString());
        }

        return true;
    }

    /// <summary>
    /// Calls the delete-notice callback only on Result_Ok; failures are only logged.
    /// </summary>
    private bool DelNotice(HostID remote, RmiContext rmiContext, ErrorResult result)
    {
        if (DEBUG_CHAT) {
            AddChat(string.Empty, "DelNotice: " + result.ToString(), eMSG_LEVEL.SYSTEM);
        }

        if (result == ErrorResult.Result_Ok) {
            if (onFinishDelNotice != null) {
                onFinishDelNotice();
            }
        } else {
            Debug.LogError(result.ToString());
        }

        return true;
    }

    /// <summary>
    /// Calls the one-time-notice callback only on Result_Ok; failures are only logged.
    /// </summary>
    private bool OnceNotice(HostID remote, RmiContext rmiContext, ErrorResult result)
    {
        if (DEBUG_CHAT) {
            AddChat(string.Empty, "OnceNotice: " + result.ToString(), eMSG_LEVEL.SYSTEM);
        }

        if (result == ErrorResult.Result_Ok) {
            if (onFinishOnceNotice != null) {
                onFinishOnceNotice();
            }
        } else {
            Debug.LogError(result.ToString());
        }

        return true;
    }

    /// <summary>
    /// Showing starts a 5-second timeout that hides the waiting UI unless a reply has hidden it
    /// first.
    /// </summary>
    private void ShowWaiting(bool _IsActive)
	{
		if (_IsActive) {
			IsReceivePK = false;
			uWaiting.Show(true, this);
			StartCoroutine(coCloseShow());
		} else {
			IsReceivePK = true;
			uWaiting.Show(false, this);
		}
	}

	private IEnumerator coCloseShow()
	{
		yield return new WaitForSeconds(5.0f);
		if (IsReceivePK) {
			yield break;
		}
		uWaiting.Show(false, this);
	}

	/// <summary>
	/// Gives the PvP server address to the callback: from the cache when it was already received,
	/// from a server request when logged on, or from an older cached address while offline.
	/// </summary>
	public void SendPvpServerInfo(DelegateStringInt _callbackPvpServerInfo = null)
	{
        callbackPvpServerInfo = _callbackPvpServerInfo;
        ShowWaiting(true);

        if (!IsReceivePvpServerInfo) {
            if (NetworkState != eNETWORK_STATE.LoggingOn) {
                ShowWaiting(false);
                // While offline, an address and port cached before the flag was cleared can still
                // be used; otherwise an HTTP connect-fail popup opens.
                if (PvpServerAddr.Length > 0 && PvpServerPort > 0) {
					if(callbackPvpServerInfo != null)
					{
						callbackPvpServerInfo(PvpServerAddr, PvpServerPort);
						callbackPvpServerInfo = null;
					}
				} else {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.HTTP_CONNECT_FAIL);
                }
				return;
			} 

			// The reply is handled by PvpServerInfo, which calls the stored callback.
			C2SProxy.GetPvpServerInfo(HostID.HostID_Server,
									  RmiContext.SecureReliableSend,
									  0);
		} else {
            ShowWaiting(false);

			if (callbackPvpServerInfo != null) {
				callbackPvpServerInfo(PvpServerAddr, PvpServerPort);
				callbackPvpServerInfo = null;
			}

		}
	}

	/// <summary>
	/// On Result_Ok it caches the address and port and calls the pending callback once; an empty
	/// address or zero port opens a retry popup, and any other result is shown as its own error.
	/// </summary>
	private bool PvpServerInfo(HostID remote,
							   RmiContext rmiContext,
							   ErrorResult result,
							   string ip,
							   int port)
	{
        ShowWaiting(false);

		Debug.Log("!!! PvpServerInfo : ip = " + ip + " port = " + port);
		if (result == ErrorResult.Result_Ok) {
			IsReceivePvpServerInfo = true;
			PvpServerAddr = ip;
			// The cast to ushort keeps only the low 16 bits of the int port.
			PvpServerPort = (ushort)port;

            if (PvpServerAddr.Length > 0 && PvpServerPort > 0) {
				if(callbackPvpServerInfo != null)
				{
					callbackPvpServerInfo(PvpServerAddr, PvpServerPort);
					callbackPvpServerInfo = null;
				}
			} else {
                UIManager.OpenErrorPopup(ErrorResult.Result_RetryToConnectServer);
            }
        } else {
            UIManager.OpenErrorPopup(result);
        }

        return true;        
	}

    /// <summary>
    /// Notification and Countdown post a SYSTEM line; ForceShutdown opens the terminate-app message
    /// box.
    /// </summary>
    public bool ShutDown(HostID remote, RmiContext rmiContext, int msgType, string systemMsg)
    {
        switch((eSHUTDOWN_MSG_TYPE)msgType){
            case eSHUTDOWN_MSG_TYPE.Notification:
            case eSHUTDOWN_MSG_TYPE.Countdown:

                int stringId = 0;
                // A message that parses as an int is used as a string id for
                // GameManager.GetString; any other text is shown as it is.
                if(int.TryParse(systemMsg, out stringId))
                   AddChat(string.Empty, GameManager.GetString(stringId), eMSG_LEVEL.SYSTEM);
                else
                   AddChat(string.Empty, systemMsg, eMSG_LEVEL.SYSTEM);
                break;

            case eSHUTDOWN_MSG_TYPE.ForceShutdown:

                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TERMINATE_APP);

                break;
        }

		return true;
	}

	/// <summary>
	/// Asks the server for pending friend race invitations; the reply comes to the private overload
	/// below.
	/// </summary>
	public void GetFriendRaceInvitation()
	{
		C2SProxy.GetFriendRaceInvitation(
			HostID.HostID_Server,
			RmiContext.SecureReliableSend);
	}

	/// <summary>
	/// Clears any stored invitation, then stores the new one only when no race entry popup is open,
	/// no loading or transition screen is up, no race is running, and multiplayer mode is checking
	/// for invitations.
	/// </summary>
	private bool GetFriendRaceInvitation(HostID remote,
		RmiContext rmiContext,
		string ip,
		int port,
		long hostuuid,
		string hostName,
		int remainTime)
	{
		GameManager.Instance.ResetInvitedMultiFriendRace();

		eSubUI l_SubType = UIManager.Instance.GetCurSubUIType();
		if (l_SubType == eSubUI.SU_MSGBOX_ENTERMULTIRACE || l_SubType == eSubUI.SU_POPUP_MULTI_MATCHING_MSG)
		{
			return true;
		}

		eMainUI l_MainType = UIManager.Instance.GetCurMainUIType();
		if (l_MainType == eMainUI.MU_LOADLOBBY || 
			l_MainType == eMainUI.MU_LOBBY_TO_RACE || 
			l_MainType == eMainUI.MU_RACE_TO_LOBBY || 
			l_MainType == eMainUI.MU_LOAD_TUTORIAL_RACE)
		{
			return true;
		}

		if (GameManager.Instance.CurrentRaceMode == ePlayType.None)
		{
			if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY && !Mode.MultiMgr.Instance.IsCheckInvitedMultiFriendRace)
			{
				return true;
			}

			if (GameManager.Instance.UserData.MultiFriendRaceInfo != null)
			{
				GameManager.Instance.UserData.MultiFriendRaceInfo.Set(ip, port, hostuuid, hostName, remainTime);
			}
		}
		return true;
	}

	public void InviteFriend(string _token, DelegateErrorResult _Callback)
	{
		if (NetworkState != eNETWORK_STATE.LoggingOn)
		{
			_Callback((ErrorResult.Result_RetryToConnectServer));
			return;
		}

		ShowLoading(true);
		callbackInviteFriend = _Callback;
		C2SProxy.InviteFriend(HostID.HostID_Server,
							  RmiContext.SecureReliableSend,
							  Protocol.access_token,
							  _token);
	}

	private bool InviteFriend(HostID remote, RmiContext rmiContext, ErrorResult result)
	{
		ShowLoading(false);

		// 정상 도착 콜백 처리
		if (callbackInviteFriend != null) {
			callbackInviteFriend(result);
			callbackInviteFriend = null;
		}

		return true;
	}

	/// <summary>
	/// Fails at once with Result_RetryToConnectServer when not logged on; otherwise it shows
	/// loading and starts the batch coroutine.
	/// </summary>
	public void AcceptAllFriend(DelegateErrorResult _Callback)
	{
		if (NetworkState != eNETWORK_STATE.LoggingOn)
		{
			_Callback((ErrorResult.Result_RetryToConnectServer));
			return;
		}

		ShowLoading(true);

		callbackAcceptFriend = null;
		StartCoroutine(corAcceptAllFriend(_Callback));
	}

	/// <summary>
	/// Sends the pending invites in batches of 20 tokens, skipping senders whose id is already in
	/// FriendList, and waits for each batch reply before going on; 45 new invites go out as 20, 20
	/// and 5.
	/// </summary>
	IEnumerator corAcceptAllFriend(DelegateErrorResult _Callback)
	{
		IsAcceptAllFriend = true;

		List<string> l_List = new List<string>();

		IsSendAcceptFriend = false;
		for (int i = 0; i < GameManager.Instance.UserData.WaitInvateFriendList.Count; i++)
		{
			bool l_isAdd = true;
			for (int j = 0; j < GameManager.Instance.UserData.FriendList.Count; j++)
			{
				if (GameManager.Instance.UserData.WaitInvateFriendList[i].id == GameManager.Instance.UserData.FriendList[j].id)
				{
					l_isAdd = false;
					break;
				}
			}

			if (l_isAdd)
			{
				l_List.Add(GameManager.Instance.UserData.WaitInvateFriendList[i].token);
			}

			if (l_List.Count >= 20)
			{
				IsSendAcceptFriend = true;
				C2SProxy.AcceptFriend(HostID.HostID_Server,
									  RmiContext.SecureReliableSend,
									  Protocol.access_token,
									  l_List);

				l_List.Clear();
			}

			// IsSendAcceptFriend is cleared by the AcceptFriend reply handler while
			// IsAcceptAllFriend is set, so this waits for the batch reply.
			while (IsSendAcceptFriend)
			{
				yield return new WaitForFixedUpdate();
			}
		}

		if (l_List.Count > 0)
		{
			IsSendAcceptFriend = true;
			C2SProxy.AcceptFriend(HostID.HostID_Server,
				RmiContext.SecureReliableSend,
				Protocol.access_token,
				l_List);
		}

		while (IsSendAcceptFriend)
		{
			yield return new WaitForFixedUpdate();
		}

		ShowLoading(false);

		// 정상 도착 콜백 처리
		if (_Callback != null)
		{
			// The results of the batch replies are not passed on; the callback always gets
			// Result_Ok.
			_Callback(ErrorResult.Result_Ok);
		}
	}

	/// <summary>
	/// Sends one token as a single-item list; clearing IsAcceptAllFriend sends the reply to this
	/// callback.
	/// </summary>
	public void AcceptFriend(string _token, DelegateErrorResult _Callback)
	{
		if (NetworkState != eNETWORK_STATE.LoggingOn)
		{
			_Callback((ErrorResult.Result_RetryToConnectServer));
			return;
		}

		ShowLoading(true);
		callbackAcceptFriend = _Callback;
		IsAcceptAllFriend = false;

		List<string> l_List = new List<string>();
		l_List.Add(_token);

		C2SProxy.AcceptFriend(HostID.HostID_Server,
							  RmiContext.SecureReliableSend,
							  Protocol.access_token,
							  l_List);
	}

	/// <summary>
	/// For a single accept it hides loading and calls the stored callback once; during the batch
	/// run it only frees the coroutine to send the next batch.
	/// </summary>
	private bool AcceptFriend(HostID remote, RmiContext rmiContext, ErrorResult result)
	{
		if (!IsAcceptAllFriend)
		{
			ShowLoading(false);

			// 정상 도착 콜백 처리
			if (callbackAcceptFriend != null)
			{
				callbackAcceptFriend(result);
				callbackAcceptFriend = null;
			}
		}
		else
		{
			IsSendAcceptFriend = false;
		}
		return true;
	}

	/// <summary>
	/// Fails at once when not logged on; otherwise it sends one token as a list and keeps the
	/// callback for the RejectFriend reply.
	/// </summary>
	public void RejectFriend(string _token, DelegateErrorResult _Callback)
	{
		if (NetworkState != eNETWORK_STATE.LoggingOn)
		{
			_Callback((ErrorResult.Result_RetryToConnectServer));
			return;
		}

		ShowLoading(true);

		callbackRejectFriend = _Callback;
		List<string> l_List = new List<string>();
		l_List.Add(_token);

		C2SProxy.RejectFriend(
			HostID.HostID_Server,
			RmiContext.SecureReliableSend,
			Protocol.access_token,
			l_List);
	}

	private bool RejectFriend(HostID remote, RmiContext rmiContext, ErrorResult result)
	{
		ShowLoading(false);

		// 정상 도착 콜백 처리
		if (callbackRejectFriend != null)
		{
			callbackRejectFriend(result);
			callbackRejectFriend = null;
		}

		return true;
	}

	/// <summary>
	/// The server's invite notice makes the friend list be requested again.
	/// </summary>
	private bool NotifyInviteFriend(HostID remote, RmiContext rmiContext)
	{
		GameManager.Instance.ReSendFriendList();

		return true;
	}

	/// <summary>
	/// Values are positional: 0 NONE, 1 USA, 2 EU, 3 ASIA, matching the int that SetCurRegion
	/// casts.
	/// </summary>
	public enum eREGION
    {
        NONE,
        USA,
        EU,
        ASIA,
    }

	/// <summary>
	/// Shared loading overlay for the friend requests, owned by this component.
	/// </summary>
	private void ShowLoading(bool bShow)
	{
		uWaiting.Show(bShow, this);
	}

	// GM 이름들.
	public void SetGMNameList(string strNames)
	{
        if (strNames == null) {
            return;
        }
        // Trims the text, splits it on ';' and drops empty pieces: "a;;b; " gives a and b; null
        // leaves the list unchanged.
        string[] words = strNames.Trim().Split(';');
        listGMName.Clear();

        foreach (string word in words) {
            if (word.Length > 0) {
                listGMName.Add(word);
            }
        }
    }
    /// <summary>
    /// Exact, case-sensitive match against the last list given to SetGMNameList.
    /// </summary>
    public bool IsGMName(string name)
	{
        if (listGMName == null) {
            return false;
        }
		return listGMName.Contains(name);
	}
}
}
