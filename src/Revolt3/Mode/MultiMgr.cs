/*
 * Runs the client side of multiplayer racing on ProudNet: it connects a NetClient to a game
 * server, takes the player through ranked matchmaking or a friend room, then through loading,
 * countdown, race and results, and relays each car's input and item events to the other clients
 * peer to peer. Requests go out through C2SProxy to the server and through C2CProxy to the P2P
 * group held in recentP2PGroupHostID. Replies and peer messages arrive through the handler methods
 * that InitServer binds to S2CStub and C2CStub, and netClient.FrameMove dispatches them from
 * Update. The handlers share several pieces of state: State, whose enum order is compared with <
 * and >, NetworkState, ModeType, and the UserList and PlayerList pair, where a user's index is
 * also its car slot and AI entries follow the human users. InitServer must run before the first
 * connection; ConnectServer calls it only while NetworkState is still Init.
 */
using System.Collections.Generic;
using Nettention.Proud;
using Multi;
using static Protocol;
using UnityEngine;
using System;
using MyData;
using Revolt3.Race;
using DG.DeAudio;
using MyData.Data;
using Revolt3.Car;
using Revolt3.Race.Item;
using static Revolt3.Race.Item.Base;
using System.Text;
using Revolt3.Library;

namespace Revolt3.Mode
{
    /// <summary>
    /// Depends on Unity messages (Update, OnDestroy, OnApplicationPause) and StartCoroutine, so the
    /// singleton instance must live on a GameObject for the network pump and the heartbeat to run.
    /// </summary>
    public class MultiMgr : Singleton<MultiMgr>
    {
        /// <summary>
        /// CheckPlayMode uses this cap to count non-observer friend-room members.
        /// </summary>
        private const int MaxRacePlayer = 4;
        /// <summary>
        /// ModeType from before the last ConnectServer call; EnterFriendRaceRoom restores it when
        /// entering the room fails.
        /// </summary>
        private MultiMgr.eMODETYPE OldModeType;
        public MultiMgr.eMODETYPE ModeType;
        /// <summary>
        /// Connection lifecycle. Update does nothing while this is Close, and ConnectServer chooses
        /// between initialising, reconnecting or reusing the connection based on it.
        /// </summary>
        private MultiMgr.eNETWORK_STATE NetworkState;
        /// <summary>
        /// The race flow position. Many checks compare it with &lt; or &gt;=, so they depend on the
        /// declaration order of eSTATE.
        /// </summary>
        public MultiMgr.eSTATE State;
        /// <summary>
        /// The P2P group that every C2C send targets. P2PMemberJoinHandler overwrites it on each
        /// join, so it always holds the most recently reported group.
        /// </summary>
        private Nettention.Proud.HostID recentP2PGroupHostID;
        /// <summary>
        /// Counts users whose profile exchange has completed, this client included.
        /// CheckStartMultiRace compares it with UserList.Count, and LeaveRoomPlayer decrements it
        /// when a racer leaves during WaitAnotherPlayer.
        /// </summary>
        private int userJoinCount;
        /// <summary>
        /// Gate for CheckStartMultiRace. While false, incoming SendMyInfo messages are counted but
        /// cannot move the game into the race scene.
        /// </summary>
        private bool IsMoveLoadingPage;
        /// <summary>
        /// This client's index in UserList and PlayerList. SelectCarFriendRace sets it to -1 for a
        /// spectator.
        /// </summary>
        private int MySlot;
        /// <summary>
        /// Race description received after login. While it is null, ConnectServer always takes the
        /// reconnect path instead of reusing the connection.
        /// </summary>
        private Multi.WelcomeRaceDesc MainInfo;

        /// <summary>
        /// Default entry endpoint. SetServerInfo overwrites both fields before ClientConnect uses
        /// them on the ranked and host paths; friend guests connect to the address in
        /// MultiFriendRaceInfo instead.
        /// </summary>
        private string entryServerAddr = "203.0.113.10";
        private ushort entryServerPort = 20160;
        /// <summary>
        /// One client for the whole session. InitServer attaches the four proxies and stubs below
        /// to it, and OnDestroy disposes it.
        /// </summary>
        private NetClient netClient = new NetClient();
        private PacketC2S.Proxy C2SProxy = new PacketC2S.Proxy();
        private PacketS2C.Stub S2CStub = new PacketS2C.Stub();
        private MultiC2C.Proxy C2CProxy = new MultiC2C.Proxy();
        private MultiC2C.Stub C2CStub = new MultiC2C.Stub();
        /// <summary>
        /// Static lock taken in P2PMemberJoinHandler around the write to recentP2PGroupHostID.
        /// </summary>
        private static object g_critSec = new object();

        public int Lap;
        public int TrackId;
        /// <summary>
        /// Holds the TodayRank page; Rank fills it and then raises onChangeMatchingRankInfo.
        /// </summary>
        public MultiMgr.cRankInfo MatchingRankInfo = new MultiMgr.cRankInfo();
        /// <summary>
        /// Holds every other rank type; Rank fills it and then raises onChangeRankingRankInfo.
        /// </summary>
        public MultiMgr.cRankInfo RankingRankInfo = new MultiMgr.cRankInfo();
        /// <summary>
        /// Members of the friend room, observers included. SelectCarFriendRace builds UserList and
        /// PlayerList from the non-observer entries only.
        /// </summary>
        public List<Multi.RoomPlayer> FRaceUserList = new List<Multi.RoomPlayer>();
        /// <summary>
        /// Human racers in slot order. Index i here matches index i in PlayerList, which lets
        /// several methods write both lists with one loop index.
        /// </summary>
        public List<Multi.UserInfo> UserList = new List<Multi.UserInfo>();
        /// <summary>
        /// AI racers. Their slots follow the users, so AI index k is car slot UserList.Count + k.
        /// </summary>
        public List<Multi.AiPlayer> AIList = new List<Multi.AiPlayer>();
        /// <summary>
        /// One entry per car in slot order, users first and then AI. Every C2C receive handler
        /// indexes it directly by the slot byte it receives.
        /// </summary>
        public List<Multi.PlayerInfo> PlayerList = new List<Multi.PlayerInfo>();
        public List<Multi.RankDesc> RankList = new List<Multi.RankDesc>();
        public List<Multi.RankDesc> FriendRankList = new List<Multi.RankDesc>();
        public List<Multi.FriendRoomInfo> FriendRoomList = new List<Multi.FriendRoomInfo>();
        /// <summary>
        /// Maps an invite token to the realtimeSinceStartup value before which another invite to
        /// that token is refused.
        /// </summary>
        public Dictionary<string, float> InvitedFriendList = new Dictionary<string, float>();
        public List<Multi.RecordReward> RecordReward = new List<Multi.RecordReward>();
        /// <summary>
        /// Item boxes of the current track, numbered by SetRaceItemBox.
        /// </summary>
        public ItemBoxZone[] ItemBoxes;
        public MultiMgr.ResultInfo Result = new MultiMgr.ResultInfo();

        /// <summary>
        /// True once every user has reported 100% scene loading; SendLoadingRaceScene recomputes it
        /// on each progress message.
        /// </summary>
        public bool IsLoadingComleted;
        /// <summary>
        /// Deadline set when the app pauses during WaitAnotherPlayer or Loading. Zero means no
        /// pause is pending.
        /// </summary>
        private float CheckPauseTime;
        /// <summary>
        /// Time of the next loading heartbeat. Zero stops the heartbeat until InitCheckLoading runs
        /// again.
        /// </summary>
        private float UpdateTime_SendCheckLoading;
        /// <summary>
        /// Number of heartbeats this client has sent since InitCheckLoading; peers' receive counts
        /// are compared against it.
        /// </summary>
        private int CheckLoadingSendCount;

        public bool IsCheckInvitedMultiFriendRace
        {
            get
            {
                // True only while State is None or MainLobby, the two values declared before
                // MatchingStart, so friend invites are only checked outside of any match.
                if (this.State > MultiMgr.eSTATE.MainLobby)
                    return false;
                else
                    return true;
            }
        }

        public int MySlotID
        {
            get
            {
                return this.MySlot;
            }
        }

        /// <summary>
        /// Minimum interval between SendRaceMove packets for one slot. At 0.2 s that is at most
        /// about five position updates per car per second.
        /// </summary>
        private float m_MovePKSendCycleTime = 0.2f;
        public float MovePKSendCycleTime { get { return m_MovePKSendCycleTime; } }
        /// <summary>
        /// Works out whether a start-line slot belongs to an AI that this client drives. AI slots
        /// come after the users; for example, with 2 users and 2 AIs, slot 3 gives AI index 1.
        /// Slots below UserList.Count or past the AI list return false.
        /// </summary>
        public bool IsMyAI(int _StartLineID)
        {
            int nAIIndex = _StartLineID - this.UserList.Count;
            if (nAIIndex < 0 || nAIIndex >= this.AIList.Count)
            {
                return false;
            }

            // An AI's uuid is the uuid of the client that drives it, so a match with the local
            // UUID means this client controls that AI.
            if (this.AIList[nAIIndex].uuid == (long)GameManager.Instance.UserData.UUID)
            {
                return true;
            }
            return false;
        }

        /* 내가 옵져버면 True 리턴 */
        public bool IsMyObserver
        {
            get
            {
                // Ranked races and a cleared mode have no observers.
                if (ModeType == eMODETYPE.RankRace || ModeType == eMODETYPE.None)
                    return false;

                for (int i = 0; i < FRaceUserList.Count; i++)
                {
                    if (FRaceUserList[i].uuid == (long)GameManager.Instance.UserData.UUID)
                    {
                        return FRaceUserList[i].observer;
                    }
                }
                // When the local player is missing from the friend room list, the player counts as
                // an observer, which suppresses all outgoing race packets.
                return true;
            }
        }

        /* 4명 이상이면 false 리턴 */
        public bool CheckPlayMode
        {
            get
            {
                // Ranked matchmaking is capped by the server, so only friend rooms are counted.
                if (ModeType == eMODETYPE.RankRace)
                    return true;

                // Counts non-observers and stops at MaxRacePlayer. For example, three racers and
                // one observer give true, and a fourth racer gives false.
                int nPlayCount = 0;
                for (int i = 0; i < FRaceUserList.Count; i++)
                {
                    if(!FRaceUserList[i].observer)
                    {
                        nPlayCount++;
                        if (nPlayCount >= MaxRacePlayer)
                            return false;
                    }
                }
                return true;
            }
        }

        /* 모두 Accept상태가 되면 true 리턴 */
        public bool IsStartFriendRace
        {
            get
            {
                // With an empty list the race cannot start, even though the loop below would find
                // nothing to reject.
                if (UserList.Count < 1)
                    return false;
                
                for (int i = 0; i < UserList.Count; i++)
                {
                    if (UserList[i].IsAccept != UserInfo.eAcceptState.Accept)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True when the token was never invited or its 60-second cooldown, set by
        /// SendInviteFriendRace, has passed.
        /// </summary>
        public bool IsSendInviteFriend(string _token)
        {
            if (InvitedFriendList.ContainsKey(_token) && InvitedFriendList[_token] > Time.realtimeSinceStartup)
                return false;

            return true;
        }

        /// <summary>
        /// Clears the UI callback fields listed here, then disposes the client so its connection
        /// ends with this object.
        /// </summary>
        private void OnDestroy()
        {
            onChangeMatchingRankInfo = null;
            onChangeJoinRoom = null;
            onChangeLoadingInfo = null;
            onChangeMapInFriendRace = null;
            onChangeFriendRaceInfo = null;
            CallBackStartFriendRace = null;
            CallBackStartFriendRaceBtn = null;
            CallBackStartFriendRaceBtnText = null;
            CallBackBtn = null;
            onChangeRaceTypeInFriendRace = null;
            if (netClient != null)
            {
                netClient.Dispose();
            }
        }
        /// <summary>
        /// Each frame, FrameMove processes pending network events, and this is where the handlers
        /// bound in InitServer run, on Unity's main thread. The loading heartbeat runs only in the
        /// two states where clients are waiting on each other.
        /// </summary>
        private void Update()
        {
            if (NetworkState != eNETWORK_STATE.Close)
            {
                if (netClient != null)
                {
                    netClient.FrameMove();
                }

                if (State == eSTATE.WaitAnotherPlayer || State == eSTATE.Loading)
                {
                    CheckLoading();
                }
            }
        }

        /// <summary>
        /// Pausing while clients wait on each other records a deadline 6 seconds ahead. On resume,
        /// SetHomeBtn leaves the match only if the clock is already past that deadline, so a short
        /// pause keeps the player in.
        /// </summary>
        private void OnApplicationPause(bool paused)
        {
            Debug.Log("!!! OnApplicationPause : paused = " + paused + ", State = " + State);
            if (paused)
            {
                if (State == eSTATE.WaitAnotherPlayer || State == eSTATE.Loading)
                {
                    CheckPauseTime = Time.realtimeSinceStartup + 6;
                }
            }
            else
            {
                if (State == eSTATE.WaitAnotherPlayer || State == eSTATE.Loading)
                {
                    SetHomeBtn();
                }
            }
        }

        /// <summary>
        /// Runs only when a pause deadline is set and has passed, and resets the deadline to 0 so
        /// it fires once. Before loading, the player returns to the mode popup; during Loading, the
        /// player goes back to the lobby scene.
        /// </summary>
        private void SetHomeBtn()
        {
            Debug.Log("!!! SetHomeBtn1");
            if (CheckPauseTime != 0 && CheckPauseTime < Time.realtimeSinceStartup)
            {
                CheckPauseTime = 0;

                Debug.Log("!!! SetHomeBtn2");
                if (State == eSTATE.WaitAnotherPlayer)
                {
                    MoveModeMultiUI();
                }
                else if(State == eSTATE.Loading)
                {
                    MoveMainMultiLobbyUI();
                }
            }
        }

        /// <summary>
        /// NetworkState and State change before the client disconnects. When LeaveServerHandler
        /// runs afterwards, it finds NetworkState already Close and opens no disconnect popup.
        /// </summary>
        public void Disconnect()
        {
            Debug.Log("!!!Disconnect");
            NetworkState = eNETWORK_STATE.Close;
            State = eSTATE.None;
            netClient.Disconnect();
        }
        /// <summary>
        /// Attaches the proxies and stubs, then binds the connection callbacks and every RMI
        /// handler. It must run once before the first Connect, which is why ConnectServer calls it
        /// only while NetworkState is Init.
        /// </summary>
        public void InitServer()
        {
            this.netClient.AttachProxy(this.C2SProxy);
            this.netClient.AttachStub(this.S2CStub);
            this.netClient.AttachProxy(this.C2CProxy);
            this.netClient.AttachStub(this.C2CStub);

            // Runs when the connection attempt finishes. On success it moves to LoggingOn and logs
            // in with the local UUID. On failure it hides the waiting overlay, marks Failed so the
            // next ConnectServer retries, and tells the player.
            this.netClient.JoinServerCompleteHandler = delegate(ErrorInfo info, ByteArray replyFromServer)
            {
                if (info.errorType == ErrorType.ErrorType_Ok)
                {
                    this.NetworkState = eNETWORK_STATE.LoggingOn;
                    Debug.Log("!!!Logging on... GetLocalHostID = " + this.netClient.GetLocalHostID());
                    // The Login and WelcomeRaceDesc handlers bound below are where this client
                    // receives the server's answers; WelcomeRaceDesc then moves the UI on.
                    this.C2SProxy.LoginwithShard(HostID.HostID_Server, RmiContext.SecureReliableSend, (long)GameManager.Instance.UserData.UUID, Protocol.shard_num);
                }
                else
                {
                    uWaiting.Show(false, this);
                    this.NetworkState = eNETWORK_STATE.Failed;
                    UISystem.UIManager.OpenPopup(Constants.STR.DisConnectMultiServerTitle, Constants.STR.DisConnectMultiServerDesc);
                    Debug.Log("!!! FAIL! : " + info.errorType);
                }
            };

            // A peer leaving mid-race is handled per car by SetDisconnectUser. Before the race
            // starts, and only in ranked mode, the match is called off, with a popup that returns
            // to the lobby scene during Loading and to the mode popup otherwise. Friend rooms
            // react to LeaveRoomPlayer from the server instead.
            this.netClient.P2PMemberLeaveHandler = delegate(HostID memberHostID, HostID groupHostID, int memberCount)
            {
                Debug.Log(string.Format("!!! [Client] P2P member {0} Leave group {1}.\n", memberHostID, groupHostID));

                if (State == eSTATE.StartCountDown || State == eSTATE.StartRace || State == eSTATE.EndCountDown)
                {
                    SetDisconnectUser(memberHostID);
                }
                else if (this.State != eSTATE.Result && this.ModeType == eMODETYPE.RankRace)
                {
                    for (int i = 0; i < UserList.Count; i++)
                    {
                        if (UserList[i].Desc.hostid == memberHostID)
                        {
                            if (State == eSTATE.Loading)
                                UISystem.UIManager.OpenPopup(Constants.STR.Msg_Multi_RaceCancelTitle, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, UserList[i].Desc.nickname), MoveMainMultiLobbyUI);
                            else
                                UISystem.UIManager.OpenPopup(Constants.STR.Msg_Multi_RaceCancelTitle, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, UserList[i].Desc.nickname), MoveModeMultiUI);
                            break;
                        }
                    }
                }
            };

            // Only records the group ID; every later C2C send goes to the group seen here last.
            this.netClient.P2PMemberJoinHandler = delegate(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField)
            {
                lock (g_critSec)
                {
                    Debug.Log(string.Format("!!! [Client] P2P member {0} joined group {1}.\n", memberHostID, groupHostID));
                    recentP2PGroupHostID = groupHostID;
                }
            };

            // ModeType is cleared first, so a MoveMainMultiLobbyUI run from the popup takes its
            // non-ranked branch. Before Loading, the player returns to the mode popup; from
            // Loading until Result, the player returns to the lobby scene; after results, nothing
            // is shown.
            this.netClient.LeaveServerHandler = delegate(ErrorInfo info)
            {
                Debug.Log("!!! Disconnected from server: " + info);
                this.ModeType = eMODETYPE.None;
                if (this.State < eSTATE.Loading)
                {
                    uWaiting.Show(false, this);
                    if (NetworkState != eNETWORK_STATE.Close)
                    {
                        NetworkState = eNETWORK_STATE.Close;
                        UISystem.UIManager.OpenPopup(Constants.STR.DisConnectMultiServerTitle, Constants.STR.DisConnectMultiServerDesc, MoveModeMultiUI);
                    }
                }
                else if (this.State >= eSTATE.Loading && this.State < eSTATE.Result)
                {
                    uWaiting.Show(false, this);
                    if (NetworkState != eNETWORK_STATE.Close)
                    {
                        NetworkState = eNETWORK_STATE.Close;
                        UISystem.UIManager.OpenPopup(Constants.STR.DisConnectMultiServerTitle, Constants.STR.DisConnectMultiServerDesc, MoveMainMultiLobbyUI);
                    }
                }
            };
            
            // Unlike LeaveServerHandler, this ignores State and always sends the player back to
            // the mode popup, once per closed connection.
            this.netClient.ServerOfflineHandler = delegate(RemoteOfflineEventArgs args)
            {
                Debug.Log("!!! ServerOfflineHandler : " + args.remoteHostID);
                uWaiting.Show(false, this);
                if (NetworkState != eNETWORK_STATE.Close)
                {
                    NetworkState = eNETWORK_STATE.Close;
                    UISystem.UIManager.OpenPopup(Constants.STR.DisConnectMultiServerTitle, Constants.STR.DisConnectMultiServerDesc, MoveModeMultiUI);
                }
            };
            this.netClient.ServerOnlineHandler = delegate(RemoteOnlineEventArgs args)
            {
                Debug.Log("!!! ServerOnlineHandler : " + args.remoteHostID);
            };

            this.netClient.P2PMemberOfflineHandler = delegate(RemoteOfflineEventArgs args)
            {
                Debug.Log("!!! P2PMemberOfflineHandler : " + args.remoteHostID);
            };
            this.netClient.P2PMemberOnlineHandler = delegate(RemoteOnlineEventArgs args)
            {
                Debug.Log("!!! P2PMemberOnlineHandler : " + args.remoteHostID);
            };

            this.netClient.ErrorHandler = delegate(ErrorInfo _error)
            {
                Debug.Log("!!! ErrorHandler : " + _error.errorType);
            };
            
            // Server-to-client handlers. Each one is a method of this class with the same name as
            // the message.
            this.S2CStub.Login = new PacketS2C.Stub.LoginDelegate(this.Login);
            this.S2CStub.WelcomeRaceInfo = new PacketS2C.Stub.WelcomeRaceInfoDelegate(this.WelcomeRaceDesc);
            this.S2CStub.Rank = new PacketS2C.Stub.RankDelegate(this.Rank);

            this.S2CStub.ReservedPvpRace = new PacketS2C.Stub.ReservedPvpRaceDelegate(this.ReservedPvpRace);
            this.S2CStub.CancelReservedPvpRace = new PacketS2C.Stub.CancelReservedPvpRaceDelegate(this.CancelReservedPvpRace);
            this.S2CStub.LeaveRaceRoom = new PacketS2C.Stub.LeaveRaceRoomDelegate(this.LeaveRaceRoom);
            this.S2CStub.EnterRaceRoom = new PacketS2C.Stub.EnterRaceRoomDelegate(this.EnterRaceRoom);
            this.S2CStub.ReadyPvpRace = new PacketS2C.Stub.ReadyPvpRaceDelegate(this.ReadyPvpRace);
            this.S2CStub.CancelPvpRace = new PacketS2C.Stub.CancelPvpRaceDelegate(this.CancelPvpRace);
            this.S2CStub.StartLoading = new PacketS2C.Stub.StartLoadingDelegate(this.StartLoading);
            this.S2CStub.StartRace = new PacketS2C.Stub.StartRaceDelegate(this.StartRace);
            this.S2CStub.FinishedRace = new PacketS2C.Stub.FinishedRaceDelegate(this.FinishedRace);
            this.S2CStub.Record = new PacketS2C.Stub.RecordDelegate(this.Record);
            
            // Peer-to-peer handlers. Their names match the public senders, so the C2C receive
            // overloads are told apart only by their HostID and RmiContext parameters.
            this.C2CStub.SendMyInfo = new MultiC2C.Stub.SendMyInfoDelegate(this.SendMyInfo);
            this.C2CStub.SendLoadingRaceScene = new MultiC2C.Stub.SendLoadingRaceSceneDelegate(this.SendLoadingRaceScene);
            this.C2CStub.SendRaceMove = new MultiC2C.Stub.SendRaceMoveDelegate(this.SendRaceMove);
            this.C2CStub.SendRaceFlip = new MultiC2C.Stub.SendRaceFlipDelegate(this.SendRaceFlip);
            this.C2CStub.SendRaceDrift = new MultiC2C.Stub.SendRaceDriftDelegate(this.SendRaceDrift);
            this.C2CStub.SendRaceBrake = new MultiC2C.Stub.SendRaceBrakeDelegate(this.SendRaceBrake);
            this.C2CStub.SendRaceAccel = new MultiC2C.Stub.SendRaceAccelDelegate(this.SendRaceAccel);
            
            this.C2CStub.SendRaceUseStartBooster = new MultiC2C.Stub.SendRaceUseStartBoosterDelegate(this.SendRaceUseStartBooster);
            
            this.C2CStub.SendRaceGetNitro = new MultiC2C.Stub.SendRaceGetNitroDelegate(this.SendRaceGetNitro);
            this.C2CStub.SendRaceUseNitro = new MultiC2C.Stub.SendRaceUseNitroDelegate(this.SendRaceUseNitro);
            
            this.C2CStub.SendRaceUseItem = new MultiC2C.Stub.SendRaceUseItemDelegate(this.SendRaceUseItem);
            this.C2CStub.SendRaceUseItemButter = new MultiC2C.Stub.SendRaceUseItemButterDelegate(this.SendRaceUseItemButter);
            this.C2CStub.SendRaceAlramItemHit = new MultiC2C.Stub.SendRaceAlramItemHitDelegate(this.SendRaceAlramItemHit);
            this.C2CStub.SendRaceHitItemBomb = new MultiC2C.Stub.SendRaceHitItemBombDelegate(this.SendRaceHitItemBomb);
            this.C2CStub.SendRaceHitItemIceBullet = new MultiC2C.Stub.SendRaceHitItemIceBulletDelegate(this.SendRaceHitItemIceBullet);
            this.C2CStub.SendRaceHitItemIceZone = new MultiC2C.Stub.SendRaceHitItemIceZoneDelegate(this.SendRaceHitItemIceZone);
            this.C2CStub.SendRaceHitItemSlide = new MultiC2C.Stub.SendRaceHitItemSlideDelegate(this.SendRaceHitItemSlide);
            this.C2CStub.SendRaceHitItemWaterPrison = new MultiC2C.Stub.SendRaceHitItemWaterPrisonDelegate(this.SendRaceHitItemWaterPrison); 
            this.C2CStub.SendRaceHitItemPowerRocket = new MultiC2C.Stub.SendRaceHitItemPowerRocketDelegate(this.SendRaceHitItemPowerRocket);
            this.C2CStub.SendRaceHitItemShockWave = new MultiC2C.Stub.SendRaceHitItemShockWaveDelegate(this.SendRaceHitItemShockWave);
            this.C2CStub.SendRaceHitItemElectroPulse = new MultiC2C.Stub.SendRaceHitItemElectroPulseDelegate(this.SendRaceHitItemElectroPulse); 

            // Binds the private three-parameter CheckLoading overload, not the parameterless
            // heartbeat sender that Update calls.
            this.C2CStub.CheckLoading = new MultiC2C.Stub.CheckLoadingDelegate(this.CheckLoading); 
            
            this.S2CStub.ReservedFriendRace = new PacketS2C.Stub.ReservedFriendRaceDelegate(this.ReservedFriendRace);
            this.S2CStub.ChangeMap = new PacketS2C.Stub.ChangeMapDelegate(this.ChangeMap);
            this.S2CStub.ChangeRaceType = new PacketS2C.Stub.ChangeRaceTypeDelegate(this.ChangeRaceType); 
            this.S2CStub.InviteFriendRace = new PacketS2C.Stub.InviteFriendRaceDelegate(this.InviteFriendRace);
            this.S2CStub.EnterFriendRaceRoom = new PacketS2C.Stub.EnterFriendRaceRoomDelegate(this.EnterFriendRaceRoom);
            this.S2CStub.EnterRoomPlayer = new PacketS2C.Stub.EnterRoomPlayerDelegate(this.EnterRoomPlayer);
            this.S2CStub.ChangePlayMode = new PacketS2C.Stub.ChangePlayModeDelegate(this.ChangePlayMode);
            this.S2CStub.LeaveRoomPlayer = new PacketS2C.Stub.LeaveRoomPlayerDelegate(this.LeaveRoomPlayer);
            this.S2CStub.LeaveFriendRaceRoom = new PacketS2C.Stub.LeaveFriendRaceRoomDelegate(this.LeaveFriendRaceRoom);
            this.S2CStub.CancelFriendRace = new PacketS2C.Stub.CancelFriendRaceDelegate(this.CancelFriendRace);
            this.S2CStub.ReadyFriendRace = new PacketS2C.Stub.ReadyFriendRaceDelegate(this.ReadyFriendRace);
            this.S2CStub.SelectCarFriendRace = new PacketS2C.Stub.SelectCarFriendRaceDelegate(this.SelectCarFriendRace);
            this.S2CStub.StartFriendRace = new PacketS2C.Stub.StartFriendRaceDelegate(this.StartFriendRace);
            this.S2CStub.SpentTokenInfo = new PacketS2C.Stub.SpentTokenInfoDelegate(this.SpentTokenInfo);
            this.S2CStub.RoomChat = new PacketS2C.Stub.RoomChatDelegate(this.RoomChat);
        }
        
        /// <summary>
        /// Finds the uuid of the departed host, then hides or hands off every car with that uuid,
        /// which covers that player's car and any AIs the player drove. It then checks whether a
        /// spectator has anyone left to watch.
        /// </summary>
        private void SetDisconnectUser(Nettention.Proud.HostID _ID)
        {
            UInt64 uuid = 0;
            for (int i = 0; i < PlayerList.Count; i++)
            {
                if (PlayerList[i].hostID == _ID)
                {
                    uuid = PlayerList[i].uuid;
                    PlayerList[i].IsDisconnect = true;
                    break;
                }
            }

            for (int i = 0; i < PlayerList.Count; i++)
            {
                if(PlayerList[i].uuid == uuid && PlayerList[i].Handler != null)
                {
                    // During the end countdown, a car that already crossed the line is kept on
                    // track through ChangeController(true). A car that had not finished is removed
                    // and the ranks are recalculated.
                    if(State == eSTATE.EndCountDown)
                    {
                        if (PlayerList[i].IsSendGoalIn)
                        {
                            PlayerList[i].Handler.ChangeController(true);
                        }
                        else
                        {
                            PlayerList[i].Handler.gameObject.SetActive(false);
                            GameManager.Instance.RaceManager.CalculateRank();
                        }
                    }
                    else
                    {
                        PlayerList[i].Handler.gameObject.SetActive(false);
                        GameManager.Instance.RaceManager.CalculateRank();
                    }
                }
            }
            
            // A spectator with no connected racers left gets a results screen built from zero lap
            // times. After the end countdown has started, this is skipped.
            if (State != eSTATE.EndCountDown && IsMyObserver)
            {
                bool result = true;
                for (int i = 0; i < PlayerList.Count; i++)
                {
                    if (PlayerList[i].IsDisconnect == false)
                    {
                        result = false;
                        break;
                    }
                }

                if (result)
                {
                    CameraManager.Instance.SetTarget(null);
                    DisconnectMoveRecord();
                }
            }
        }

        private bool P2PNumberLeave(HostID remote, RmiContext rmiContext, HostID clientID)
        {
            return true;
        }
        
        /// <summary>
        /// Drops the connection, then loads the race-to-lobby main UI with the multiplayer mode
        /// popup queued. In ranked mode the popup opens on the ranked option; in other modes it
        /// opens with no preset.
        /// </summary>
        public void MoveMainMultiLobbyUI()
        {
            Disconnect();
            if (this.ModeType == eMODETYPE.RankRace)
            {
                UISystem.uPopupMode_Multi.Value main2 = new UISystem.uPopupMode_Multi.Value(UISystem.uPopupMode_Multi.eClickType.RankRace);
                UISystem.OpenSubUIValue sub_multi = new UISystem.OpenSubUIValue(eSubUI.SU_POPUP_MODE_MULTI, main2);
                uRaceToLobby.Value main = new uRaceToLobby.Value(new UISystem.OpenSubUIValue[]
                    {
                        sub_multi
                    });
                UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, main, true, new UISystem.OpenSubUIValue[0]);
            }
            else
            {
                UISystem.OpenSubUIValue sub_multi2 = new UISystem.OpenSubUIValue(eSubUI.SU_POPUP_MODE_MULTI, null);
                uRaceToLobby.Value main3 = new uRaceToLobby.Value(new UISystem.OpenSubUIValue[]
                    {
                        sub_multi2
                    });
                UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, main3, true, new UISystem.OpenSubUIValue[0]);
            }
        }
        
        /// <summary>
        /// Drops the connection and steps the sub-UI stack back to the multiplayer mode popup
        /// without changing scene.
        /// </summary>
        public void MoveModeMultiUI()
        {
            Disconnect();
            UISystem.UIManager.Instance.BackMoveSubUI(eSubUI.SU_POPUP_MODE_MULTI);
            uWaiting.Show(false, this);
        }
        
        /// <summary>
        /// Drops the connection and closes every sub UI, leaving the plain lobby.
        /// </summary>
        public void MoveLobbyUI()
        {
            Disconnect();
            UISystem.UIManager.Instance.CloseSubUIAll();
            uWaiting.Show(false, this);
        }
        
        /// <summary>
        /// Decides whether to connect, reconnect or reuse the connection. For example, a logged-in
        /// FriendUser who asks for RankRace is disconnected and sent to fetch the ranked server
        /// address. A request in the same family as the current mode skips the network and goes
        /// straight to ConnectMoveUI.
        /// </summary>
        public void ConnectServer(MultiMgr.eMODETYPE _Type)
        {
            // Ignores repeated calls while a connection attempt is in progress.
            if (this.NetworkState == eNETWORK_STATE.Connecting)
            {
                Debug.Log("!!! ConnectServer : NetworkState == eNETWORK_STATE.Connecting");
                return;
            }

            Debug.Log("!!! ConnectServer");

            if (this.NetworkState == MultiMgr.eNETWORK_STATE.Init)
            {
                this.InitServer();

                if (_Type == eMODETYPE.FriendUser)
                {
                    this.ClientConnect(GameManager.Instance.UserData.MultiFriendRaceInfo.ip, (ushort)GameManager.Instance.UserData.MultiFriendRaceInfo.port);
                }
                else
                {
                    // Ranked and host connections ask ChattingMgr for the server endpoint, and
                    // SetServerInfo receives it and connects.
                    ChattingMgr.Instance.SendPvpServerInfo(SetServerInfo);
                }
            }
            else if (this.NetworkState == eNETWORK_STATE.Failed || this.NetworkState == eNETWORK_STATE.Close || Singleton<MultiMgr>.Instance.MainInfo == null)
            {
                if (_Type == eMODETYPE.FriendUser)
                {
                    this.ClientConnect(GameManager.Instance.UserData.MultiFriendRaceInfo.ip, (ushort)GameManager.Instance.UserData.MultiFriendRaceInfo.port);
                }
                else
                {
                    ChattingMgr.Instance.SendPvpServerInfo(SetServerInfo);
                }
            }
            else
            {
                if (this.ModeType == MultiMgr.eMODETYPE.FriendUser && _Type != MultiMgr.eMODETYPE.FriendUser)
                {
                    this.Disconnect();
                    ChattingMgr.Instance.SendPvpServerInfo(SetServerInfo);
                }
                else if (_Type == MultiMgr.eMODETYPE.FriendUser && this.ModeType != MultiMgr.eMODETYPE.FriendUser)
                {
                    this.Disconnect();
                    this.ClientConnect(GameManager.Instance.UserData.MultiFriendRaceInfo.ip, (ushort)GameManager.Instance.UserData.MultiFriendRaceInfo.port);
                }
                else
                {
                    // ModeType must be set before ConnectMoveUI, because that method chooses its
                    // request from ModeType.
                    this.OldModeType = ModeType;
                    this.ModeType = _Type;
                    this.ConnectMoveUI();
                    return;
                }
            }
            // Set right after starting the connection. The handlers that read ModeType run later
            // from FrameMove, so they see the new value.
            this.OldModeType = ModeType;
            this.ModeType = _Type;
        }

        /// <summary>
        /// Callback for the server-info request: stores the endpoint, then connects to it.
        /// </summary>
        public void SetServerInfo(string ip, int port)
        {
            Debug.Log("!!! SetServerInfo");
            this.entryServerAddr = ip;
            this.entryServerPort = (ushort)port;
            this.ClientConnect(entryServerAddr, entryServerPort);
        }
        /// <summary>
        /// Shows the waiting overlay and marks Connecting so ConnectServer ignores repeats until
        /// JoinServerCompleteHandler reports back. Automatic connection recovery is on, and the
        /// protocol GUID must equal the server's for ProudNet to accept the connection.
        /// </summary>
        private void ClientConnect(string ip, ushort port)
        {
            Debug.Log("!!! ClientConnect");
            uWaiting.Show(true, this);

            this.NetworkState = MultiMgr.eNETWORK_STATE.Connecting;

            NetConnectionParam param = new NetConnectionParam();
            param.serverIP = ip;
            param.clientAddrAtServer = ip;
            param.serverPort = port;
            param.enableAutoConnectionRecovery = true;
            System.Guid guid = new System.Guid("{0x72889a29,0xaef2,0x4823,{0xb9,0x56,0xc7,0x88,0xb0,0x69,0x5a,0x3d}}");
            param.protocolVersion = new Nettention.Proud.Guid(guid);

            this.netClient.Connect(param);
        }
        /// <summary>
        /// Only reports a failed login. A successful login produces no UI change here; the next
        /// step comes from WelcomeRaceDesc.
        /// </summary>
        private bool Login(HostID remote, RmiContext rmiContext, ErrorResult result, short lpPoint, int token)
        {
            if (result != ErrorResult.Result_Success)
            {
                UISystem.UIManager.OpenErrorPopup(result);
            }
            Debug.Log("!!! Login : rmiContext.relayed = " + rmiContext.relayed);
            return true;
        }
        /// <summary>
        /// Stores the race description, whose lap count and track become the defaults for new
        /// races, then opens the UI for the current mode.
        /// </summary>
        private bool WelcomeRaceDesc(HostID remote, RmiContext rmiContext, WelcomeRaceDesc raceInfo)
        {
            Debug.Log("!!! WelcomeRaceDesc = ");
            this.MainInfo = raceInfo;
            this.Lap = this.MainInfo.lap;
            this.TrackId = this.MainInfo.trackid;
            this.ConnectMoveUI();
            return true;
        }
        /// <summary>
        /// Routes a ranking page by type: TodayRank goes to MatchingRankInfo, and every other type
        /// goes to RankingRankInfo. Page numbers of zero or less become 1; for example, totalPage 0
        /// and page 0 are stored as 1 of 1.
        /// </summary>
        private bool Rank(HostID remote, RmiContext rmiContext, int rnakType, int totalPage, int page, List<RankDesc> rankDesc)
        {
            RankType rankType = (RankType)rnakType;
            Debug.Log("!!! Receive Rank " + rankType.ToString());
            if (rankType == RankType.TodayRank)
            {
                MatchingRankInfo.rankType = rankType;
                MatchingRankInfo.totalPage = (totalPage <= 0) ? 1 : totalPage;
                MatchingRankInfo.page = (page <= 0) ? 1 : page;
                MatchingRankInfo.rankList = rankDesc;
                if (onChangeMatchingRankInfo != null)
                {
                    onChangeMatchingRankInfo();
                }
            }
            else
            {
                RankingRankInfo.rankType = rankType;
                RankingRankInfo.totalPage = (totalPage <= 0) ? 1 : totalPage;
                RankingRankInfo.page = (page <= 0) ? 1 : page;
                RankingRankInfo.rankList = rankDesc;
                if (onChangeRankingRankInfo != null)
                {
                    onChangeRankingRankInfo();
                }
            }
            return true;
        }
        /// <summary>
        /// Final step of connecting. Ranked mode opens the multiplayer info popup, a host reserves
        /// a friend room, and a guest asks to enter the room of the host uuid in
        /// MultiFriendRaceInfo.
        /// </summary>
        private void ConnectMoveUI()
        {
            GameManager.Instance.CurrentGameMode = eGameMode.MULTIPLAY;
            uWaiting.Show(false, this);
            if (this.ModeType == eMODETYPE.RankRace)
            {
                UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_MAININFO);
            }
            else if (this.ModeType == eMODETYPE.FriendHost)
            {
                // The race type follows the current play type, and the selected car's total score
                // is floored to an int and sent with the track and lap count.
                this.C2SProxy.ReservedFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, (UISystem.Mode.Campaign.uRaceType.PlayType == ePlayType.Item) ? RaceType.FriendRace_Item : RaceType.FriendRace, Mathf.FloorToInt(GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.TotalScore), TrackId, this.Lap);
            }
            else
            {
                this.C2SProxy.EnterFriendRaceRoom(HostID.HostID_Server, RmiContext.SecureReliableSend, GameManager.Instance.UserData.MultiFriendRaceInfo.uuid);
            }
        }
        /// <summary>
        /// Requires one Token ticket, or else offers a ticket refill. Does nothing while the
        /// matching message is already open. It clears UserList, PlayerList and userJoinCount
        /// before reserving, because EnterRaceRoom only appends to those lists.
        /// </summary>
        public void MatchStart()
        {
            if (GameManager.Instance.UserData.CheckBattery(eTicketType.Token, 1))
            {
                if (Multi.uTopMsg_WaitMultiMatching.IsOpen)
                    return;

                this.State = eSTATE.MatchingStart;
                Debug.Log("!!! MatchStart");
                UserList.Clear();
                PlayerList.Clear();
                userJoinCount = 0;
                uWaiting.Show(true, this);

                this.C2SProxy.ReservedPvpRace(HostID.HostID_Server, RmiContext.SecureReliableSend, (UISystem.Mode.Campaign.uRaceType.PlayType == ePlayType.Item) ? RaceType.Pvp_Item : RaceType.Pvp, Mathf.FloorToInt(GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.TotalScore), TrackId);

                UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_MATCHING_MSG, new Multi.uTopMsg_WaitMultiMatching.Value(false));
            }
            else
            {
                UISystem.uTicketCharge.Value main = new UISystem.uTicketCharge.Value(eGameMode.MULTIPLAY, 0);
                UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, main);
            }
        }
        /// <summary>
        /// Success needs no action; the matching message stays open until EnterRaceRoom. On
        /// failure, when something else covers the matching message, one sub UI is swapped for an
        /// OK box that closes one more. Otherwise an error popup closes the matching message.
        /// </summary>
        private bool ReservedPvpRace(HostID remote, RmiContext rmiContext, ErrorResult result, int remainToken)
        {
            uWaiting.Show(false, this);
            Debug.Log("!!! ReservedPvpRace = " + result);
            if (result != ErrorResult.Result_Success)
            {
                int _closeCount = 1;

                if (UISystem.UIManager.Instance.GetCurSubUIType() != eSubUI.SU_POPUP_MULTI_MATCHING_MSG)
                {
                    UISystem.uMsgBox_Ok.Value main = new UISystem.uMsgBox_Ok.Value(Constants.STR.Error, GameManager.GetErrString(result), delegate
                        {
                            UISystem.UIManager.Instance.CloseSubUI(_closeCount);
                        });
                    UISystem.UIManager.Instance.CloseSubUI(_closeCount, new UISystem.OpenSubUIValue(eSubUI.SU_MSGBOX_OK, main));
                }
                else
                {
                    UISystem.UIManager.OpenErrorPopup(result, delegate
                    {
                        UISystem.UIManager.Instance.CloseSubUI(_closeCount);
                    });
                }
            }
            return true;
        }
        public void MatchingCancel()
        {
            Debug.Log("!!! MatchingCancel");

            uWaiting.Show(true, this);
            this.C2SProxy.CancelReservedPvpRace(HostID.HostID_Server, RmiContext.SecureReliableSend);
        }
        /// <summary>
        /// Late replies are ignored once results are showing. The matching message is marked
        /// closed, and State becomes MainLobby only when the player confirms the popup, whether the
        /// cancel succeeded or not.
        /// </summary>
        private bool CancelReservedPvpRace(HostID remote, RmiContext rmiContext, ErrorResult result)
        {
            uWaiting.Show(false, this);

            if (State == eSTATE.Result)
                return true;

            Debug.Log("!!! CancelReservedPvpRace = " + result);

            Multi.uTopMsg_WaitMultiMatching.IsOpen = false;
            if (result != ErrorResult.Result_Success)
            {
                int _closeCount = 1;
                
                if (UISystem.UIManager.Instance.GetCurSubUIType() != eSubUI.SU_POPUP_MULTI_MATCHING_MSG)
                {
                    UISystem.uMsgBox_Ok.Value main = new UISystem.uMsgBox_Ok.Value(Constants.STR.Msg_Multi_RaceCancelTitle, GameManager.GetErrString(result), delegate
                        {
                            this.State = eSTATE.MainLobby;
                            UISystem.UIManager.Instance.CloseSubUI(_closeCount);
                        });
                    UISystem.UIManager.Instance.CloseSubUI(_closeCount, new UISystem.OpenSubUIValue(eSubUI.SU_MSGBOX_OK, main));
                }
                else
                {
                    UISystem.UIManager.OpenPopup(Constants.STR.Msg_Multi_RaceCancelTitle, GameManager.GetErrString(result), delegate
                    {
                        this.State = eSTATE.MainLobby;
                        UISystem.UIManager.Instance.CloseSubUI(_closeCount);
                    });
                }
            }
            else
            {
                if (UISystem.UIManager.Instance.GetCurSubUIType() != eSubUI.SU_POPUP_MULTI_MATCHING_MSG)
                {
                    UISystem.uMsgBox_Ok.Value main2 = new UISystem.uMsgBox_Ok.Value(Constants.STR.Msg_Multi_RaceCancelTitle, Constants.STR.Msg_Multi_MatchingCancelDesc, delegate
                        {
                            this.State = eSTATE.MainLobby;
                            UISystem.UIManager.Instance.CloseSubUI(1);
                        });
                    UISystem.UIManager.Instance.CloseSubUI(1, new UISystem.OpenSubUIValue(eSubUI.SU_MSGBOX_OK, main2));
                }
                else
                {
                    UISystem.UIManager.OpenPopup(Constants.STR.Msg_Multi_RaceCancelTitle, Constants.STR.Msg_Multi_MatchingCancelDesc, delegate
                    {
                        this.State = eSTATE.MainLobby;
                        UISystem.UIManager.Instance.CloseSubUI(1);
                    });
                }
            }
            return true;
        }
        /// <summary>
        /// After a failed leave, State returns to MainLobby when the popup is confirmed. After a
        /// successful leave, it returns at once and again once the sub UI closes. Either way, an
        /// enter-race box or join-room popup left on top is closed too. During results, only the
        /// error is shown.
        /// </summary>
        private bool LeaveRaceRoom(HostID remote, RmiContext rmiContext, ErrorResult result, long uuid)
        {	
            Debug.Log("!!! LeaveRaceRoom = " + result);

            if (result != ErrorResult.Result_Success)
            {
                if (State != eSTATE.Result)
                {
                    UISystem.UIManager.OpenErrorPopup(result, delegate
                    {
                        UISystem.UIManager.Instance.CloseSubUI(delegate
                            {
                                State = eSTATE.MainLobby;
                                eSubUI e = UISystem.UIManager.Instance.GetCurSubUIType();
                                if (e == eSubUI.SU_MSGBOX_ENTERMULTIRACE || e == eSubUI.SU_POPUP_MULTI_JOIN_ROOM)
                                {
                                    UISystem.UIManager.Instance.CloseSubUI(1);
                                }
                            }, 1);
                    });
                }
                else
                {
                    UISystem.UIManager.OpenErrorPopup(result);
                }
            }
            else if (State != eSTATE.Result)
            {
                this.State = eSTATE.MainLobby;
                UISystem.UIManager.Instance.CloseSubUI(delegate
                    {
                        this.State = eSTATE.MainLobby;
                        eSubUI e = UISystem.UIManager.Instance.GetCurSubUIType();
                        if (e == eSubUI.SU_MSGBOX_ENTERMULTIRACE || e == eSubUI.SU_POPUP_MULTI_JOIN_ROOM)
                        {
                            UISystem.UIManager.Instance.CloseSubUI(1);
                        }
                    }, 1);
            }
            return true;
        }
        /// <summary>
        /// Builds the race roster from the matched room. Users take slots 0..n-1 and AIs follow;
        /// for example, 2 users and 1 AI give slots 0, 1 and 2. A user's slot is their index, and
        /// MySlot is the index of the local UUID.
        /// </summary>
        private bool EnterRaceRoom(HostID remote, RmiContext rmiContext, List<RoomPlayer> players, List<AiPlayer> aiPlayers)
        {
            userJoinCount = 0;

            for (int i = 0; i < players.Count; i++)
            {
                UserInfo userInfo = new UserInfo();
                PlayerInfo player = new PlayerInfo();

                player.uuid = userInfo.Desc.uuid = (UInt64)players[i].uuid;
                player.AIuuid = userInfo.Desc.aiuuid = players[i].aiuuid;
                player.AIuuid = 0;

                if (userInfo.Desc.uuid == GameManager.Instance.UserData.UUID)
                {
                    this.MySlot = i;
                    Debug.Log("!!! StartLoading : MySlot = " + this.MySlot);
                }

                UserList.Add(userInfo);

                player.IsAI = false;
                player.MoveInfo.Slot = (byte)PlayerList.Count;
                PlayerList.Add(player);

            }

            // The list is adopted as received. The null check lets a room without AI skip the
            // loop, and SendLoadingRaceScene later uses this list as it is.
            AIList = aiPlayers;
            if (AIList != null)
            {
                for (int i = 0; i < AIList.Count; i++)
                {
                    PlayerInfo player = new PlayerInfo();
                    player.MoveInfo.Slot = (byte)PlayerList.Count;
                    player.uuid = (UInt64)AIList[i].uuid;

                    player.AIuuid = AIList[i].aiuuid;

                    player.NickName = AIList[i].nickMame;
                    player.LoadPictureNaion(AIList[i].contry);
                    player.LoadPicture(AIList[i].hudIcon);

                    // IsAI is true only for AIs whose driving uuid is this client, so each AI is
                    // simulated locally by exactly one client.
                    if (player.uuid == GameManager.Instance.UserData.UUID)
                    {
                        player.IsAI = true;
                    }
                    else
                    {
                        player.IsAI = false;
                    }
                    PlayerList.Add(player);
                }
            }

            // Replaces the matching message with the enter-race prompt, closing one sub UI when
            // the matching message is on top and two otherwise.
            UISystem.OpenSubUIValue main = new UISystem.OpenSubUIValue(eSubUI.SU_MSGBOX_ENTERMULTIRACE, new UISystem.uMsgBox_EnterMultiRace.Value(UISystem.uMsgBox_EnterMultiRace.eTYPE.RankingRace));
            if (UISystem.UIManager.Instance.GetCurSubUIType() == eSubUI.SU_POPUP_MULTI_MATCHING_MSG)
            {
                UISystem.UIManager.Instance.CloseSubUI(1, main);
            }
            else
            {
                UISystem.UIManager.Instance.CloseSubUI(2, main);
            }

            return false;
        }
        /// <summary>
        /// Answers the enter-race prompt. ReadyPvpRace or CancelPvpRace comes back for each user
        /// who answers.
        /// </summary>
        public void SendPKPlayPvpRaceYesNo(bool _IsEnter)
        {
            uWaiting.Show(true, this);
            Debug.Log("!!! SendJoinRoomYesNo : uuid = " + GameManager.Instance.UserData.UUID + " IsEnter =" + _IsEnter);
            if (_IsEnter == true)
            {
                this.C2SProxy.ReadyPvpRace(HostID.HostID_Server, RmiContext.SecureReliableSend);
            }
            else
            {
                this.C2SProxy.CancelPvpRace(HostID.HostID_Server, RmiContext.SecureReliableSend);
            }
        }
        /// <summary>
        /// Marks the answering user as accepted and tells the UI which slot changed. When the
        /// answer is this client's own, it also opens the join-room popup.
        /// </summary>
        private bool ReadyPvpRace(HostID remote, RmiContext rmiContext, ErrorResult result, long uuid)
        {
            Debug.Log("!!! ReadyPvpRace uuid = " + uuid + " My uuid = " + GameManager.Instance.UserData.UUID + " result = " + result);
            uWaiting.Show(false, this);

            if (result != ErrorResult.Result_Success)
            {
                UISystem.UIManager.OpenErrorPopup(result);
            }
            else
            {
                for (int i = 0; i < UserList.Count; i++)
                {
                    if ((long)UserList[i].Desc.uuid == uuid)
                    {
                        UserList[i].IsAccept = UserInfo.eAcceptState.Accept;
                        if (onChangeJoinRoom != null)
                        {
                            onChangeJoinRoom(i, true);
                        }
                    }
                }

                if ((long)GameManager.Instance.UserData.UUID == uuid)
                {
                    UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_JOIN_ROOM);
                }
            }
            return true;
        }
        /// <summary>
        /// Result_BadState is treated like success here, so the user is still marked rejected and
        /// shown as declined.
        /// </summary>
        private bool CancelPvpRace(HostID remote, RmiContext rmiContext, ErrorResult result, long uuid)
        {
            Debug.Log("!!! CancelPvpRace uuid = " + uuid + " result = " + result);
            uWaiting.Show(false, this);
            if (result != ErrorResult.Result_Success && result != ErrorResult.Result_BadState)
            {
                UISystem.UIManager.OpenErrorPopup(result);
            }
            else
            {
                for (int i = 0; i < UserList.Count; i++)
                {
                    if ((long)UserList[i].Desc.uuid == uuid)
                    {
                        UserList[i].IsAccept = UserInfo.eAcceptState.Reject;
                        if (onChangeJoinRoom != null)
                        {
                            onChangeJoinRoom(i, false);
                        }

                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Any user who declined ends the match attempt with a popup that leads back to the mode
        /// popup; true tells the caller that happened.
        /// </summary>
        public bool CheckCancelPvPRace()
        {
            for (int i = 0; i < UserList.Count; i++)
            {
                if (UserList[i].IsAccept == UserInfo.eAcceptState.Reject)
                {
                    UISystem.UIManager.OpenPopup(Constants.STR.Msg_Multi_RaceCancelTitle, Constants.STR.Msg_Multi_RaceCancelDesc, MoveModeMultiUI);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Moves to WaitAnotherPlayer, starts the loading heartbeat and sends this client's profile
        /// to the peers. Ranked races leave IsMoveLoadingPage true, so arriving profiles can start
        /// the race at once. Friend races clear it, so they wait for FinishStartLoadingCoundDown.
        /// </summary>
        private bool StartLoading(HostID remote, RmiContext rmiContext)
        {
            Debug.Log("!!! StartLoading ");
            State = eSTATE.WaitAnotherPlayer;
            InitCheckLoading();
            IsLoadingComleted = false;
            
            if (CallBackStartFriendRaceBtn != null)
                CallBackStartFriendRaceBtn(false);

            IsMoveLoadingPage = true;
            C2CSendMyInfo();
            
            if(this.ModeType != MultiMgr.eMODETYPE.RankRace)
            {
                IsMoveLoadingPage = false;
                uWaiting.Show(false, this);
                if (CallBackStartFriendRace != null)
                {
                    CallBackStartFriendRace(true);
                }
            }
            
            return true;
        }

        /// <summary>
        /// End of the friend-race start countdown. It opens the gate and rechecks at once, in case
        /// every profile has already arrived.
        /// </summary>
        public void FinishStartLoadingCoundDown()
        {
            Debug.Log("!!! FinishStartLoadingCoundDown");
            IsMoveLoadingPage = true;
            CheckStartMultiRace();
        }
        
        /// <summary>
        /// Copies the local nickname, picture, country, car score and car setup into this client's
        /// UserList entry, counts itself toward userJoinCount, and sends that entry to the P2P
        /// group. PlayerList shares the index, so index i updates both.
        /// </summary>
        public void C2CSendMyInfo()
        {
            Debug.Log("!!! C2CSendMyInfo ");
            HostID my_hostID = netClient.GetLocalHostID();
            {
                for (int i = 0; i < UserList.Count; i++)
                {
                    if (UserList[i].Desc.uuid == GameManager.Instance.UserData.UUID)
                    {
                        userJoinCount++;
                        UserList[i].Desc.hostid = my_hostID;
                        PlayerList[i].NickName = UserList[i].Desc.nickname = GameManager.Instance.UserData.Nickname;
                        UserList[i].Desc.picurl = GameManager.Instance.UserData.PicUrl;
                        UserList[i].Desc.nation = GameManager.Instance.UserData.Country;

                        UserList[i].RCPoint = Mathf.FloorToInt(GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.TotalScore);

                        UserList[i].carinfo.jointid = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;
                        UserList[i].carinfo.operationLevel = GameManager.Instance.UserData.SelectedCarTableData.OperationLV;
                        UserList[i].carinfo.controlLevel = GameManager.Instance.UserData.SelectedCarTableData.ControlLV;
                        UserList[i].carinfo.tireLevel = GameManager.Instance.UserData.SelectedCarTableData.TireLV;
                        UserList[i].carinfo.upgradeLevel = GameManager.Instance.UserData.SelectedCarTableData.UpgradeLV;
                        UserList[i].carinfo.decalSlot = GameManager.Instance.UserData.SelectedCarTableData.BodyDecalSlot;
                        UserList[i].carinfo.paintInfo = GameManager.Instance.UserData.SelectedCarTableData.paintInfo;
                        UserList[i].carinfo.decalBuyInfo = GameManager.Instance.UserData.SelectedCarTableData.decalBuyInfo;
                        UserList[i].IsMoveScene = false;
                        UserList[i].IsAccept = UserInfo.eAcceptState.Accept;
                        
                        StartCoroutine(PlayerList[i].LoadPicture(GameManager.Instance.UserData.PicUrl));
                        PlayerList[i].LoadPictureNaion(GameManager.Instance.UserData.Country);
                        uWaiting.Show(true, this);
                        this.C2CProxy.SendMyInfo(this.recentP2PGroupHostID, RmiContext.ReliableSend, UserList[i]);
                        Debug.Log("!!! Send C2C SendMyInfo ");
                        break;
                    }                
                }
            }
        }
        /// <summary>
        /// Takes in a peer's profile. It skips this client's own, counts the peer toward
        /// userJoinCount, and copies the name, host ID, picture, country and car data into the
        /// peer's slot. Every message, own included, then rechecks whether the race can start.
        /// </summary>
        private bool SendMyInfo(HostID remote, RmiContext rmiContext, UserInfo _MyInfo)
        {
            Debug.Log("!!! Receive C2C SendMyInfo : uuid = " + _MyInfo.Desc.uuid);
            if (_MyInfo.Desc.uuid != GameManager.Instance.UserData.UUID)
            {
                for (int i = 0; i < UserList.Count; i++)
                {
                    if (UserList[i].Desc.uuid == _MyInfo.Desc.uuid && UserList[i].IsMoveScene == false)
                    {
                        userJoinCount++;

                        PlayerList[i].NickName = _MyInfo.Desc.nickname;

                        PlayerList[i].hostID = _MyInfo.Desc.hostid;
                        int _ping = this.netClient.GetLastUnreliablePingMs(_MyInfo.Desc.hostid);
                        // Half the round-trip ping is stored as a one-way estimate; for example,
                        // 120 ms becomes 60.
                        PlayerList[i].ping = (int)((float)_ping * 0.5f);
                        Debug.Log("!!! SendMyInfo : MyUUID = " + GameManager.Instance.UserData.UUID + " : Receive UUID = " + _MyInfo.Desc.uuid + " : Ping = " + PlayerList[i].ping );
                        StartCoroutine(PlayerList[i].LoadPicture(_MyInfo.Desc.picurl));
                        PlayerList[i].LoadPictureNaion(_MyInfo.Desc.nation);

                        UserList[i].Desc.hostid = _MyInfo.Desc.hostid;
                        UserList[i].Desc.nickname = _MyInfo.Desc.nickname;
                        UserList[i].Desc.picurl = _MyInfo.Desc.picurl;
                        UserList[i].Desc.nation = _MyInfo.Desc.nation;
                        UserList[i].RCPoint = _MyInfo.RCPoint;
                        UserList[i].carinfo.jointid = _MyInfo.carinfo.jointid;
                        UserList[i].carinfo.operationLevel = _MyInfo.carinfo.operationLevel;
                        UserList[i].carinfo.controlLevel = _MyInfo.carinfo.controlLevel;
                        UserList[i].carinfo.tireLevel = _MyInfo.carinfo.tireLevel;
                        UserList[i].carinfo.upgradeLevel = _MyInfo.carinfo.upgradeLevel;
                        UserList[i].carinfo.decalSlot = _MyInfo.carinfo.decalSlot;
                        UserList[i].carinfo.paintInfo = _MyInfo.carinfo.paintInfo;
                        UserList[i].carinfo.decalBuyInfo = _MyInfo.carinfo.decalBuyInfo;
                        UserList[i].IsMoveScene = false;
                        UserList[i].IsAccept = UserInfo.eAcceptState.Accept;
                        break;
                    }
                }
            }
            CheckStartMultiRace();
            return true;
        }
        
        /// <summary>
        /// Starts the race scene once the gate is open, userJoinCount has reached UserList.Count,
        /// and no user has declined. For example, with 3 users and a count of 2 it keeps waiting,
        /// and the third profile lets it proceed. A decline at that point sends everyone back to
        /// the lobby instead.
        /// </summary>
        public void CheckStartMultiRace()
        {
            uWaiting.Show(false, this);

            if (IsMoveLoadingPage == false)
                return;

            Debug.Log("!!! CheckStartMultiRace : IsMoveLoadingPage = " + IsMoveLoadingPage + " userJoinCount = " + userJoinCount);

            if (UserList.Count <= userJoinCount)
            {
                bool isStartMultiRace = true;
                for (int i = 0; i < UserList.Count; i++)
                {
                    if (UserList[i].IsAccept == UserInfo.eAcceptState.Reject)
                    {
                        isStartMultiRace = false;
                        break;
                    }                    
                }

                if (isStartMultiRace)
                {
                    Debug.Log("!!! StartMultiRace");
                    State = eSTATE.Loading;
                    GameManager.Instance.CurrentGameMode = eGameMode.MULTIPLAY;
                    LobbyToRaceValue main = new LobbyToRaceValue();
                    main.GameMode_ = eGameMode.MULTIPLAY;
                    main.raceMode_ = UISystem.Mode.Campaign.uRaceType.PlayType;
                    main.trackID_ = TrackId;
                    main.LoadingType = uLobbyToRace.eTYPE.Multi;
                    UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY_TO_RACE, main, true, new UISystem.OpenSubUIValue[0]);
                }
                else
                {
                    this.MoveMainMultiLobbyUI();
                }
            }
        }
        /// <summary>
        /// Shows this client's loading progress in its own slot, then broadcasts it; progress 1 is
        /// also logged.
        /// </summary>
        public void SendPKLoadingRaceScene(float _percent)
        {
            if (_percent == 1f)
            {
                Debug.Log("!!! SendPKLoadingRaceScene = " + _percent);
            }
            for (int i = 0; i < UserList.Count; i++)
            {
                if (UserList[i].Desc.uuid == GameManager.Instance.UserData.UUID)
                {
                    if (onChangeLoadingInfo != null)
                    {
                        onChangeLoadingInfo(i, _percent);
                    }
                    break;
                }
            }
            this.C2CProxy.SendLoadingRaceScene(this.recentP2PGroupHostID, RmiContext.ReliableSend, GameManager.Instance.UserData.UUID, _percent);
        }
        /// <summary>
        /// Updates a user's progress and marks them ready at 100% or more. It also reports AI slots
        /// driven by that uuid at offset UserList.Count + index. Finally it recomputes
        /// IsLoadingComleted, which is true only when every user is marked ready.
        /// </summary>
        private bool SendLoadingRaceScene(HostID remote, RmiContext rmiContext, UInt64 _uuid, float _Percent)
        {
            for (int i = 0; i < UserList.Count; i++)
            {
                if (UserList[i].Desc.uuid == _uuid)
                {
                    if (_Percent >= 1f)
                    {
                        UserList[i].IsMoveScene = true;
                    }
                    if (onChangeLoadingInfo != null)
                    {
                        onChangeLoadingInfo(i, _Percent);
                    }
                }
            }

            for (int i = 0; i < AIList.Count; i++)
            {
                if (AIList[i].uuid == (long)_uuid && onChangeLoadingInfo != null)
                {
                    onChangeLoadingInfo(i + UserList.Count, _Percent);
                }
            }

            {
                bool _IsLoadingComleted = true;
                for (int i = 0; i < UserList.Count; i++)
                {
                    if (!UserList[i].IsMoveScene)
                    {
                        _IsLoadingComleted = false;
                        break;
                    }
                }
                IsLoadingComleted = _IsLoadingComleted;
            }

            return true;
        }
        /// <summary>
        /// Tells the server this client finished loading; StartRace follows from the server.
        /// </summary>
        public void SendPKLoadComleted()
        {
            Debug.Log("!!! SendPKLoadComleted");
            this.C2SProxy.EndLoading(HostID.HostID_Server, RmiContext.SecureReliableSend);
        }
        /// <summary>
        /// Starts the countdown delayed by half the last server ping in seconds; for example, 80 ms
        /// gives 40 ms and a 0.04 s delay. Finish and disconnect flags are reset for every car.
        /// </summary>
        private bool StartRace(HostID remote, RmiContext rmiContext, long serverTime)
        {
            int nTime = netClient.GetLastUnreliablePingMs(HostID.HostID_Server);
            nTime = (int)((float)nTime * 0.5f);
            float _delay = nTime * 0.001f;
            State = eSTATE.StartCountDown;
            Debug.Log("!!! StartRace : nTime = " + nTime);
            GameManager.Instance.StartCountDown(_delay);

            for (int i = 0; i < PlayerList.Count; i++)
            {
                PlayerList[i].IsSendGoalIn = false;
                PlayerList[i].IsDisconnect = false;
            }
            return true;
        }

        /// <summary>
        /// Per-slot throttle. A send at Time.time 10.0 sets the next allowed time to 10.2, so calls
        /// before then return false. An unset time of 0 always lets the first call through.
        /// </summary>
        private bool MoveCheck(byte _Slot, float _steer, float _accel, float _footbrake)
        {
            if (PlayerList.Count <= _Slot)
                return false;

            PlayerInfo piInfo = PlayerList[_Slot];

            if (piInfo.UpdateInputTime.Equals(0f) || Time.time > piInfo.UpdateInputTime)
            {
                piInfo.UpdateInputTime = Time.time + MovePKSendCycleTime;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The latest position, rotation, velocity and lap time are stored even when throttled, so
        /// the next packet sent carries the newest state. Moves are sent unreliably.
        /// </summary>
        public void SendPKMove(byte _Slot, Vector3 _Pos, Quaternion _Rot, Vector3 _Velocity, Vector3 _AngularVelocity, float _steering, float _accel, float _footBrake, float _SumRate)
        {
            if (State == eSTATE.Result || IsMyObserver)
                return;

            PlayerList[_Slot].MoveInfo.Position = _Pos;
            PlayerList[_Slot].MoveInfo.Rotation = _Rot;
            PlayerList[_Slot].MoveInfo.Velocity = _Velocity;
            PlayerList[_Slot].MoveInfo.LapTime = GameManager.Instance.RaceManager.CurrentLapTime;
            if (MoveCheck(_Slot, _steering, _accel, _footBrake))
            {
                this.C2CProxy.SendRaceMove(this.recentP2PGroupHostID, RmiContext.UnreliableSend, PlayerList[_Slot].MoveInfo);
            }
            
        }
        /// <summary>
        /// Applies a move only to cars this client does not drive, meaning neither its own slot nor
        /// its own AIs. Cars without an input controller are skipped.
        /// </summary>
        private bool SendRaceMove(HostID remote, RmiContext rmiContext, MoveInfo _info)
        {
            if (_info.Slot != MySlot && PlayerList[_info.Slot].uuid != GameManager.Instance.UserData.UUID && PlayerList[_info.Slot].InputControl != null)
            {
                PlayerList[_info.Slot].InputControl.ReceiveMove(_info);
            }
            return true;
        }
        /// <summary>
        /// Same data as SendPKMove, but reliable and not throttled, so every flip reaches the
        /// peers.
        /// </summary>
        public void SendRaceFlip(byte _Slot, Vector3 _Pos, Quaternion _Rot, Vector3 _Velocity, Vector3 _AngularVelocity, float _accel, float _footBrake, float _SumRate)
        {
            if (State == eSTATE.Result || IsMyObserver)
                return;

            PlayerList[_Slot].MoveInfo.Position = _Pos;
            PlayerList[_Slot].MoveInfo.Rotation = _Rot;
            PlayerList[_Slot].MoveInfo.Velocity = _Velocity;
            PlayerList[_Slot].MoveInfo.LapTime = GameManager.Instance.RaceManager.CurrentLapTime;
            this.C2CProxy.SendRaceFlip(this.recentP2PGroupHostID, RmiContext.ReliableSend, PlayerList[_Slot].MoveInfo);
        }
        private bool SendRaceFlip(HostID remote, RmiContext rmiContext, MoveInfo _info)
        {
            if (_info.Slot != MySlot && PlayerList[_info.Slot].uuid != GameManager.Instance.UserData.UUID && PlayerList[_info.Slot].InputControl != null)
            {
                PlayerList[_info.Slot].InputControl.ReceiveFlip(_info);
            }
            return true;
        }
        /// <summary>
        /// Drift state travels as an int and is cast back to eDriftState by the receiver.
        /// </summary>
        public void SendRaceDrift(byte _Slot, eDriftState _IsDrift)
        {
            if (State == eSTATE.Result || IsMyObserver)
                return;

            this.C2CProxy.SendRaceDrift(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, (int)_IsDrift);
        }
        /// <summary>
        /// Same ownership filter as SendRaceMove: only cars driven by other clients take the drift
        /// state.
        /// </summary>
        private bool SendRaceDrift(HostID remote, RmiContext rmiContext, byte _Slot, int _IsDrift)
        {
            if (_Slot != MySlot && PlayerList[_Slot].uuid != GameManager.Instance.UserData.UUID && PlayerList[_Slot].InputControl != null)
            {
                PlayerList[_Slot].InputControl.ReceiveDrift((eDriftState)_IsDrift);
            }
            return true;
        }
        public void SendRaceBrake(byte _Slot, bool _IsBrake)
        {
            if (State == eSTATE.Result || IsMyObserver)
                return;

            this.C2CProxy.SendRaceBrake(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _IsBrake);
        }
        /// <summary>
        /// Brake state from a peer; the car's own client and cars without an input controller
        /// ignore it.
        /// </summary>
        private bool SendRaceBrake(HostID remote, RmiContext rmiContext, byte _Slot, bool _IsBrake)
        {
            if (_Slot != MySlot && PlayerList[_Slot].uuid != GameManager.Instance.UserData.UUID && PlayerList[_Slot].InputControl != null)
            {
                PlayerList[_Slot].InputControl.ReceiveBrake(_IsBrake);
            }
            return true;
        }
        public void SendRaceAccel(byte _Slot, float _Accel)
        {
            if (State == eSTATE.Result || IsMyObserver)
                return;

            this.C2CProxy.SendRaceAccel(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _Accel);
        }
        /// <summary>
        /// The ownership check comes before logging, so only accel values for cars driven by others
        /// are logged and applied.
        /// </summary>
        private bool SendRaceAccel(HostID remote, RmiContext rmiContext, byte _Slot, float _Accel)
        {
            if (_Slot != MySlot && PlayerList[_Slot].uuid != GameManager.Instance.UserData.UUID)
            {
                Debug.Log("!!! ReceiveAccel : Slot = " + _Slot + ", Accel = " + _Accel);
                if (PlayerList[_Slot].InputControl != null)
                {
                    PlayerList[_Slot].InputControl.ReceiveAccel(_Accel);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Start booster is sent unreliably, unlike the other input events here.
        /// </summary>
        public void SendUseStartBooster(byte _Slot)
        {
            if (State == eSTATE.Result || IsMyObserver)
                return;

            this.C2CProxy.SendRaceUseStartBooster(this.recentP2PGroupHostID, RmiContext.UnreliableSend, _Slot);
        }
        /// <summary>
        /// There is no ownership filter here, so the booster is applied to any slot that has an
        /// input controller.
        /// </summary>
        private bool SendRaceUseStartBooster(HostID remote, RmiContext rmiContext, byte _Slot)
        {
            Debug.Log("!!! SendRaceUseStartBooster");
            if(PlayerList[_Slot].InputControl != null)
            {
                PlayerList[_Slot].InputControl.UseStartBooster();
            }
            return true;
        }

        public void SendItemGetNitro(byte _Slot, float _CurrentCapacity)
        {
            if (State == eSTATE.Result || IsMyObserver)
                return;

            this.C2CProxy.SendRaceGetNitro(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _CurrentCapacity);
        }
        /// <summary>
        /// Nitro pickup carries the new capacity and is applied to the slot's input controller
        /// without an ownership check.
        /// </summary>
        private bool SendRaceGetNitro(HostID remote, RmiContext rmiContext, byte _Slot, float _CurrentCapacity)
        {
            if(PlayerList[_Slot].InputControl != null)
            {
                PlayerList[_Slot].InputControl.GetNitro(_CurrentCapacity);
            }
            return true;
        }

        public void SendItemUseNitro(byte _Slot, float _CurrentCapacity)
        {
            if (State == eSTATE.Result || IsMyObserver)
                return;

            this.C2CProxy.SendRaceUseNitro(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _CurrentCapacity);
        }
        /// <summary>
        /// Nitro use mirrors pickup: the capacity value is passed to the controller as it arrives.
        /// </summary>
        private bool SendRaceUseNitro(HostID remote, RmiContext rmiContext, byte _Slot, float _CurrentCapacity)
        {
            if(PlayerList[_Slot].InputControl != null)
            {
                PlayerList[_Slot].InputControl.UseNitro(_CurrentCapacity);
            }
            return true;
        }

        /// <summary>
        /// Numbers each item box by its position in GetComponentsInChildren order. A null object
        /// clears the array.
        /// </summary>
        public void SetRaceItemBox(GameObject _goRaceItemBox)
        {
            if (_goRaceItemBox != null)
            {
                ItemBoxes = _goRaceItemBox.GetComponentsInChildren<ItemBoxZone>();
                for (int i = 0; i < ItemBoxes.Length; i++)
                {
                    ItemBoxes[i].ItemPos = i;
                }
            }
            else
            {
                ItemBoxes = null;   
            }
        }

        /// <summary>
        /// Turns a target object into a car slot using CarController.StartLineID. It returns -1 for
        /// a null target or an object without a car.
        /// </summary>
        public int GetTarget2Slot(GameObject _Target)
        {
            if (_Target == null)
                return -1;

            CarController car = _Target.GetComponent<CarController>();
            if (car != null)
            {
                return car.StartLineID;
            }
            return -1;
        }
        
        /// <summary>
        /// isSendServerUseItem blocks a second send for the slot until the matching receive handler
        /// clears it. Item ID 9 goes as SendRaceUseItemButter with the car's position; every other
        /// ID goes as SendRaceUseItem with a target slot.
        /// </summary>
        public void SendRaceItemUse(byte _Slot, int _ItemID, byte _ItemLv, GameObject _Target)
        {
            if (State == eSTATE.Result || IsMyObserver)
                return;

            if (!PlayerList[_Slot].isSendServerUseItem)
            {
                PlayerList[_Slot].isSendServerUseItem = true;
                if (_ItemID == 9)
                {
                    this.C2CProxy.SendRaceUseItemButter(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _ItemLv, PlayerList[_Slot].Handler.Position);
                }
                else
                {
                    this.C2CProxy.SendRaceUseItem(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _ItemID, _ItemLv, GetTarget2Slot(_Target));
                }
            }
        }
        /// <summary>
        /// Clears the pending-use flag and applies the item. A target slot outside PlayerList, such
        /// as the -1 from GetTarget2Slot, means no target.
        /// </summary>
        private bool SendRaceUseItem(HostID remote, RmiContext rmiContext, byte _Slot, int _ItemID, byte _ItemLv, int _TargetSlot)
        {
            PlayerList[_Slot].isSendServerUseItem = false;
            if (_TargetSlot < 0 || _TargetSlot >= PlayerList.Count)
            {
                PlayerList[_Slot].Handler.SetRaceItemInMulti(null, (Race.Item.Base.TYPE)_ItemID, _ItemLv);
            }
            else
            {
                PlayerList[_Slot].Handler.SetRaceItemInMulti(PlayerList[_TargetSlot].Handler.gameObject, (Race.Item.Base.TYPE)_ItemID, _ItemLv);
            }
            
            return true;
        }
        /// <summary>
        /// The position comes from the sender, so every client places the item where the owner's
        /// car was.
        /// </summary>
        private bool SendRaceUseItemButter(HostID remote, RmiContext rmiContext, byte _Slot, byte _ItemLv, Vector3 _pos)
        {
            PlayerList[_Slot].isSendServerUseItem = false;
            PlayerList[_Slot].Handler.SetRaceUseButterItemInMulti(_ItemLv, _pos);
            return true;
        }
        /// <summary>
        /// Shows the warning marker only when the alerted slot is this client's and the stage UI
        /// exists.
        /// </summary>
        private bool SendRaceAlramItemHit(HostID remote, RmiContext rmiContext, byte _Slot)
        {
            Debug.Log("!!! RequestRaceAlramItemHit : _Slot = " + _Slot);
            if (MySlot == _Slot && UISystem.uStage.UI != null)
                UISystem.uStage.UI.DisplayWarningMarker(true);

            return true;
        }
        /// <summary>
        /// Hit senders, unlike the input senders, do not check State or observer status before
        /// sending.
        /// </summary>
        public void SendRaceHitItemBomb(byte _Slot, Vector3 _pos, byte _Lv)
        {
            Debug.Log("!!! SendRaceHitItemBomb : _Slot = " + _Slot);
            this.C2CProxy.SendRaceHitItemBomb(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _pos, _Lv);
        }
        /// <summary>
        /// Applies the hit to the given slot at the sender's position and level.
        /// </summary>
        private bool SendRaceHitItemBomb(HostID remote, RmiContext rmiContext, byte _Slot, Vector3 _pos, byte _Lv)
        {
            Debug.Log("!!! ReceiveRaceHitItemBomb : _Slot = " + _Slot);
            PlayerList[_Slot].Handler.SendRaceHitItemBombInMulti(_pos, _Lv);
            return true;
        }
        
        public void SendRaceHitItemIceBullet(byte _Slot, byte _OwnerSlot, byte _Lv)
        {
            Debug.Log("!!! SendRaceHitItemIceBullet : _Slot = " + _Slot);
            this.C2CProxy.SendRaceHitItemIceBullet(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _OwnerSlot, _Lv);
        }
        /// <summary>
        /// The owner slot resolves to that car's handler so the hit effect can refer to whoever
        /// fired it.
        /// </summary>
        private bool SendRaceHitItemIceBullet(HostID remote, RmiContext rmiContext, byte _Slot, byte _OwnerSlot, byte _Lv)
        {
            Debug.Log("!!! ReceiveRaceHitItemIceBullet : _Slot = " + _Slot);
            PlayerList[_Slot].Handler.SendRaceHitItemIceBulletInMulti(PlayerList[_OwnerSlot].Handler, _Lv);
            return true;
        }
        
        public void SendRaceHitItemIceZone(byte _Slot, byte _Lv)
        {
            Debug.Log("!!! SendRaceHitItemIceZone : _Slot = " + _Slot);
            this.C2CProxy.SendRaceHitItemIceZone(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _Lv);
        }
        /// <summary>
        /// Ice zone hits carry only the level; the effect is applied to the hit slot.
        /// </summary>
        private bool SendRaceHitItemIceZone(HostID remote, RmiContext rmiContext, byte _Slot, byte _Lv)
        {
            Debug.Log("!!! ReceiveRaceHitItemIceZone : _Slot = " + _Slot);
            PlayerList[_Slot].Handler.SendRaceHitItemIceZoneInMulti(_Lv);
            return true;
        }

        public void SendRaceHitItemSlide(byte _Slot, byte _Lv)
        {
            Debug.Log("!!! SendRaceHitItemSlide : _Slot = " + _Slot);
            this.C2CProxy.SendRaceHitItemSlide(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _Lv);
        }
        /// <summary>
        /// Slide hits carry only the level, like ice zone hits.
        /// </summary>
        private bool SendRaceHitItemSlide(HostID remote, RmiContext rmiContext, byte _Slot, byte _Lv)
        {
            Debug.Log("!!! ReceiveRaceHitItemSlide : _Slot = " + _Slot);
            PlayerList[_Slot].Handler.SendRaceHitItemSlideInMulti(_Lv);
            return true;
        }
        public void SendRaceHitItemWaterPrison(byte _Slot, byte _Lv)
        {
            Debug.Log("!!! SendRaceHitItemWaterPrison : _Slot = " + _Slot);
            this.C2CProxy.SendRaceHitItemWaterPrison(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _Lv);
        }
        /// <summary>
        /// Water prison hits carry only the level and are applied to the hit slot.
        /// </summary>
        private bool SendRaceHitItemWaterPrison(HostID remote, RmiContext rmiContext, byte _Slot, byte _Lv)
        {
            Debug.Log("!!! ReceiveRaceHitItemWaterPrison : _Slot = " + _Slot);
            PlayerList[_Slot].Handler.SendRaceHitItemWaterPrisonInMulti(_Lv);
            return true;
        }
        public void SendRaceHitItemPowerRocket(byte _Slot, Vector3 pos, byte _Lv)
        {
            Debug.Log("!!! SendRaceHitItemPowerRocket : _Slot = " + _Slot);
            this.C2CProxy.SendRaceHitItemPowerRocket(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, pos, _Lv);
        }
        /// <summary>
        /// Power rocket hits carry the impact position chosen by the sender.
        /// </summary>
        private bool SendRaceHitItemPowerRocket(HostID remote, RmiContext rmiContext, byte _Slot, Vector3 pos, byte _Lv)
        {
            Debug.Log("!!! ReceiveRaceHitItemPowerRocket : _Slot = " + _Slot);
            PlayerList[_Slot].Handler.SendRaceHitItemPowerRocketInMulti(pos, _Lv);
            return true;
        }
        public void SendRaceHitItemShockWave(byte _Slot, Vector3 pos, byte _Lv)
        {
            Debug.Log("!!! SendRaceHitItemShockWave : _Slot = " + _Slot);
            this.C2CProxy.SendRaceHitItemShockWave(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, pos, _Lv);
        }
        /// <summary>
        /// Shock wave hits carry the sender's position as well as the level.
        /// </summary>
        private bool SendRaceHitItemShockWave(HostID remote, RmiContext rmiContext, byte _Slot, Vector3 pos, byte _Lv)
        {
            Debug.Log("!!! ReceiveRaceHitItemShockWave : _Slot = " + _Slot);
            PlayerList[_Slot].Handler.SendRaceHitItemShockWaveInMulti(pos, _Lv);
            return true;
        }
        public void SendRaceHitItemElectroPulse(byte _Slot, int _Onwer, byte _Lv)
        {
            Debug.Log("!!! SendRaceHitItemElectroPulse : _Slot = " + _Slot);
            this.C2CProxy.SendRaceHitItemElectroPulse(this.recentP2PGroupHostID, RmiContext.ReliableSend, _Slot, _Onwer, _Lv);
        }
        /// <summary>
        /// Electro pulse takes the owner as an int slot and looks up that car's handler.
        /// </summary>
        private bool SendRaceHitItemElectroPulse(HostID remote, RmiContext rmiContext, byte _Slot, int _Onwer, byte _Lv)
        {
            Debug.Log("!!! ReceiveRaceHitItemElectroPulse : _Slot = " + _Slot);
            PlayerList[_Slot].Handler.SendRaceHitItemElectroPulseInMulti(PlayerList[_Onwer].Handler, _Lv);
            return true;
        }
        /// <summary>
        /// Records a finish once per slot and never after results. Only a racing client reports to
        /// the server, and only for its own car or an AI it drives, so each finish is reported by
        /// one client.
        /// </summary>
        public void SendPKGoalIn(byte _Slot, int _rank, int _lapTime, bool _IsMy)
        {
            Debug.Log("!!! SendPKGoalIn1 : Slot = " + _Slot + " rank  = " + _rank + " laptime = " + _lapTime);
            if (PlayerList[_Slot].IsSendGoalIn == true)
            {
                return;
            }

            if (this.State == eSTATE.Result)
                return;
            
            PlayerList[_Slot].IsSendGoalIn = true;
            PlayerList[_Slot].rank = _rank;

            if (!IsMyObserver)
            {
                if (_IsMy || PlayerList[_Slot].Handler.IsMyAI)
                {
                    Debug.Log("!!! SendPKGoalIn2 : Slot = " + _Slot + " rank  = " + _rank + " laptime = " + _lapTime);
                    this.C2SProxy.Finished(HostID.HostID_Server, RmiContext.ReliableSend, (long)PlayerList[_Slot].uuid, PlayerList[_Slot].AIuuid, (long)_rank, (long)_lapTime);
                }
            }
        }
        /// <summary>
        /// The first finish reported by the server moves the race to EndCountDown with a 10-second
        /// end countdown. The finished entry, matched by uuid and AI uuid, gets its time and rank,
        /// is handed off through ChangeController(true), and stops taking remote input.
        /// </summary>
        private bool FinishedRace(HostID remote, RmiContext rmiContext, long uid, long aiuuid, long finishedTime, long rank)
        {
            Debug.Log("!!! FinishedRace1 : uid = " + uid + " aiuuid = " + aiuuid + " finishedTime  = " + finishedTime);

            if (this.State == eSTATE.Result)
                return true;

            if (this.State < eSTATE.EndCountDown)
            {
                this.State = eSTATE.EndCountDown;
                GameManager.Instance.RaceManager.SetRuleStep(eRuleStep.EndCountDown);
                if (UISystem.uStage.UI != null)
                {
                    UISystem.uStage.UI.SetEndCountdown_Multi(10);
                }
            }

            Debug.Log("!!! FinishedRace2 : uid = " + uid + " aiuuid = " + aiuuid + " finishedTime  = " + finishedTime);

            for (int i = 0; i < PlayerList.Count; i++)
            {
                if ((long)PlayerList[i].uuid == uid && PlayerList[i].AIuuid == aiuuid)
                {
                    PlayerList[i].lapTime = finishedTime;
                    PlayerList[i].GoalInRank.Add((int)rank);
                    PlayerList[i].lapTime = finishedTime;
                    PlayerList[i].IsSendGoalIn = true;
                    PlayerList[i].Handler.ChangeController(true);
                    if (PlayerList[i].InputControl != null)
                    {
                        PlayerList[i].InputControl.enabled = false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Builds the results screen. Every car stops taking input, State becomes Result, and the
        /// records are sorted by ranking. Each record is then matched to a PlayerList entry by uuid
        /// and AI uuid. Only the local human entry updates best time, reward points and the reward
        /// container count.
        /// </summary>
        private bool Record(HostID remote, RmiContext rmiContext, List<RecordReward> recordReward)
        {
            for (int i = 0; i < PlayerList.Count; i++)
            {
                PlayerList[i].Handler.ChangeController(true);
                if (PlayerList[i].InputControl != null)
                {
                    PlayerList[i].InputControl.enabled = false;
                }
            }

            Debug.Log("!!! Record");
            this.State = eSTATE.Result;
            GameManager.Instance.RaceManager.SetRuleStep(eRuleStep.Result);

            recordReward.Sort((Multi.RecordReward _r1, Multi.RecordReward _r2) => _r1.ranking.CompareTo(_r2.ranking));
            Result.RankList.Clear();

            for (int i = 0; i < recordReward.Count; i++)
            {
                Multi.RecordReward recordReward2 = recordReward[i];
                if (recordReward2 != null)
                {
                    // _IsAI is true when the record's ai field is 0; resultRank.IsAI stores its
                    // negation.
                    bool _IsAI = recordReward2.ai.Equals(0L);
                    bool flag = false;
                    if (GameManager.Instance.UserData.UUID.Equals((ulong)recordReward2.uuid) && _IsAI)
                    {
                        flag = true;
                    }
                    
                    PlayerInfo player = null;

                    for(int j = 0; j < PlayerList.Count; j++)
                    {
                        if (PlayerList[j].uuid.Equals((ulong)recordReward2.uuid) && PlayerList[j].AIuuid.Equals(recordReward2.ai))
                        {
                            player = PlayerList[j];
                            break;
                        }
                    }

                    if (player != null)
                    {
                        ResultRank resultRank = new ResultRank();
                        resultRank.laptime = recordReward2.laptime;
                        resultRank.TexNation = player.TexNation;
                        resultRank.nickname = player.NickName;
                        resultRank.TexPic = player.TexPic;
                        resultRank.IsAI = !_IsAI;
	
                        // A lap time of 0 or less marks a car that never finished. It is ranked
                        // last at PlayerList.Count; for example, 4 for a four-car race.
                        if (resultRank.laptime > 0)
                        {
                            resultRank.rank = recordReward2.ranking;
                            resultRank.IsDisconnect = false;
                        }
                        else
                        {
                            resultRank.rank = PlayerList.Count;
                            resultRank.IsDisconnect = true;
                        }
                        if (flag)
                        {
                            Result.MyOldBestTime = recordReward2.bestlaptime;
                            Result.MyBestTime = recordReward2.laptime;
                            Result.MyRank = recordReward2.ranking;
                            Result.rewardContainerID = recordReward2.rewardContainerID;
                            Result.OldrewardPoint = GameManager.Instance.UserData.MyInfo.multi_todayLP;
                            Result.NewrewardPoint = GameManager.Instance.UserData.MyInfo.multi_todayLP+recordReward2.rewardPoint;
                            GameManager.Instance.UserData.MyInfo.multi_todayLP += recordReward2.rewardPoint;
                            GameManager.Instance.UserData.MyInfo.multi_seasonLP += recordReward2.rewardPoint;
                            GameManager.Instance.UserData.MyInfo.multi_totalLP += recordReward2.rewardPoint;

                        
                            if (!recordReward2.rewardContainerID.Equals(0))
                            {
                                RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable(recordReward2.rewardContainerID);
                                if (itemTable != null)
                                {
                                    // 보상으로 얻는 큐브
                                    AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(),
                                        eANAL_ACTION.CUBE.ToString(),
                                        Values.MakeString(eANAL_LABEL.GAIN.ToString(), "_", itemTable.ID.ToString()),
                                        1);
                                    // Container counts are indexed by material grade minus one, so
                                    // grade 1 adds to ContainerItem[0].
                                    int _index = itemTable.MaterialGrade - 1;
                                    GameManager.Instance.UserData.ContainerItem[_index].Count++;
                                }
                                else
                                {
                                    AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(),
                                        eANAL_ACTION.CUBE.ToString(),
                                        eANAL_LABEL.GAIN.ToString(),
                                        1);
                                }
                            }
                        }
                        
                        resultRank.uuid = player.uuid;
                        Result.RankList.Add(resultRank);
                    }
                }
            }

            if (UISystem.uStage.UI != null)
            {
                UISystem.uStage.UI.ShowMultiResult();
            }

            return true;
        }

        #region FriendRace
        /// <summary>
        /// Resets the friend room to just the host as a racer and clears the invite cooldowns, even
        /// on failure. On success it opens the room popup and posts a system chat message with the
        /// host's nickname.
        /// </summary>
        private bool ReservedFriendRace(HostID remote, RmiContext rmiContext, ErrorResult result, int remainToken)
        {
            Debug.Log("!!! ReservedFriendRace : Host ID = " + GameManager.Instance.UserData.UUID);
            FRaceUserList.Clear();
            InvitedFriendList.Clear();
            userJoinCount = 0;

            Multi.RoomPlayer player = new Multi.RoomPlayer();
            player.uuid = (long)GameManager.Instance.UserData.UUID;
            player.aiuuid = 0;
            player.nickName = GameManager.Instance.UserData.Nickname;
            player.profileUrl = GameManager.Instance.UserData.PicUrl;
            player.country = GameManager.Instance.UserData.Country;
            player.observer = false;
            FRaceUserList.Add(player);

            if (result == ErrorResult.Result_Success)
            {
                UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_MAININFO);
                Send_RoomChat(string.Format(GameManager.GetString(11596), GameManager.Instance.UserData.Nickname), ChattingMgr.eMSG_LEVEL.SYSTEM);
            }
            else
            {
                uWaiting.Show(false, this);
                UISystem.UIManager.OpenErrorPopup(result);
            }

            return true;
        }
        /// <summary>
        /// Asks the server to change track and laps; the private overload below applies the
        /// server's answer.
        /// </summary>
        public void ChangeMap(int _TrackID, int lap)
        {
            Debug.Log("!!! SendChangeMap : mapID = " + _TrackID + " lap = " + lap);
            this.C2SProxy.ChangeMap(HostID.HostID_Server, RmiContext.SecureReliableSend, _TrackID, lap);
        }
        /// <summary>
        /// Adopts the track and lap count from the server and notifies the room UI.
        /// </summary>
        private bool ChangeMap(HostID remote, RmiContext rmiContext, ErrorResult result, int mapID, int lap)
        {
            Debug.Log("!!! ChangeMap : mapID = " + mapID + " lap = " + lap); 
            TrackId = mapID;
            Lap = lap;
            if (onChangeMapInFriendRace != null)
            {
                onChangeMapInFriendRace();
            }

            return true;
        }
        /// <summary>
        /// Stores a one-shot callback that ChangeRaceType runs once on success and then clears.
        /// </summary>
        public void SendChangeRaceType(ePlayType _Type, DelegateDefault _Callback)
        {
            Debug.Log("!!! SendChangeRaceType : _Type = " + _Type);
            uWaiting.Show(true, this);

            onChangeRaceTypeInFriendRace = _Callback;
            this.C2SProxy.ChangeRaceType(HostID.HostID_Server, RmiContext.SecureReliableSend, (_Type == ePlayType.Item) ? RaceType.FriendRace_Item : RaceType.FriendRace);
        }
        /// <summary>
        /// On success, the global play type follows the server's race type, item or normal, before
        /// the stored callback runs.
        /// </summary>
        private bool ChangeRaceType(HostID remote, RmiContext rmiContext, ErrorResult result, RaceType raceType)
        {
            Debug.Log("!!! ChangeRaceType : result = " + result + " raceType = " + raceType);
            uWaiting.Show(false, this);
            if (result == ErrorResult.Result_Success)
            {
                UISystem.Mode.Campaign.uRaceType.PlayType = (raceType == RaceType.FriendRace_Item) ? ePlayType.Item : ePlayType.Normal;
                if (onChangeRaceTypeInFriendRace != null)
                {
                    onChangeRaceTypeInFriendRace();
                    onChangeRaceTypeInFriendRace = null;
                }
            }
            else
            {
                UISystem.UIManager.OpenErrorPopup(result);
            }
            return true;
        }
        /// <summary>
        /// Starts the 60-second cooldown before the request is sent, so IsSendInviteFriend refuses
        /// that token again even if the server rejects the invite.
        /// </summary>
        public void SendInviteFriendRace(string _token)
        {
            Debug.Log("!!! SendInviteFriendRace : _token = " + _token);
            uWaiting.Show(true, this);
            if (InvitedFriendList.ContainsKey(_token))
            {
                InvitedFriendList[_token] = Time.realtimeSinceStartup + 60;
            }
            else
            {
                InvitedFriendList.Add(_token, Time.realtimeSinceStartup + 60);
            }

            this.C2SProxy.InviteFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, _token);
        }
        private bool InviteFriendRace(HostID remote, RmiContext rmiContext, ErrorResult result, string tokenuuid)
        {
            Debug.Log("!!! InviteFriendRace : result = " + result);
            uWaiting.Show(false, this);
            if (result != ErrorResult.Result_Success)
            {
                UISystem.UIManager.OpenErrorPopup(result);
            }
            return true;
        }
        /// <summary>
        /// On success, the track, laps, play type and member list come from the server; a room
        /// popup that is already open is reset instead of reopened. On failure, ModeType goes back
        /// to OldModeType.
        /// </summary>
        private bool EnterFriendRaceRoom(HostID remote, RmiContext rmiContext, ErrorResult result, int mapID, int lap, RaceType raceType, List<RoomPlayer> players)
        {
            Debug.Log("!!! EnterFriendRaceRoom : result = " + result);
            if (result == ErrorResult.Result_Success)
            {
                userJoinCount = 0;
                TrackId = mapID;
                Lap = lap;
                UISystem.Mode.Campaign.uRaceType.PlayType = (raceType == RaceType.FriendRace_Item) ? ePlayType.Item : ePlayType.Normal;
                FRaceUserList = players;
                
                if (UISystem.UIManager.Instance.GetCurSubUIType() == eSubUI.SU_POPUP_MULTI_MAININFO)
                {
                    UISystem.uPopupMulti_MainInfo subUI = UISystem.UIManager.Instance.GetCurSubUI() as UISystem.uPopupMulti_MainInfo;
                    subUI.Reset();
                }       
                else
                {
                    UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_MAININFO);
                }
            }
            else
            {
                this.ModeType = OldModeType;
                uWaiting.Show(false, this);
                UISystem.UIManager.OpenErrorPopup(result);
            }

            return true;
        }
        /// <summary>
        /// Inserts or updates the member by uuid, refreshes the room UI and button state, and posts
        /// a system chat line that differs for observers and racers.
        /// </summary>
        private bool EnterRoomPlayer(HostID remote, RmiContext rmiContext, long uuid, RoomPlayer roomplayer)
        {
            Debug.Log("!!! EnterRoomPlayer : uuid = " + roomplayer.uuid + " nickName = " + roomplayer.nickName + " profileUrl = " + roomplayer.profileUrl + " contry = " + roomplayer.country + " Observer = " + roomplayer.observer);

            bool _IsAddRoomPlayer = true;
            for (int i = 0; i < FRaceUserList.Count; i++)
            {
                if (FRaceUserList[i].uuid == roomplayer.uuid)
                {
                    FRaceUserList[i].aiuuid = roomplayer.aiuuid;
                    FRaceUserList[i].nickName = roomplayer.nickName;
                    FRaceUserList[i].profileUrl = roomplayer.profileUrl;
                    FRaceUserList[i].country = roomplayer.country;
                    FRaceUserList[i].observer = roomplayer.observer;
                    _IsAddRoomPlayer = false;
                    break;
                }
            }

            if (_IsAddRoomPlayer)
            {
                FRaceUserList.Add(roomplayer);
            }

            if (onChangeFriendRaceInfo != null)
            {
                onChangeFriendRaceInfo();
            }

            CheckCallBackCarSelectBtn();
            if (roomplayer.observer)
            {
                Send_RoomChat(string.Format(GameManager.GetString(11598), roomplayer.nickName), ChattingMgr.eMSG_LEVEL.SYSTEM);
            }
            else
            {
                Send_RoomChat(string.Format(GameManager.GetString(11597), roomplayer.nickName), ChattingMgr.eMSG_LEVEL.SYSTEM);
            }

            return true;
        }

        /// <summary>
        /// Host: the start button is enabled only with at least 2 non-observers; for example, 1
        /// racer and 2 observers disable it. Guests always get it enabled. Nothing happens when no
        /// button callback is registered.
        /// </summary>
        private void CheckCallBackCarSelectBtn()
        {
            if (CallBackBtn == null)
                return;
            
            if (this.ModeType == eMODETYPE.FriendHost)
            {
                int PlayerCount = 0;
                for (int i = 0; i < FRaceUserList.Count; i++)
                {
                    if (!FRaceUserList[i].observer)
                    {
                        PlayerCount++;
                    }
                }

                if (PlayerCount < 2)
                {
                    CallBackBtn(false);
                }
                else
                {
                    CallBackBtn(true);
                }
            }
            else
            {
                CallBackBtn(true);
            }
        }
        public void SendChangePlayMode(bool _observer)
        {
            uWaiting.Show(true, this);
            this.C2SProxy.ChangePlayMode(HostID.HostID_Server, RmiContext.SecureReliableSend, (long)GameManager.Instance.UserData.UUID, _observer);
        }
        /// <summary>
        /// Updates the member's observer flag and the room UI. Only the host posts the system chat
        /// line, using the nickname or the uuid text when the member is not found. On failure the
        /// UI is still refreshed so it reverts to the unchanged flag.
        /// </summary>
        private bool ChangePlayMode(HostID remote, RmiContext rmiContext, ErrorResult result, long uuid, bool observer)
        {
            uWaiting.Show(false, this);
            Debug.Log("!!! ChangePlayMode : result = " + result);
            if (result == ErrorResult.Result_Success)
            {
                for (int i = 0; i < FRaceUserList.Count; i++)
                {
                    if (FRaceUserList[i].uuid == uuid)
                    {
                        FRaceUserList[i].observer = observer;
                        break;
                    }
                }

                if (onChangeFriendRaceInfo != null)
                {
                    onChangeFriendRaceInfo();
                }

                CheckCallBackCarSelectBtn();
                if (this.ModeType == eMODETYPE.FriendHost)
                {
                    string NickName = uuid.ToString() ;
                    for(int i = 0 ;  i < FRaceUserList.Count; i++)
                    {
                        if (FRaceUserList[i].uuid == uuid)
                        {
                            NickName = FRaceUserList[i].nickName;
                            break;
                        }
                    }
                    if(observer)
                    {
                        Send_RoomChat(string.Format(GameManager.GetString(11600), NickName), ChattingMgr.eMSG_LEVEL.SYSTEM);
                    }
                    else
                    {
                        Send_RoomChat(string.Format(GameManager.GetString(11599), NickName), ChattingMgr.eMSG_LEVEL.SYSTEM);
                    }
                    
                }
            }
            else
            {
                if (onChangeFriendRaceInfo != null)
                {
                    onChangeFriendRaceInfo();
                }
                CheckCallBackCarSelectBtn();
                UISystem.UIManager.OpenErrorPopup(result);
            }
            return false;
        }
        /// <summary>
        /// Sent only while logged on; otherwise the call does nothing.
        /// </summary>
        public void SendLeaveFriendRaceRoom()
        {
            Debug.Log("!!! SendLeaveFriendRaceRoom ");
            if (this.NetworkState == eNETWORK_STATE.LoggingOn)
            {
                uWaiting.Show(true, this);
                this.C2SProxy.LeaveFriendRaceRoom(HostID.HostID_Server, RmiContext.SecureReliableSend, GameManager.Instance.UserData.MultiFriendRaceInfo.uuid);
            }
        }
        /// <summary>
        /// Before Loading, the player leaves to the mode popup; during WaitAnotherPlayer... from
        /// Loading on, the player leaves to the lobby scene. Errors show first and navigate after.
        /// From StartCountDown on, the reply is ignored.
        /// </summary>
        private bool LeaveFriendRaceRoom(HostID remote, RmiContext rmiContext, ErrorResult result)
        {
            Debug.Log("!!! LeaveFriendRaceRoom : result = " + result);
            uWaiting.Show(false, this);
            if (this.State < eSTATE.StartCountDown)
            {
                if (this.State < eSTATE.Loading)
                {
                    IsMoveLoadingPage = false;
                    if (result == ErrorResult.Result_Success)
                    {
                        this.MoveModeMultiUI();
                    }
                    else
                    {
                        UISystem.UIManager.OpenErrorPopup(result, this.MoveModeMultiUI);
                    }    
                }
                else
                {
                    if (result == ErrorResult.Result_Success)
                    {
                        this.MoveMainMultiLobbyUI();
                    }
                    else
                    {
                        UISystem.UIManager.OpenErrorPopup(result, this.MoveMainMultiLobbyUI);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Posts a leave chat line, then reacts by State. Before car selection the member is just
        /// removed. From car selection through WaitAnotherPlayer, a departing racer cancels the
        /// start and sends everyone back to the mode popup. During Loading, the player returns to
        /// the lobby. Later states only get the chat line.
        /// </summary>
        private bool LeaveRoomPlayer(HostID remote, RmiContext rmiContext, long uuid)
        {
            Debug.Log("!!! LeaveRoomPlayer : State = " + this.State);
            uWaiting.Show(false, this);

            string NickName = uuid.ToString();
            for (int i = 0; i < FRaceUserList.Count; i++)
            {
                if (FRaceUserList[i].uuid == uuid)
                {
                    NickName = FRaceUserList[i].nickName;
                    break;
                }
            }
            Send_RoomChat(string.Format(GameManager.GetString(11601), NickName), ChattingMgr.eMSG_LEVEL.SYSTEM);

            if (this.State < eSTATE.FriendRaceCarSelect)
            {
                for (int i = 0; i < FRaceUserList.Count; i++)
                {
                    if (FRaceUserList[i].uuid == uuid)
                    {
                        FRaceUserList.RemoveAt(i);
                        break;
                    }
                }

                if (onChangeFriendRaceInfo != null)
                {
                    onChangeFriendRaceInfo();
                }
                CheckCallBackCarSelectBtn();
            }
            else if (this.State == eSTATE.FriendRaceCarSelect)
            {
                for (int i = 0; i < FRaceUserList.Count; i++)
                {
                    if (FRaceUserList[i].uuid == uuid)
                    {
                        if (FRaceUserList[i].observer)
                        {
                            UISystem.UIManager.OpenPopup(Constants.STR.Msg_MultiFriendRaceCancel_Title, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, FRaceUserList[i].nickName));
                            FRaceUserList.RemoveAt(i);
                        }
                        else
                        {
                            UISystem.UIManager.OpenPopup(Constants.STR.Msg_MultiFriendRaceCancel_Title, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, FRaceUserList[i].nickName), this.MoveModeMultiUI);
                            FRaceUserList.RemoveAt(i);
                            if (CallBackStartFriendRace != null)
                            {
                                CallBackStartFriendRace(false);
                            }
                        }
                        
                        break;
                    }
                }

                if (onChangeFriendRaceInfo != null)
                {
                    onChangeFriendRaceInfo();
                }
            }
            else if (this.State == eSTATE.WaitAnotherPlayer)
            {
                for (int i = 0; i < FRaceUserList.Count; i++)
                {
                    if (FRaceUserList[i].uuid == uuid)
                    {
                        if (FRaceUserList[i].observer)
                        {
                            UISystem.UIManager.OpenPopup(Constants.STR.Msg_MultiFriendRaceCancel_Title, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, FRaceUserList[i].nickName));
                            FRaceUserList.RemoveAt(i);
                        }
                        else
                        {
                            // Closing the gate and lowering userJoinCount keeps
                            // CheckStartMultiRace from starting the scene with the departed racer
                            // counted.
                            IsMoveLoadingPage = false;
                            userJoinCount--;
                            UISystem.UIManager.OpenPopup(Constants.STR.Msg_MultiFriendRaceCancel_Title, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, FRaceUserList[i].nickName), this.MoveModeMultiUI);
                            FRaceUserList.RemoveAt(i);   
                        }
                        break;
                    }
                }

                if (onChangeFriendRaceInfo != null)
                {
                    onChangeFriendRaceInfo();
                }
            }
            else if(this.State == eSTATE.Loading)
            {
                for (int i = 0; i < FRaceUserList.Count; i++)
                {
                    if (FRaceUserList[i].uuid == uuid)
                    {
                        if (FRaceUserList[i].observer)
                        {
                            UISystem.UIManager.OpenPopup(Constants.STR.Msg_MultiFriendRaceCancel_Title, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, FRaceUserList[i].nickName));
                        }
                        else
                        {
                            UISystem.UIManager.OpenPopup(Constants.STR.Msg_MultiFriendRaceCancel_Title, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, FRaceUserList[i].nickName), this.MoveMainMultiLobbyUI);
                        }
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds one record per car with ranking PlayerList.Count and zero times and rewards; for
        /// example, 3 cars all get ranking 3. Record then shows each car as disconnected.
        /// </summary>
        private void DisconnectMoveRecord()
        {
            List<Multi.RecordReward> list = new List<Multi.RecordReward>();
            for (int i = PlayerList.Count, j = 0; j < i; j++)
            {
                Multi.RecordReward recordReward = new Multi.RecordReward();
                recordReward.uuid = (long)PlayerList[j].uuid;
                recordReward.ai = PlayerList[j].AIuuid;
                recordReward.ranking = i;
                recordReward.laptime = 0;
                recordReward.bestlaptime = 0;
                recordReward.rewardPoint = 0;
                recordReward.rewardContainerID = 0;
                list.Add(recordReward);
            }
            this.Record(HostID.HostID_None, RmiContext.ReliableSend, list);
        }

        public void SendReadyFriendRace()
        {
            Debug.Log("!!! SendReadyFriendRace : hostuuid = " + GameManager.Instance.UserData.MultiFriendRaceInfo.uuid);
            uWaiting.Show(true, this);

            this.C2SProxy.ReadyFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, GameManager.Instance.UserData.MultiFriendRaceInfo.uuid);
        }
        public void SendCancelFriendRace()
        {
            Debug.Log("!!! SendCancelFriendRace : hostuuid = " + GameManager.Instance.UserData.MultiFriendRaceInfo.uuid);
            uWaiting.Show(true, this);
            C2SProxy.CancelFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, GameManager.Instance.UserData.MultiFriendRaceInfo.uuid);
        }
        /// <summary>
        /// Asks the server to move the room to car selection; SelectCarFriendRace handles the
        /// reply.
        /// </summary>
        public void SendSelectCarFriendRace()
        {
            Debug.Log("!!! SendSelectCarFriendRace : hostuuid = " + GameManager.Instance.UserData.UUID);
            uWaiting.Show(true, this);
            this.C2SProxy.SelectCarFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, (long)GameManager.Instance.UserData.UUID);
        }
        /// <summary>
        /// Rebuilds UserList and PlayerList from the non-observers only, so slots skip observers;
        /// for example, [host, observer, guest] gives the host slot 0 and the guest slot 1. The
        /// host starts as accepted. Racers get the car picker; a spectator gets MySlot -1 and a
        /// disabled button.
        /// </summary>
        private bool SelectCarFriendRace(HostID remote, RmiContext rmiContext, ErrorResult result)
        {
            Debug.Log("!!! SelectCarFriendRace : result = " + result);
            uWaiting.Show(false, this);
            if (result == ErrorResult.Result_Success)
            {
                this.State = eSTATE.FriendRaceCarSelect;
                UserList.Clear();
                PlayerList.Clear();
                
                if (AIList != null)
                {
                    AIList.Clear();
                }

                for (int i = 0; i < FRaceUserList.Count; i++)
                {
                    if (FRaceUserList[i].observer)
                        continue;

                    UserInfo userInfo = new UserInfo();
                    PlayerInfo player = new PlayerInfo();

                    player.uuid = userInfo.Desc.uuid = (UInt64)FRaceUserList[i].uuid;
                    player.AIuuid = userInfo.Desc.aiuuid = FRaceUserList[i].aiuuid;
                    player.AIuuid = 0;

                    if (userInfo.Desc.uuid == GameManager.Instance.UserData.UUID)
                    {
                        if (this.ModeType == eMODETYPE.FriendHost)
                        {
                            userInfo.IsAccept = UserInfo.eAcceptState.Accept;
                        }

                        MySlot = PlayerList.Count;
                        Debug.Log("!!! StartFriendRace : MySlot = " + MySlot);
                    }

                    UserList.Add(userInfo);

                    player.IsAI = false;
                    player.MoveInfo.Slot = (byte)PlayerList.Count;
                    PlayerList.Add(player);
                }
                
                if (!IsMyObserver)
                {
                    UISystem.uPopupCargo_Mode.Value main = new UISystem.uPopupCargo_Mode.Value(eGameMode.MULTIPLAY, null, new DelegateDefault(MultiMgr.Instance.SendStartFriendRace));
                    UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_MODE, main);
                }
                else
                {
                    //Spectator
                    MySlot = -1;
                    CallBackBtn(false);
                }
            }
            else
            {
                UISystem.UIManager.OpenErrorPopup(result);
            }

            return true;
        }
        /// <summary>
        /// For a guest racer, the button toggles between ready and cancel depending on their
        /// current acceptance. For the host, it asks the server to start. A guest spectator sends
        /// nothing, even though the waiting overlay is shown.
        /// </summary>
        public void SendStartFriendRace()
        {
            Debug.Log("!!! SendStartFriendRace : hostuuid = " + GameManager.Instance.UserData.UUID);
            uWaiting.Show(true, this);
            
            if (this.ModeType == eMODETYPE.FriendUser)
            {
                if (!IsMyObserver)
                {
                    if (UserList[MySlot].IsAccept == UserInfo.eAcceptState.Accept)
                    {
                        this.C2SProxy.CancelFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, GameManager.Instance.UserData.MultiFriendRaceInfo.uuid);
                    }
                    else
                    {
                        this.C2SProxy.ReadyFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, GameManager.Instance.UserData.MultiFriendRaceInfo.uuid);
                    }
                }
            }
            else
            {
                this.C2SProxy.StartFriendRace(HostID.HostID_Server, RmiContext.SecureReliableSend, GameManager.Instance.UserData.MultiFriendRaceInfo.uuid);
            }
        }
        /// <summary>
        /// Marks the user as not ready. The sender's own button text reverts, and the host's start
        /// button is disabled.
        /// </summary>
        private bool CancelFriendRace(HostID remote, RmiContext rmiContext, ErrorResult result, long uuid)
        {
            Debug.Log("!!! CancelFriendRace : result = " + result.ToString());
            if (uuid == (long)GameManager.Instance.UserData.UUID)
            {
                uWaiting.Show(false, this);
                if (CallBackStartFriendRaceBtnText != null)
                    CallBackStartFriendRaceBtnText(false);
            }

            for (int i = 0; i < UserList.Count; i++)
            {
                if ((long)UserList[i].Desc.uuid == uuid)
                {
                    UserList[i].IsAccept = UserInfo.eAcceptState.Reject;
                }
            }

            if (Singleton<MultiMgr>.Instance.ModeType == eMODETYPE.FriendHost)
            {
                if (CallBackStartFriendRaceBtn != null)
                    CallBackStartFriendRaceBtn(false);
            }
            return true;
        }
        /// <summary>
        /// The host recomputes whether every other user is ready after marking this one. For
        /// example, with the host accepted, guest A now ready and guest B rejected, IsStart is
        /// false. Guests only record the new state.
        /// </summary>
        private bool ReadyFriendRace(HostID remote, RmiContext rmiContext, ErrorResult result, long uuid)
        {   
            Debug.Log("!!! ReadyFriendRace : result = " + result.ToString());
            if (uuid == (long)GameManager.Instance.UserData.UUID)
            {
                uWaiting.Show(false, this);
                if (CallBackStartFriendRaceBtnText != null)
                    CallBackStartFriendRaceBtnText(true);
            }

            if (Singleton<MultiMgr>.Instance.ModeType == eMODETYPE.FriendHost)
            {
                bool IsStart = true;
                for (int i = 0; i < UserList.Count; i++)
                {
                    if ((long)UserList[i].Desc.uuid == uuid)
                    {
                        UserList[i].IsAccept = UserInfo.eAcceptState.Accept;
                    }
                    else
                    {
                        if (UserList[i].IsAccept != UserInfo.eAcceptState.Accept)
                        {
                            IsStart = false;
                        }
                    }
                }

                if (CallBackStartFriendRaceBtn != null)
                    CallBackStartFriendRaceBtn(IsStart);
            }
            else
            {
                for (int i = 0; i < UserList.Count; i++)
                {
                    if ((long)UserList[i].Desc.uuid == uuid)
                    {
                        UserList[i].IsAccept = UserInfo.eAcceptState.Accept;
                        break;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Hides the waiting overlay and hands the result to OpenErrorPopup whatever its value; the
        /// race itself proceeds through StartLoading.
        /// </summary>
        private bool StartFriendRace(HostID remote, RmiContext rmiContext, ErrorResult result)
        {
            uWaiting.Show(false, this);
            UISystem.UIManager.OpenErrorPopup(result);
            return true;
        }

        public void RechargeToken()
        {
            this.C2SProxy.RechargeToken(HostID.HostID_Server, RmiContext.SecureReliableSend, (long)GameManager.Instance.UserData.UUID);
        }
        /// <summary>
        /// The server's token state arrives as JSON and is loaded into the local battery data.
        /// </summary>
        private bool SpentTokenInfo(HostID remote, RmiContext rmiContext, string tokenJson)
        {
            GameManager.Instance.UserData.FromJsonObjectBattery(tokenJson);
            return true;
        }
        #endregion
        
        #region CheckLoading

        /// <summary>
        /// The first heartbeat goes out 1 second after loading starts, and all counters start at
        /// zero.
        /// </summary>
        private void InitCheckLoading()
        {
            UpdateTime_SendCheckLoading = Time.realtimeSinceStartup + 1;
            CheckLoadingSendCount = 0;
            for(int i = 0; i < UserList.Count; i++)
            {
                UserList[i].CheckLoadingReceiveCount = 0;
            }
        }
        /// <summary>
        /// Every 3 seconds, each other user is checked. If a user's last heartbeat came more than 2
        /// rounds ago, for example 5 sent and last heard at round 2, the heartbeat stops and a
        /// popup calls off the match. Otherwise the round count rises and a new heartbeat is sent.
        /// </summary>
        private void CheckLoading()
        {
            if (UpdateTime_SendCheckLoading != 0 && UpdateTime_SendCheckLoading < Time.realtimeSinceStartup)
            {
                UpdateTime_SendCheckLoading = Time.realtimeSinceStartup + 3;

                for(int i = 0; i < UserList.Count; i++)
                {
                    if (UserList[i].Desc.uuid == GameManager.Instance.UserData.UUID)
                        continue;

                    if (UserList[i].CheckLoadingReceiveCount + 2 < CheckLoadingSendCount)
                    {
                        UpdateTime_SendCheckLoading = 0;
                        if (State == eSTATE.Loading)
                        {
                            UISystem.UIManager.OpenPopup(Constants.STR.Msg_Multi_RaceCancelTitle, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, UserList[i].Desc.nickname), this.MoveMainMultiLobbyUI);
                        }
                        else
                        {
                            UISystem.UIManager.OpenPopup(Constants.STR.Msg_Multi_RaceCancelTitle, string.Format(Constants.STR.Msg_Multi_leaveUserDesce1, UserList[i].Desc.nickname), this.MoveModeMultiUI);
                        }
                    }
                }

                if (UpdateTime_SendCheckLoading > 0)
                {
                    CheckLoadingSendCount++;
                    this.C2CProxy.CheckLoading(this.recentP2PGroupHostID, RmiContext.ReliableSend, GameManager.Instance.UserData.UUID);
                }
            }
        }

        /// <summary>
        /// Stamps the sender with the local round count, so the lag test compares rounds on this
        /// client's own clock.
        /// </summary>
        private bool CheckLoading(HostID remote, RmiContext rmiContext, UInt64 _uuid)
        {
            for (int i = 0; i < UserList.Count; i++)
            {
                if (UserList[i].Desc.uuid == _uuid)
                {
                    UserList[i].CheckLoadingReceiveCount = CheckLoadingSendCount;
                    break;
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Room chat from the server goes to ChattingMgr with its level cast back to the enum.
        /// </summary>
        private bool RoomChat(HostID remote, RmiContext rmiContext, string nickName, string chatMsg, int msgLevel)
        {
            ChattingMgr.Instance.AddChat(nickName, chatMsg, (ChattingMgr.eMSG_LEVEL)msgLevel);
            return true;
        }
        
        /// <summary>
        /// The message goes through the server, which relays it to the room; system lines pass
        /// SYSTEM explicitly.
        /// </summary>
        public void Send_RoomChat(string msg, ChattingMgr.eMSG_LEVEL msgLevel = ChattingMgr.eMSG_LEVEL.NORMAL)
        {
            C2SProxy.RoomChat(HostID.HostID_Server, RmiContext.ReliableSend, msg, (int)msgLevel);
        }
        
        /// <summary>
        /// Requests one ranking page; the reply comes back through Rank.
        /// </summary>
        public void RequestRanking(RankType _type, int _page)
        {
            C2SProxy.Rank(HostID.HostID_Server, RmiContext.SecureReliableSend, _type, _page);
        }
        
        /// <summary>
        /// Orders by ranking ascending. It never returns 0, so equal rankings compare as 1 in both
        /// directions.
        /// </summary>
        private int RankingSort(RankDesc _info1, RankDesc _info2)
        {
            if (_info1.ranking < _info2.ranking)
            {
                return -1;
            }
            return 1;
        }

        public DelegateDefault onChangeMatchingRankInfo;
        public DelegateDefault onChangeRankingRankInfo;
        public DelegateIntBool onChangeJoinRoom;
        public DelegateIntFloat onChangeLoadingInfo;

        public DelegateDefault onChangeMapInFriendRace;
        public DelegateDefault onChangeRaceTypeInFriendRace;
        public DelegateBool CallBackStartFriendRace;
        public DelegateBool CallBackStartFriendRaceBtn;
        public DelegateBool CallBackStartFriendRaceBtnText;
        public DelegateBool CallBackBtn;
        public DelegateDefault onChangeFriendRaceInfo;

        /// <summary>
        /// One page of a ranking: its type, the page position and its entries.
        /// </summary>
        public class cRankInfo
        {
            public RankType rankType;
            public int totalPage;
            public int page;
            public List<RankDesc> rankList = new List<RankDesc>();
        }
        /// <summary>
        /// FriendHost creates a friend room, and FriendUser joins the room of the host whose uuid
        /// is in MultiFriendRaceInfo.
        /// </summary>
        public enum eMODETYPE
        {
            None,
            RankRace,
            FriendHost,
            FriendUser,
        }
        private enum eNETWORK_STATE
        {
            Init,
            Connecting,
            LoggingOn,
            Failed,
            Close
        }
        /// <summary>
        /// The order is significant: State comparisons treat later values as further along the race
        /// flow.
        /// </summary>
        public enum eSTATE
        {
            None,
            MainLobby,
            MatchingStart,
            MatchingAccept,
            FriendMainLoby,
            FriendRaceCarSelect,
            WaitAnotherPlayer,
            Loading,
            StartCountDown,
            StartRace,
            EndCountDown,
            Result,
        }
        public delegate void DelegateIntBool(int _Slot, bool _IsOn);
        public delegate void DelegateIntFloat(int _Slot, float _Step);
        /// <summary>
        /// One row of the results screen, filled by Record.
        /// </summary>
        public class ResultRank
        {
            public long rank;
            public string pic_url;
            public string country;
            public Texture TexPic;
            public Texture TexNation;
            public UInt64 uuid;
            public string nickname;
            public long laptime;
            public bool IsDisconnect;
            public bool IsAI;
        }
        /// <summary>
        /// Results for the local player plus the full ranking list.
        /// </summary>
        public class ResultInfo
        {
            public int err;
            public long MyRank;
            public long MyBestTime;
            public long MyOldBestTime;
            public int OldrewardPoint;
            public int NewrewardPoint;
            public int rewardContainerID;
            public List<MultiMgr.ResultRank> RankList = new List<MultiMgr.ResultRank>();
            /// <summary>
            /// Resets rank to 1, clears the times and the ranking list; the reward fields keep
            /// their values.
            /// </summary>
            public void Release()
            {
                this.MyRank = 1L;
                this.MyBestTime = 0L;
                this.MyOldBestTime = 0L;
                this.RankList.Clear();
            }
            /// <summary>
            /// True only when the new time is strictly lower. With MyOldBestTime at 0, as
            /// DisconnectMoveRecord supplies, it is false for any non-negative time.
            /// </summary>
            public bool IsBestTime
            {
                get
                {
                    if (this.MyBestTime < this.MyOldBestTime)
                        return true;
                    else
                        return false;
                }
            }
        }
    }
}
