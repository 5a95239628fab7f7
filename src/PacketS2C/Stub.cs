/*
 * Receives remote calls and dispatches each to a replaceable handler field. ProcessReceivedMessage
 * reads an RmiID from the incoming message and picks the matching case among 20001 to 20030. That
 * case unpacks the call's arguments in a fixed order, using either Multi.Marshaler or
 * Nettention.Proud.Marshaler, then invokes the delegate field of the same name with the sender's
 * HostID and a fresh RmiContext. Handlers are plugged in by assigning those public fields; each
 * default returns false, which makes the core show a not-implemented warning. Optional tracing and
 * profiling hooks wrap every call when the base class's static switches are on, and GetRmiIDList
 * reports the ID list taken from Common.
 */
namespace PacketS2C
{

/// <summary>
/// The fields declared here are only delegates and name constants, so the per-message work happens
/// entirely inside ProcessReceivedMessage. Replacing a handler field takes effect for the next
/// message dispatched. Each case builds its own locals, so no argument value carries over from one
/// message to the next.
/// </summary>
public class Stub : Nettention.Proud.RmiStub
{
	/// <summary>
	/// Called before a handler only when Stub.enableStubProfiling is true. Its summary holds the
	/// ID, name, host and tag, but not the call's arguments. The empty default lets the call go
	/// ahead when nothing is subscribed; the dispatch invokes the field directly, so it must always
	/// hold a delegate.
	/// </summary>
	public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(Nettention.Proud.BeforeRmiSummary summary) {};
	/// <summary>
	/// Counterpart called after the handler and after its not-implemented check, under the same
	/// profiling switch. Its summary adds elapsedTime in milliseconds, counted from just before the
	/// handler call. Time spent in ShowNotImplementedRmiWarning is therefore included.
	/// </summary>
	public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate(Nettention.Proud.AfterRmiSummary summary) {};

	#region RMI[C2S]Login declares
	/// <summary>
	/// These name constants go to the core for the post-read check and the not-implemented warning,
	/// and to the tracing and profiling hooks. The switch matches on the numeric ID, not on these
	/// strings. Renaming one changes logged labels but not which handler a message reaches.
	/// </summary>
	private const string RmiName_Login = "Login";
	/// <summary>
	/// Every handler signature starts with the sender's HostID and the per-message RmiContext,
	/// followed by the unpacked arguments in wire order. The bool result only decides whether a
	/// not-implemented warning is shown. ProcessReceivedMessage returns true for any known ID
	/// whatever the handler returns.
	/// </summary>
	public delegate bool LoginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, short lpPoint, int token);
	/// <summary>
	/// The default returns false, so until a delegate is assigned, each Login message triggers the
	/// not-implemented warning. If further handlers are added with += instead of =, all of them run
	/// in order. Per C# multicast rules, only the last one's return value reaches the warning
	/// check, so the default's false is overridden by whatever was added last.
	/// </summary>
	public LoginDelegate Login = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, short lpPoint, int token) {return false;};
	#endregion

	#region RMI[C2S]WelcomeRaceInfo declares
	private const string RmiName_WelcomeRaceInfo = "WelcomeRaceInfo";
	/// <summary>
	/// Takes a single Multi.WelcomeRaceDesc, read by Multi.Marshaler. Its text in the trace comes
	/// from that type's own ToString.
	/// </summary>
	public delegate bool WelcomeRaceInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Multi.WelcomeRaceDesc raceInfo);
	public WelcomeRaceInfoDelegate WelcomeRaceInfo = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Multi.WelcomeRaceDesc raceInfo) {return false;};
	#endregion

	#region RMI[C2S]Rank declares
	private const string RmiName_Rank = "Rank";
	/// <summary>
	/// Arguments arrive as three ints and then a list, in that order; the parameter named rnakType
	/// is the first int. Values pass through exactly as read, so any check of page against
	/// totalPage, or of the list length, belongs in the handler.
	/// </summary>
	public delegate bool RankDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int rnakType, int totalPage, int page, System.Collections.Generic.List<Multi.RankDesc> rankDesc);
	public RankDelegate Rank = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int rnakType, int totalPage, int page, System.Collections.Generic.List<Multi.RankDesc> rankDesc) {return false;};
	#endregion

	#region RMI[C2S]ReservedPvpRace declares
	private const string RmiName_ReservedPvpRace = "ReservedPvpRace";
	/// <summary>
	/// Shares its wire layout, an ErrorResult then an int, with ReservedFriendRace; the two differ
	/// only in ID (20004 versus 20016) and name. Their delegate types are distinct, so one delegate
	/// instance cannot be assigned to both fields. A lambda with matching parameters can be written
	/// for either.
	/// </summary>
	public delegate bool ReservedPvpRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int remainToken);
	public ReservedPvpRaceDelegate ReservedPvpRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int remainToken) {return false;};
	#endregion

	#region RMI[C2S]CancelReservedPvpRace declares
	private const string RmiName_CancelReservedPvpRace = "CancelReservedPvpRace";
	/// <summary>
	/// Carries only an ErrorResult. ChangeCar, LeaveFriendRaceRoom, SelectCarFriendRace and
	/// StartFriendRace have the same single-argument layout, each under its own ID.
	/// </summary>
	public delegate bool CancelReservedPvpRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	public CancelReservedPvpRaceDelegate CancelReservedPvpRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) {return false;};
	#endregion

	#region RMI[C2S]ChangeCar declares
	private const string RmiName_ChangeCar = "ChangeCar";
	public delegate bool ChangeCarDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	public ChangeCarDelegate ChangeCar = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) {return false;};
	#endregion

	#region RMI[C2S]EnterRaceRoom declares
	private const string RmiName_EnterRaceRoom = "EnterRaceRoom";
	/// <summary>
	/// Takes two lists in the order players then aiPlayers, both read through Multi.Marshaler.
	/// Swapping the reads would hand each list's bytes to the other element type's reader.
	/// </summary>
	public delegate bool EnterRaceRoomDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Multi.RoomPlayer> players, System.Collections.Generic.List<Multi.AiPlayer> aiPlayers);
	public EnterRaceRoomDelegate EnterRaceRoom = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Multi.RoomPlayer> players, System.Collections.Generic.List<Multi.AiPlayer> aiPlayers) {return false;};
	#endregion

	#region RMI[C2S]LeaveRaceRoom declares
	private const string RmiName_LeaveRaceRoom = "LeaveRaceRoom";
	/// <summary>
	/// An ErrorResult followed by a long. CancelPvpRace, ReadyPvpRace, CancelFriendRace and
	/// ReadyFriendRace use the same pair, so their dispatch cases differ only in ID, name and
	/// target field.
	/// </summary>
	public delegate bool LeaveRaceRoomDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid);
	public LeaveRaceRoomDelegate LeaveRaceRoom = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid) {return false;};
	#endregion

	#region RMI[C2S]CancelPvpRace declares
	private const string RmiName_CancelPvpRace = "CancelPvpRace";
	public delegate bool CancelPvpRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid);
	public CancelPvpRaceDelegate CancelPvpRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid) {return false;};
	#endregion

	#region RMI[C2S]ReadyPvpRace declares
	private const string RmiName_ReadyPvpRace = "ReadyPvpRace";
	public delegate bool ReadyPvpRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid);
	public ReadyPvpRaceDelegate ReadyPvpRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid) {return false;};
	#endregion

	#region RMI[C2S]StartLoading declares
	private const string RmiName_StartLoading = "StartLoading";
	/// <summary>
	/// Has no arguments beyond the host and context. Its dispatch case reads nothing after the
	/// RmiID and sends an empty text to the trace.
	/// </summary>
	public delegate bool StartLoadingDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public StartLoadingDelegate StartLoading = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) {return false;};
	#endregion

	#region RMI[C2S]StartRace declares
	private const string RmiName_StartRace = "StartRace";
	/// <summary>
	/// A single long named serverTime, read by the Proud marshaler and passed on unchanged. Any
	/// clock offset against local time is for the handler to work out.
	/// </summary>
	public delegate bool StartRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long serverTime);
	public StartRaceDelegate StartRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long serverTime) {return false;};
	#endregion

	#region RMI[C2S]FinishedRace declares
	private const string RmiName_FinishedRace = "FinishedRace";
	/// <summary>
	/// Four longs in the order uid, aiuuid, finishedTime, rank. Because all four share one type,
	/// reading them in a different order would raise no error and would silently mislabel every
	/// value, so the read order must match the sender's write order exactly.
	/// </summary>
	public delegate bool FinishedRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long uid, long aiuuid, long finishedTime, long rank);
	public FinishedRaceDelegate FinishedRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long uid, long aiuuid, long finishedTime, long rank) {return false;};
	#endregion

	#region RMI[C2S]Record declares
	private const string RmiName_Record = "Record";
	/// <summary>
	/// A single list of Multi.RecordReward, read by Multi.Marshaler.
	/// </summary>
	public delegate bool RecordDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Multi.RecordReward> recordReward);
	public RecordDelegate Record = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Multi.RecordReward> recordReward) {return false;};
	#endregion

	#region RMI[C2S]Test declares
	private const string RmiName_Test = "Test";
	/// <summary>
	/// A string followed by a list of Multi.AiPlayer. The string comes from the Proud marshaler and
	/// the list from Multi.Marshaler.
	/// </summary>
	public delegate bool TestDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string temp, System.Collections.Generic.List<Multi.AiPlayer> aiPlayers);
	public TestDelegate Test = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string temp, System.Collections.Generic.List<Multi.AiPlayer> aiPlayers) {return false;};
	#endregion

	#region RMI[C2S]ReservedFriendRace declares
	private const string RmiName_ReservedFriendRace = "ReservedFriendRace";
	/// <summary>
	/// Same wire layout as ReservedPvpRace under ID 20016; the remainToken int is read after the
	/// ErrorResult.
	/// </summary>
	public delegate bool ReservedFriendRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int remainToken);
	public ReservedFriendRaceDelegate ReservedFriendRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int remainToken) {return false;};
	#endregion

	#region RMI[C2S]ChangeMap declares
	private const string RmiName_ChangeMap = "ChangeMap";
	/// <summary>
	/// Reads an ErrorResult, then mapID, then lap. These are the same first three values, in the
	/// same order, that EnterFriendRaceRoom begins with.
	/// </summary>
	public delegate bool ChangeMapDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int mapID, int lap);
	public ChangeMapDelegate ChangeMap = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int mapID, int lap) {return false;};
	#endregion

	#region RMI[C2S]ChangeRaceType declares
	private const string RmiName_ChangeRaceType = "ChangeRaceType";
	/// <summary>
	/// The RaceType value goes through Multi.Marshaler rather than the Proud one, so its encoding
	/// is whatever that project marshaler defines for the type.
	/// </summary>
	public delegate bool ChangeRaceTypeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, Multi.RaceType raceType);
	public ChangeRaceTypeDelegate ChangeRaceType = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, Multi.RaceType raceType) {return false;};
	#endregion

	#region RMI[C2S]InviteFriendRace declares
	private const string RmiName_InviteFriendRace = "InviteFriendRace";
	/// <summary>
	/// An ErrorResult followed by a string named tokenuuid, kept as text and not parsed here.
	/// </summary>
	public delegate bool InviteFriendRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, string tokenuuid);
	public InviteFriendRaceDelegate InviteFriendRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, string tokenuuid) {return false;};
	#endregion

	#region RMI[C2S]EnterFriendRaceRoom declares
	private const string RmiName_EnterFriendRaceRoom = "EnterFriendRaceRoom";
	/// <summary>
	/// The longest argument list in this stub, read as five values in the order ErrorResult, mapID,
	/// lap, RaceType, players. Each one's read must stay in that sequence.
	/// </summary>
	public delegate bool EnterFriendRaceRoomDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int mapID, int lap, Multi.RaceType raceType, System.Collections.Generic.List<Multi.RoomPlayer> players);
	public EnterFriendRaceRoomDelegate EnterFriendRaceRoom = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, int mapID, int lap, Multi.RaceType raceType, System.Collections.Generic.List<Multi.RoomPlayer> players) {return false;};
	#endregion

	#region RMI[C2S]EnterRoomPlayer declares
	private const string RmiName_EnterRoomPlayer = "EnterRoomPlayer";
	/// <summary>
	/// Starts with a bare long and then a Multi.RoomPlayer, with no ErrorResult first, unlike most
	/// of the room calls.
	/// </summary>
	public delegate bool EnterRoomPlayerDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long uuid, Multi.RoomPlayer roomplayer);
	public EnterRoomPlayerDelegate EnterRoomPlayer = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long uuid, Multi.RoomPlayer roomplayer) {return false;};
	#endregion

	#region RMI[C2S]ChangePlayMode declares
	private const string RmiName_ChangePlayMode = "ChangePlayMode";
	/// <summary>
	/// An ErrorResult, a long and then a bool named observer, all read in that order. In the trace
	/// the bool appears as True or False.
	/// </summary>
	public delegate bool ChangePlayModeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid, bool observer);
	public ChangePlayModeDelegate ChangePlayMode = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid, bool observer) {return false;};
	#endregion

	#region RMI[C2S]LeaveRoomPlayer declares
	private const string RmiName_LeaveRoomPlayer = "LeaveRoomPlayer";
	/// <summary>
	/// Only a long, read by the Proud marshaler.
	/// </summary>
	public delegate bool LeaveRoomPlayerDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long uuid);
	public LeaveRoomPlayerDelegate LeaveRoomPlayer = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long uuid) {return false;};
	#endregion

	#region RMI[C2S]LeaveFriendRaceRoom declares
	private const string RmiName_LeaveFriendRaceRoom = "LeaveFriendRaceRoom";
	/// <summary>
	/// Only an ErrorResult, under ID 20024.
	/// </summary>
	public delegate bool LeaveFriendRaceRoomDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	public LeaveFriendRaceRoomDelegate LeaveFriendRaceRoom = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) {return false;};
	#endregion

	#region RMI[C2S]CancelFriendRace declares
	private const string RmiName_CancelFriendRace = "CancelFriendRace";
	public delegate bool CancelFriendRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid);
	public CancelFriendRaceDelegate CancelFriendRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid) {return false;};
	#endregion

	#region RMI[C2S]ReadyFriendRace declares
	private const string RmiName_ReadyFriendRace = "ReadyFriendRace";
	/// <summary>
	/// An ErrorResult and a long under ID 20026, with the same layout as ReadyPvpRace.
	/// </summary>
	public delegate bool ReadyFriendRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid);
	public ReadyFriendRaceDelegate ReadyFriendRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result, long uuid) {return false;};
	#endregion

	#region RMI[C2S]SelectCarFriendRace declares
	private const string RmiName_SelectCarFriendRace = "SelectCarFriendRace";
	/// <summary>
	/// Only an ErrorResult, under ID 20027.
	/// </summary>
	public delegate bool SelectCarFriendRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	public SelectCarFriendRaceDelegate SelectCarFriendRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) {return false;};
	#endregion

	#region RMI[C2S]StartFriendRace declares
	private const string RmiName_StartFriendRace = "StartFriendRace";
	/// <summary>
	/// Only an ErrorResult, under ID 20028.
	/// </summary>
	public delegate bool StartFriendRaceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result);
	public StartFriendRaceDelegate StartFriendRace = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, ErrorResult result) {return false;};
	#endregion

	#region RMI[C2S]SpentTokenInfo declares
	private const string RmiName_SpentTokenInfo = "SpentTokenInfo";
	/// <summary>
	/// A single string named tokenJson, passed to the handler as raw text. Any parsing, and
	/// handling of malformed content, is left to the handler.
	/// </summary>
	public delegate bool SpentTokenInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string tokenJson);
	public SpentTokenInfoDelegate SpentTokenInfo = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string tokenJson) {return false;};
	#endregion

	#region RMI[C2S]RoomChat declares
	private const string RmiName_RoomChat = "RoomChat";
	/// <summary>
	/// Two strings and an int, read as nickName, chatMsg, msgLevel. In the trace they appear joined
	/// with commas, each followed by one.
	/// </summary>
	public delegate bool RoomChatDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string nickName, string chatMsg, int msgLevel);
	public RoomChatDelegate RoomChat = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string nickName, string chatMsg, int msgLevel) {return false;};
	#endregion

	/// <summary>
	/// Names the first RMI in declaration order, the one matched by ID 20001.
	/// </summary>
	private const string RmiName_First = RmiName_Login;

	/// <summary>
	/// Returns true once the RmiID matches a case, whatever the handler returns. It returns false
	/// in two situations: when the ID cannot be read, and when the ID matches no case. In both
	/// false paths ReadOffset is put back to its entry value, so the message is left as it was
	/// found.
	/// </summary>
	public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
	{
		// remote is captured once. It is used as the handler's first argument and as hostID in
		// both profiling summaries.
		Nettention.Proud.HostID remote = pa.RemoteHostID;
		// A message from HostID_None only produces a warning. Dispatch still continues, and the
		// handler receives HostID_None as remote.
		if(remote == Nettention.Proud.HostID.HostID_None)
		{
			ShowUnknownHostIDWarning(remote);
		}

		// The message object is read in place. Every Read below advances its ReadOffset, and the
		// cases share this one cursor.
		Nettention.Proud.Message __msgSrc = pa.ReadOnlyMessage;
		// The offset is saved before anything is consumed. For example, if ReadOffset is 10 on
		// entry, both false paths set it back to 10.
		int __msgReadOffset = __msgSrc.ReadOffset;
		Nettention.Proud.RmiID rmiID;
		// If the ID cannot be read there is nothing to route on. The cursor is restored and false
		// tells the caller this stub did not take the message.
		if(!__msgSrc.Read(out rmiID))
		{
			__msgSrc.ReadOffset = __msgReadOffset;
			return false;
		}

		// Cases run in ascending order from 20001 to 20030, each tied to one name constant and one
		// handler field. Every case follows the same fixed sequence: build the context, read the
		// arguments, post-check, trace, profile before, call, warn if false, profile after.
		switch(rmiID)
		{
		// Login: reads an ErrorResult, a short and an int, then dispatches to the Login field.
		case (Nettention.Proud.RmiID)20001:
		{
			// A new RmiContext per message means a handler may keep a reference to it without a
			// later message overwriting it. Only the five fields below are set here.
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			// sentFrom holds the same value as remote, so a handler can rely on either.
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			// hostTag is the object the core passed in. It is forwarded untouched to the context
			// and to both profiling summaries.
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			// ErrorResult is read through Multi.Marshaler, the project's marshaler. Primitives
			// such as the short and int that follow use Nettention.Proud.Marshaler instead.
			Multi.Marshaler.Read(__msgSrc, out result);
			short lpPoint;
			// The short is read at its own width. Changing the parameter type here without
			// matching the sender would shift every later read.
			Nettention.Proud.Marshaler.Read(__msgSrc, out lpPoint);
			int token;
			Nettention.Proud.Marshaler.Read(__msgSrc, out token);
			// The check runs after every argument is read and before the handler is called. The
			// core receives the message cursor and the RMI name, so its check sees where reading
			// ended.
			base.core.PostCheckReadMessage(__msgSrc, RmiName_Login);

			// The trace text is built only when the base class's static switch is on. When the
			// switch is off, no ToString calls happen at all.
			if(Stub.enableNotifyCallFromStub)
			{
				// Each value is appended as its ToString plus a comma, so the text always ends
				// with a trailing comma. For example, a short of 5 and a token of 3 give the
				// ErrorResult's text followed by "5,3,".
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += lpPoint.ToString() + ",";
				__text += token.ToString() + ",";
				// The numeric ID and the name are passed alongside the text, so the core receives
				// both forms of identification.
				NotifyCallFromStub((Nettention.Proud.RmiID)20001, RmiName_Login, __text);
			}

			// Profiling is checked separately from tracing, so either can be on without the other.
			if(Stub.enableStubProfiling)
			{
				// A new summary is built for each call. It carries identification only, no
				// arguments.
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20001;
				summary.rmiName = RmiName_Login;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			// The start time is taken whether or not profiling is on. It is only read later inside
			// the profiling block.
			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// The handler runs synchronously on this call. Until it returns, the next step and the
			// return of ProcessReceivedMessage wait.
			bool __ret = Login(remote,rmiContext,result, lpPoint, token);
			// A false result only triggers the warning. It does not stop dispatch, change the
			// return value, or rewind the message.
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_Login);
			}

			// The after-hook fires even when the handler returned false, so profiling data covers
			// calls that hit the warning.
			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20001;
				summary.rmiName = RmiName_Login;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				// elapsedTime is the current GetTimeMs minus the saved start. For example, a start
				// of 5000 and an end of 5012 give 12 milliseconds, covering the handler and any
				// warning.
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		// Every case ends with break, which leads to the shared return true after the switch.
		break;
		case (Nettention.Proud.RmiID)20002:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			Multi.WelcomeRaceDesc raceInfo;
			// A single struct-like argument read in one call. Its internal layout belongs to
			// Multi.Marshaler.
			Multi.Marshaler.Read(__msgSrc, out raceInfo);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_WelcomeRaceInfo);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				// The WelcomeRaceDesc appears in the trace through its own ToString.
				__text += raceInfo.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20002, RmiName_WelcomeRaceInfo, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20002;
				summary.rmiName = RmiName_WelcomeRaceInfo;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = WelcomeRaceInfo(remote,rmiContext,raceInfo);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_WelcomeRaceInfo);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20002;
				summary.rmiName = RmiName_WelcomeRaceInfo;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20003:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			int rnakType;
			// The first of three ints. Reading them in a different order would not fail, because
			// they share one type, but would mislabel the values.
			Nettention.Proud.Marshaler.Read(__msgSrc, out rnakType);
			int totalPage;
			Nettention.Proud.Marshaler.Read(__msgSrc, out totalPage);
			int page;
			Nettention.Proud.Marshaler.Read(__msgSrc, out page);
			System.Collections.Generic.List<Multi.RankDesc> rankDesc;
			// The list comes last, after all the ints.
			Multi.Marshaler.Read(__msgSrc, out rankDesc);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_Rank);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += rnakType.ToString() + ",";
				__text += totalPage.ToString() + ",";
				__text += page.ToString() + ",";
				// Called on a List, ToString yields the list's type name rather than its contents.
				// The trace therefore shows no individual ranking entries.
				__text += rankDesc.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20003, RmiName_Rank, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20003;
				summary.rmiName = RmiName_Rank;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = Rank(remote,rmiContext,rnakType, totalPage, page, rankDesc);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_Rank);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20003;
				summary.rmiName = RmiName_Rank;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20004:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			// Same two reads as case 20016: the ErrorResult first, then remainToken.
			Multi.Marshaler.Read(__msgSrc, out result);
			int remainToken;
			Nettention.Proud.Marshaler.Read(__msgSrc, out remainToken);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_ReservedPvpRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += remainToken.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20004, RmiName_ReservedPvpRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20004;
				summary.rmiName = RmiName_ReservedPvpRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = ReservedPvpRace(remote,rmiContext,result, remainToken);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_ReservedPvpRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20004;
				summary.rmiName = RmiName_ReservedPvpRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20005:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			// The only argument is the ErrorResult, so the post-check follows a single read.
			Multi.Marshaler.Read(__msgSrc, out result);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_CancelReservedPvpRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20005, RmiName_CancelReservedPvpRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20005;
				summary.rmiName = RmiName_CancelReservedPvpRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = CancelReservedPvpRace(remote,rmiContext,result);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_CancelReservedPvpRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20005;
				summary.rmiName = RmiName_CancelReservedPvpRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20006:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			// Same single ErrorResult read as the cancel-reservation case, but routed to ChangeCar
			// under its own name.
			Multi.Marshaler.Read(__msgSrc, out result);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_ChangeCar);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20006, RmiName_ChangeCar, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20006;
				summary.rmiName = RmiName_ChangeCar;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = ChangeCar(remote,rmiContext,result);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_ChangeCar);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20006;
				summary.rmiName = RmiName_ChangeCar;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20007:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			System.Collections.Generic.List<Multi.RoomPlayer> players;
			// players is read first, then aiPlayers. Both calls go through Multi.Marshaler, which
			// picks its overload from the out parameter's type.
			Multi.Marshaler.Read(__msgSrc, out players);
			System.Collections.Generic.List<Multi.AiPlayer> aiPlayers;
			Multi.Marshaler.Read(__msgSrc, out aiPlayers);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_EnterRaceRoom);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				// Both lists appear in the trace as type names, not as counts or members.
				__text += players.ToString() + ",";
				__text += aiPlayers.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20007, RmiName_EnterRaceRoom, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20007;
				summary.rmiName = RmiName_EnterRaceRoom;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = EnterRaceRoom(remote,rmiContext,players, aiPlayers);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_EnterRaceRoom);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20007;
				summary.rmiName = RmiName_EnterRaceRoom;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20008:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			Multi.Marshaler.Read(__msgSrc, out result);
			long uuid;
			// The long is read after the ErrorResult. The same two reads appear in cases 20009,
			// 20010, 20025 and 20026.
			Nettention.Proud.Marshaler.Read(__msgSrc, out uuid);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_LeaveRaceRoom);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += uuid.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20008, RmiName_LeaveRaceRoom, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20008;
				summary.rmiName = RmiName_LeaveRaceRoom;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = LeaveRaceRoom(remote,rmiContext,result, uuid);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_LeaveRaceRoom);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20008;
				summary.rmiName = RmiName_LeaveRaceRoom;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20009:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			Multi.Marshaler.Read(__msgSrc, out result);
			long uuid;
			// Same layout as LeaveRaceRoom; only the name constant and the target field differ.
			Nettention.Proud.Marshaler.Read(__msgSrc, out uuid);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_CancelPvpRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += uuid.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20009, RmiName_CancelPvpRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20009;
				summary.rmiName = RmiName_CancelPvpRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = CancelPvpRace(remote,rmiContext,result, uuid);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_CancelPvpRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20009;
				summary.rmiName = RmiName_CancelPvpRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20010:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			Multi.Marshaler.Read(__msgSrc, out result);
			long uuid;
			// Same ErrorResult-then-long pair, routed to ReadyPvpRace.
			Nettention.Proud.Marshaler.Read(__msgSrc, out uuid);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_ReadyPvpRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += uuid.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20010, RmiName_ReadyPvpRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20010;
				summary.rmiName = RmiName_ReadyPvpRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = ReadyPvpRace(remote,rmiContext,result, uuid);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_ReadyPvpRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20010;
				summary.rmiName = RmiName_ReadyPvpRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20011:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			// With no arguments, the post-check comes straight after the context is built. The
			// cursor it sees sits just past the RmiID.
			base.core.PostCheckReadMessage(__msgSrc, RmiName_StartLoading);

			if(Stub.enableNotifyCallFromStub)
			{
				// The trace text stays empty, because nothing is appended for a call without
				// arguments.
				string __text = string.Empty;
				NotifyCallFromStub((Nettention.Proud.RmiID)20011, RmiName_StartLoading, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20011;
				summary.rmiName = RmiName_StartLoading;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = StartLoading(remote,rmiContext);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_StartLoading);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20011;
				summary.rmiName = RmiName_StartLoading;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20012:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			long serverTime;
			// A single long, read by the Proud marshaler before the post-check.
			Nettention.Proud.Marshaler.Read(__msgSrc, out serverTime);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_StartRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += serverTime.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20012, RmiName_StartRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20012;
				summary.rmiName = RmiName_StartRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = StartRace(remote,rmiContext,serverTime);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_StartRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20012;
				summary.rmiName = RmiName_StartRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20013:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			long uid;
			// Four consecutive long reads with no type difference between them. Their order alone
			// decides which value lands in uid, aiuuid, finishedTime and rank.
			Nettention.Proud.Marshaler.Read(__msgSrc, out uid);
			long aiuuid;
			Nettention.Proud.Marshaler.Read(__msgSrc, out aiuuid);
			long finishedTime;
			Nettention.Proud.Marshaler.Read(__msgSrc, out finishedTime);
			long rank;
			Nettention.Proud.Marshaler.Read(__msgSrc, out rank);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_FinishedRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += uid.ToString() + ",";
				__text += aiuuid.ToString() + ",";
				__text += finishedTime.ToString() + ",";
				// With uid 1, aiuuid 2, finishedTime 3 and rank 4, the trace text is "1,2,3,4,".
				__text += rank.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20013, RmiName_FinishedRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20013;
				summary.rmiName = RmiName_FinishedRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = FinishedRace(remote,rmiContext,uid, aiuuid, finishedTime, rank);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_FinishedRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20013;
				summary.rmiName = RmiName_FinishedRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20014:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			System.Collections.Generic.List<Multi.RecordReward> recordReward;
			// One list read, whose element decoding belongs to Multi.Marshaler.
			Multi.Marshaler.Read(__msgSrc, out recordReward);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_Record);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				// The trace shows the list's type name, not the rewards it holds.
				__text += recordReward.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20014, RmiName_Record, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20014;
				summary.rmiName = RmiName_Record;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = Record(remote,rmiContext,recordReward);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_Record);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20014;
				summary.rmiName = RmiName_Record;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20015:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			string temp;
			// The string is read by the Proud marshaler, before the AiPlayer list that
			// Multi.Marshaler reads.
			Nettention.Proud.Marshaler.Read(__msgSrc, out temp);
			System.Collections.Generic.List<Multi.AiPlayer> aiPlayers;
			Multi.Marshaler.Read(__msgSrc, out aiPlayers);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_Test);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				// ToString on a string returns the same string, so temp appears in the trace as
				// sent.
				__text += temp.ToString() + ",";
				__text += aiPlayers.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20015, RmiName_Test, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20015;
				summary.rmiName = RmiName_Test;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = Test(remote,rmiContext,temp, aiPlayers);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_Test);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20015;
				summary.rmiName = RmiName_Test;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20016:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			// Reads the same pair as case 20004, routed to ReservedFriendRace.
			Multi.Marshaler.Read(__msgSrc, out result);
			int remainToken;
			Nettention.Proud.Marshaler.Read(__msgSrc, out remainToken);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_ReservedFriendRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += remainToken.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20016, RmiName_ReservedFriendRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20016;
				summary.rmiName = RmiName_ReservedFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = ReservedFriendRace(remote,rmiContext,result, remainToken);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_ReservedFriendRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20016;
				summary.rmiName = RmiName_ReservedFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20017:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			Multi.Marshaler.Read(__msgSrc, out result);
			int mapID;
			// mapID is read before lap. With mapID 7 and lap 3, the trace text is the
			// ErrorResult's text followed by "7,3,".
			Nettention.Proud.Marshaler.Read(__msgSrc, out mapID);
			int lap;
			Nettention.Proud.Marshaler.Read(__msgSrc, out lap);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_ChangeMap);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += mapID.ToString() + ",";
				__text += lap.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20017, RmiName_ChangeMap, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20017;
				summary.rmiName = RmiName_ChangeMap;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = ChangeMap(remote,rmiContext,result, mapID, lap);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_ChangeMap);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20017;
				summary.rmiName = RmiName_ChangeMap;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20018:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			Multi.Marshaler.Read(__msgSrc, out result);
			Multi.RaceType raceType;
			// RaceType is decoded by Multi.Marshaler, so its trace text comes from RaceType's own
			// ToString.
			Multi.Marshaler.Read(__msgSrc, out raceType);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_ChangeRaceType);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += raceType.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20018, RmiName_ChangeRaceType, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20018;
				summary.rmiName = RmiName_ChangeRaceType;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = ChangeRaceType(remote,rmiContext,result, raceType);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_ChangeRaceType);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20018;
				summary.rmiName = RmiName_ChangeRaceType;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20019:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			Multi.Marshaler.Read(__msgSrc, out result);
			string tokenuuid;
			// tokenuuid is read as a plain string through the Proud marshaler and passed on
			// without parsing.
			Nettention.Proud.Marshaler.Read(__msgSrc, out tokenuuid);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_InviteFriendRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += tokenuuid.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20019, RmiName_InviteFriendRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20019;
				summary.rmiName = RmiName_InviteFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = InviteFriendRace(remote,rmiContext,result, tokenuuid);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_InviteFriendRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20019;
				summary.rmiName = RmiName_InviteFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20020:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			// The five reads run in the same order as the delegate's parameters. The first three
			// match ChangeMap's layout; RaceType and the players list follow.
			Multi.Marshaler.Read(__msgSrc, out result);
			int mapID;
			Nettention.Proud.Marshaler.Read(__msgSrc, out mapID);
			int lap;
			Nettention.Proud.Marshaler.Read(__msgSrc, out lap);
			Multi.RaceType raceType;
			Multi.Marshaler.Read(__msgSrc, out raceType);
			System.Collections.Generic.List<Multi.RoomPlayer> players;
			// The list is read last, after the RaceType value.
			Multi.Marshaler.Read(__msgSrc, out players);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_EnterFriendRaceRoom);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += mapID.ToString() + ",";
				__text += lap.ToString() + ",";
				__text += raceType.ToString() + ",";
				// The players list appears in the trace as its type name.
				__text += players.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20020, RmiName_EnterFriendRaceRoom, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20020;
				summary.rmiName = RmiName_EnterFriendRaceRoom;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = EnterFriendRaceRoom(remote,rmiContext,result, mapID, lap, raceType, players);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_EnterFriendRaceRoom);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20020;
				summary.rmiName = RmiName_EnterFriendRaceRoom;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20021:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			long uuid;
			// The long comes before the RoomPlayer here, the reverse of the order in which several
			// other cases read their values.
			Nettention.Proud.Marshaler.Read(__msgSrc, out uuid);
			Multi.RoomPlayer roomplayer;
			Multi.Marshaler.Read(__msgSrc, out roomplayer);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_EnterRoomPlayer);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += uuid.ToString() + ",";
				// RoomPlayer is traced through its own ToString.
				__text += roomplayer.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20021, RmiName_EnterRoomPlayer, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20021;
				summary.rmiName = RmiName_EnterRoomPlayer;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = EnterRoomPlayer(remote,rmiContext,uuid, roomplayer);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_EnterRoomPlayer);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20021;
				summary.rmiName = RmiName_EnterRoomPlayer;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20022:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			Multi.Marshaler.Read(__msgSrc, out result);
			long uuid;
			Nettention.Proud.Marshaler.Read(__msgSrc, out uuid);
			bool observer;
			// The bool is the last value read. In the trace it appears as True or False.
			Nettention.Proud.Marshaler.Read(__msgSrc, out observer);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_ChangePlayMode);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += uuid.ToString() + ",";
				__text += observer.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20022, RmiName_ChangePlayMode, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20022;
				summary.rmiName = RmiName_ChangePlayMode;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = ChangePlayMode(remote,rmiContext,result, uuid, observer);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_ChangePlayMode);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20022;
				summary.rmiName = RmiName_ChangePlayMode;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20023:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			long uuid;
			// The only argument read is the long.
			Nettention.Proud.Marshaler.Read(__msgSrc, out uuid);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_LeaveRoomPlayer);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += uuid.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20023, RmiName_LeaveRoomPlayer, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20023;
				summary.rmiName = RmiName_LeaveRoomPlayer;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = LeaveRoomPlayer(remote,rmiContext,uuid);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_LeaveRoomPlayer);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20023;
				summary.rmiName = RmiName_LeaveRoomPlayer;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20024:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			// A single ErrorResult read, routed to LeaveFriendRaceRoom.
			Multi.Marshaler.Read(__msgSrc, out result);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_LeaveFriendRaceRoom);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20024, RmiName_LeaveFriendRaceRoom, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20024;
				summary.rmiName = RmiName_LeaveFriendRaceRoom;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = LeaveFriendRaceRoom(remote,rmiContext,result);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_LeaveFriendRaceRoom);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20024;
				summary.rmiName = RmiName_LeaveFriendRaceRoom;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20025:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			Multi.Marshaler.Read(__msgSrc, out result);
			long uuid;
			// ErrorResult then long, routed to CancelFriendRace.
			Nettention.Proud.Marshaler.Read(__msgSrc, out uuid);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_CancelFriendRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += uuid.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20025, RmiName_CancelFriendRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20025;
				summary.rmiName = RmiName_CancelFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = CancelFriendRace(remote,rmiContext,result, uuid);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_CancelFriendRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20025;
				summary.rmiName = RmiName_CancelFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20026:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			Multi.Marshaler.Read(__msgSrc, out result);
			long uuid;
			// ErrorResult then long, routed to ReadyFriendRace.
			Nettention.Proud.Marshaler.Read(__msgSrc, out uuid);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_ReadyFriendRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				__text += uuid.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20026, RmiName_ReadyFriendRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20026;
				summary.rmiName = RmiName_ReadyFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = ReadyFriendRace(remote,rmiContext,result, uuid);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_ReadyFriendRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20026;
				summary.rmiName = RmiName_ReadyFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20027:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			// A single ErrorResult read, routed to SelectCarFriendRace.
			Multi.Marshaler.Read(__msgSrc, out result);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_SelectCarFriendRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20027, RmiName_SelectCarFriendRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20027;
				summary.rmiName = RmiName_SelectCarFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = SelectCarFriendRace(remote,rmiContext,result);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_SelectCarFriendRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20027;
				summary.rmiName = RmiName_SelectCarFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20028:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			ErrorResult result;
			// A single ErrorResult read, routed to StartFriendRace.
			Multi.Marshaler.Read(__msgSrc, out result);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_StartFriendRace);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += result.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20028, RmiName_StartFriendRace, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20028;
				summary.rmiName = RmiName_StartFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = StartFriendRace(remote,rmiContext,result);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_StartFriendRace);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20028;
				summary.rmiName = RmiName_StartFriendRace;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20029:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			string tokenJson;
			// The JSON text is read as one string. It is neither parsed nor checked before
			// reaching the handler.
			Nettention.Proud.Marshaler.Read(__msgSrc, out tokenJson);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_SpentTokenInfo);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				// The whole string goes into the trace as it is, followed by one comma.
				__text += tokenJson.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20029, RmiName_SpentTokenInfo, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20029;
				summary.rmiName = RmiName_SpentTokenInfo;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = SpentTokenInfo(remote,rmiContext,tokenJson);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_SpentTokenInfo);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20029;
				summary.rmiName = RmiName_SpentTokenInfo;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;
		case (Nettention.Proud.RmiID)20030:
		{
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			string nickName;
			// Two strings are read before the int, in the order nickName then chatMsg. Swapping
			// them would exchange sender and message text without any error.
			Nettention.Proud.Marshaler.Read(__msgSrc, out nickName);
			string chatMsg;
			Nettention.Proud.Marshaler.Read(__msgSrc, out chatMsg);
			int msgLevel;
			Nettention.Proud.Marshaler.Read(__msgSrc, out msgLevel);
			base.core.PostCheckReadMessage(__msgSrc, RmiName_RoomChat);

			if(Stub.enableNotifyCallFromStub)
			{
				string __text = string.Empty;
				__text += nickName.ToString() + ",";
				__text += chatMsg.ToString() + ",";
				// With nickName "A", chatMsg "hi" and msgLevel 1, the trace text is "A,hi,1,".
				__text += msgLevel.ToString() + ",";
				NotifyCallFromStub((Nettention.Proud.RmiID)20030, RmiName_RoomChat, __text);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20030;
				summary.rmiName = RmiName_RoomChat;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}

			long __timeBeforeRmiMs = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __ret = RoomChat(remote,rmiContext,nickName, chatMsg, msgLevel);
			if(__ret == false)
			{
				base.core.ShowNotImplementedRmiWarning(RmiName_RoomChat);
			}

			if(Stub.enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
				summary.rmiID = (Nettention.Proud.RmiID)20030;
				summary.rmiName = RmiName_RoomChat;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBeforeRmiMs;
				AfterRmiInvocation(summary);
			}

		}
		break;

		// Any ID outside 20001 to 20030 lands here. No handler is called, and neither hook runs.
		default:
			// Rewinding to the saved offset puts the RmiID back in front of the cursor. Whatever
			// reads the message next sees it from the same point this method did.
			__msgSrc.ReadOffset = __msgReadOffset;
			return false;
		}

		// Reached only through a case's break. It signals that the message was matched and handled
		// here.
		return true;
	}

	public override Nettention.Proud.RmiID[] GetRmiIDList
	{
	   // The list comes from Common rather than from the switch above. Adding a case without
	   // updating that list, or the reverse, leaves the two out of step.
	   get { return Common.RmiIDList; }
    }
}

}
