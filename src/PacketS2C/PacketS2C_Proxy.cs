#pragma warning disable 1591

namespace PacketS2C
{
	/// <summary>
	/// S2C 패킷에 대해서 Proxy 역할을 수행합니다.
	/// </summary>
	public class Proxy : Nettention.Proud.RmiProxy
	{
		#region method IDs
		/// <summary>
		/// S2C::Login
		/// </summary>
		private const string RmiName_Login = "Login";
		/// <summary>
		/// S2C::WelcomeRaceInfo
		/// </summary>
		private const string RmiName_WelcomeRaceInfo = "WelcomeRaceInfo";
		/// <summary>
		/// S2C::Rank
		/// </summary>
		private const string RmiName_Rank = "Rank";
		/// <summary>
		/// S2C::ReservedPvpRace
		/// </summary>
		private const string RmiName_ReservedPvpRace = "ReservedPvpRace";
		/// <summary>
		/// S2C::CancelReservedPvpRace
		/// </summary>
		private const string RmiName_CancelReservedPvpRace = "CancelReservedPvpRace";
		/// <summary>
		/// S2C::ChangeCar
		/// </summary>
		private const string RmiName_ChangeCar = "ChangeCar";
		/// <summary>
		/// S2C::EnterRaceRoom
		/// </summary>
		private const string RmiName_EnterRaceRoom = "EnterRaceRoom";
		/// <summary>
		/// S2C::LeaveRaceRoom
		/// </summary>
		private const string RmiName_LeaveRaceRoom = "LeaveRaceRoom";
		/// <summary>
		/// S2C::CancelPvpRace
		/// </summary>
		private const string RmiName_CancelPvpRace = "CancelPvpRace";
		/// <summary>
		/// S2C::ReadyPvpRace
		/// </summary>
		private const string RmiName_ReadyPvpRace = "ReadyPvpRace";
		/// <summary>
		/// S2C::StartLoading
		/// </summary>
		private const string RmiName_StartLoading = "StartLoading";
		/// <summary>
		/// S2C::StartRace
		/// </summary>
		private const string RmiName_StartRace = "StartRace";
		/// <summary>
		/// S2C::FinishedRace
		/// </summary>
		private const string RmiName_FinishedRace = "FinishedRace";
		/// <summary>
		/// S2C::Record
		/// </summary>
		private const string RmiName_Record = "Record";
		/// <summary>
		/// S2C::Test
		/// </summary>
		private const string RmiName_Test = "Test";
		/// <summary>
		/// S2C::ReservedFriendRace
		/// </summary>
		private const string RmiName_ReservedFriendRace = "ReservedFriendRace";
		/// <summary>
		/// S2C::ChangeMap
		/// </summary>
		private const string RmiName_ChangeMap = "ChangeMap";
		/// <summary>
		/// S2C::ChangeRaceType
		/// </summary>
		private const string RmiName_ChangeRaceType = "ChangeRaceType";
		/// <summary>
		/// S2C::InviteFriendRace
		/// </summary>
		private const string RmiName_InviteFriendRace = "InviteFriendRace";
		/// <summary>
		/// S2C::EnterFriendRaceRoom
		/// </summary>
		private const string RmiName_EnterFriendRaceRoom = "EnterFriendRaceRoom";
		/// <summary>
		/// S2C::EnterRoomPlayer
		/// </summary>
		private const string RmiName_EnterRoomPlayer = "EnterRoomPlayer";
		/// <summary>
		/// S2C::ChangePlayMode
		/// </summary>
		private const string RmiName_ChangePlayMode = "ChangePlayMode";
		/// <summary>
		/// S2C::LeaveRoomPlayer
		/// </summary>
		private const string RmiName_LeaveRoomPlayer = "LeaveRoomPlayer";
		/// <summary>
		/// S2C::LeaveFriendRaceRoom
		/// </summary>
		private const string RmiName_LeaveFriendRaceRoom = "LeaveFriendRaceRoom";
		/// <summary>
		/// S2C::CancelFriendRace
		/// </summary>
		private const string RmiName_CancelFriendRace = "CancelFriendRace";
		/// <summary>
		/// S2C::ReadyFriendRace
		/// </summary>
		private const string RmiName_ReadyFriendRace = "ReadyFriendRace";
		/// <summary>
		/// S2C::SelectCarFriendRace
		/// </summary>
		private const string RmiName_SelectCarFriendRace = "SelectCarFriendRace";
		/// <summary>
		/// S2C::StartFriendRace
		/// </summary>
		private const string RmiName_StartFriendRace = "StartFriendRace";
		/// <summary>
		/// S2C::SpentTokenInfo
		/// </summary>
		private const string RmiName_SpentTokenInfo = "SpentTokenInfo";
		/// <summary>
		/// S2C::RoomChat
		/// </summary>
		private const string RmiName_RoomChat = "RoomChat";
		/// <summary>
		/// 첫 번째 메소드 이름
		/// </summary>
		private const string RmiName_First = RmiName_Login;
		#endregion

		#region Methods of S2C, FirstMethodRmiID first.
		#region PacketS2C::Login
		/// <summary>
		/// S2C::Login의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// /// <param name="lpPoint"></param>
		/// /// <param name="token"></param>
		public bool Login(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , short lpPoint , int token ) 
		{
			// Each call builds a new Message, so nothing written for one send carries into the
			// next.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The packet mode comes from the core each time a message is built, not fixed in this
			// class, so the message follows the mode of the core the proxy is attached to. It is
			// set before the ID or any field is written.
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				// The RMI ID is written before any parameter because the receiving side reads it
				// first to choose a handler. Parameters written ahead of it would be read as the
				// ID and the message would go to the wrong method or be dropped.
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_Login);
				// The ID is cast from the shared Common.RmiID enum. The same value is cast again
				// for RmiSend below, and the two must stay equal.
				__msg.Write(__msgid);
			}
			// Parameters go on the wire by position, with no names or tags: result, then lpPoint,
			// then token. The receiver must read the same types in the same order. Reordering a
			// Write or changing a type on one side only shifts every field after it.
			Multi.Marshaler.Write(__msg, (result));
			// lpPoint is written as a short, not an int. Widening it on one side only misaligns
			// the token that follows.
			Nettention.Proud.Marshaler.Write(__msg, (lpPoint));
			// token is the last field of Login. A new field added at the end still needs the
			// receiving side to read it, or the extra bytes are left unread.
			Nettention.Proud.Marshaler.Write(__msg, (token));

			// RmiSend takes an array of hosts, so the single target is wrapped in a one-element
			// array. Apart from that wrapping, this overload writes exactly what the array
			// overload writes.
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// The name and the ID passed here must name the same method as the ID written at the
			// head of the message. The bool returned is RmiSend's result, passed back unchanged.
			return RmiSend(__remotes, rmiContext, __msg, RmiName_Login, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_Login);
		}

		/// <summary>
		/// S2C::Login의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// /// <param name="lpPoint"></param>
		/// /// <param name="token"></param>
		public bool Login(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , short lpPoint , int token ) 
		{
			// The array overload builds the message the same way as the single-host Login. Keep
			// the two in step, or one ID ends up with two wire layouts.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_Login);
				__msg.Write(__msgid);
			}
			// Same order as the single-host Login: result, lpPoint, token. ErrorResult goes
			// through Multi.Marshaler while the primitives use the library's marshaler.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (lpPoint));
			Nettention.Proud.Marshaler.Write(__msg, (token));

			
			// remotes is handed to RmiSend as given, with no copy or check here. One message
			// serves every host in it, and what a null or empty array does is decided by RmiSend.
			return RmiSend(remotes, rmiContext, __msg, RmiName_Login, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_Login);
		}
		#endregion
		#region PacketS2C::WelcomeRaceInfo
		/// <summary>
		/// S2C::WelcomeRaceInfo의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="raceInfo"></param>
		public bool WelcomeRaceInfo(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 Multi.WelcomeRaceDesc raceInfo ) 
		{
			// WelcomeRaceInfo carries a single parameter after the ID.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_WelcomeRaceInfo);
				__msg.Write(__msgid);
			}
			// The whole race description is one field. Its inner layout is whatever
			// Multi.Marshaler writes for WelcomeRaceDesc, so a change to that type changes this
			// message too.
			Multi.Marshaler.Write(__msg, (raceInfo));

			// Wrapped as a one-element array for RmiSend, as in every single-host overload.
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_WelcomeRaceInfo, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_WelcomeRaceInfo);
		}

		/// <summary>
		/// S2C::WelcomeRaceInfo의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="raceInfo"></param>
		public bool WelcomeRaceInfo(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 Multi.WelcomeRaceDesc raceInfo ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_WelcomeRaceInfo);
				__msg.Write(__msgid);
			}
			// Same single field as the single-host overload. Any change to WelcomeRaceDesc
			// marshaling reaches both.
			Multi.Marshaler.Write(__msg, (raceInfo));

			
			// The array is passed through unchanged, and the same message goes to every host
			// listed.
			return RmiSend(remotes, rmiContext, __msg, RmiName_WelcomeRaceInfo, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_WelcomeRaceInfo);
		}
		#endregion
		#region PacketS2C::Rank
		/// <summary>
		/// S2C::Rank의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="rnakType"></param>
		/// /// <param name="totalPage"></param>
		/// /// <param name="page"></param>
		/// <param name="rankDesc"></param>
		public bool Rank(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 int rnakType 
			,  int totalPage 
			,  int page 
			,  System.Collections.Generic.List<Multi.RankDesc> rankDesc ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_Rank);
				__msg.Write(__msgid);
			}
			// Three ints in a row: rnakType, totalPage, page. A transposed argument compiles
			// without complaint, so the receiver would take a page number as a type or total.
			Nettention.Proud.Marshaler.Write(__msg, (rnakType));
			Nettention.Proud.Marshaler.Write(__msg, (totalPage));
			Nettention.Proud.Marshaler.Write(__msg, (page));
			// The list is written last, after the paging ints. How its count and elements are
			// encoded, including an empty list, is up to Multi.Marshaler.
			Multi.Marshaler.Write(__msg, (rankDesc));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_Rank, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_Rank);
		}

		/// <summary>
		/// S2C::Rank의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="rnakType"></param>
		/// /// <param name="totalPage"></param>
		/// /// <param name="page"></param>
		/// <param name="rankDesc"></param>
		public bool Rank(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 int rnakType 
			,  int totalPage 
			,  int page 
			,  System.Collections.Generic.List<Multi.RankDesc> rankDesc ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_Rank);
				__msg.Write(__msgid);
			}
			// Same order as the single-host Rank: rnakType, totalPage, page, then the list.
			Nettention.Proud.Marshaler.Write(__msg, (rnakType));
			Nettention.Proud.Marshaler.Write(__msg, (totalPage));
			Nettention.Proud.Marshaler.Write(__msg, (page));
			Multi.Marshaler.Write(__msg, (rankDesc));

			
			// The list and paging values go to every host in remotes in one message, so the values
			// are not tailored per host.
			return RmiSend(remotes, rmiContext, __msg, RmiName_Rank, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_Rank);
		}
		#endregion
		#region PacketS2C::ReservedPvpRace
		/// <summary>
		/// S2C::ReservedPvpRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="remainToken"></param>
		public bool ReservedPvpRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , int remainToken ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ReservedPvpRace);
				__msg.Write(__msgid);
			}
			// result first, then remainToken as an int. The receiver reads the ErrorResult before
			// the token count.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (remainToken));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// The name and ID both refer to ReservedPvpRace. A copy-paste mismatch here would log
			// or dispatch under the wrong method.
			return RmiSend(__remotes, rmiContext, __msg, RmiName_ReservedPvpRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ReservedPvpRace);
		}

		/// <summary>
		/// S2C::ReservedPvpRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="remainToken"></param>
		public bool ReservedPvpRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , int remainToken ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ReservedPvpRace);
				__msg.Write(__msgid);
			}
			// Same two fields in the same order as the single-host overload.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (remainToken));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReservedPvpRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ReservedPvpRace);
		}
		#endregion
		#region PacketS2C::CancelReservedPvpRace
		/// <summary>
		/// S2C::CancelReservedPvpRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool CancelReservedPvpRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_CancelReservedPvpRace);
				__msg.Write(__msgid);
			}
			// This message is the ID plus one ErrorResult and nothing else.
			Multi.Marshaler.Write(__msg, (result));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_CancelReservedPvpRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_CancelReservedPvpRace);
		}

		/// <summary>
		/// S2C::CancelReservedPvpRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool CancelReservedPvpRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_CancelReservedPvpRace);
				__msg.Write(__msgid);
			}
			// Same single ErrorResult as the single-host overload.
			Multi.Marshaler.Write(__msg, (result));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_CancelReservedPvpRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_CancelReservedPvpRace);
		}
		#endregion
		#region PacketS2C::ChangeCar
		/// <summary>
		/// S2C::ChangeCar의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool ChangeCar(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ChangeCar);
				__msg.Write(__msgid);
			}
			// ChangeCar sends only the result and no car data, so the receiver gets nothing here
			// to tell which car was chosen.
			Multi.Marshaler.Write(__msg, (result));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_ChangeCar, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ChangeCar);
		}

		/// <summary>
		/// S2C::ChangeCar의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool ChangeCar(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ChangeCar);
				__msg.Write(__msgid);
			}
			// Same layout as the single-host ChangeCar: ID, then ErrorResult.
			Multi.Marshaler.Write(__msg, (result));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeCar, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ChangeCar);
		}
		#endregion
		#region PacketS2C::EnterRaceRoom
		/// <summary>
		/// S2C::EnterRaceRoom의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="players"></param>
		/// <param name="aiPlayers"></param>
		public bool EnterRaceRoom(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 System.Collections.Generic.List<Multi.RoomPlayer> players 
			,  System.Collections.Generic.List<Multi.AiPlayer> aiPlayers ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_EnterRaceRoom);
				__msg.Write(__msgid);
			}
			// players is written before aiPlayers. Both are lists of different Multi types, so
			// swapping these two Writes compiles and breaks the read on the other side.
			Multi.Marshaler.Write(__msg, (players));
			// aiPlayers follows players directly, with no separator between the two lists beyond
			// what Multi.Marshaler writes.
			Multi.Marshaler.Write(__msg, (aiPlayers));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_EnterRaceRoom, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_EnterRaceRoom);
		}

		/// <summary>
		/// S2C::EnterRaceRoom의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="players"></param>
		/// <param name="aiPlayers"></param>
		public bool EnterRaceRoom(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 System.Collections.Generic.List<Multi.RoomPlayer> players 
			,  System.Collections.Generic.List<Multi.AiPlayer> aiPlayers ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_EnterRaceRoom);
				__msg.Write(__msgid);
			}
			// Same list order as the single-host overload: players, then aiPlayers.
			Multi.Marshaler.Write(__msg, (players));
			Multi.Marshaler.Write(__msg, (aiPlayers));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_EnterRaceRoom, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_EnterRaceRoom);
		}
		#endregion
		#region PacketS2C::LeaveRaceRoom
		/// <summary>
		/// S2C::LeaveRaceRoom의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool LeaveRaceRoom(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_LeaveRaceRoom);
				__msg.Write(__msgid);
			}
			// result, then uuid as a long. LeaveRaceRoom, CancelPvpRace, ReadyPvpRace,
			// CancelFriendRace and ReadyFriendRace all share this shape, so only the ID tells them
			// apart on the wire.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// The ID chosen here is the only thing that separates this message from the other
			// result-plus-uuid messages.
			return RmiSend(__remotes, rmiContext, __msg, RmiName_LeaveRaceRoom, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_LeaveRaceRoom);
		}

		/// <summary>
		/// S2C::LeaveRaceRoom의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool LeaveRaceRoom(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_LeaveRaceRoom);
				__msg.Write(__msgid);
			}
			// Same layout as the single-host LeaveRaceRoom.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_LeaveRaceRoom, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_LeaveRaceRoom);
		}
		#endregion
		#region PacketS2C::CancelPvpRace
		/// <summary>
		/// S2C::CancelPvpRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool CancelPvpRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_CancelPvpRace);
				__msg.Write(__msgid);
			}
			// Same result-plus-long shape as LeaveRaceRoom. Keep uuid a long here so the two stay
			// read the same way.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_CancelPvpRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_CancelPvpRace);
		}

		/// <summary>
		/// S2C::CancelPvpRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool CancelPvpRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_CancelPvpRace);
				__msg.Write(__msgid);
			}
			// Same two fields as the single-host CancelPvpRace.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_CancelPvpRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_CancelPvpRace);
		}
		#endregion
		#region PacketS2C::ReadyPvpRace
		/// <summary>
		/// S2C::ReadyPvpRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool ReadyPvpRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ReadyPvpRace);
				__msg.Write(__msgid);
			}
			// result, then uuid. The ID written above is what makes this ReadyPvpRace and not
			// CancelPvpRace.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_ReadyPvpRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ReadyPvpRace);
		}

		/// <summary>
		/// S2C::ReadyPvpRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool ReadyPvpRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ReadyPvpRace);
				__msg.Write(__msgid);
			}
			// Same order as the single-host ReadyPvpRace.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReadyPvpRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ReadyPvpRace);
		}
		#endregion
		#region PacketS2C::StartLoading
		/// <summary>
		/// S2C::StartLoading의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		public bool StartLoading(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				// StartLoading takes no parameters, so the message is the ID alone.
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_StartLoading);
				__msg.Write(__msgid);
			}

			// Even an empty message goes through the one-element array so that RmiSend is called
			// the same way.
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_StartLoading, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_StartLoading);
		}

		/// <summary>
		/// S2C::StartLoading의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		public bool StartLoading(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_StartLoading);
				// The array overload also sends the ID alone.
				__msg.Write(__msgid);
			}

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_StartLoading, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_StartLoading);
		}
		#endregion
		#region PacketS2C::StartRace
		/// <summary>
		/// S2C::StartRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="serverTime"></param>
		public bool StartRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 long serverTime ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_StartRace);
				__msg.Write(__msgid);
			}
			// serverTime is written as the long it was given, with no conversion or offset applied
			// here.
			Nettention.Proud.Marshaler.Write(__msg, (serverTime));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_StartRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_StartRace);
		}

		/// <summary>
		/// S2C::StartRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="serverTime"></param>
		public bool StartRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 long serverTime ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_StartRace);
				__msg.Write(__msgid);
			}
			// Every host in remotes receives the same serverTime value in one message.
			Nettention.Proud.Marshaler.Write(__msg, (serverTime));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_StartRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_StartRace);
		}
		#endregion
		#region PacketS2C::FinishedRace
		/// <summary>
		/// S2C::FinishedRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="uid"></param>
		/// /// <param name="aiuuid"></param>
		/// /// <param name="finishedTime"></param>
		/// <param name="rank"></param>
		public bool FinishedRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 long uid 
			,  long aiuuid 
			,  long finishedTime 
			,  long rank ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_FinishedRace);
				__msg.Write(__msgid);
			}
			// Four longs in a row: uid, aiuuid, finishedTime, rank. Because they share a type,
			// swapping two arguments at a call site still compiles and sends values in the wrong
			// slots.
			Nettention.Proud.Marshaler.Write(__msg, (uid));
			Nettention.Proud.Marshaler.Write(__msg, (aiuuid));
			Nettention.Proud.Marshaler.Write(__msg, (finishedTime));
			// rank is sent as a long, the same width as the three fields before it.
			Nettention.Proud.Marshaler.Write(__msg, (rank));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_FinishedRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_FinishedRace);
		}

		/// <summary>
		/// S2C::FinishedRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="uid"></param>
		/// /// <param name="aiuuid"></param>
		/// /// <param name="finishedTime"></param>
		/// <param name="rank"></param>
		public bool FinishedRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 long uid 
			,  long aiuuid 
			,  long finishedTime 
			,  long rank ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_FinishedRace);
				__msg.Write(__msgid);
			}
			// Same four longs in the same order as the single-host FinishedRace.
			Nettention.Proud.Marshaler.Write(__msg, (uid));
			Nettention.Proud.Marshaler.Write(__msg, (aiuuid));
			Nettention.Proud.Marshaler.Write(__msg, (finishedTime));
			Nettention.Proud.Marshaler.Write(__msg, (rank));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_FinishedRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_FinishedRace);
		}
		#endregion
		#region PacketS2C::Record
		/// <summary>
		/// S2C::Record의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="recordReward"></param>
		public bool Record(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 System.Collections.Generic.List<Multi.RecordReward> recordReward ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_Record);
				__msg.Write(__msgid);
			}
			// The whole reward list is a single field written by Multi.Marshaler.
			Multi.Marshaler.Write(__msg, (recordReward));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_Record, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_Record);
		}

		/// <summary>
		/// S2C::Record의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="recordReward"></param>
		public bool Record(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 System.Collections.Generic.List<Multi.RecordReward> recordReward ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_Record);
				__msg.Write(__msgid);
			}
			// Same single list as the single-host Record, sent unchanged to every host.
			Multi.Marshaler.Write(__msg, (recordReward));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_Record, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_Record);
		}
		#endregion
		#region PacketS2C::Test
		/// <summary>
		/// S2C::Test의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="temp"></param>
		/// <param name="aiPlayers"></param>
		public bool Test(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 string temp 
			,  System.Collections.Generic.List<Multi.AiPlayer> aiPlayers ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_Test);
				__msg.Write(__msgid);
			}
			// The string goes first, then the AiPlayer list. The string uses the library marshaler
			// and the list uses Multi.Marshaler.
			Nettention.Proud.Marshaler.Write(__msg, (temp));
			Multi.Marshaler.Write(__msg, (aiPlayers));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_Test, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_Test);
		}

		/// <summary>
		/// S2C::Test의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="temp"></param>
		/// <param name="aiPlayers"></param>
		public bool Test(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 string temp 
			,  System.Collections.Generic.List<Multi.AiPlayer> aiPlayers ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_Test);
				__msg.Write(__msgid);
			}
			// Same order as the single-host Test: temp, then aiPlayers.
			Nettention.Proud.Marshaler.Write(__msg, (temp));
			Multi.Marshaler.Write(__msg, (aiPlayers));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_Test, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_Test);
		}
		#endregion
		#region PacketS2C::ReservedFriendRace
		/// <summary>
		/// S2C::ReservedFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="remainToken"></param>
		public bool ReservedFriendRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , int remainToken ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ReservedFriendRace);
				__msg.Write(__msgid);
			}
			// Same shape as ReservedPvpRace, an ErrorResult then an int. Only the ID separates
			// them.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (remainToken));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_ReservedFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ReservedFriendRace);
		}

		/// <summary>
		/// S2C::ReservedFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="remainToken"></param>
		public bool ReservedFriendRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , int remainToken ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ReservedFriendRace);
				__msg.Write(__msgid);
			}
			// Same two fields as the single-host ReservedFriendRace.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (remainToken));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReservedFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ReservedFriendRace);
		}
		#endregion
		#region PacketS2C::ChangeMap
		/// <summary>
		/// S2C::ChangeMap의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="mapID"></param>
		public bool ChangeMap(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ,  int mapID , int lap ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ChangeMap);
				__msg.Write(__msgid);
			}
			// result, mapID, lap. lap is an int after mapID, and the two are easy to transpose at
			// a call site because both are int.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (mapID));
			// lap is written last. EnterFriendRaceRoom writes mapID and lap in this same relative
			// order.
			Nettention.Proud.Marshaler.Write(__msg, (lap));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_ChangeMap, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ChangeMap);
		}

		/// <summary>
		/// S2C::ChangeMap의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="mapID"></param>
		public bool ChangeMap(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ,  int mapID , int lap ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ChangeMap);
				__msg.Write(__msgid);
			}
			// Same three fields in the same order as the single-host ChangeMap.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (mapID));
			Nettention.Proud.Marshaler.Write(__msg, (lap));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeMap, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ChangeMap);
		}
		#endregion
		#region PacketS2C::ChangeRaceType
		/// <summary>
		/// S2C::ChangeRaceType의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="raceType"></param>
		public bool ChangeRaceType(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ,  Multi.RaceType raceType ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ChangeRaceType);
				__msg.Write(__msgid);
			}
			Multi.Marshaler.Write(__msg, (result));
			// RaceType goes through Multi.Marshaler, not the library marshaler. Its wire form is
			// whatever that writer uses for the enum.
			Multi.Marshaler.Write(__msg, (raceType));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_ChangeRaceType, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ChangeRaceType);
		}

		/// <summary>
		/// S2C::ChangeRaceType의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="raceType"></param>
		public bool ChangeRaceType(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ,  Multi.RaceType raceType ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ChangeRaceType);
				__msg.Write(__msgid);
			}
			Multi.Marshaler.Write(__msg, (result));
			// Same order as the single-host overload: result, then raceType.
			Multi.Marshaler.Write(__msg, (raceType));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ChangeRaceType, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ChangeRaceType);
		}
		#endregion
		#region PacketS2C::InviteFriendRace
		/// <summary>
		/// S2C::InviteFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// /// <param name="tokenuuid"></param>
		public bool InviteFriendRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ,  string tokenuuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_InviteFriendRace);
				__msg.Write(__msgid);
			}
			Multi.Marshaler.Write(__msg, (result));
			// tokenuuid is a string here, while the uuid fields elsewhere in this class are longs.
			// The receiver must read a string.
			Nettention.Proud.Marshaler.Write(__msg, (tokenuuid));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_InviteFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_InviteFriendRace);
		}

		/// <summary>
		/// S2C::InviteFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// /// <param name="tokenuuid"></param>
		public bool InviteFriendRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ,  string tokenuuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_InviteFriendRace);
				__msg.Write(__msgid);
			}
			Multi.Marshaler.Write(__msg, (result));
			// Same result-then-string layout as the single-host InviteFriendRace.
			Nettention.Proud.Marshaler.Write(__msg, (tokenuuid));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_InviteFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_InviteFriendRace);
		}
		#endregion
		#region PacketS2C::EnterFriendRaceRoom
		/// <summary>
		/// S2C::EnterFriendRaceRoom의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// /// <param name="mapID"></param>
		/// /// <param name="raceType"></param>
		/// <param name="players"></param>
		public bool EnterFriendRaceRoom(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , int mapID , int lap ,  Multi.RaceType raceType 
			,  System.Collections.Generic.List<Multi.RoomPlayer> players ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_EnterFriendRaceRoom);
				__msg.Write(__msgid);
			}
			// Five fields in order: result, mapID, lap, raceType, players. mapID and lap keep the
			// order used by ChangeMap.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (mapID));
			Nettention.Proud.Marshaler.Write(__msg, (lap));
			// raceType sits between lap and the player list. Moving it shifts both neighbours on
			// the reading side.
			Multi.Marshaler.Write(__msg, (raceType));
			Multi.Marshaler.Write(__msg, (players));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_EnterFriendRaceRoom, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_EnterFriendRaceRoom);
		}

		/// <summary>
		/// S2C::EnterFriendRaceRoom의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// /// <param name="mapID"></param>
		/// /// <param name="raceType"></param>
		/// <param name="players"></param>
		public bool EnterFriendRaceRoom(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , int mapID , int lap ,  Multi.RaceType raceType 
			,  System.Collections.Generic.List<Multi.RoomPlayer> players ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_EnterFriendRaceRoom);
				__msg.Write(__msgid);
			}
			// Same five fields in the same order as the single-host EnterFriendRaceRoom.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (mapID));
			Nettention.Proud.Marshaler.Write(__msg, (lap));
			Multi.Marshaler.Write(__msg, (raceType));
			Multi.Marshaler.Write(__msg, (players));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_EnterFriendRaceRoom, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_EnterFriendRaceRoom);
		}
		#endregion
		#region PacketS2C::EnterRoomPlayer
		/// <summary>
		/// S2C::EnterRoomPlayer의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="uuid"></param>
		/// <param name="roomplayer"></param>
		public bool EnterRoomPlayer(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 long uuid 
			,  Multi.RoomPlayer roomplayer ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_EnterRoomPlayer);
				__msg.Write(__msgid);
			}
			// No ErrorResult in this message: uuid comes first, then the single RoomPlayer.
			Nettention.Proud.Marshaler.Write(__msg, (uuid));
			Multi.Marshaler.Write(__msg, (roomplayer));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_EnterRoomPlayer, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_EnterRoomPlayer);
		}

		/// <summary>
		/// S2C::EnterRoomPlayer의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="uuid"></param>
		/// <param name="roomplayer"></param>
		public bool EnterRoomPlayer(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 long uuid 
			,  Multi.RoomPlayer roomplayer ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_EnterRoomPlayer);
				__msg.Write(__msgid);
			}
			// Same layout as the single-host EnterRoomPlayer: long, then RoomPlayer.
			Nettention.Proud.Marshaler.Write(__msg, (uuid));
			Multi.Marshaler.Write(__msg, (roomplayer));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_EnterRoomPlayer, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_EnterRoomPlayer);
		}
		#endregion
		#region PacketS2C::ChangePlayMode
		/// <summary>
		/// S2C::ChangePlayMode의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// /// <param name="uuid"></param>
		/// <param name="observer"></param>
		public bool ChangePlayMode(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ,  long uuid 
			,  bool observer ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ChangePlayMode);
				__msg.Write(__msgid);
			}
			// result, uuid, then observer as a bool, the only bool sent by this proxy.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));
			Nettention.Proud.Marshaler.Write(__msg, (observer));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_ChangePlayMode, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ChangePlayMode);
		}

		/// <summary>
		/// S2C::ChangePlayMode의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// /// <param name="uuid"></param>
		/// <param name="observer"></param>
		public bool ChangePlayMode(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ,  long uuid 
			,  bool observer ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ChangePlayMode);
				__msg.Write(__msgid);
			}
			// Same three fields in the same order as the single-host ChangePlayMode.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));
			Nettention.Proud.Marshaler.Write(__msg, (observer));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ChangePlayMode, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ChangePlayMode);
		}
		#endregion
		#region PacketS2C::LeaveRoomPlayer
		/// <summary>
		/// S2C::LeaveRoomPlayer의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="uuid"></param>
		public bool LeaveRoomPlayer(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_LeaveRoomPlayer);
				__msg.Write(__msgid);
			}
			// The message is the ID plus one long and carries no result.
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_LeaveRoomPlayer, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_LeaveRoomPlayer);
		}

		/// <summary>
		/// S2C::LeaveRoomPlayer의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="uuid"></param>
		public bool LeaveRoomPlayer(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_LeaveRoomPlayer);
				__msg.Write(__msgid);
			}
			// Same single long as the single-host LeaveRoomPlayer.
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_LeaveRoomPlayer, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_LeaveRoomPlayer);
		}
		#endregion
		#region PacketS2C::LeaveFriendRaceRoom
		/// <summary>
		/// S2C::LeaveFriendRaceRoom의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool LeaveFriendRaceRoom(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_LeaveFriendRaceRoom);
				__msg.Write(__msgid);
			}
			// The ID plus one ErrorResult, the same shape as CancelReservedPvpRace and ChangeCar.
			Multi.Marshaler.Write(__msg, (result));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_LeaveFriendRaceRoom, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_LeaveFriendRaceRoom);
		}

		/// <summary>
		/// S2C::LeaveFriendRaceRoom의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool LeaveFriendRaceRoom(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_LeaveFriendRaceRoom);
				__msg.Write(__msgid);
			}
			// Same single ErrorResult as the single-host overload.
			Multi.Marshaler.Write(__msg, (result));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_LeaveFriendRaceRoom, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_LeaveFriendRaceRoom);
		}
		#endregion
		#region PacketS2C::CancelFriendRace
		/// <summary>
		/// S2C::CancelFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool CancelFriendRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_CancelFriendRace);
				__msg.Write(__msgid);
			}
			// result, then uuid as a long, the shape shared with CancelPvpRace.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_CancelFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_CancelFriendRace);
		}

		/// <summary>
		/// S2C::CancelFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool CancelFriendRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_CancelFriendRace);
				__msg.Write(__msgid);
			}
			// Same two fields as the single-host CancelFriendRace.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_CancelFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_CancelFriendRace);
		}
		#endregion
		#region PacketS2C::ReadyFriendRace
		/// <summary>
		/// S2C::ReadyFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool ReadyFriendRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ReadyFriendRace);
				__msg.Write(__msgid);
			}
			// result, then uuid. Only the ID separates this from ReadyPvpRace on the wire.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_ReadyFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ReadyFriendRace);
		}

		/// <summary>
		/// S2C::ReadyFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		/// <param name="uuid"></param>
		public bool ReadyFriendRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result , long uuid ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_ReadyFriendRace);
				__msg.Write(__msgid);
			}
			// Same order as the single-host ReadyFriendRace.
			Multi.Marshaler.Write(__msg, (result));
			Nettention.Proud.Marshaler.Write(__msg, (uuid));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReadyFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_ReadyFriendRace);
		}
		#endregion
		#region PacketS2C::SelectCarFriendRace
		/// <summary>
		/// S2C::SelectCarFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool SelectCarFriendRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_SelectCarFriendRace);
				__msg.Write(__msgid);
			}
			// ErrorResult only. Like ChangeCar, no car data is sent with it.
			Multi.Marshaler.Write(__msg, (result));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_SelectCarFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_SelectCarFriendRace);
		}

		/// <summary>
		/// S2C::SelectCarFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool SelectCarFriendRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_SelectCarFriendRace);
				__msg.Write(__msgid);
			}
			// Same single ErrorResult as the single-host SelectCarFriendRace.
			Multi.Marshaler.Write(__msg, (result));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_SelectCarFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_SelectCarFriendRace);
		}
		#endregion
		#region PacketS2C::StartFriendRace
		/// <summary>
		/// S2C::StartFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool StartFriendRace(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_StartFriendRace);
				__msg.Write(__msgid);
			}
			// StartFriendRace sends a result, unlike StartRace, which sends a server time. The two
			// have different layouts despite the similar names.
			Multi.Marshaler.Write(__msg, (result));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_StartFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_StartFriendRace);
		}

		/// <summary>
		/// S2C::StartFriendRace의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="result"></param>
		public bool StartFriendRace(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 ErrorResult result ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_StartFriendRace);
				__msg.Write(__msgid);
			}
			// Same single ErrorResult as the single-host StartFriendRace.
			Multi.Marshaler.Write(__msg, (result));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_StartFriendRace, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_StartFriendRace);
		}
		#endregion
		#region PacketS2C::SpentTokenInfo
		/// <summary>
		/// S2C::SpentTokenInfo의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="tokenJson"></param>
		public bool SpentTokenInfo(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 string tokenJson ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_SpentTokenInfo);
				__msg.Write(__msgid);
			}
			// tokenJson is written as a plain string. Nothing here parses or checks that it holds
			// JSON.
			Nettention.Proud.Marshaler.Write(__msg, (tokenJson));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_SpentTokenInfo, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_SpentTokenInfo);
		}

		/// <summary>
		/// S2C::SpentTokenInfo의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="tokenJson"></param>
		public bool SpentTokenInfo(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 string tokenJson ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_SpentTokenInfo);
				__msg.Write(__msgid);
			}
			// The same string goes to every host in remotes.
			Nettention.Proud.Marshaler.Write(__msg, (tokenJson));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_SpentTokenInfo, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_SpentTokenInfo);
		}
		#endregion
		#region PacketS2C::RoomChat
		/// <summary>
		/// S2C::RoomChat의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remote"></param>
		/// <param name="rmiContext"></param>
		/// <param name="nickName"></param>
		/// /// <param name="chatMsg"></param>
		/// /// <param name="msgLevel"></param>
		public bool RoomChat(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			 string nickName 
			,  string chatMsg 
			,  int msgLevel ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_RoomChat);
				__msg.Write(__msgid);
			}
			// nickName and chatMsg are both strings. Swapping them at a call site compiles and
			// shows the message as the name.
			Nettention.Proud.Marshaler.Write(__msg, (nickName));
			Nettention.Proud.Marshaler.Write(__msg, (chatMsg));
			// msgLevel is an int written after the two strings.
			Nettention.Proud.Marshaler.Write(__msg, (msgLevel));

			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_RoomChat, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_RoomChat);
		}

		/// <summary>
		/// S2C::RoomChat의 호출은 이 함수를 통해 매개변수들을 직렬화하여 Proud.PacketToSend에 저장하고, RMI를 호출해줍니다.
		/// <para /> IDL 파일에 표기된 순서와 형, 이름을 참조하여 작성된 코드입니다.
		/// </summary>
		/// <param name="remotes"></param>
		/// <param name="rmiContext"></param>
		/// <param name="nickName"></param>
		/// /// <param name="chatMsg"></param>
		/// /// <param name="msgLevel"></param>
		public bool RoomChat(
			Nettention.Proud.HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			 string nickName 
			,  string chatMsg 
			,  int msgLevel ) 
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode=base.core.IsSimplePacketMode();
			{
				Nettention.Proud.RmiID __msgid=(Nettention.Proud.RmiID)(Common.RmiID.PacketS2C_RoomChat);
				__msg.Write(__msgid);
			}
			// Same order as the single-host RoomChat: nickName, chatMsg, msgLevel.
			Nettention.Proud.Marshaler.Write(__msg, (nickName));
			Nettention.Proud.Marshaler.Write(__msg, (chatMsg));
			Nettention.Proud.Marshaler.Write(__msg, (msgLevel));

			
			return RmiSend(remotes, rmiContext, __msg, RmiName_RoomChat, (Nettention.Proud.RmiID)Common.RmiID.PacketS2C_RoomChat);
		}
		#endregion
		#endregion

		/// <summary>
		/// S2C proxy/stub classes 에 정의된 모든 사용자 정의 (User-defined) 원격 메소드 ID 값을 배열에 담아 반환합니다.
		/// <para /> SDK 내부 테스트 용도로 사용됩니다.
		/// <para /> Returns a array containing every user-defined RMI ID value defined in S2C proxy/stub classes.
		/// <para /> This is for only internal SDK test.</summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList()
		{
			// The list comes from Common.RmiIDList and is not built from the IDs used in this
			// class. A new method must be added there to appear in the result.
			return Common.RmiIDList;
		}

	}

}


#pragma warning restore 1591
