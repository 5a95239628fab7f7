/*
 * Decodes incoming calls of a chat protocol and hands each one to a replaceable handler.
 * ProcessReceivedMessage reads a numeric call ID from the received message and picks the matching
 * case. That case builds an RmiContext from the packet, reads its arguments in a fixed order and
 * invokes the public delegate field of the same name. Around each call it can send a text trace of
 * the arguments and before/after profiling summaries with elapsed milliseconds, depending on flags
 * from the base class. An ID that is not recognised, or that cannot be read, restores the read
 * offset and makes the method return false.
 */
using System.Collections.Generic;
using Nettention.Proud;

namespace ChatC2S
{
	/// <summary>
	/// Holds one public delegate field per call. The application assigns its own lambdas to these
	/// fields, and whatever a field holds when a message is processed is what runs. Besides the
	/// fields, the only behaviour is the dispatch switch and the ID list at the end.
	/// </summary>
	public class Stub : RmiStub
	{
		#region RmiName
		/// <summary>
		/// Text labels passed with each call to traces, not-implemented warnings, the post-read
		/// check and profiling summaries. Only the numeric rmiID is read from the message; these
		/// strings are never compared against incoming data.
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
		private const string RmiName_First = RmiName_Login;
		#endregion

		/// <summary>
		/// Each handler receives the sender's host ID, a per-call context and the decoded
		/// arguments, and returns whether it handled the call. A false result only makes the
		/// dispatcher show a not-implemented warning; the dispatcher still reports the message as
		/// processed.
		/// </summary>
		public delegate bool LoginDelegate(HostID remote, RmiContext rmiContext, long uuid);
		/// <summary>
		/// Assigning a lambda to this field is how Login gets handled. The field is invoked without
		/// a null check, so assigning null makes the Login case throw instead of warning.
		/// </summary>
		public LoginDelegate Login = (remote,rmiContext,uuid) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// Arguments come in wire order: uuid, then chat text, then level.
		/// </summary>
		public delegate bool ChatDelegate(HostID remote, RmiContext rmiContext, long uuid, string chatMsg, int msgLevel);
		public ChatDelegate Chat = (remote,rmiContext,uuid,chatMsg,msgLevel) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// No arguments beyond the host ID and context; the same shape is used by LeaveChannel,
		/// GetFriendRaceInvitation and GetNoticeList.
		/// </summary>
		public delegate bool ChannelListDelegate(HostID remote, RmiContext rmiContext);
		public ChannelListDelegate ChannelList = (remote,rmiContext) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// channelNumber arrives as a plain int; any range rule for channels is up to the handler.
		/// </summary>
		public delegate bool EnterChannelDelegate(HostID remote, RmiContext rmiContext, int channelNumber);
		public EnterChannelDelegate EnterChannel = (remote,rmiContext,channelNumber) => false; //none-operation - for absent of implementation on proxy side
		public delegate bool LeaveChannelDelegate(HostID remote, RmiContext rmiContext);
		public LeaveChannelDelegate LeaveChannel = (remote,rmiContext) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// reqType is passed through as read, with no checking in the dispatcher.
		/// </summary>
		public delegate bool GetPvpServerInfoDelegate(HostID remote, RmiContext rmiContext, int reqType);
		public GetPvpServerInfoDelegate GetPvpServerInfo = (remote,rmiContext,reqType) => false; //none-operation - for absent of implementation on proxy side
		public delegate bool GetFriendRaceInvitationDelegate(HostID remote, RmiContext rmiContext);
		public GetFriendRaceInvitationDelegate GetFriendRaceInvitation = (remote,rmiContext) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// Both tokens are strings, host first then target, so a handler that mixes them up would
		/// not be caught by any type check.
		/// </summary>
		public delegate bool InviteFriendDelegate(HostID remote, RmiContext rmiContext, string hostToken, string targetToken);
		public InviteFriendDelegate InviteFriend = (remote,rmiContext,hostToken,targetToken) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// The friends list is decoded with Multi.Marshaler rather than Marshaler; RejectFriend has
		/// the identical signature and wire layout.
		/// </summary>
		public delegate bool AcceptFriendDelegate(HostID remote, RmiContext rmiContext, string token, List<string> friends);
		public AcceptFriendDelegate AcceptFriend = (remote,rmiContext,token,friends) => false; //none-operation - for absent of implementation on proxy side
		public delegate bool RejectFriendDelegate(HostID remote, RmiContext rmiContext, string token, List<string> friends);
		public RejectFriendDelegate RejectFriend = (remote,rmiContext,token,friends) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// Same uuid as Login, followed by an int shard number.
		/// </summary>
		public delegate bool LoginwithShardDelegate(HostID remote, RmiContext rmiContext, long uuid, int shardnum);
		public LoginwithShardDelegate LoginwithShard = (remote,rmiContext,uuid,shardnum) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// region arrives as a plain int with no range check here.
		/// </summary>
		public delegate bool ChangeRegionDelegate(HostID remote, RmiContext rmiContext, int region);
		public ChangeRegionDelegate ChangeRegion = (remote,rmiContext,region) => false; //none-operation - for absent of implementation on proxy side
		public delegate bool GetNoticeListDelegate(HostID remote, RmiContext rmiContext);
		public GetNoticeListDelegate GetNoticeList = (remote,rmiContext) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// AddNotice and OnceNotice share this shape: one string argument.
		/// </summary>
		public delegate bool AddNoticeDelegate(HostID remote, RmiContext rmiContext, string notice);
		public AddNoticeDelegate AddNotice = (remote,rmiContext,notice) => false; //none-operation - for absent of implementation on proxy side
		/// <summary>
		/// idx is passed through unchecked; whether it is a valid position is up to the handler.
		/// </summary>
		public delegate bool DelNoticeDelegate(HostID remote, RmiContext rmiContext, int idx);
		public DelNoticeDelegate DelNotice = (remote,rmiContext,idx) => false; //none-operation - for absent of implementation on proxy side
		public delegate bool OnceNoticeDelegate(HostID remote, RmiContext rmiContext, string notice);
		public OnceNoticeDelegate OnceNotice = (remote,rmiContext,notice) => false; //none-operation - for absent of implementation on proxy side

		/// <summary>
		/// Profiling hooks, invoked only when enableStubProfiling is set. The empty defaults make
		/// profiling with no subscriber do nothing. The After hook receives the milliseconds
		/// measured around the handler call.
		/// </summary>
		public RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = (AfterRmiSummary summary) => { };
		public RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = (BeforeRmiSummary summary) => { };

		/// <summary>
		/// Returns true for every recognised ID, whether or not its handler returned true. Returns
		/// false, with the read offset restored, when the ID cannot be read or matches no case.
		/// hostTag is copied into each context and profiling summary unchanged.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			HostID remote = pa.RemoteHostID;
			// A packet from HostID_None only triggers a warning; it is still decoded and
			// dispatched using that host ID.
			if (remote == HostID.HostID_None)
			ShowUnknownHostIDWarning(remote);
			
			// The message is read sequentially; the rmiID read and every Marshaler.Read below
			// advance ReadOffset, so the starting offset is saved first.
			Message message = pa.ReadOnlyMessage;
			int startOffset = message.ReadOffset; // rollback to this place if is Not(message)
			RmiID rmiID = 0;
			// If even the ID cannot be read, nothing is dispatched and control falls to the
			// rollback after the if.
			if (message.Read(out rmiID))
			{
				// Cases are keyed on constants from Common. Every case follows the same sequence:
				// build context, read arguments, post-read check, optional trace, optional Before
				// hook, timed handler call, warning on false, optional After hook.
				switch (rmiID)
				{
				case Common.Login:
				{
					// A fresh context per call copies the packet's sender, relay flag, encryption
					// and compression modes plus the caller's hostTag, so a handler can see how
					// the call arrived without access to pa.
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					long uuid;
					// Arguments must be read with the same types and in the same order the sender
					// wrote them; a mismatch would shift every later value.
					Marshaler.Read(message, out uuid);

					// Called after the last argument is read and before the trace, hooks or
					// handler see the values, with this call's name.
					core.PostCheckReadMessage(message, RmiName_Login);
					if (enableNotifyCallFromStub)
					{
						// Trace text is each argument's ToString followed by a comma, so a uuid of
						// 42 gives "42,".
						string __text = string.Empty;
						__text = __text + uuid.ToString() + ",";
						NotifyCallFromStub(Common.Login, RmiName_Login, __text);
					}
					if (enableStubProfiling)
					{
						// The summary carries the ID, name, sender and hostTag; unlike the After
						// summary it has no elapsed time.
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.Login;
						__summary.rmiName = RmiName_Login;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					// The clock starts after the Before hook, so that hook's cost is excluded,
					// while the not-implemented warning below falls inside the measured span.
					long __startTime = PreciseCurrentTime.GetTimeMs();
					// The returned flag only decides whether a warning is shown; it does not
					// change this method's return value.
					bool ret = Login(remote, rmiContext , uuid );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_Login);
					}
					// The flag is read again here, so if it changes while the handler runs only
					// one of the two hooks may fire.
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.Login;
						__summary.rmiName = RmiName_Login;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						// Elapsed time in milliseconds: a start of 1000 and an end of 1004 records
						// 4.
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// Three arguments in order: a long, a string and an int. With 7, "hi" and 2 the
				// trace text becomes "7,hi,2,".
				case Common.Chat:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					long uuid;
					Marshaler.Read(message, out uuid);
					string chatMsg;
					Marshaler.Read(message, out chatMsg);
					int msgLevel;
					Marshaler.Read(message, out msgLevel);

					// Checked only after all three reads, so no argument reaches the handler
					// before this call.
					core.PostCheckReadMessage(message, RmiName_Chat);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + uuid.ToString() + ",";
						__text = __text + chatMsg.ToString() + ",";
						__text = __text + msgLevel.ToString() + ",";
						NotifyCallFromStub(Common.Chat, RmiName_Chat, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.Chat;
						__summary.rmiName = RmiName_Chat;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = Chat(remote, rmiContext , uuid , chatMsg , msgLevel );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_Chat);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.Chat;
						__summary.rmiName = RmiName_Chat;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// No arguments: the post-read check runs straight after the ID, and the trace text
				// stays empty.
				case Common.ChannelList:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(message, RmiName_ChannelList);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						NotifyCallFromStub(Common.ChannelList, RmiName_ChannelList, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.ChannelList;
						__summary.rmiName = RmiName_ChannelList;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = ChannelList(remote, rmiContext );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ChannelList);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.ChannelList;
						__summary.rmiName = RmiName_ChannelList;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// One int argument, passed to the handler as read.
				case Common.EnterChannel:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int channelNumber;
					Marshaler.Read(message, out channelNumber);

					core.PostCheckReadMessage(message, RmiName_EnterChannel);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						// A channel number of 3 gives the trace text "3,".
						__text = __text + channelNumber.ToString() + ",";
						NotifyCallFromStub(Common.EnterChannel, RmiName_EnterChannel, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.EnterChannel;
						__summary.rmiName = RmiName_EnterChannel;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = EnterChannel(remote, rmiContext , channelNumber );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_EnterChannel);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.EnterChannel;
						__summary.rmiName = RmiName_EnterChannel;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// No arguments, so the trace text is empty and the handler gets only the sender
				// and context.
				case Common.LeaveChannel:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(message, RmiName_LeaveChannel);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						NotifyCallFromStub(Common.LeaveChannel, RmiName_LeaveChannel, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.LeaveChannel;
						__summary.rmiName = RmiName_LeaveChannel;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = LeaveChannel(remote, rmiContext );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_LeaveChannel);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.LeaveChannel;
						__summary.rmiName = RmiName_LeaveChannel;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// One int argument; the trace for a reqType of 1 is "1,".
				case Common.GetPvpServerInfo:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int reqType;
					Marshaler.Read(message, out reqType);

					core.PostCheckReadMessage(message, RmiName_GetPvpServerInfo);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + reqType.ToString() + ",";
						NotifyCallFromStub(Common.GetPvpServerInfo, RmiName_GetPvpServerInfo, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.GetPvpServerInfo;
						__summary.rmiName = RmiName_GetPvpServerInfo;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = GetPvpServerInfo(remote, rmiContext , reqType );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_GetPvpServerInfo);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.GetPvpServerInfo;
						__summary.rmiName = RmiName_GetPvpServerInfo;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// No arguments; the handler works from the sender and context alone.
				case Common.GetFriendRaceInvitation:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(message, RmiName_GetFriendRaceInvitation);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						NotifyCallFromStub(Common.GetFriendRaceInvitation, RmiName_GetFriendRaceInvitation, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.GetFriendRaceInvitation;
						__summary.rmiName = RmiName_GetFriendRaceInvitation;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = GetFriendRaceInvitation(remote, rmiContext );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_GetFriendRaceInvitation);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.GetFriendRaceInvitation;
						__summary.rmiName = RmiName_GetFriendRaceInvitation;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// Two strings read in order, host token first. The trace joins them as
				// "host,target,".
				case Common.InviteFriend:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					string hostToken;
					Marshaler.Read(message, out hostToken);
					string targetToken;
					Marshaler.Read(message, out targetToken);

					core.PostCheckReadMessage(message, RmiName_InviteFriend);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + hostToken.ToString() + ",";
						__text = __text + targetToken.ToString() + ",";
						NotifyCallFromStub(Common.InviteFriend, RmiName_InviteFriend, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.InviteFriend;
						__summary.rmiName = RmiName_InviteFriend;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = InviteFriend(remote, rmiContext , hostToken , targetToken );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_InviteFriend);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.InviteFriend;
						__summary.rmiName = RmiName_InviteFriend;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// A string token followed by a list of strings, the list decoded through
				// Multi.Marshaler.
				case Common.AcceptFriend:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					string token;
					Marshaler.Read(message, out token);
					List<string> friends;
					Multi.Marshaler.Read(message, out friends);

					core.PostCheckReadMessage(message, RmiName_AcceptFriend);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + token.ToString() + ",";
						// List<string> does not override ToString, so the trace shows the list's
						// type name rather than its entries.
						__text = __text + friends.ToString() + ",";
						NotifyCallFromStub(Common.AcceptFriend, RmiName_AcceptFriend, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.AcceptFriend;
						__summary.rmiName = RmiName_AcceptFriend;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = AcceptFriend(remote, rmiContext , token , friends );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AcceptFriend);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.AcceptFriend;
						__summary.rmiName = RmiName_AcceptFriend;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// Same wire layout and trace format as AcceptFriend; only the ID, name and handler
				// differ.
				case Common.RejectFriend:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					string token;
					Marshaler.Read(message, out token);
					List<string> friends;
					Multi.Marshaler.Read(message, out friends);

					core.PostCheckReadMessage(message, RmiName_RejectFriend);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + token.ToString() + ",";
						__text = __text + friends.ToString() + ",";
						NotifyCallFromStub(Common.RejectFriend, RmiName_RejectFriend, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.RejectFriend;
						__summary.rmiName = RmiName_RejectFriend;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = RejectFriend(remote, rmiContext , token , friends );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RejectFriend);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.RejectFriend;
						__summary.rmiName = RmiName_RejectFriend;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// A long uuid then an int shard number; a uuid of 5 on shard 2 traces as "5,2,".
				case Common.LoginwithShard:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					long uuid;
					Marshaler.Read(message, out uuid);
					int shardnum;
					Marshaler.Read(message, out shardnum);

					core.PostCheckReadMessage(message, RmiName_LoginwithShard);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + uuid.ToString() + ",";
						__text = __text + shardnum.ToString() + ",";
						NotifyCallFromStub(Common.LoginwithShard, RmiName_LoginwithShard, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.LoginwithShard;
						__summary.rmiName = RmiName_LoginwithShard;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = LoginwithShard(remote, rmiContext , uuid , shardnum );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_LoginwithShard);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.LoginwithShard;
						__summary.rmiName = RmiName_LoginwithShard;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// One int argument, passed through without range checks.
				case Common.ChangeRegion:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int region;
					Marshaler.Read(message, out region);

					core.PostCheckReadMessage(message, RmiName_ChangeRegion);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + region.ToString() + ",";
						NotifyCallFromStub(Common.ChangeRegion, RmiName_ChangeRegion, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.ChangeRegion;
						__summary.rmiName = RmiName_ChangeRegion;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = ChangeRegion(remote, rmiContext , region );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ChangeRegion);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.ChangeRegion;
						__summary.rmiName = RmiName_ChangeRegion;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// No arguments; the trace text stays empty.
				case Common.GetNoticeList:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(message, RmiName_GetNoticeList);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						NotifyCallFromStub(Common.GetNoticeList, RmiName_GetNoticeList, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.GetNoticeList;
						__summary.rmiName = RmiName_GetNoticeList;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = GetNoticeList(remote, rmiContext );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_GetNoticeList);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.GetNoticeList;
						__summary.rmiName = RmiName_GetNoticeList;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// One string argument; the trace is the text followed by a comma.
				case Common.AddNotice:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					string notice;
					Marshaler.Read(message, out notice);

					core.PostCheckReadMessage(message, RmiName_AddNotice);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + notice.ToString() + ",";
						NotifyCallFromStub(Common.AddNotice, RmiName_AddNotice, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.AddNotice;
						__summary.rmiName = RmiName_AddNotice;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = AddNotice(remote, rmiContext , notice );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AddNotice);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.AddNotice;
						__summary.rmiName = RmiName_AddNotice;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// One int index, handed to the handler as read; a value of 0 traces as "0,".
				case Common.DelNotice:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					int idx;
					Marshaler.Read(message, out idx);

					core.PostCheckReadMessage(message, RmiName_DelNotice);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + idx.ToString() + ",";
						NotifyCallFromStub(Common.DelNotice, RmiName_DelNotice, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.DelNotice;
						__summary.rmiName = RmiName_DelNotice;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = DelNotice(remote, rmiContext , idx );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_DelNotice);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.DelNotice;
						__summary.rmiName = RmiName_DelNotice;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// Same wire layout and trace format as AddNotice; only the ID, name and handler
				// differ.
				case Common.OnceNotice:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
					string notice;
					Marshaler.Read(message, out notice);

					core.PostCheckReadMessage(message, RmiName_OnceNotice);
					if (enableNotifyCallFromStub)
					{
						string __text = string.Empty;
						__text = __text + notice.ToString() + ",";
						NotifyCallFromStub(Common.OnceNotice, RmiName_OnceNotice, __text);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary __summary = new BeforeRmiSummary();
						__summary.rmiID = Common.OnceNotice;
						__summary.rmiName = RmiName_OnceNotice;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;

						BeforeRmiInvocation(__summary);
					}
					long __startTime = PreciseCurrentTime.GetTimeMs();
					bool ret = OnceNotice(remote, rmiContext , notice );

					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_OnceNotice);
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary __summary = new AfterRmiSummary();
						__summary.rmiID = Common.OnceNotice;
						__summary.rmiName = RmiName_OnceNotice;
						__summary.hostID = remote;
						__summary.hostTag = hostTag;
						__summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - __startTime;

						AfterRmiInvocation(__summary);
					}
				}
				break;
				// IDs outside this switch are left unconsumed: the offset goes back to the saved
				// start and false reports that the message was not handled here.
				default:
					message.ReadOffset = startOffset;
					return false;
				}
				
				// Reached after every handled case, including those whose handler returned false.
				return true;
			}

			// Only reached when the ID itself could not be read; the same rollback as the default
			// case applies.
			message.ReadOffset = startOffset;
			return false;
		}
		
		/// <summary>
		/// Returns the shared ID table from Common; the case labels above use constants from the
		/// same class.
		/// </summary>
		public override RmiID[] GetRmiIDList
		{
			get { return Common.RmiIDList; } // if it fails to compile(unable to find : Common), maybe you forged to copy stub file.
		}
	}
	
}
