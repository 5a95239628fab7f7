// Stand-in for ProudNet (Nettention.Proud): host/RMI ids, RMI context, and the proxy/stub bases the generated classes derive from.
using System;
using System.Diagnostics;

namespace Nettention.Proud
{
    public enum HostID { HostID_None = 0, HostID_Server = 1, HostID_Last = 2 }

    public enum RmiID { RmiID_None = 0, RmiID_Last = 65535 }

    public enum EncryptMode { EM_None, EM_Secure, EM_Fast }

    public enum CompressMode { CM_None, CM_Zip }

    public class RmiContext
    {
        public static readonly RmiContext ReliableSend = new RmiContext();
        public static readonly RmiContext SecureReliableSend = new RmiContext { encryptMode = EncryptMode.EM_Secure };
        public static readonly RmiContext UnreliableSend = new RmiContext();

        public HostID sentFrom;
        public bool relayed;
        public object hostTag;
        public EncryptMode encryptMode;
        public CompressMode compressMode;
    }

    public class ReceivedMessage
    {
        public HostID RemoteHostID { get; set; }
        public Message ReadOnlyMessage { get; set; }
        public bool IsRelayed { get; set; }
        public EncryptMode EncryptMode { get; set; }
        public CompressMode CompressMode { get; set; }
    }

    public class BeforeRmiSummary
    {
        public RmiID rmiID;
        public string rmiName;
        public HostID hostID;
        public object hostTag;
    }

    public class AfterRmiSummary : BeforeRmiSummary
    {
        public long elapsedTime;
    }

    public static class PreciseCurrentTime
    {
        static readonly Stopwatch s_clock = Stopwatch.StartNew();

        public static long GetTimeMs() => s_clock.ElapsedMilliseconds;
    }

    public abstract class RmiProxy
    {
        protected internal IRmiHost core;

        public abstract RmiID[] GetRmiIDList();

        public bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
        {
            return core != null && core.Send(remotes, rmiContext, msg);
        }
    }

    public abstract class RmiStub
    {
        public delegate void BeforeRmiInvocationDelegate(BeforeRmiSummary summary);
        public delegate void AfterRmiInvocationDelegate(AfterRmiSummary summary);

        public static bool enableNotifyCallFromStub;
        public static bool enableStubProfiling;

        protected internal IRmiHost core;

        public abstract RmiID[] GetRmiIDList { get; }

        public abstract bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag);

        public virtual void NotifyCallFromStub(RmiID rmiID, string rmiName, string args)
        {
            Console.WriteLine("[ProudNet] " + rmiName + "(" + args + ")");
        }

        public void ShowUnknownHostIDWarning(HostID remote)
        {
            Console.WriteLine("[ProudNet] message from unknown host " + remote);
        }
    }

    public class Guid
    {
        public System.Guid value;

        public Guid(System.Guid value) { this.value = value; }
    }

    public class ByteArray
    {
        public byte[] data = new byte[0];
    }
}
