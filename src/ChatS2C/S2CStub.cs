/*
 * Decodes incoming server-to-client remote calls for a chat service and hands each one to a
 * handler the application supplies. The engine passes every received message to
 * ProcessReceivedMessage. That method reads a numeric call ID, picks the matching case, reads that
 * call's arguments in a fixed order, and invokes the handler stored in the public delegate field
 * of the same name. Every handler field starts as an empty lambda returning false, so a call with
 * no assigned handler is reported through the not-implemented warning. Tracing and profiling hooks
 * run around each handler only when the base-class flags enable them, and unknown IDs leave the
 * message's read position where it was on entry.
 */
using System.Collections.Generic;
using Multi;

namespace ChatS2C {/// <summary>
/// C2S, S2C 인터페이스를 관리하기 위한 스텁 클래스이다.
/// </summary>
public class Stub : Nettention.Proud.RmiStub
{
	/// <summary>
	/// Display names for each call. They are passed to PostCheckReadMessage, NotifyCallFromStub,
	/// ShowNotImplementedRmiWarning and the profiling summaries. The wire carries only the numeric
	/// ID, so editing one of these strings changes diagnostics but not how a message is decoded.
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
	/// Holds the same text as RmiName_Login, the name of the call with the lowest ID handled in the
	/// switch below.
	/// </summary>
	private const string RmiName_First = "Login";

	/// <summary>
	/// RMI 수신 처리가 끝난 뒤 호출된다. 스텁 프로파일링이 켜져 있을 때만 호출된다.
	/// </summary>
	public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate(Nettention.Proud.AfterRmiSummary summary) { };

	/// <summary>
	/// RMI 수신 처리가 시작되기 전에 호출된다. 스텁 프로파일링이 켜져 있을 때만 호출된다.
	/// </summary>
	public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(Nettention.Proud.BeforeRmiSummary summary) { };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public LoginDelegate Login = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public ChatDelegate Chat = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string nickName, string chatMsg, int msgLevel) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public SystemMsgDelegate SystemMsg = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string nickName, string msgS) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public EnterChannelDelegate EnterChannel = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public LeaveChannelDelegate LeaveChannel = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public PvpServerInfoDelegate PvpServerInfo = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, string ip, int port) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public GetFriendRaceInvitationDelegate GetFriendRaceInvitation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string ip, int port, long hostuuid, string hostName, int remainTime) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public InviteFriendDelegate InviteFriend = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public AcceptFriendDelegate AcceptFriend = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public RejectFriendDelegate RejectFriend = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public NotifyInviteFriendDelegate NotifyInviteFriend = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public ShutDownDelegate ShutDown = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int msgType, string systemMsg) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public ChangeRegionDelegate ChangeRegion = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int region) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public NoticeListDelegate NoticeList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, List<NoticeMsg> noticelist) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public AddNoticeDelegate AddNotice = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public DelNoticeDelegate DelNotice = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) { return false; };

	/// <summary>
	/// 응용 프로그램은 원하는 RMI를 이 델리게이트에 지정할 수 있다. 델리게이트 지정시 Stub 객체의 멤버로 지정한다.
	/// 각 델리게이트의 용도는 수신시 처리이다. RMI 호출자에 대한 응답이 아니라는 것이 중요하다.
	/// </summary>
	/// <param name="remote">RMI를 호출한 원격지의 HostID이다.</param>
	/// <param name="rmiContext">호출인자 외에도 존재하는 추가 인자들이 패킷된 구조체. </param>
	public OnceNoticeDelegate OnceNotice = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) { return false; };

	/// <summary>
	/// Returns true whenever the message's ID matches one of the seventeen cases and its handler
	/// has run, whatever that handler returned. Returns false when the ID cannot be read or is not
	/// handled here, so the caller can offer the message elsewhere. hostTag is passed through
	/// unchanged into each RmiContext and both profiling summaries.
	/// </summary>
	public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, System.Object hostTag)
	{
		// The sender's HostID serves as the handler's first argument and as the hostID in the
		// profiling summaries; rmiContext.sentFrom reads the same property separately.
		Nettention.Proud.HostID remote = pa.RemoteHostID;

		// A sender of HostID_None only triggers a warning; decoding and dispatch still go ahead as
		// for any other sender.
		if (remote == Nettention.Proud.HostID.HostID_None)
			base.ShowUnknownHostIDWarning(remote);

		// All arguments are read from this one message in sequence, each Read moving its
		// ReadOffset forward.
		Nettention.Proud.Message __msg = pa.ReadOnlyMessage;
		// Saved so that both failure paths can rewind the message to where it stood on entry,
		// instead of leaving it partly consumed.
		int __ReadPosition = __msg.ReadOffset;
		// Filled by the Read below; the initial value is only there so the out argument has a
		// variable to write into.
		Nettention.Proud.RmiID __rmiID = new Nettention.Proud.RmiID();
		// If not even the ID can be read, no case is tried and no handler is called.
		if (!__msg.Read(out __rmiID))
		{
			// Restores the offset before returning false, so whoever reads the message next starts
			// at the ID again.
			__msg.ReadOffset = __ReadPosition;
			return false;
		}

		// Each case reads its arguments in exactly the order the sender wrote them. Reordering,
		// adding or dropping a Read without the same change on the sending side shifts every later
		// field and hands the handler wrong values.
		switch (__rmiID)
		{
		// ID 40001 maps to Login, which carries one ErrorResult. Every case follows this shape:
		// build a context, read the arguments, post-check, optional trace, optional before-hook,
		// timed handler call, a warning if it returns false, optional after-hook.
		case (Nettention.Proud.RmiID)40001:
			{
				// A fresh context for each call copies the sender, the relay flag, the host tag
				// and the encryption and compression modes from the received message, so the
				// handler can see how the call arrived.
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				// ErrorResult is a project type, so it is read with Multi.Marshaler rather than
				// the engine's built-in marshaler that reads strings and integers in other cases.
				Multi.Marshaler.Read(__msg, out result);
				// Runs after every argument is read and before any hook or handler sees the
				// values, and is given the call name for its diagnostics.
				base.core.PostCheckReadMessage(__msg, RmiName_Login);
				// When tracing is on, each argument is turned into text followed by a comma, so a
				// one-argument call yields a single value with a trailing comma.
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					// The ID and name passed here are the same pair used by this case's label and
					// its profiling summaries.
					NotifyCallFromStub((Nettention.Proud.RmiID)40001, RmiName_Login, __s);
				}

				#region invoke the call from remote
				// The profiling hooks run only when enableStubProfiling is set; otherwise
				// BeforeRmiInvocation and AfterRmiInvocation are never called, even if they have
				// been reassigned.
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40001;
					beforeSummary.rmiName = RmiName_Login;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					// Called before the timestamp is taken, so time spent in this hook is not
					// counted in elapsedTime.
					BeforeRmiInvocation(beforeSummary);
				}

				// The start time is taken even with profiling off, but only the after-summary
				// reads it.
				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// The handler's bool says whether it handled the call. It never changes this
				// method's own return value, which stays true for any matched ID.
				bool __ret = Login(remote,rmiContext, result);
				#endregion

				// A false result, including one from the default empty handler, produces a
				// not-implemented warning that names this call.
				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_Login);

				#region AfterRmiInvocation
				// Runs after the warning check, so a profiling consumer sees the call whether or
				// not a handler was assigned.
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40001;
					afterSummary.rmiName = RmiName_Login;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					// Elapsed milliseconds run from the timestamp before the handler up to now, so
					// they cover the handler and the warning check. For example, a start of 5000
					// and an end of 5012 give 12.
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				// Leaves the switch so that the method ends by returning true.
				break;
			}
		// ID 40002 maps to Chat: a nickname, the message text and an integer level, read in that
		// order.
		case (Nettention.Proud.RmiID)40002:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				string nickName;
				// Strings and integers are read with the engine's Nettention.Proud.Marshaler,
				// which continues from the offset left just past the ID.
				Nettention.Proud.Marshaler.Read(__msg, out nickName);
				string chatMsg;
				Nettention.Proud.Marshaler.Read(__msg, out chatMsg);
				int msgLevel;
				Nettention.Proud.Marshaler.Read(__msg, out msgLevel);
				// Checked only after all three fields are read, so the check sees the message
				// positioned past msgLevel.
				base.core.PostCheckReadMessage(__msg, RmiName_Chat);
				if (enableNotifyCallFromStub)
				{
					// With tracing on, a nickname "a", a message "hi" and a level of 3 produce the
					// text "a,hi,3,".
					string __s = string.Empty;
					__s += nickName.ToString() + ",";
					__s += chatMsg.ToString() + ",";
					__s += msgLevel.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40002, RmiName_Chat, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40002;
					beforeSummary.rmiName = RmiName_Chat;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// After remote and context, the handler receives the arguments in the order they
				// were read from the wire.
				bool __ret = Chat(remote,rmiContext, nickName, chatMsg, msgLevel);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_Chat);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40002;
					afterSummary.rmiName = RmiName_Chat;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40003 maps to SystemMsg: a nickname followed by message text, both strings.
		case (Nettention.Proud.RmiID)40003:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				string nickName;
				Nettention.Proud.Marshaler.Read(__msg, out nickName);
				string msgS;
				Nettention.Proud.Marshaler.Read(__msg, out msgS);
				// The post-check follows the second string, since nothing more is read for this
				// call.
				base.core.PostCheckReadMessage(__msg, RmiName_SystemMsg);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += nickName.ToString() + ",";
					__s += msgS.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40003, RmiName_SystemMsg, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40003;
					beforeSummary.rmiName = RmiName_SystemMsg;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// Same dispatch as the other cases; a false return leads to the warning naming
				// SystemMsg.
				bool __ret = SystemMsg(remote,rmiContext, nickName, msgS);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_SystemMsg);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40003;
					afterSummary.rmiName = RmiName_SystemMsg;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40004 maps to EnterChannel, which carries only an ErrorResult and is decoded the same
		// way as Login.
		case (Nettention.Proud.RmiID)40004:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				Multi.Marshaler.Read(__msg, out result);
				base.core.PostCheckReadMessage(__msg, RmiName_EnterChannel);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40004, RmiName_EnterChannel, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40004;
					beforeSummary.rmiName = RmiName_EnterChannel;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// The handler gets the decoded ErrorResult as is; this stub does not inspect its
				// value.
				bool __ret = EnterChannel(remote,rmiContext, result);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_EnterChannel);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40004;
					afterSummary.rmiName = RmiName_EnterChannel;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40005 maps to LeaveChannel, again a single ErrorResult.
		case (Nettention.Proud.RmiID)40005:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				Multi.Marshaler.Read(__msg, out result);
				base.core.PostCheckReadMessage(__msg, RmiName_LeaveChannel);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40005, RmiName_LeaveChannel, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40005;
					beforeSummary.rmiName = RmiName_LeaveChannel;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// Dispatches to whatever is stored in the LeaveChannel field at the moment the
				// message arrives.
				bool __ret = LeaveChannel(remote,rmiContext, result);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_LeaveChannel);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40005;
					afterSummary.rmiName = RmiName_LeaveChannel;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40006 maps to PvpServerInfo: an ErrorResult, then an address string and an integer
		// port.
		case (Nettention.Proud.RmiID)40006:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				// The project marshaler reads the ErrorResult first, and the engine marshaler then
				// reads ip and port from where it stopped, so both must advance the same message
				// offset.
				Multi.Marshaler.Read(__msg, out result);
				string ip;
				Nettention.Proud.Marshaler.Read(__msg, out ip);
				int port;
				Nettention.Proud.Marshaler.Read(__msg, out port);
				base.core.PostCheckReadMessage(__msg, RmiName_PvpServerInfo);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					__s += ip.ToString() + ",";
					// Traced as result, ip and port, each followed by a comma.
					__s += port.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40006, RmiName_PvpServerInfo, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40006;
					beforeSummary.rmiName = RmiName_PvpServerInfo;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// The handler receives result, ip and port in the same order they were read.
				bool __ret = PvpServerInfo(remote,rmiContext, result, ip, port);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_PvpServerInfo);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40006;
					afterSummary.rmiName = RmiName_PvpServerInfo;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40007 maps to GetFriendRaceInvitation, with five fields: ip, port, a 64-bit hostuuid,
		// hostName and remainTime.
		case (Nettention.Proud.RmiID)40007:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				string ip;
				Nettention.Proud.Marshaler.Read(__msg, out ip);
				int port;
				Nettention.Proud.Marshaler.Read(__msg, out port);
				long hostuuid;
				// hostuuid is read as a long, so the sender must write a 64-bit value here; a
				// narrower value would misalign hostName and remainTime.
				Nettention.Proud.Marshaler.Read(__msg, out hostuuid);
				string hostName;
				Nettention.Proud.Marshaler.Read(__msg, out hostName);
				int remainTime;
				Nettention.Proud.Marshaler.Read(__msg, out remainTime);
				// The post-check comes only after all five fields have been read.
				base.core.PostCheckReadMessage(__msg, RmiName_GetFriendRaceInvitation);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += ip.ToString() + ",";
					__s += port.ToString() + ",";
					__s += hostuuid.ToString() + ",";
					__s += hostName.ToString() + ",";
					__s += remainTime.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40007, RmiName_GetFriendRaceInvitation, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40007;
					beforeSummary.rmiName = RmiName_GetFriendRaceInvitation;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// Passes all five decoded fields through in wire order; the stub applies no range
				// check to port or remainTime.
				bool __ret = GetFriendRaceInvitation(remote,rmiContext, ip, port, hostuuid, hostName, remainTime);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_GetFriendRaceInvitation);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40007;
					afterSummary.rmiName = RmiName_GetFriendRaceInvitation;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40008 maps to InviteFriend with one ErrorResult.
		case (Nettention.Proud.RmiID)40008:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				Multi.Marshaler.Read(__msg, out result);
				base.core.PostCheckReadMessage(__msg, RmiName_InviteFriend);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40008, RmiName_InviteFriend, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40008;
					beforeSummary.rmiName = RmiName_InviteFriend;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// Same single-ErrorResult handling as Login and EnterChannel.
				bool __ret = InviteFriend(remote,rmiContext, result);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_InviteFriend);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40008;
					afterSummary.rmiName = RmiName_InviteFriend;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40009 maps to AcceptFriend with one ErrorResult.
		case (Nettention.Proud.RmiID)40009:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				Multi.Marshaler.Read(__msg, out result);
				base.core.PostCheckReadMessage(__msg, RmiName_AcceptFriend);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40009, RmiName_AcceptFriend, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40009;
					beforeSummary.rmiName = RmiName_AcceptFriend;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// A handler left at its default returns false here and triggers the warning below.
				bool __ret = AcceptFriend(remote,rmiContext, result);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_AcceptFriend);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40009;
					afterSummary.rmiName = RmiName_AcceptFriend;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40010 maps to RejectFriend with one ErrorResult.
		case (Nettention.Proud.RmiID)40010:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				Multi.Marshaler.Read(__msg, out result);
				base.core.PostCheckReadMessage(__msg, RmiName_RejectFriend);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40010, RmiName_RejectFriend, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40010;
					beforeSummary.rmiName = RmiName_RejectFriend;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// The handler's bool decides only whether the warning is shown.
				bool __ret = RejectFriend(remote,rmiContext, result);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_RejectFriend);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40010;
					afterSummary.rmiName = RmiName_RejectFriend;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40011 maps to NotifyInviteFriend, which has no arguments, so nothing is read after
		// the ID.
		case (Nettention.Proud.RmiID)40011:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				// The post-check still runs, with the message positioned just past the ID.
				base.core.PostCheckReadMessage(__msg, RmiName_NotifyInviteFriend);
				if (enableNotifyCallFromStub)
				{
					// With no arguments, the trace text stays an empty string.
					string __s = string.Empty;
					NotifyCallFromStub((Nettention.Proud.RmiID)40011, RmiName_NotifyInviteFriend, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40011;
					beforeSummary.rmiName = RmiName_NotifyInviteFriend;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// Only the sender and the context reach this handler.
				bool __ret = NotifyInviteFriend(remote,rmiContext);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_NotifyInviteFriend);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40011;
					afterSummary.rmiName = RmiName_NotifyInviteFriend;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40012 maps to ShutDown: an integer message type, read before the message text.
		case (Nettention.Proud.RmiID)40012:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				int msgType;
				Nettention.Proud.Marshaler.Read(__msg, out msgType);
				string systemMsg;
				Nettention.Proud.Marshaler.Read(__msg, out systemMsg);
				// The post-check follows systemMsg, the last field of this call.
				base.core.PostCheckReadMessage(__msg, RmiName_ShutDown);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += msgType.ToString() + ",";
					__s += systemMsg.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40012, RmiName_ShutDown, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40012;
					beforeSummary.rmiName = RmiName_ShutDown;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// The handler receives msgType and then systemMsg, in wire order.
				bool __ret = ShutDown(remote,rmiContext, msgType, systemMsg);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_ShutDown);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40012;
					afterSummary.rmiName = RmiName_ShutDown;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40013 maps to ChangeRegion: an ErrorResult followed by an integer region.
		case (Nettention.Proud.RmiID)40013:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				// The ErrorResult is read with Multi.Marshaler before the engine marshaler reads
				// region from the following bytes.
				Multi.Marshaler.Read(__msg, out result);
				int region;
				Nettention.Proud.Marshaler.Read(__msg, out region);
				base.core.PostCheckReadMessage(__msg, RmiName_ChangeRegion);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					__s += region.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40013, RmiName_ChangeRegion, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40013;
					beforeSummary.rmiName = RmiName_ChangeRegion;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// result and region are passed on in the order they were read.
				bool __ret = ChangeRegion(remote,rmiContext, result, region);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_ChangeRegion);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40013;
					afterSummary.rmiName = RmiName_ChangeRegion;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40014 maps to NoticeList, a whole list of NoticeMsg read in one Multi.Marshaler call;
		// an empty list reaches the handler exactly as it was decoded.
		case (Nettention.Proud.RmiID)40014:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				List<Multi.NoticeMsg> noticelist;
				Multi.Marshaler.Read(__msg, out noticelist);
				base.core.PostCheckReadMessage(__msg, RmiName_NoticeList);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					// List's ToString returns the type name, so the trace records that text
					// instead of the individual notices.
					__s += noticelist.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40014, RmiName_NoticeList, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40014;
					beforeSummary.rmiName = RmiName_NoticeList;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// The handler receives the list object that was just decoded.
				bool __ret = NoticeList(remote,rmiContext, noticelist);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_NoticeList);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40014;
					afterSummary.rmiName = RmiName_NoticeList;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40015 maps to AddNotice with one ErrorResult.
		case (Nettention.Proud.RmiID)40015:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				Multi.Marshaler.Read(__msg, out result);
				base.core.PostCheckReadMessage(__msg, RmiName_AddNotice);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40015, RmiName_AddNotice, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40015;
					beforeSummary.rmiName = RmiName_AddNotice;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// Same single-ErrorResult dispatch as the other notice calls.
				bool __ret = AddNotice(remote,rmiContext, result);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_AddNotice);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40015;
					afterSummary.rmiName = RmiName_AddNotice;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40016 maps to DelNotice with one ErrorResult.
		case (Nettention.Proud.RmiID)40016:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				Multi.Marshaler.Read(__msg, out result);
				base.core.PostCheckReadMessage(__msg, RmiName_DelNotice);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40016, RmiName_DelNotice, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40016;
					beforeSummary.rmiName = RmiName_DelNotice;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// A false return shows the warning naming DelNotice.
				bool __ret = DelNotice(remote,rmiContext, result);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_DelNotice);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40016;
					afterSummary.rmiName = RmiName_DelNotice;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// ID 40017 maps to OnceNotice with one ErrorResult; it is the highest ID handled in this
		// switch.
		case (Nettention.Proud.RmiID)40017:
			{
				Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				rmiContext.encryptMode = pa.EncryptMode;
				rmiContext.compressMode = pa.CompressMode;

				ErrorResult result;
				Multi.Marshaler.Read(__msg, out result);
				base.core.PostCheckReadMessage(__msg, RmiName_OnceNotice);
				if (enableNotifyCallFromStub)
				{
					string __s = string.Empty;
					__s += result.ToString() + ",";
					NotifyCallFromStub((Nettention.Proud.RmiID)40017, RmiName_OnceNotice, __s);
				}

				#region invoke the call from remote
				if (enableStubProfiling)
				{
					Nettention.Proud.BeforeRmiSummary beforeSummary =
							new Nettention.Proud.BeforeRmiSummary();
					beforeSummary.rmiID = (Nettention.Proud.RmiID)40017;
					beforeSummary.rmiName = RmiName_OnceNotice;
					beforeSummary.hostID = remote;
					beforeSummary.hostTag = hostTag;
					BeforeRmiInvocation(beforeSummary);
				}

				long __ts = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
				// As in every case, the method returns true after this even if the handler returns
				// false.
				bool __ret = OnceNotice(remote,rmiContext, result);
				#endregion

				if (!__ret)
					base.core.ShowNotImplementedRmiWarning(RmiName_OnceNotice);

				#region AfterRmiInvocation
				if (enableStubProfiling)
				{
					Nettention.Proud.AfterRmiSummary afterSummary =
							new Nettention.Proud.AfterRmiSummary();
					afterSummary.rmiID = (Nettention.Proud.RmiID)40017;
					afterSummary.rmiName = RmiName_OnceNotice;
					afterSummary.hostID = remote;
					afterSummary.hostTag = hostTag;
					afterSummary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ts;
					AfterRmiInvocation(afterSummary);
				}
				#endregion
				break;
			}
		// Any other ID lands here, including IDs that another stub is meant to handle.
		default:
			// Rewinds past the ID already read, so the caller can give the unchanged message to
			// another stub.
			__msg.ReadOffset = __ReadPosition;
			// No handler, hook or warning runs for an unmatched ID.
			return false;
		}

		// Reached only through a case's break, which means a known call was decoded and its
		// handler invoked.
		return true;
	}

	/// <summary>
	/// Reports the call IDs this stub claims by returning the array held in Common, a type defined
	/// outside this class. The switch above recognises IDs 40001 through 40017.
	/// </summary>
	public override Nettention.Proud.RmiID[] GetRmiIDList
	{
		get
		{
			return Common.RmiIDList;
		}
	}

	/// <summary>
	/// Handler signatures, one for each call. Each takes the sender and the context, then the
	/// decoded arguments in wire order, and returns true once it has handled the call. They are
	/// listed alphabetically rather than by ID.
	/// </summary>
	public delegate bool AcceptFriendDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	public delegate bool AddNoticeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	/// <summary>
	/// The parameter order here must match the order the ChangeRegion case passes its values:
	/// result first, then region.
	/// </summary>
	public delegate bool ChangeRegionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int region);
	public delegate bool ChatDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string nickName, string chatMsg, int msgLevel);
	public delegate bool DelNoticeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	public delegate bool EnterChannelDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	/// <summary>
	/// hostuuid is long here to match the 64-bit read in the GetFriendRaceInvitation case.
	/// </summary>
	public delegate bool GetFriendRaceInvitationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string ip, int port, long hostuuid, string hostName, int remainTime);
	public delegate bool InviteFriendDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	public delegate bool LeaveChannelDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	public delegate bool LoginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	/// <summary>
	/// The list parameter receives the object built by Multi.Marshaler in the NoticeList case.
	/// </summary>
	public delegate bool NoticeListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, List<Multi.NoticeMsg> noticelist);
	/// <summary>
	/// Takes only the sender and the context, because this call carries no data.
	/// </summary>
	public delegate bool NotifyInviteFriendDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool OnceNoticeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	/// <summary>
	/// The order result, ip, port matches both the reads and the call in the PvpServerInfo case.
	/// </summary>
	public delegate bool PvpServerInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, string ip, int port);
	public delegate bool RejectFriendDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	/// <summary>
	/// msgType comes before systemMsg, the same order as the reads in the ShutDown case.
	/// </summary>
	public delegate bool ShutDownDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int msgType, string systemMsg);
	/// <summary>
	/// The two strings arrive as nickname then message, matching the SystemMsg reads.
	/// </summary>
	public delegate bool SystemMsgDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string nickName, string msgS);
}
}
