/*
 * Defines the server-to-client messages of a chat service on top of the ProudNet RmiProxy. Common
 * gives each message a fixed RmiID in the block 40001 to 40017 and collects all seventeen IDs in
 * RmiIDList, which Proxy reports through GetRmiIDList. Each send method in Proxy builds a new
 * Message, copies the core's simple-packet setting onto it, writes the message's RmiID first and
 * then its arguments in a fixed order, and passes it to RmiSend with the matching ID and name
 * string. Every message has two overloads: one takes a single HostID and wraps it in a one-element
 * array, and the other takes an array of hosts. Whatever reads these messages must read the fields
 * in the same order and with the same types as they are written here.
 */
using Nettention.Proud;
using System.Collections.Generic;

namespace ChatS2C
{
    /// <summary>
    /// Holds the wire IDs shared by the sending and receiving sides, so changing any value changes
    /// the format both sides must agree on.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// IDs run from 40001 upward, one apart, with no gaps or repeats; a new message needs an
        /// unused value and an entry in RmiIDList as well.
        /// </summary>
        public const RmiID Login = (RmiID)40001;
        public const RmiID Chat = (RmiID)40002;
        public const RmiID SystemMsg = (RmiID)40003;
        public const RmiID EnterChannel = (RmiID)40004;
        public const RmiID LeaveChannel = (RmiID)40005;
        public const RmiID PvpServerInfo = (RmiID)40006;
        public const RmiID GetFriendRaceInvitation = (RmiID)40007;
        public const RmiID InviteFriend = (RmiID)40008;
        public const RmiID AcceptFriend = (RmiID)40009;
        public const RmiID RejectFriend = (RmiID)40010;
        public const RmiID NotifyInviteFriend = (RmiID)40011;
        public const RmiID ShutDown = (RmiID)40012;
        public const RmiID ChangeRegion = (RmiID)40013;
        public const RmiID NoticeList = (RmiID)40014;
        public const RmiID AddNotice = (RmiID)40015;
        public const RmiID DelNotice = (RmiID)40016;
        public const RmiID OnceNotice = (RmiID)40017;
        /// <summary>
        /// Lists all seventeen IDs above, and GetRmiIDList returns this array itself, so an ID left
        /// out of it is not reported by the proxy even though its send methods still use it.
        /// </summary>
        public static RmiID[] RmiIDList = new RmiID[]{Login, Chat, SystemMsg, EnterChannel, LeaveChannel, PvpServerInfo, GetFriendRaceInvitation , 
            InviteFriend , AcceptFriend , RejectFriend , NotifyInviteFriend , ShutDown , ChangeRegion , NoticeList , AddNotice , DelNotice , OnceNotice};
    }
    /// <summary>
    /// Sends each message by hand-writing its fields into a Message, relying on the inherited core
    /// and RmiSend from RmiProxy.
    /// </summary>
    public class Proxy : RmiProxy
    {
		/// <summary>
		/// Each name string is passed to RmiSend together with its RmiID and matches that message's
		/// ID constant, so the two must be changed together.
		/// </summary>
		private const string RmiName_Login = "Login";
		private const string RmiName_Chat = "Chat";
		private const string RmiName_SystemMsg = "SystemMsg";
		private const string RmiName_EnterChannel = "EnterChannel";
		private const string RmiName_LeaveChannel = "LeaveChannel";
        private const string RmiName_PvpServerInfo = "PvpServerInfo";
		private const string RmiName_GetFriendRaceInvitation = "GetFriendRaceInvitation";
		private const string RmiName_InviteFriend = "InviteFriend";
		private const string RmiName_AcceptFriend = "AcceptFriend";
		private const string RmiName_RejectFriend = "RejectFriend";
		private const string RmiName_NotifyInviteFriend = "NotifyInviteFriend";
		private const string RmiName_ShutDown = "ShutDown";
		private const string RmiName_ChangeRegion = "ChangeRegion";
		private const string RmiName_NoticeList = "NoticeList";
		private const string RmiName_AddNotice = "AddNotice";
		private const string RmiName_DelNotice = "DelNotice";
		private const string RmiName_OnceNotice = "OnceNotice";
        /// <summary>
        /// Sends an ErrorResult as the only payload after the ID; the stream is [40001][result].
        /// </summary>
        public bool Login(HostID remote, RmiContext rmiContext, ErrorResult result)
        {
            Message msg = new Message();
            // The message takes its packet mode from core at send time, so every send reflects the
            // mode the core reports at that moment.
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.Login;
            // The ID goes first because the fields that follow are read in order, and the reader
            // must know the message type before it can decode them.
            msg.Write(msgID);
            // ErrorResult goes through Multi.Marshaler, the custom-type writer, while strings and
            // numbers in other methods go through the ProudNet Marshaler.
            Multi.Marshaler.Write(msg, result);

            // A single target is wrapped in a one-element array so both overloads go through the
            // same RmiSend call.
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_Login, Common.Login);
        }
        /// <summary>
        /// Builds the same bytes as the single-host Login and only differs in sending the one
        /// message to every host in remotes.
        /// </summary>
        public bool Login(HostID[] remotes, RmiContext rmiContext, ErrorResult result)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.Login;
            msg.Write(msgID);
            Multi.Marshaler.Write(msg, result);

            return RmiSend(remotes, rmiContext, msg, RmiName_Login, Common.Login);
        }
        /// <summary>
        /// Payload order is nickName, chatMsg, msgLevel, so a call with level 2 writes
        /// [40002][nickName][chatMsg][2].
        /// </summary>
        public bool Chat(HostID remote, RmiContext rmiContext, string nickName, string chatMsg, int msgLevel)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.Chat;
            msg.Write(msgID);
            Marshaler.Write(msg, nickName);
            Marshaler.Write(msg, chatMsg);
            Marshaler.Write(msg, msgLevel);

            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_Chat, Common.Chat);
        }
        /// <summary>
        /// Array form of Chat; the field order must stay identical to the single-host overload
        /// above.
        /// </summary>
        public bool Chat(HostID[] remotes, RmiContext rmiContext, string nickName, string chatMsg, int msgLevel)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.Chat;
            msg.Write(msgID);
            Marshaler.Write(msg, nickName);
            Marshaler.Write(msg, chatMsg);
            Marshaler.Write(msg, msgLevel);

            return RmiSend(remotes, rmiContext, msg, RmiName_Chat, Common.Chat);
        }
        /// <summary>
        /// Writes two strings after the ID, nickName then msgS, with no ErrorResult.
        /// </summary>
        public bool SystemMsg(HostID remote, RmiContext rmiContext, string nickName, string msgS)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.SystemMsg;
            msg.Write(msgID);
            Marshaler.Write(msg, nickName);
            Marshaler.Write(msg, msgS);

            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_SystemMsg, Common.SystemMsg);
        }
        public bool SystemMsg(HostID[] remotes, RmiContext rmiContext, string nickName, string msgS)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.SystemMsg;
            msg.Write(msgID);
            Marshaler.Write(msg, nickName);
            Marshaler.Write(msg, msgS);

            return RmiSend(remotes, rmiContext, msg, RmiName_SystemMsg, Common.SystemMsg);
        }
        /// <summary>
        /// Same layout as Login, only the ID differs: [40004][result].
        /// </summary>
        public bool EnterChannel(HostID remote, RmiContext rmiContext, ErrorResult result)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.EnterChannel;
            msg.Write(msgID);
            Multi.Marshaler.Write(msg, result);

            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_EnterChannel, Common.EnterChannel);
        }
        public bool EnterChannel(HostID[] remotes, RmiContext rmiContext, ErrorResult result)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.EnterChannel;
            msg.Write(msgID);
            Multi.Marshaler.Write(msg, result);

            return RmiSend(remotes, rmiContext, msg, RmiName_EnterChannel, Common.EnterChannel);
        }
        /// <summary>
        /// Same layout as EnterChannel with ID 40005.
        /// </summary>
        public bool LeaveChannel(HostID remote, RmiContext rmiContext, ErrorResult result)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.LeaveChannel;
            msg.Write(msgID);
            Multi.Marshaler.Write(msg, result);

            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_LeaveChannel, Common.LeaveChannel);
        }
        public bool LeaveChannel(HostID[] remotes, RmiContext rmiContext, ErrorResult result)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.LeaveChannel;
            msg.Write(msgID);
            Multi.Marshaler.Write(msg, result);

            return RmiSend(remotes, rmiContext, msg, RmiName_LeaveChannel, Common.LeaveChannel);
        }
        /// <summary>
        /// Writes result, then ip as a string, then port as an int; for port 7000 the stream is
        /// [40006][result][ip][7000].
        /// </summary>
        public bool PvpServerInfo(HostID remote, RmiContext rmiContext, ErrorResult result, string ip, int port)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.PvpServerInfo;
            msg.Write(msgID);
            Multi.Marshaler.Write(msg, result);
            Marshaler.Write(msg, ip);
            Marshaler.Write(msg, port);

            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_PvpServerInfo, Common.PvpServerInfo);
        }
        /// <summary>
        /// Array form of PvpServerInfo, with the same three fields in the same order.
        /// </summary>
        public bool PvpServerInfo(HostID[] remotes, RmiContext rmiContext, ErrorResult result, string ip, int port)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID msgID = Common.PvpServerInfo;
            msg.Write(msgID);
            Multi.Marshaler.Write(msg, result);
            Marshaler.Write(msg, ip);
            Marshaler.Write(msg, port);

            return RmiSend(remotes, rmiContext, msg, RmiName_PvpServerInfo, Common.PvpServerInfo);
        }
		
		/// <summary>
		/// Carries no ErrorResult: the fields are ip, port, hostuuid as a long, hostName and
		/// remainTime, in that order, and swapping the int and long fields would shift every later
		/// read.
		/// </summary>
		public bool GetFriendRaceInvitation(HostID remote, RmiContext rmiContext, string ip, int port, long hostuuid,string hostName, int remainTime){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.GetFriendRaceInvitation;
			msg.Write(msgID);
			Marshaler.Write(msg, ip);
			Marshaler.Write(msg, port);
			Marshaler.Write (msg, hostuuid);
			Marshaler.Write (msg, hostName);
			Marshaler.Write (msg, remainTime);
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_GetFriendRaceInvitation, Common.GetFriendRaceInvitation);
		}
		/// <summary>
		/// Array form of GetFriendRaceInvitation, writing the five fields in the same order.
		/// </summary>
		public bool GetFriendRaceInvitation(HostID[] remotes, RmiContext rmiContext, string ip, int port, long hostuuid,string hostName, int remainTime){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.GetFriendRaceInvitation;
			msg.Write(msgID);
			Marshaler.Write(msg, ip);
			Marshaler.Write(msg, port);
			Marshaler.Write (msg, hostuuid);
			Marshaler.Write (msg, hostName);
			Marshaler.Write (msg, remainTime);
			return RmiSend(remotes, rmiContext, msg, RmiName_GetFriendRaceInvitation, Common.GetFriendRaceInvitation);
		}
		/// <summary>
		/// Same layout as Login with ID 40008.
		/// </summary>
		public bool InviteFriend(HostID remote, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.InviteFriend;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_InviteFriend, Common.InviteFriend);
		}
		/// <summary>
		/// Array form of InviteFriend.
		/// </summary>
		public bool InviteFriend(HostID[] remotes, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.InviteFriend;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			return RmiSend(remotes, rmiContext, msg, RmiName_InviteFriend, Common.InviteFriend);
		}
		/// <summary>
		/// Same layout as Login with ID 40009.
		/// </summary>
		public bool AcceptFriend(HostID remote, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.AcceptFriend;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_AcceptFriend, Common.AcceptFriend);
		}
		/// <summary>
		/// Array form of AcceptFriend.
		/// </summary>
		public bool AcceptFriend(HostID[] remotes, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.AcceptFriend;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			return RmiSend(remotes, rmiContext, msg, RmiName_AcceptFriend, Common.AcceptFriend);
		}
		/// <summary>
		/// Same layout as Login with ID 40010.
		/// </summary>
		public bool RejectFriend(HostID remote, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.RejectFriend;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_RejectFriend, Common.RejectFriend);
		}
		/// <summary>
		/// Array form of RejectFriend.
		/// </summary>
		public bool RejectFriend(HostID[] remotes, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.RejectFriend;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			return RmiSend(remotes, rmiContext, msg, RmiName_RejectFriend, Common.RejectFriend);
		}
		/// <summary>
		/// Has no payload at all; the message is just the ID 40011, so the receiver reads nothing
		/// after it.
		/// </summary>
		public bool NotifyInviteFriend(HostID remote, RmiContext rmiContext){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.NotifyInviteFriend;
			msg.Write(msgID);
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_NotifyInviteFriend, Common.NotifyInviteFriend);
		}
		/// <summary>
		/// Array form of NotifyInviteFriend, also with only the ID.
		/// </summary>
		public bool NotifyInviteFriend(HostID[] remotes, RmiContext rmiContext){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.NotifyInviteFriend;
			msg.Write(msgID);
			return RmiSend(remotes, rmiContext, msg, RmiName_NotifyInviteFriend, Common.NotifyInviteFriend);
		}
		/// <summary>
		/// Writes msgType as an int before the systemMsg string, which is the reverse of the
		/// string-first order used by Chat.
		/// </summary>
		public bool ShutDown(HostID remote, RmiContext rmiContext, int msgType, string systemMsg){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.ShutDown;
			msg.Write(msgID);
			Marshaler.Write(msg, msgType);
			Marshaler.Write(msg, systemMsg);
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_ShutDown, Common.ShutDown);
		}
		/// <summary>
		/// Array form of ShutDown, with msgType then systemMsg.
		/// </summary>
		public bool ShutDown(HostID[] remotes, RmiContext rmiContext, int msgType, string systemMsg){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.ShutDown;
			msg.Write(msgID);
			Marshaler.Write(msg, msgType);
			Marshaler.Write(msg, systemMsg);
			return RmiSend(remotes, rmiContext, msg, RmiName_ShutDown, Common.ShutDown);
		}	
		/// <summary>
		/// Writes result and then region as an int, for example [40013][result][3] for region 3.
		/// </summary>
		public bool ChangeRegion(HostID remote, RmiContext rmiContext, ErrorResult result, int region){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.ChangeRegion;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			Marshaler.Write(msg, region);
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_ChangeRegion, Common.ChangeRegion);
		}
		/// <summary>
		/// Array form of ChangeRegion with the same two fields.
		/// </summary>
		public bool ChangeRegion(HostID[] remotes, RmiContext rmiContext, ErrorResult result, int region){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.ChangeRegion;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			Marshaler.Write(msg, region);
			return RmiSend(remotes, rmiContext, msg, RmiName_ChangeRegion, Common.ChangeRegion);
		}
		/// <summary>
		/// The whole list of Multi.NoticeMsg is written through Multi.Marshaler, so how the list is
		/// laid out on the wire depends on that marshaler.
		/// </summary>
		public bool NoticeList(HostID remote, RmiContext rmiContext, List<Multi.NoticeMsg> noticelist){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.NoticeList;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, noticelist);
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_NoticeList, Common.NoticeList);
		}
		/// <summary>
		/// Array form of NoticeList, sending the same list to every host.
		/// </summary>
		public bool NoticeList(HostID[] remotes, RmiContext rmiContext, List<Multi.NoticeMsg> noticelist){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.NoticeList;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, noticelist);
			return RmiSend(remotes, rmiContext, msg, RmiName_NoticeList, Common.NoticeList);
		}
		/// <summary>
		/// Same layout as Login with ID 40015.
		/// </summary>
		public bool AddNotice(HostID remote, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.AddNotice;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_AddNotice, Common.AddNotice);
		}
		/// <summary>
		/// Array form of AddNotice.
		/// </summary>
		public bool AddNotice(HostID[] remotes, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.AddNotice;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			
			return RmiSend(remotes, rmiContext, msg, RmiName_AddNotice, Common.AddNotice);
		}
		/// <summary>
		/// Same layout as Login with ID 40016.
		/// </summary>
		public bool DelNotice(HostID remote, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.DelNotice;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_DelNotice, Common.DelNotice);
		}
		/// <summary>
		/// Array form of DelNotice.
		/// </summary>
		public bool DelNotice(HostID[] remotes, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.DelNotice;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			
			return RmiSend(remotes, rmiContext, msg, RmiName_DelNotice, Common.DelNotice);
		}
		/// <summary>
		/// Same layout as Login with ID 40017.
		/// </summary>
		public bool OnceNotice(HostID remote, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.OnceNotice;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			
			return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_OnceNotice, Common.OnceNotice);
		}
		/// <summary>
		/// Array form of OnceNotice.
		/// </summary>
		public bool OnceNotice(HostID[] remotes, RmiContext rmiContext, ErrorResult result){
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID msgID = Common.OnceNotice;
			msg.Write(msgID);
			Multi.Marshaler.Write(msg, result);
			
			return RmiSend(remotes, rmiContext, msg, RmiName_OnceNotice, Common.OnceNotice);
		}
		/// <summary>
		/// Holds the same text as RmiName_Login, the name of the message with the lowest ID.
		/// </summary>
		private const string RmiName_First = "Login";
        /// <summary>
        /// Returns the shared static array from Common rather than a copy, so any change made to
        /// Common.RmiIDList shows through here.
        /// </summary>
        public override RmiID[] GetRmiIDList()
        {
            return Common.RmiIDList;
        }
    }
}
