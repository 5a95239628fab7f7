// Stand-in for ProudNet (Nettention.Proud): the server over plain TCP on 127.0.0.1, the same wire as NetClient (its header), with P2P groups relayed by the server.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Nettention.Proud
{
    /// <summary>What the generated proxies and stubs call on the NetClient or NetServer they are attached to.</summary>
    public interface IRmiHost
    {
        bool IsSimplePacketMode();
        void PostCheckReadMessage(Message msg, string rmiName);
        void ShowNotImplementedRmiWarning(string rmiName);
        bool Send(HostID[] remotes, RmiContext rmiContext, Message msg);
    }

    public delegate void ClientJoinDelegate(HostID clientHostID);
    public delegate void ClientLeaveDelegate(HostID clientHostID);

    /// <summary>
    /// Accepts clients, gives each a HostID (join frame), hands the RMIs sent to HostID_Server to the attached stubs,
    /// sends the attached proxies' RMIs to clients or groups, and relays RMIs sent to a P2P group (MultiC2C) to every
    /// member, the sender included (ProudNet's loopback). Handlers and timers run one at a time under SyncRoot.
    /// </summary>
    public class NetServer : IRmiHost, IDisposable
    {
        const byte KindRmi = 1, KindJoin = 2, KindMemberJoin = 3, KindMemberLeave = 4;

        sealed class Remote
        {
            public HostID id;
            public TcpClient tcp;
            public readonly object sendLock = new object();
        }

        public ClientJoinDelegate ClientJoinHandler;
        public ClientLeaveDelegate ClientLeaveHandler;

        readonly object m_lock = new object();
        readonly List<RmiStub> m_stubs = new List<RmiStub>();
        readonly Dictionary<HostID, Remote> m_clients = new Dictionary<HostID, Remote>();
        readonly Dictionary<HostID, List<HostID>> m_groups = new Dictionary<HostID, List<HostID>>();
        TcpListener m_listener;
        int m_lastHostID = (int)HostID.HostID_Last;

        /// <summary>Lock this to touch the server's or its handlers' state from another thread (a timer).</summary>
        public object SyncRoot => m_lock;

        /// <summary>The port listened on (the one given, or the free one picked for 0).</summary>
        public int Port => m_listener == null ? 0 : ((IPEndPoint)m_listener.LocalEndpoint).Port;

        public void AttachProxy(RmiProxy proxy) { proxy.core = this; }

        public void AttachStub(RmiStub stub) { stub.core = this; m_stubs.Add(stub); }

        public bool IsSimplePacketMode() => false;

        public void PostCheckReadMessage(Message msg, string rmiName)
        {
            if (msg.ReadOffset != msg.Length)
                Console.WriteLine("[ProudNet server] " + rmiName + ": " + (msg.Length - msg.ReadOffset) + " bytes left unread");
        }

        public void ShowNotImplementedRmiWarning(string rmiName)
        {
            Console.WriteLine("[ProudNet server] RMI not handled: " + rmiName);
        }

        public void Start(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            var listener = m_listener;
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient tcp;
                    try
                    {
                        tcp = await listener.AcceptTcpClientAsync();
                    }
                    catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                    {
                        return;
                    }
                    tcp.NoDelay = true;
                    var remote = new Remote { tcp = tcp };
                    lock (m_lock)
                    {
                        remote.id = (HostID)(++m_lastHostID);
                        m_clients[remote.id] = remote;
                        var join = Frame(KindJoin);
                        join.Write(remote.id);
                        Write(remote, join);
                        ClientJoinHandler?.Invoke(remote.id);
                    }
                    _ = Receive(remote);
                }
            });
        }

        async Task Receive(Remote remote)
        {
            var head = new byte[4];
            try
            {
                var stream = remote.tcp.GetStream();
                while (true)
                {
                    await stream.ReadExactlyAsync(head, 0, 4);
                    var body = new byte[BinaryPrimitives.ReadInt32LittleEndian(head)];
                    await stream.ReadExactlyAsync(body, 0, body.Length);
                    lock (m_lock)
                        Dispatch(remote.id, body);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException || e is SocketException)
            {
            }
            CloseConnection(remote.id);
        }

        void Dispatch(HostID from, byte[] body)
        {
            var frame = new Message(body);
            frame.Read(out byte kind);
            frame.Read(out int n);
            if (kind != KindRmi || n < 0)
            {
                Console.WriteLine("[ProudNet server] bad frame kind " + kind + " from " + from);
                return;
            }
            var receivers = new HostID[n];
            for (int i = 0; i < n; i++)
                frame.Read(out receivers[i]);
            int start = frame.ReadOffset;
            var relayTo = new List<HostID>();
            foreach (var r in receivers)
            {
                if (r == HostID.HostID_Server)
                {
                    var rm = new ReceivedMessage { RemoteHostID = from, ReadOnlyMessage = frame };
                    bool taken = false;
                    foreach (var stub in m_stubs)
                    {
                        frame.ReadOffset = start;
                        try
                        {
                            taken = stub.ProcessReceivedMessage(rm, null);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("[ProudNet server] handler failed: " + e);
                            taken = true;
                        }
                        if (taken)
                            break;
                    }
                    if (!taken)
                        Console.WriteLine("[ProudNet server] no stub took the RMI from " + from);
                }
                else
                    relayTo.AddRange(Expand(r));
            }
            if (relayTo.Count > 0)
            {
                var relay = Frame(KindRmi);
                relay.Write(1);
                relay.Write(from);
                relay.Write(body, start, body.Length - start);
                foreach (var h in relayTo.Distinct())
                    if (m_clients.TryGetValue(h, out var remote))
                        Write(remote, relay);
            }
        }

        IEnumerable<HostID> Expand(HostID host)
        {
            if (m_groups.TryGetValue(host, out var members))
                return members.ToArray();
            return new[] { host };
        }

        static Message Frame(byte kind)
        {
            var frame = new Message();
            frame.Write(0);
            frame.Write(kind);
            return frame;
        }

        static bool Write(Remote remote, Message frame)
        {
            byte[] bytes = frame.ToArray();
            BinaryPrimitives.WriteInt32LittleEndian(bytes, bytes.Length - 4);
            try
            {
                lock (remote.sendLock)
                    remote.tcp.GetStream().Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                return false;
            }
        }

        bool IRmiHost.Send(HostID[] remotes, RmiContext rmiContext, Message msg)
        {
            var frame = Frame(KindRmi);
            frame.Write(1);
            frame.Write(HostID.HostID_Server);
            byte[] rmi = msg.ToArray();
            frame.Write(rmi, 0, rmi.Length);
            bool sent = false;
            lock (m_lock)
            {
                foreach (var h in remotes.SelectMany(Expand).Distinct())
                    if (m_clients.TryGetValue(h, out var remote))
                        sent |= Write(remote, frame);
            }
            return sent;
        }

        /// <summary>A new group of the given clients; each member hears of every member (itself included).</summary>
        public HostID CreateP2PGroup(HostID[] members)
        {
            lock (m_lock)
            {
                var group = (HostID)(++m_lastHostID);
                m_groups[group] = new List<HostID>();
                foreach (var m in members)
                    JoinP2PGroup(m, group);
                return group;
            }
        }

        public bool JoinP2PGroup(HostID member, HostID group)
        {
            lock (m_lock)
            {
                if (!m_groups.TryGetValue(group, out var members) || !m_clients.ContainsKey(member) || members.Contains(member))
                    return false;
                members.Add(member);
                foreach (var m in members)
                {
                    // The others hear of the new member; the new member hears of every member.
                    MemberFrame(m, KindMemberJoin, member, group, members.Count);
                    if (m != member)
                        MemberFrame(member, KindMemberJoin, m, group, members.Count);
                }
                return true;
            }
        }

        public bool LeaveP2PGroup(HostID member, HostID group)
        {
            lock (m_lock)
            {
                if (!m_groups.TryGetValue(group, out var members) || !members.Remove(member))
                    return false;
                foreach (var m in members)
                    MemberFrame(m, KindMemberLeave, member, group, members.Count);
                return true;
            }
        }

        public bool DestroyP2PGroup(HostID group)
        {
            lock (m_lock)
                return m_groups.Remove(group);
        }

        public HostID[] GetP2PGroupMembers(HostID group)
        {
            lock (m_lock)
                return m_groups.TryGetValue(group, out var members) ? members.ToArray() : new HostID[0];
        }

        void MemberFrame(HostID to, byte kind, HostID member, HostID group, int count)
        {
            if (!m_clients.TryGetValue(to, out var remote))
                return;
            var frame = Frame(kind);
            frame.Write(member);
            frame.Write(group);
            frame.Write(count);
            Write(remote, frame);
        }

        /// <summary>Drops a client: it leaves its groups (the other members hear of it), then ClientLeaveHandler runs.</summary>
        public bool CloseConnection(HostID client)
        {
            lock (m_lock)
            {
                if (!m_clients.TryGetValue(client, out var remote))
                    return false;
                m_clients.Remove(client);
                remote.tcp.Dispose();
                foreach (var g in m_groups.Keys.ToArray())
                    LeaveP2PGroup(client, g);
                ClientLeaveHandler?.Invoke(client);
                return true;
            }
        }

        public HostID[] GetClientHostIDs()
        {
            lock (m_lock)
                return m_clients.Keys.ToArray();
        }

        public void Stop()
        {
            m_listener?.Stop();
            foreach (var h in GetClientHostIDs())
                CloseConnection(h);
        }

        public void Dispose() => Stop();
    }
}
