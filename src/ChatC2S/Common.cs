/*
 * Defines the numeric identifiers for a set of remote calls and a ProudNet proxy that sends each
 * of those calls to one or more hosts. Common holds sixteen consecutive RmiID constants from 30001
 * to 30016 and an array of all of them. Proxy reads those constants when it builds each message
 * and returns the array from GetRmiIDList. Every proxy method creates a fresh Message, copies the
 * core's simple packet mode onto it, writes the call's RmiID, and then writes the arguments in
 * parameter order. It then passes the message, the target hosts, the caller's RmiContext, a name
 * string and the same ID to RmiSend, and returns RmiSend's bool result.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using LitJson;
using Nettention.Proud;
using UnityEngine;

namespace ChatC2S {
    /// <summary>
    /// Holds the wire identifiers for every call in this group. Proxy writes each ID as the first
    /// field of a message and also passes it to RmiSend, so the number on a message is what tells
    /// one call from another.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// The IDs run without gaps from 30001 to 30016, one per call. A new call needs an unused
        /// value here, and an entry in RmiIDList if it should be reported by GetRmiIDList.
        /// </summary>
        public const RmiID Login = (RmiID)30001;
        public const RmiID Chat = (RmiID)30002;
        public const RmiID ChannelList = (RmiID)30003;
        public const RmiID EnterChannel = (RmiID)30004;
        public const RmiID LeaveChannel = (RmiID)30005;
        public const RmiID GetPvpServerInfo = (RmiID)30006;
        public const RmiID GetFriendRaceInvitation = (RmiID)30007;
        public const RmiID InviteFriend = (RmiID)30008;
        public const RmiID AcceptFriend = (RmiID)30009;
        public const RmiID RejectFriend = (RmiID)30010;
        public const RmiID LoginwithShard= (RmiID)30011;
        public const RmiID ChangeRegion= (RmiID)30012;
        public const RmiID GetNoticeList= (RmiID)30013;
        public const RmiID AddNotice = (RmiID)30014;
        public const RmiID DelNotice = (RmiID)30015;
        public const RmiID OnceNotice = (RmiID)30016;
        /// <summary>
        /// Lists all sixteen constants in declaration order. Proxy.GetRmiIDList returns this same
        /// array instance, so an ID left out of it is not reported through the proxy.
        /// </summary>
        public static RmiID[] RmiIDList = new RmiID[]
        {
            Login,
            Chat,
            ChannelList,
            EnterChannel,
            LeaveChannel,
            GetPvpServerInfo,
            GetFriendRaceInvitation,
            InviteFriend,
            AcceptFriend,
            RejectFriend,
            LoginwithShard,
            ChangeRegion,
            GetNoticeList,
            AddNotice,
            DelNotice,
            OnceNotice
        };

    }

}


namespace ChatC2S
{
    /// <summary>
    /// This is proxy class that can call remote(server-side or client-side) RMI 
    /// functions or HOST's RMI functions. All RMI call stubs are defined as public
    /// functions.
    /// </summary>
    public class Proxy : RmiProxy
    {
        /// <summary>
        /// Each constant holds its call's method name as text. It is handed to RmiSend next to the
        /// matching RmiID, so every call has both a number and a name.
        /// </summary>
        private const string RmiName_Login = "Login";
        private const string RmiName_Chat = "Chat";
        private const string RmiName_ChannelList = "ChannelList";
        private const string RmiName_EnterChannel = "EnterChannel";
        private const string RmiName_LeaveChannel = "LeaveChannel";
        private const string RmiName_GetPvpServerInfo = "GetPvpServerInfo";
        private const string RmiName_GetFriendRaceInvitation = "GetFriendRaceInvitation";
        private const string RmiName_InviteFriend = "InviteFriend";
        private const string RmiName_AcceptFriend = "AcceptFriend";
        private const string RmiName_RejectFriend = "RejectFriend";
        private const string RmiName_LoginwithShard = "LoginwithShard";
        private const string RmiName_ChangeRegion = "ChangeRegion";
        private const string RmiName_GetNoticeList = "GetNoticeList";
        private const string RmiName_AddNotice = "AddNotice";
        private const string RmiName_DelNotice = "DelNotice";
        private const string RmiName_OnceNotice = "OnceNotice";
        /// <summary>
        /// Holds the same text as RmiName_Login, and Login is also the first entry in
        /// Common.RmiIDList.
        /// </summary>
        private const string RmiName_First = "Login";

        /// <summary>
        /// Sets no state of its own. The core read by every send method is not declared in this
        /// class, so it comes from the RmiProxy base.
        /// </summary>
        public Proxy()
        {
        }

        ////////////////////////////////////////////////////////////////
        //
        //  Proxy functions : call these to call to remote
        //
        ////////////////////////////////////////////////////////////////

        
        public bool Login(HostID remote, RmiContext rmiContext, long uuid)
        {
            // Each call starts from a new Message, so nothing from an earlier call is carried into
            // this payload.
            Message msg = new Message();
            // The mode is copied from the core before anything is written, so every write below
            // uses the core's current setting.
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.Login;
            // The ID is always the first field, ahead of any argument.
            msg.Write( rmiID );
            // The uuid is written as a long. For uuid 7 the payload is Common.Login followed by 7.
            Marshaler.Write(msg,uuid);
            
            // The single target is wrapped in a one-element array, so this overload sends exactly
            // what the array overload would send for new HostID[]{remote}.
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_Login, Common.Login);
        }
        
        /// <summary>
        /// Builds the same payload as the single-host Login but hands the caller's array straight
        /// to RmiSend, so one message goes to every listed host.
        /// </summary>
        public bool Login(HostID[] remotes, RmiContext rmiContext, long uuid)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.Login;
            msg.Write( rmiID );
            Marshaler.Write(msg,uuid);
            
            return RmiSend(remotes, rmiContext, msg, RmiName_Login, Common.Login);
        }
        
        
        /// <summary>
        /// Writes three fields after the ID in parameter order. For example, Chat(remote, ctx, 42,
        /// "hi", 1) produces Common.Chat, 42 as a long, "hi", and then 1 as an int.
        /// </summary>
        public bool Chat(HostID remote, RmiContext rmiContext, long uuid, string chatMsg, int msgLevel)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.Chat;
            msg.Write( rmiID );
            Marshaler.Write(msg,uuid);
            Marshaler.Write(msg,chatMsg);
            // msgLevel is the last field. Reordering these writes would change the layout that a
            // reader of the message has to consume in sequence.
            Marshaler.Write(msg,msgLevel);
            
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_Chat, Common.Chat);
        }
        
        /// <summary>
        /// Same layout as the single-host Chat. Only the target list differs.
        /// </summary>
        public bool Chat(HostID[] remotes, RmiContext rmiContext, long uuid, string chatMsg, int msgLevel)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.Chat;
            msg.Write( rmiID );
            Marshaler.Write(msg,uuid);
            Marshaler.Write(msg,chatMsg);
            Marshaler.Write(msg,msgLevel);
            
            return RmiSend(remotes, rmiContext, msg, RmiName_Chat, Common.Chat);
        }
        
        
        /// <summary>
        /// Carries no arguments, so the message holds only the ChannelList ID.
        /// </summary>
        public bool ChannelList(HostID remote, RmiContext rmiContext )
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.ChannelList;
            msg.Write( rmiID );
            
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_ChannelList, Common.ChannelList);
        }
        
        public bool ChannelList(HostID[] remotes, RmiContext rmiContext )
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.ChannelList;
            msg.Write( rmiID );
            
            return RmiSend(remotes, rmiContext, msg, RmiName_ChannelList, Common.ChannelList);
        }
        
        
        /// <summary>
        /// Writes the channel number as a single int after the ID. No range check is made here, so
        /// any int is sent as given.
        /// </summary>
        public bool EnterChannel(HostID remote, RmiContext rmiContext, int channelNumber)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.EnterChannel;
            msg.Write( rmiID );
            Marshaler.Write(msg,channelNumber);
            
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_EnterChannel, Common.EnterChannel);
        }
        
        public bool EnterChannel(HostID[] remotes, RmiContext rmiContext, int channelNumber)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.EnterChannel;
            msg.Write( rmiID );
            Marshaler.Write(msg,channelNumber);
            
            return RmiSend(remotes, rmiContext, msg, RmiName_EnterChannel, Common.EnterChannel);
        }
        
        
        /// <summary>
        /// Like ChannelList, the payload is just the ID.
        /// </summary>
        public bool LeaveChannel(HostID remote, RmiContext rmiContext )
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.LeaveChannel;
            msg.Write( rmiID );
            
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_LeaveChannel, Common.LeaveChannel);
        }
        
        public bool LeaveChannel(HostID[] remotes, RmiContext rmiContext )
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.LeaveChannel;
            msg.Write( rmiID );
            
            return RmiSend(remotes, rmiContext, msg, RmiName_LeaveChannel, Common.LeaveChannel);
        }
        
        
        /// <summary>
        /// The reqType int is sent unchanged after the ID. Its meaning is not checked or
        /// interpreted here.
        /// </summary>
        public bool GetPvpServerInfo(HostID remote, RmiContext rmiContext, int reqType)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.GetPvpServerInfo;
            msg.Write( rmiID );
            Marshaler.Write(msg,reqType);
            
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_GetPvpServerInfo, Common.GetPvpServerInfo);
        }
        
        public bool GetPvpServerInfo(HostID[] remotes, RmiContext rmiContext, int reqType)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.GetPvpServerInfo;
            msg.Write( rmiID );
            Marshaler.Write(msg,reqType);
            
            return RmiSend(remotes, rmiContext, msg, RmiName_GetPvpServerInfo, Common.GetPvpServerInfo);
        }
        
        
        
        /// <summary>
        /// Takes no arguments and sends only the GetFriendRaceInvitation ID.
        /// </summary>
        public bool GetFriendRaceInvitation(HostID remote, RmiContext rmiContext )
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.GetFriendRaceInvitation;
            msg.Write( rmiID );
            
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_GetFriendRaceInvitation, Common.GetFriendRaceInvitation);
        }
        
        public bool GetFriendRaceInvitation(HostID[] remotes, RmiContext rmiContext )
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.GetFriendRaceInvitation;
            msg.Write( rmiID );
            
            return RmiSend(remotes, rmiContext, msg, RmiName_GetFriendRaceInvitation, Common.GetFriendRaceInvitation);
        }
        
        
        /// <summary>
        /// Writes two strings, hostToken first and then targetToken. Swapping the writes would swap
        /// the two values as they are read on the other side.
        /// </summary>
        public bool InviteFriend(HostID remote, RmiContext rmiContext, string hostToken, string targetToken)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.InviteFriend;
            msg.Write( rmiID );
            Marshaler.Write(msg,hostToken);
            Marshaler.Write(msg,targetToken);
            
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_InviteFriend, Common.InviteFriend);
        }
        
        public bool InviteFriend(HostID[] remotes, RmiContext rmiContext, string hostToken, string targetToken)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.InviteFriend;
            msg.Write( rmiID );
            Marshaler.Write(msg,hostToken);
            Marshaler.Write(msg,targetToken);
            
            return RmiSend(remotes, rmiContext, msg, RmiName_InviteFriend, Common.InviteFriend);
        }
        
        
        /// <summary>
        /// Writes the token string and then the whole friends list, both after the ID.
        /// </summary>
        public bool AcceptFriend(HostID remote, RmiContext rmiContext, string token, List<string> friends)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.AcceptFriend;
            msg.Write( rmiID );
            Marshaler.Write(msg,token);
            // The list goes through Multi.Marshaler.Write, not Marshaler.Write, which is used for
            // the single values in this class.
            Multi.Marshaler.Write(msg,friends);
            
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_AcceptFriend, Common.AcceptFriend);
        }
        
        public bool AcceptFriend(HostID[] remotes, RmiContext rmiContext, string token, List<string> friends)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.AcceptFriend;
            msg.Write( rmiID );
            Marshaler.Write(msg,token);
            Multi.Marshaler.Write(msg,friends);
            
            return RmiSend(remotes, rmiContext, msg, RmiName_AcceptFriend, Common.AcceptFriend);
        }
        
        
        /// <summary>
        /// Has the same field layout as AcceptFriend: token, then the list written by
        /// Multi.Marshaler. Only the RmiID tells the two messages apart.
        /// </summary>
        public bool RejectFriend(HostID remote, RmiContext rmiContext, string token, List<string> friends)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.RejectFriend;
            msg.Write( rmiID );
            Marshaler.Write(msg,token);
            Multi.Marshaler.Write(msg,friends);
            
            return RmiSend(new HostID[]{remote}, rmiContext, msg, RmiName_RejectFriend, Common.RejectFriend);
        }
        
        public bool RejectFriend(HostID[] remotes, RmiContext rmiContext, string token, List<string> friends)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.RejectFriend;
            msg.Write( rmiID );
            Marshaler.Write(msg,token);
            Multi.Marshaler.Write(msg,friends);
            
            return RmiSend(remotes, rmiContext, msg, RmiName_RejectFriend, Common.RejectFriend);
        }

        /// <summary>
        /// Starts with the same uuid field as Login and then adds shardnum as an int. For example,
        /// uuid 7 with shard 2 gives Common.LoginwithShard, 7, 2.
        /// </summary>
        public bool LoginwithShard(HostID remote, RmiContext rmiContext, long uuid, int shardnum)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.LoginwithShard;
            msg.Write(rmiID);
            Marshaler.Write(msg, uuid);
            Marshaler.Write(msg, shardnum);

            return RmiSend(new HostID[] { remote }, rmiContext, msg, RmiName_LoginwithShard, Common.LoginwithShard);
        }

        public bool LoginwithShard(HostID[] remotes, RmiContext rmiContext, long uuid, int shardnum)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.LoginwithShard;
            msg.Write(rmiID);
            Marshaler.Write(msg, uuid);
            Marshaler.Write(msg, shardnum);

            return RmiSend(remotes, rmiContext, msg, RmiName_LoginwithShard, Common.LoginwithShard);
        }



        /// <summary>
        /// Sends the region number as one int after the ID.
        /// </summary>
        public bool ChangeRegion(HostID remote, RmiContext rmiContext, int region)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.ChangeRegion;
            msg.Write(rmiID);
            Marshaler.Write(msg,region);

            return RmiSend(new HostID[] { remote }, rmiContext, msg, RmiName_ChangeRegion, Common.ChangeRegion);
        }

        public bool ChangeRegion(HostID[] remotes, RmiContext rmiContext, int region)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.ChangeRegion;
            msg.Write(rmiID);
            Marshaler.Write(msg,region);

            return RmiSend(remotes, rmiContext, msg, RmiName_ChangeRegion, Common.ChangeRegion);
        }


        /// <summary>
        /// No arguments, so only the GetNoticeList ID is written before the message is sent.
        /// </summary>
        public bool GetNoticeList(HostID remote,RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.GetNoticeList;
            msg.Write(rmiID);

            return  RmiSend(new HostID[] { remote }, rmiContext, msg, RmiName_GetNoticeList, Common.GetNoticeList);
        }
        public bool GetNoticeList(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.GetNoticeList;
            msg.Write(rmiID);

            return RmiSend(remotes, rmiContext, msg, RmiName_GetNoticeList, Common.GetNoticeList);
        }

        /// <summary>
        /// Writes the notice text as one string after the ID. This overload sends to the single
        /// remote as a one-element array.
        /// </summary>
        public bool AddNotice(HostID remote, RmiContext rmiContext,string notice)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.AddNotice;
            msg.Write(rmiID);
            Marshaler.Write(msg,notice);
            return  RmiSend(new HostID[] { remote }, rmiContext, msg, RmiName_AddNotice, Common.AddNotice);
        }
        public bool AddNotice(HostID[] remotes, RmiContext rmiContext, string notice)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.AddNotice;
            msg.Write(rmiID);
            Marshaler.Write(msg, notice);

            return RmiSend(remotes, rmiContext, msg, RmiName_AddNotice, Common.AddNotice);
        }

        /// <summary>
        /// Sends idx as an int, unchanged, after the DelNotice ID.
        /// </summary>
        public bool DelNotice(HostID remote, RmiContext rmiContext, int idx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.DelNotice;
            msg.Write(rmiID);
            Marshaler.Write(msg, idx);
            return RmiSend(new HostID[] { remote }, rmiContext, msg, RmiName_DelNotice, Common.DelNotice);
        }
        public bool DelNotice(HostID[] remotes, RmiContext rmiContext, int idx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.DelNotice;
            msg.Write(rmiID);
            Marshaler.Write(msg, idx);

            return RmiSend(remotes, rmiContext, msg, RmiName_DelNotice, Common.DelNotice);
        }

        /// <summary>
        /// Uses the same payload as AddNotice, a single string, and only the ID written first
        /// differs. Passing the wrong ID here would make one request look like the other.
        /// </summary>
        public bool OnceNotice(HostID remote, RmiContext rmiContext, string notice)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.OnceNotice;
            msg.Write(rmiID);
            Marshaler.Write(msg, notice);
            return RmiSend(new HostID[] { remote }, rmiContext, msg, RmiName_OnceNotice, Common.OnceNotice);
        }
        public bool OnceNotice(HostID[] remotes, RmiContext rmiContext, string notice)
        {
            Message msg = new Message();
            msg.SimplePacketMode = core.IsSimplePacketMode();
            RmiID rmiID = Common.OnceNotice;
            msg.Write(rmiID);
            Marshaler.Write(msg, notice);

            return RmiSend(remotes, rmiContext, msg, RmiName_OnceNotice, Common.OnceNotice);
        }

        // 
        // Get the list of RMI IDs of this proxy.
        // 
        public override RmiID[] GetRmiIDList()
        {
            // Returns Common.RmiIDList itself, so it has the sixteen IDs declared above, in the
            // order they are declared.
            return Common.RmiIDList;
        }
    }
}
