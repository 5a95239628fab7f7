// Stand-in for ProudNet (Nettention.Proud): the client over plain TCP. Host REVOLT3_SERVER_HOST (default 127.0.0.1) replaces the address the game names; REVOLT3_PORT_<port>, when set, the port (servers on free ports).
// Wire: each frame is int32 length + body; body = byte kind + fields (Message encoding).
//   kind 1 RMI:  int32 n, n x HostID (client->server: receivers; server->client: the sender), then the RMI message (RmiID first).
//   kind 2 join: HostID given to this client (server->client, once after connecting).
//   kind 3/4 P2P member join/leave: HostID member, HostID group, int32 member count.
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Nettention.Proud
{
    public enum ErrorType { Ok = 0, ErrorType_Ok = 0, TCPConnectFailure = 1, DisconnectFromRemote = 2, InvalidPacketFormat = 3 }

    public class ErrorInfo
    {
        public ErrorType errorType;
        public string comment = string.Empty;

        public ErrorInfo(ErrorType type, string text = "") { errorType = type; comment = text; }

        public override string ToString() => comment.Length == 0 ? errorType.ToString() : errorType + ": " + comment;
    }

    public class RemoteOfflineEventArgs { public HostID remoteHostID; }

    public class RemoteOnlineEventArgs { public HostID remoteHostID; }

    public class NetConnectionParam
    {
        public string serverIP;
        public string clientAddrAtServer;
        public ushort serverPort;
        public bool enableAutoConnectionRecovery;
        public Guid protocolVersion;
    }

    public delegate void JoinServerCompleteDelegate(ErrorInfo info, ByteArray replyFromServer);
    public delegate void LeaveServerDelegate(ErrorInfo info);
    public delegate void ErrorDelegate(ErrorInfo info);
    public delegate void RemoteOfflineDelegate(RemoteOfflineEventArgs args);
    public delegate void RemoteOnlineDelegate(RemoteOnlineEventArgs args);
    public delegate void P2PMemberJoinDelegate(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField);
    public delegate void P2PMemberLeaveDelegate(HostID memberHostID, HostID groupHostID, int memberCount);

    public class NetClient : IDisposable, IRmiHost
    {
        internal const string HostSetting = "REVOLT3_SERVER_HOST";

        const byte KindRmi = 1, KindJoin = 2, KindMemberJoin = 3, KindMemberLeave = 4;

        public JoinServerCompleteDelegate JoinServerCompleteHandler;
        public LeaveServerDelegate LeaveServerHandler;
        public ErrorDelegate ErrorHandler;
        public RemoteOfflineDelegate ServerOfflineHandler;
        public RemoteOnlineDelegate ServerOnlineHandler;
        public P2PMemberJoinDelegate P2PMemberJoinHandler;
        public P2PMemberLeaveDelegate P2PMemberLeaveHandler;
        public RemoteOfflineDelegate P2PMemberOfflineHandler;
        public RemoteOnlineDelegate P2PMemberOnlineHandler;

        readonly List<RmiStub> m_stubs = new List<RmiStub>();
        readonly ConcurrentQueue<Action> m_events = new ConcurrentQueue<Action>();
        readonly object m_sendLock = new object();
        TcpClient m_tcp;
        HostID m_localHostID;

        public void AttachProxy(RmiProxy proxy) { proxy.core = this; }

        public void AttachStub(RmiStub stub) { stub.core = this; m_stubs.Add(stub); }

        public HostID GetLocalHostID() => m_localHostID;

        public int GetLastUnreliablePingMs(HostID remote) => 0;

        public bool IsSimplePacketMode() => false;

        public void PostCheckReadMessage(Message msg, string rmiName)
        {
            if (msg.ReadOffset != msg.Length)
                Console.WriteLine("[ProudNet] " + rmiName + ": " + (msg.Length - msg.ReadOffset) + " bytes left unread");
        }

        public void ShowNotImplementedRmiWarning(string rmiName)
        {
            Console.WriteLine("[ProudNet] RMI not handled: " + rmiName);
        }

        public bool Connect(NetConnectionParam param)
        {
            Disconnect();
            var tcp = new TcpClient { NoDelay = true };
            m_tcp = tcp;
            string host = Environment.GetEnvironmentVariable(HostSetting);
            if (string.IsNullOrEmpty(host))
                host = "127.0.0.1";
            int port;
            if (!int.TryParse(Environment.GetEnvironmentVariable("REVOLT3_PORT_" + param.serverPort), out port))
                port = param.serverPort;
            Task.Run(async () =>
            {
                try
                {
                    await tcp.ConnectAsync(host, port);
                }
                catch (Exception e)
                {
                    m_events.Enqueue(() =>
                    {
                        if (m_tcp == tcp)
                            JoinServerCompleteHandler?.Invoke(new ErrorInfo(ErrorType.TCPConnectFailure, e.Message), new ByteArray());
                    });
                    return;
                }
                await Receive(tcp);
            });
            return true;
        }

        async Task Receive(TcpClient tcp)
        {
            var head = new byte[4];
            try
            {
                var stream = tcp.GetStream();
                while (true)
                {
                    await stream.ReadExactlyAsync(head, 0, 4);
                    int n = BinaryPrimitives.ReadInt32LittleEndian(head);
                    var body = new byte[n];
                    await stream.ReadExactlyAsync(body, 0, n);
                    var frame = new Message(body);
                    m_events.Enqueue(() => { if (m_tcp == tcp) Dispatch(frame); });
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException || e is SocketException)
            {
                m_events.Enqueue(() =>
                {
                    if (m_tcp != tcp)
                        return;
                    Disconnect();
                    LeaveServerHandler?.Invoke(new ErrorInfo(ErrorType.DisconnectFromRemote, e.Message));
                });
            }
        }

        void Dispatch(Message frame)
        {
            frame.Read(out byte kind);
            frame.Read(out HostID a);
            if (kind == KindRmi)
            {
                var from = HostID.HostID_None;
                for (int i = 0; i < (int)a; i++)
                    frame.Read(out from);
                int start = frame.ReadOffset;
                var rm = new ReceivedMessage { RemoteHostID = from, IsRelayed = from != HostID.HostID_Server, ReadOnlyMessage = frame };
                foreach (var stub in m_stubs)
                {
                    frame.ReadOffset = start;
                    if (stub.ProcessReceivedMessage(rm, null))
                        return;
                }
                Console.WriteLine("[ProudNet] no stub took the RMI from " + from);
            }
            else if (kind == KindJoin)
            {
                m_localHostID = a;
                JoinServerCompleteHandler?.Invoke(new ErrorInfo(ErrorType.Ok), new ByteArray());
            }
            else if (kind == KindMemberJoin || kind == KindMemberLeave)
            {
                frame.Read(out HostID group);
                frame.Read(out int count);
                if (kind == KindMemberJoin)
                    P2PMemberJoinHandler?.Invoke(a, group, count, new ByteArray());
                else
                    P2PMemberLeaveHandler?.Invoke(a, group, count);
            }
            else
                ErrorHandler?.Invoke(new ErrorInfo(ErrorType.InvalidPacketFormat, "frame kind " + kind));
        }

        bool IRmiHost.Send(HostID[] remotes, RmiContext rmiContext, Message msg) => Send(remotes, rmiContext, msg);

        internal bool Send(HostID[] remotes, RmiContext rmiContext, Message msg)
        {
            var tcp = m_tcp;
            if (tcp == null || !tcp.Connected)
                return false;
            var frame = new Message();
            frame.Write(0);
            frame.Write(KindRmi);
            frame.Write(remotes.Length);
            foreach (var r in remotes)
                frame.Write(r);
            byte[] rmi = msg.ToArray();
            frame.Write(rmi, 0, rmi.Length);
            byte[] bytes = frame.ToArray();
            BinaryPrimitives.WriteInt32LittleEndian(bytes, bytes.Length - 4);
            try
            {
                lock (m_sendLock)
                    tcp.GetStream().Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                return false;
            }
        }

        public void FrameMove()
        {
            while (m_events.TryDequeue(out var e))
                e();
        }

        public void Disconnect()
        {
            var tcp = m_tcp;
            m_tcp = null;
            m_localHostID = HostID.HostID_None;
            tcp?.Dispose();
        }

        public void Dispose() => Disconnect();
    }
}
