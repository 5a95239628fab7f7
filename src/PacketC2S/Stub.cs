/*
 * Decodes client-to-server remote calls received through Nettention.Proud and passes each one to a
 * handler field that the host program can replace. ProcessReceivedMessage reads a numeric RMI ID
 * from the message and picks the matching case. That case builds an RmiContext from the received
 * message's metadata, reads the call's arguments in a fixed order and invokes the handler
 * delegate. Every handler starts as a placeholder that returns false, which makes the stub log a
 * not-implemented warning, so the host assigns its own delegates to get real behavior. The base
 * class flags enableNotifyCallFromStub and enableStubProfiling switch optional notify text and
 * before and after profiling hooks around each invocation.
 */
using System; 
using Nettention.Proud; 
 
namespace PacketC2S 
{ 
/// <summary>
/// ProcessReceivedMessage overrides the RmiStub entry point for received messages and turns each
/// recognized one into a call on one of the public handler fields below. Handlers are plain
/// delegate fields rather than virtual methods. A host wires in behavior by assigning delegates to
/// the fields it needs and leaves the rest on their false-returning defaults.
/// </summary>
public class Stub : RmiStub 
{ 
	/// <summary>
	/// Called after a handler returns, but only while enableStubProfiling is set. Its summary
	/// carries the ID, name, sender, host tag and elapsed milliseconds. The default body does
	/// nothing, so profiling can be switched on without assigning a hook.
	/// </summary>
	public AfterRmiInvocationDelegate AfterRmiInvocation = delegate (AfterRmiSummary summary) { return; };
	/// <summary>
	/// Called just before a handler runs when enableStubProfiling is set. It receives the same ID,
	/// name, sender and host tag as the matching after-summary, but no timing. Assigning this field
	/// replaces the do-nothing default.
	/// </summary>
	public BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate (BeforeRmiSummary summary) { return; };
	// the name of RMIs
	const string RmiName_Login = "Login";
	/// <summary>
	/// Each case passes its name to PostCheckReadMessage, NotifyCallFromStub, the profiling
	/// summaries and the not-implemented warning. Renaming a constant changes what those
	/// diagnostics report but not how messages are matched, which is by numeric ID alone.
	/// </summary>
	const string RmiName_Rank = "Rank";
	const string RmiName_ReservedPvpRace = "ReservedPvpRace";
	const string RmiName_CancelReservedPvpRace = "CancelReservedPvpRace";
	const string RmiName_ReadyPvpRace = "ReadyPvpRace";
	const string RmiName_CancelPvpRace = "CancelPvpRace";
	const string RmiName_EndLoading = "EndLoading";
	const string RmiName_Finished = "Finished";
	const string RmiName_Test = "Test";
	const string RmiName_ReservedFriendRace = "ReservedFriendRace";
	const string RmiName_ChangeCar = "ChangeCar";
	const string RmiName_ChangeMap = "ChangeMap";
	const string RmiName_ChangeRaceType = "ChangeRaceType";
	const string RmiName_InviteFriendRace = "InviteFriendRace";
	const string RmiName_EnterFriendRaceRoom = "EnterFriendRaceRoom";
	const string RmiName_ChangePlayMode = "ChangePlayMode";
	const string RmiName_LeaveFriendRaceRoom = "LeaveFriendRaceRoom";
	const string RmiName_ReadyFriendRace = "ReadyFriendRace";
	const string RmiName_CancelFriendRace = "CancelFriendRace";
	const string RmiName_SelectCarFriendRace = "SelectCarFriendRace";
	const string RmiName_StartFriendRace = "StartFriendRace";
	const string RmiName_RechargeToken = "RechargeToken";
	const string RmiName_RoomChat = "RoomChat";
	/// <summary>
	/// The IDs run from 10001 to 10024 in the same order as these constants, so this last name
	/// pairs with case 10024.
	/// </summary>
	const string RmiName_LoginwithShard = "LoginwithShard";
	
	/// <summary>
	/// Aliases the first name in the list, Login, whose case ID is 10001.
	/// </summary>
	const string RmiName_First = RmiName_Login;

	// The function pointers for RMI functions of this class.
	public delegate bool LoginDelegate(HostID remote, RmiContext rmiContext , System.Int64 uuid );
	/// <summary>
	/// Every handler below has this shape: a delegate type whose first two parameters are the
	/// sender's HostID and the per-call RmiContext, followed by the decoded arguments, plus a field
	/// whose default body returns false. A false return makes ProcessReceivedMessage log a
	/// not-implemented warning for that call. Adding a handler with += instead of = keeps the
	/// default in the invocation list, and a multicast delegate returns only the last handler's
	/// result.
	/// </summary>
	public LoginDelegate Login = delegate(HostID remote, RmiContext rmiContext, System.Int64 uuid) { return false; };
	public delegate bool RankDelegate(HostID remote, RmiContext rmiContext , Multi.RankType type, System.Int32 page );
	public RankDelegate Rank = delegate(HostID remote, RmiContext rmiContext, Multi.RankType type, System.Int32 page) { return false; };
	public delegate bool ReservedPvpRaceDelegate(HostID remote, RmiContext rmiContext , Multi.RaceType type, System.Int32 rcpoint, System.Int32 map );
	/// <summary>
	/// The arguments arrive as type, rcpoint, map, matching the reads in case 10003, so a handler
	/// sees the values in the sequence the sender wrote them.
	/// </summary>
	public ReservedPvpRaceDelegate ReservedPvpRace = delegate(HostID remote, RmiContext rmiContext, Multi.RaceType type, System.Int32 rcpoint, System.Int32 map) { return false; };
	public delegate bool CancelReservedPvpRaceDelegate(HostID remote, RmiContext rmiContext );
	/// <summary>
	/// Calls without arguments, such as this one, ReadyPvpRace, CancelPvpRace and EndLoading, pass
	/// only the sender and context. Their cases read nothing after the ID before calling
	/// PostCheckReadMessage.
	/// </summary>
	public CancelReservedPvpRaceDelegate CancelReservedPvpRace = delegate(HostID remote, RmiContext rmiContext) { return false; };
	public delegate bool ReadyPvpRaceDelegate(HostID remote, RmiContext rmiContext );
	public ReadyPvpRaceDelegate ReadyPvpRace = delegate(HostID remote, RmiContext rmiContext) { return false; };
	public delegate bool CancelPvpRaceDelegate(HostID remote, RmiContext rmiContext );
	public CancelPvpRaceDelegate CancelPvpRace = delegate(HostID remote, RmiContext rmiContext) { return false; };
	public delegate bool EndLoadingDelegate(HostID remote, RmiContext rmiContext );
	public EndLoadingDelegate EndLoading = delegate(HostID remote, RmiContext rmiContext) { return false; };
	public delegate bool FinishedDelegate(HostID remote, RmiContext rmiContext , System.Int64 uuid, System.Int64 aiuuid, System.Int64 myRank, System.Int64 finishedTime );
	/// <summary>
	/// These four Int64 values are read back to back in case 10008. Since all four share one type,
	/// swapping two of them on either side would exchange their meanings with no type error.
	/// </summary>
	public FinishedDelegate Finished = delegate(HostID remote, RmiContext rmiContext, System.Int64 uuid, System.Int64 aiuuid, System.Int64 myRank, System.Int64 finishedTime) { return false; };
	public delegate bool TestDelegate(HostID remote, RmiContext rmiContext , System.String temp );
	public TestDelegate Test = delegate(HostID remote, RmiContext rmiContext, System.String temp) { return false; };
	public delegate bool ReservedFriendRaceDelegate(HostID remote, RmiContext rmiContext , Multi.RaceType type, System.Int32 rcpoint, System.Int32 map, System.Int32 lap );
	/// <summary>
	/// Takes the same first three arguments as ReservedPvpRace and adds lap last. Case 10010 reads
	/// them in that order.
	/// </summary>
	public ReservedFriendRaceDelegate ReservedFriendRace = delegate(HostID remote, RmiContext rmiContext, Multi.RaceType type, System.Int32 rcpoint, System.Int32 map, System.Int32 lap) { return false; };
	public delegate bool ChangeCarDelegate(HostID remote, RmiContext rmiContext , System.Int32 rcpoint );
	public ChangeCarDelegate ChangeCar = delegate(HostID remote, RmiContext rmiContext, System.Int32 rcpoint) { return false; };
	public delegate bool ChangeMapDelegate(HostID remote, RmiContext rmiContext , System.Int32 map, System.Int32 lap );
	public ChangeMapDelegate ChangeMap = delegate(HostID remote, RmiContext rmiContext, System.Int32 map, System.Int32 lap) { return false; };
	public delegate bool ChangeRaceTypeDelegate(HostID remote, RmiContext rmiContext , Multi.RaceType raceType );
	/// <summary>
	/// The race type is decoded through Multi.Marshaler, like every Multi type in this stub.
	/// Primitives and strings use Marshaler.
	/// </summary>
	public ChangeRaceTypeDelegate ChangeRaceType = delegate(HostID remote, RmiContext rmiContext, Multi.RaceType raceType) { return false; };
	public delegate bool InviteFriendRaceDelegate(HostID remote, RmiContext rmiContext , System.String token );
	public InviteFriendRaceDelegate InviteFriendRace = delegate(HostID remote, RmiContext rmiContext, System.String token) { return false; };
	public delegate bool EnterFriendRaceRoomDelegate(HostID remote, RmiContext rmiContext , System.Int64 hostuuid );
	/// <summary>
	/// The handlers from here through StartFriendRace each take a single Int64 hostuuid, except
	/// ChangePlayMode, which adds a Boolean after it.
	/// </summary>
	public EnterFriendRaceRoomDelegate EnterFriendRaceRoom = delegate(HostID remote, RmiContext rmiContext, System.Int64 hostuuid) { return false; };
	public delegate bool ChangePlayModeDelegate(HostID remote, RmiContext rmiContext , System.Int64 hostuuid, System.Boolean observer );
	public ChangePlayModeDelegate ChangePlayMode = delegate(HostID remote, RmiContext rmiContext, System.Int64 hostuuid, System.Boolean observer) { return false; };
	public delegate bool LeaveFriendRaceRoomDelegate(HostID remote, RmiContext rmiContext , System.Int64 hostuuid );
	public LeaveFriendRaceRoomDelegate LeaveFriendRaceRoom = delegate(HostID remote, RmiContext rmiContext, System.Int64 hostuuid) { return false; };
	public delegate bool ReadyFriendRaceDelegate(HostID remote, RmiContext rmiContext , System.Int64 hostuuid );
	public ReadyFriendRaceDelegate ReadyFriendRace = delegate(HostID remote, RmiContext rmiContext, System.Int64 hostuuid) { return false; };
	public delegate bool CancelFriendRaceDelegate(HostID remote, RmiContext rmiContext , System.Int64 hostuuid );
	public CancelFriendRaceDelegate CancelFriendRace = delegate(HostID remote, RmiContext rmiContext, System.Int64 hostuuid) { return false; };
	public delegate bool SelectCarFriendRaceDelegate(HostID remote, RmiContext rmiContext , System.Int64 hostuuid );
	public SelectCarFriendRaceDelegate SelectCarFriendRace = delegate(HostID remote, RmiContext rmiContext, System.Int64 hostuuid) { return false; };
	public delegate bool StartFriendRaceDelegate(HostID remote, RmiContext rmiContext , System.Int64 hostuuid );
	public StartFriendRaceDelegate StartFriendRace = delegate(HostID remote, RmiContext rmiContext, System.Int64 hostuuid) { return false; };
	public delegate bool RechargeTokenDelegate(HostID remote, RmiContext rmiContext , System.Int64 uuid );
	public RechargeTokenDelegate RechargeToken = delegate(HostID remote, RmiContext rmiContext, System.Int64 uuid) { return false; };
	public delegate bool RoomChatDelegate(HostID remote, RmiContext rmiContext , System.String chatMsg, System.Int32 msgLevel );
	/// <summary>
	/// The chat text comes first and msgLevel second, and case 10023 reads them in that order.
	/// </summary>
	public RoomChatDelegate RoomChat = delegate(HostID remote, RmiContext rmiContext, System.String chatMsg, System.Int32 msgLevel) { return false; };
	public delegate bool LoginwithShardDelegate(HostID remote, RmiContext rmiContext , System.Int64 uuid, System.Int32 shardnum );
	/// <summary>
	/// Extends Login's single uuid with an Int32 shardnum that is read after it.
	/// </summary>
	public LoginwithShardDelegate LoginwithShard = delegate(HostID remote, RmiContext rmiContext, System.Int64 uuid, System.Int32 shardnum) { return false; };
	



	/// <summary>
	/// Returns false without advancing the message when the ID cannot be read or is not one of
	/// 10001 to 10024. For every recognized ID it returns true, whatever the handler returns; the
	/// handler's result only decides whether a not-implemented warning is logged. hostTag is not
	/// inspected here, only copied into the context and the profiling summaries.
	/// </summary>
	public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
	{
		// Captured once and reused as the handler's remote argument and in the profiling
		// summaries. Each context reads RemoteHostID from pa again.
		HostID remote=pa.RemoteHostID;
		// A message with no sender ID only triggers a warning. Decoding and dispatch then continue
		// with HostID_None as the remote.
		if(remote==HostID.HostID_None)
		{
			ShowUnknownHostIDWarning(remote);
		}
		// Every argument read below advances this message's ReadOffset in place, so reads must
		// follow the sender's write order exactly.
		Message __msg = pa.ReadOnlyMessage;
		// Saved so that a failed ID read or an unknown ID can rewind the message to the offset it
		// had on entry.
		int oldReadOffset = __msg.ReadOffset;
		RmiID rmiID;
		// Reads the RMI ID, the first value at the current offset. For example, a body that starts
		// with 10002 selects the Rank case.
		if(! __msg.Read(out rmiID))
		{
			// Rewinds before reporting failure, so a partial read of the ID does not leave the
			// offset moved.
			__msg.ReadOffset = oldReadOffset;
			return false;
		}

		// Holds the chosen handler's return value for the warning check. It does not affect what
		// this method returns.
		bool __fired = false;

		// Each case repeats the same steps: build an RmiContext, read the arguments, call
		// PostCheckReadMessage, build optional notify text, fire the before hook, time the handler
		// call, warn on a false result and fire the after hook. Adding a call means adding a name,
		// a handler field and a case with a new ID.
		switch(rmiID)
		{
        // ID 10001 carries one Int64 uuid for Login.
        case (RmiID)10001:
				{
					// Each call gets a fresh context that copies the sender, relay flag, host tag,
					// and encryption and compression modes from the received message. This lets a
					// handler tell how that particular call arrived.
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 uuid;
					Marshaler.Read(__msg,out uuid);
					// Runs after all of the call's arguments are read and before anything is
					// passed on, with the RMI name for its diagnostics. Every case places it at
					// this point.
					core.PostCheckReadMessage(__msg, RmiName_Login);

					// The notify text is each argument's ToString followed by a comma, so uuid 42
					// becomes 42, with a trailing comma. Calls with no arguments send an empty
					// string.
					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=uuid.ToString()+",";

						NotifyCallFromStub((RmiID)10001,RmiName_Login,__text);
					}
					// The before hook fires only while profiling is on, and only after the
					// arguments have been read and checked.
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10001;
						summary.rmiName = RmiName_Login;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					// The start time is taken whether or not profiling is on, but only the
					// after-summary uses it.
					long beginTick=PreciseCurrentTime.GetTimeMs();
					__fired = Login( remote, rmiContext , uuid );
					// A false return, including the default body's, logs a not-implemented warning
					// for Login.
					if(!__fired) core.ShowNotImplementedRmiWarning("Login");

					// elapsedTime is the millisecond difference around the handler call alone. For
					// example, a beginTick of 5000 and a later reading of 5012 give 12. Argument
					// decoding and the before hook are not counted.
					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10001;
						summary.rmiName = RmiName_Login;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				// Leaves the switch, so the method returns true even if the handler returned
				// false.
				break;
        // ID 10002 reads a Multi.RankType and then an Int32 page for Rank.
        case (RmiID)10002:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					Multi.RankType type;
					// The Multi type is read with Multi.Marshaler and the page with Marshaler. The
					// two reads must stay in the sender's order.
					Multi.Marshaler.Read(__msg,out type);
					System.Int32 page;
					Marshaler.Read(__msg,out page);
					core.PostCheckReadMessage(__msg, RmiName_Rank);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						// The type's text comes first, then the page. Page 3 appends 3, with a
						// trailing comma after the type's text and its comma.
						__text+=type.ToString()+",";
						__text+=page.ToString()+",";

						NotifyCallFromStub((RmiID)10002,RmiName_Rank,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10002;
						summary.rmiName = RmiName_Rank;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The arguments go to the handler in the same order they were read.
					__fired = Rank( remote, rmiContext , type, page );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_Rank);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10002;
						summary.rmiName = RmiName_Rank;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10003 reads type, rcpoint and map for ReservedPvpRace.
        case (RmiID)10003:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					Multi.RaceType type;
					Multi.Marshaler.Read(__msg,out type);
					System.Int32 rcpoint;
					Marshaler.Read(__msg,out rcpoint);
					System.Int32 map;
					Marshaler.Read(__msg,out map);
					// Reading map before rcpoint would swap the two Int32 values without any
					// error, since these reads carry no field names.
					core.PostCheckReadMessage(__msg, RmiName_ReservedPvpRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=type.ToString()+",";
						__text+=rcpoint.ToString()+",";
						__text+=map.ToString()+",";

						NotifyCallFromStub((RmiID)10003,RmiName_ReservedPvpRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10003;
						summary.rmiName = RmiName_ReservedPvpRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler receives the three decoded values after the sender and context.
					__fired = ReservedPvpRace( remote, rmiContext , type, rcpoint, map );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_ReservedPvpRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10003;
						summary.rmiName = RmiName_ReservedPvpRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10004, CancelReservedPvpRace, has no arguments. PostCheckReadMessage therefore
        // follows the context setup directly, and the notify text stays empty.
        case (RmiID)10004:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_CancelReservedPvpRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;

						NotifyCallFromStub((RmiID)10004,RmiName_CancelReservedPvpRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10004;
						summary.rmiName = RmiName_CancelReservedPvpRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler gets only the sender and the context.
					__fired = CancelReservedPvpRace( remote, rmiContext );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_CancelReservedPvpRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10004;
						summary.rmiName = RmiName_CancelReservedPvpRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10005, ReadyPvpRace, has no arguments and runs the same steps as 10004 under its own
        // ID and name.
        case (RmiID)10005:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_ReadyPvpRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;

						NotifyCallFromStub((RmiID)10005,RmiName_ReadyPvpRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10005;
						summary.rmiName = RmiName_ReadyPvpRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// A false return here logs the warning under ReadyPvpRace.
					__fired = ReadyPvpRace( remote, rmiContext );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_ReadyPvpRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10005;
						summary.rmiName = RmiName_ReadyPvpRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10006, CancelPvpRace, has no arguments either. Only its ID, name and handler differ
        // from 10004.
        case (RmiID)10006:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_CancelPvpRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;

						NotifyCallFromStub((RmiID)10006,RmiName_CancelPvpRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10006;
						summary.rmiName = RmiName_CancelPvpRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The result only controls the warning; the method still returns true for this
					// ID.
					__fired = CancelPvpRace( remote, rmiContext );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_CancelPvpRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10006;
						summary.rmiName = RmiName_CancelPvpRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10007, EndLoading, is the fourth call without arguments and follows the same steps as
        // 10004.
        case (RmiID)10007:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_EndLoading);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;

						NotifyCallFromStub((RmiID)10007,RmiName_EndLoading,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10007;
						summary.rmiName = RmiName_EndLoading;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// Timing starts just before this call whatever the profiling flag says.
					__fired = EndLoading( remote, rmiContext );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_EndLoading);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10007;
						summary.rmiName = RmiName_EndLoading;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10008 reads four Int64 values for Finished, in the order uuid, aiuuid, myRank,
        // finishedTime.
        case (RmiID)10008:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 uuid;
					Marshaler.Read(__msg,out uuid);
					System.Int64 aiuuid;
					Marshaler.Read(__msg,out aiuuid);
					System.Int64 myRank;
					Marshaler.Read(__msg,out myRank);
					System.Int64 finishedTime;
					Marshaler.Read(__msg,out finishedTime);
					core.PostCheckReadMessage(__msg, RmiName_Finished);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						// With uuid 7, aiuuid 0, myRank 2 and finishedTime 93500, the notify text
						// is 7,0,2,93500, with a trailing comma.
						__text+=uuid.ToString()+",";
						__text+=aiuuid.ToString()+",";
						__text+=myRank.ToString()+",";
						__text+=finishedTime.ToString()+",";

						NotifyCallFromStub((RmiID)10008,RmiName_Finished,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10008;
						summary.rmiName = RmiName_Finished;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The four values go to the handler in the order they were read.
					__fired = Finished( remote, rmiContext , uuid, aiuuid, myRank, finishedTime );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_Finished);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10008;
						summary.rmiName = RmiName_Finished;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10009 reads a single string for Test into the local id and passes it as the handler's
        // only argument.
        case (RmiID)10009:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.String id;
					Marshaler.Read(__msg,out id);
					core.PostCheckReadMessage(__msg, RmiName_Test);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=id.ToString()+",";

						NotifyCallFromStub((RmiID)10009,RmiName_Test,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10009;
						summary.rmiName = RmiName_Test;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler's parameter receives the string read into id.
					__fired = Test( remote, rmiContext , id );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_Test);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10009;
						summary.rmiName = RmiName_Test;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10010 reads type, rcpoint, map and lap for ReservedFriendRace: the same three fields
        // as the PvP reservation, plus lap.
        case (RmiID)10010:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					Multi.RaceType type;
					Multi.Marshaler.Read(__msg,out type);
					System.Int32 rcpoint;
					Marshaler.Read(__msg,out rcpoint);
					System.Int32 map;
					Marshaler.Read(__msg,out map);
					System.Int32 lap;
					Marshaler.Read(__msg,out lap);
					core.PostCheckReadMessage(__msg, RmiName_ReservedFriendRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=type.ToString()+",";
						__text+=rcpoint.ToString()+",";
						__text+=map.ToString()+",";
						// lap is last in both the read order and the notify text. For example, map
						// 4 and lap 3 end the text with 4,3, and a trailing comma.
						__text+=lap.ToString()+",";

						NotifyCallFromStub((RmiID)10010,RmiName_ReservedFriendRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10010;
						summary.rmiName = RmiName_ReservedFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler gets all four values in read order.
					__fired = ReservedFriendRace( remote, rmiContext , type, rcpoint, map, lap );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_ReservedFriendRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10010;
						summary.rmiName = RmiName_ReservedFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10011 reads one Int32 rcpoint for ChangeCar.
        case (RmiID)10011:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int32 rcpoint;
					Marshaler.Read(__msg,out rcpoint);
					core.PostCheckReadMessage(__msg, RmiName_ChangeCar);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=rcpoint.ToString()+",";

						NotifyCallFromStub((RmiID)10011,RmiName_ChangeCar,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10011;
						summary.rmiName = RmiName_ChangeCar;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// rcpoint is the handler's only argument after the sender and context.
					__fired = ChangeCar( remote, rmiContext , rcpoint );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_ChangeCar);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10011;
						summary.rmiName = RmiName_ChangeCar;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10012 reads map and then lap, both Int32, for ChangeMap.
        case (RmiID)10012:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int32 map;
					Marshaler.Read(__msg,out map);
					System.Int32 lap;
					Marshaler.Read(__msg,out lap);
					core.PostCheckReadMessage(__msg, RmiName_ChangeMap);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=map.ToString()+",";
						__text+=lap.ToString()+",";

						NotifyCallFromStub((RmiID)10012,RmiName_ChangeMap,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10012;
						summary.rmiName = RmiName_ChangeMap;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler receives map first and lap second, matching the reads.
					__fired = ChangeMap( remote, rmiContext , map, lap );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_ChangeMap);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10012;
						summary.rmiName = RmiName_ChangeMap;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10013 reads one Multi.RaceType through Multi.Marshaler for ChangeRaceType.
        case (RmiID)10013:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					Multi.RaceType raceType;
					Multi.Marshaler.Read(__msg,out raceType);
					core.PostCheckReadMessage(__msg, RmiName_ChangeRaceType);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=raceType.ToString()+",";

						NotifyCallFromStub((RmiID)10013,RmiName_ChangeRaceType,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10013;
						summary.rmiName = RmiName_ChangeRaceType;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The decoded race type is passed as the handler's only argument.
					__fired = ChangeRaceType( remote, rmiContext , raceType );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_ChangeRaceType);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10013;
						summary.rmiName = RmiName_ChangeRaceType;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10014 reads one string token for InviteFriendRace.
        case (RmiID)10014:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.String token;
					Marshaler.Read(__msg,out token);
					core.PostCheckReadMessage(__msg, RmiName_InviteFriendRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=token.ToString()+",";

						NotifyCallFromStub((RmiID)10014,RmiName_InviteFriendRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10014;
						summary.rmiName = RmiName_InviteFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The token goes to the handler as read.
					__fired = InviteFriendRace( remote, rmiContext , token );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_InviteFriendRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10014;
						summary.rmiName = RmiName_InviteFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10015 reads the Int64 hostuuid for EnterFriendRaceRoom.
        case (RmiID)10015:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 hostuuid;
					Marshaler.Read(__msg,out hostuuid);
					core.PostCheckReadMessage(__msg, RmiName_EnterFriendRaceRoom);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=hostuuid.ToString()+",";

						NotifyCallFromStub((RmiID)10015,RmiName_EnterFriendRaceRoom,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10015;
						summary.rmiName = RmiName_EnterFriendRaceRoom;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler gets hostuuid after the sender and context.
					__fired = EnterFriendRaceRoom( remote, rmiContext , hostuuid );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_EnterFriendRaceRoom);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10015;
						summary.rmiName = RmiName_EnterFriendRaceRoom;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10016 reads hostuuid and then the Boolean observer for ChangePlayMode.
        case (RmiID)10016:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 hostuuid;
					Marshaler.Read(__msg,out hostuuid);
					System.Boolean observer;
					Marshaler.Read(__msg,out observer);
					core.PostCheckReadMessage(__msg, RmiName_ChangePlayMode);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=hostuuid.ToString()+",";
						// A Boolean renders through ToString as True or False, so hostuuid 9 with
						// observer set gives 9,True, with a trailing comma.
						__text+=observer.ToString()+",";

						NotifyCallFromStub((RmiID)10016,RmiName_ChangePlayMode,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10016;
						summary.rmiName = RmiName_ChangePlayMode;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler receives hostuuid first and observer second.
					__fired = ChangePlayMode( remote, rmiContext , hostuuid, observer );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_ChangePlayMode);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10016;
						summary.rmiName = RmiName_ChangePlayMode;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10017 reads hostuuid for LeaveFriendRaceRoom.
        case (RmiID)10017:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 hostuuid;
					Marshaler.Read(__msg,out hostuuid);
					core.PostCheckReadMessage(__msg, RmiName_LeaveFriendRaceRoom);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=hostuuid.ToString()+",";

						NotifyCallFromStub((RmiID)10017,RmiName_LeaveFriendRaceRoom,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10017;
						summary.rmiName = RmiName_LeaveFriendRaceRoom;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// A false return logs the warning under LeaveFriendRaceRoom.
					__fired = LeaveFriendRaceRoom( remote, rmiContext , hostuuid );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_LeaveFriendRaceRoom);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10017;
						summary.rmiName = RmiName_LeaveFriendRaceRoom;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10018 reads hostuuid for ReadyFriendRace.
        case (RmiID)10018:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 hostuuid;
					Marshaler.Read(__msg,out hostuuid);
					core.PostCheckReadMessage(__msg, RmiName_ReadyFriendRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=hostuuid.ToString()+",";

						NotifyCallFromStub((RmiID)10018,RmiName_ReadyFriendRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10018;
						summary.rmiName = RmiName_ReadyFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler gets hostuuid as its only decoded argument.
					__fired = ReadyFriendRace( remote, rmiContext , hostuuid );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_ReadyFriendRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10018;
						summary.rmiName = RmiName_ReadyFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10019 reads hostuuid for CancelFriendRace.
        case (RmiID)10019:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 hostuuid;
					Marshaler.Read(__msg,out hostuuid);
					core.PostCheckReadMessage(__msg, RmiName_CancelFriendRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=hostuuid.ToString()+",";

						NotifyCallFromStub((RmiID)10019,RmiName_CancelFriendRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10019;
						summary.rmiName = RmiName_CancelFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The result only decides whether the not-implemented warning is logged.
					__fired = CancelFriendRace( remote, rmiContext , hostuuid );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_CancelFriendRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10019;
						summary.rmiName = RmiName_CancelFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10020 reads hostuuid for SelectCarFriendRace. No car value is read in this case.
        case (RmiID)10020:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 hostuuid;
					Marshaler.Read(__msg,out hostuuid);
					core.PostCheckReadMessage(__msg, RmiName_SelectCarFriendRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=hostuuid.ToString()+",";

						NotifyCallFromStub((RmiID)10020,RmiName_SelectCarFriendRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10020;
						summary.rmiName = RmiName_SelectCarFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// hostuuid is the only argument passed on.
					__fired = SelectCarFriendRace( remote, rmiContext , hostuuid );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_SelectCarFriendRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10020;
						summary.rmiName = RmiName_SelectCarFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10021 reads hostuuid for StartFriendRace.
        case (RmiID)10021:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 hostuuid;
					Marshaler.Read(__msg,out hostuuid);
					core.PostCheckReadMessage(__msg, RmiName_StartFriendRace);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=hostuuid.ToString()+",";

						NotifyCallFromStub((RmiID)10021,RmiName_StartFriendRace,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10021;
						summary.rmiName = RmiName_StartFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler gets hostuuid after the sender and context.
					__fired = StartFriendRace( remote, rmiContext , hostuuid );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_StartFriendRace);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10021;
						summary.rmiName = RmiName_StartFriendRace;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10022 reads one Int64 uuid for RechargeToken.
        case (RmiID)10022:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 uuid;
					Marshaler.Read(__msg,out uuid);
					core.PostCheckReadMessage(__msg, RmiName_RechargeToken);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=uuid.ToString()+",";

						NotifyCallFromStub((RmiID)10022,RmiName_RechargeToken,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10022;
						summary.rmiName = RmiName_RechargeToken;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// uuid is the handler's only decoded argument.
					__fired = RechargeToken( remote, rmiContext , uuid );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_RechargeToken);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10022;
						summary.rmiName = RmiName_RechargeToken;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10023 reads the string chatMsg and then the Int32 msgLevel for RoomChat.
        case (RmiID)10023:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.String chatMsg;
					Marshaler.Read(__msg,out chatMsg);
					System.Int32 msgLevel;
					Marshaler.Read(__msg,out msgLevel);
					core.PostCheckReadMessage(__msg, RmiName_RoomChat);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						// The message text is appended as it is, so text containing commas adds
						// extra separators. For example, hi,all at level 1 gives hi,all,1, with a
						// trailing comma.
						__text+=chatMsg.ToString()+",";
						__text+=msgLevel.ToString()+",";

						NotifyCallFromStub((RmiID)10023,RmiName_RoomChat,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10023;
						summary.rmiName = RmiName_RoomChat;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler receives the text first and the level second.
					__fired = RoomChat( remote, rmiContext , chatMsg, msgLevel );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_RoomChat);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10023;
						summary.rmiName = RmiName_RoomChat;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // ID 10024 reads uuid and then shardnum for LoginwithShard.
        case (RmiID)10024:
				{
					RmiContext rmiContext=new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;

					System.Int64 uuid;
					Marshaler.Read(__msg,out uuid);
					System.Int32 shardnum;
					Marshaler.Read(__msg,out shardnum);
					core.PostCheckReadMessage(__msg, RmiName_LoginwithShard);

					if (enableNotifyCallFromStub)
					{
						// This overhead will be minimized when you disable NotifyCallFromStub
						string __text=string.Empty;
						__text+=uuid.ToString()+",";
						// With uuid 42 and shardnum 2 the notify text is 42,2, with a trailing
						// comma.
						__text+=shardnum.ToString()+",";

						NotifyCallFromStub((RmiID)10024,RmiName_LoginwithShard,__text);
					}
					if(enableStubProfiling)
					{
						BeforeRmiSummary summary = new BeforeRmiSummary();
						summary.rmiID = (RmiID)10024;
						summary.rmiName = RmiName_LoginwithShard;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long beginTick=PreciseCurrentTime.GetTimeMs();
					// The handler gets uuid first and shardnum second.
					__fired = LoginwithShard( remote, rmiContext , uuid, shardnum );
					if(!__fired) core.ShowNotImplementedRmiWarning(RmiName_LoginwithShard);

					if(enableStubProfiling)
					{
						AfterRmiSummary summary = new AfterRmiSummary();
						summary.rmiID = (RmiID)10024;
						summary.rmiName = RmiName_LoginwithShard;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = PreciseCurrentTime.GetTimeMs()-beginTick;
						AfterRmiInvocation(summary);
					}

				}
				break;
        // Any other ID rewinds the message to its entry offset and returns false. The ID is left
        // unread and no handler is called.
        default:
			// unknown RMI ID.
			__msg.ReadOffset = oldReadOffset;
            return false;                                     
		}
       
		// Reached only through a case's break, so true means the ID was recognized and dispatched.
		return true; 
} 
		/// <summary>
		/// Reports the IDs this stub handles by returning Common.RmiIDList as it is, rather than a
		/// list built from the cases here.
		/// </summary>
		public override RmiID[] GetRmiIDList 
		{ 
			get 
			{ 
				return Common.RmiIDList; 
			} 
		} 
}; 
} // end of namespace 
