/*
 * Assigns a fixed ProudNet RmiID to each of thirty server-to-client messages, numbered
 * consecutively from 20001 to 20030 in declaration order, and gathers the same thirty values into
 * one static array. The named constants let code refer to a single message by name, while the
 * array gives the whole set at once, in ascending order.
 */
namespace PacketS2C
{
	public partial class Common
	{		
		/// <summary>
		/// Each value is a plain integer cast to RmiID. Because these are const, the number is
		/// copied into any code compiled against it, so renumbering one means that code must be
		/// rebuilt too.
		/// </summary>
		public const Nettention.Proud.RmiID Login = (Nettention.Proud.RmiID)20001;
		public const Nettention.Proud.RmiID WelcomeRaceInfo = (Nettention.Proud.RmiID)20002;
		public const Nettention.Proud.RmiID Rank = (Nettention.Proud.RmiID)20003;
		public const Nettention.Proud.RmiID ReservedPvpRace = (Nettention.Proud.RmiID)20004;
		public const Nettention.Proud.RmiID CancelReservedPvpRace = (Nettention.Proud.RmiID)20005;
		public const Nettention.Proud.RmiID ChangeCar = (Nettention.Proud.RmiID)20006;
		public const Nettention.Proud.RmiID EnterRaceRoom = (Nettention.Proud.RmiID)20007;
		public const Nettention.Proud.RmiID LeaveRaceRoom = (Nettention.Proud.RmiID)20008;
		public const Nettention.Proud.RmiID CancelPvpRace = (Nettention.Proud.RmiID)20009;
		public const Nettention.Proud.RmiID ReadyPvpRace = (Nettention.Proud.RmiID)20010;
		public const Nettention.Proud.RmiID StartLoading = (Nettention.Proud.RmiID)20011;
		public const Nettention.Proud.RmiID StartRace = (Nettention.Proud.RmiID)20012;
		public const Nettention.Proud.RmiID FinishedRace = (Nettention.Proud.RmiID)20013;
		public const Nettention.Proud.RmiID Record = (Nettention.Proud.RmiID)20014;
		public const Nettention.Proud.RmiID Test = (Nettention.Proud.RmiID)20015;
		/// <summary>
		/// Numbering continues without gaps after 20015, so each name maps to exactly one id and no
		/// two names share a value.
		/// </summary>
		public const Nettention.Proud.RmiID ReservedFriendRace = (Nettention.Proud.RmiID)20016;
		public const Nettention.Proud.RmiID ChangeMap = (Nettention.Proud.RmiID)20017;
		public const Nettention.Proud.RmiID ChangeRaceType = (Nettention.Proud.RmiID)20018;
		public const Nettention.Proud.RmiID InviteFriendRace = (Nettention.Proud.RmiID)20019;
		public const Nettention.Proud.RmiID EnterFriendRaceRoom = (Nettention.Proud.RmiID)20020;
		public const Nettention.Proud.RmiID EnterRoomPlayer = (Nettention.Proud.RmiID)20021;
		public const Nettention.Proud.RmiID ChangePlayMode = (Nettention.Proud.RmiID)20022;
		public const Nettention.Proud.RmiID LeaveRoomPlayer = (Nettention.Proud.RmiID)20023;
		public const Nettention.Proud.RmiID LeaveFriendRaceRoom = (Nettention.Proud.RmiID)20024;
		public const Nettention.Proud.RmiID CancelFriendRace = (Nettention.Proud.RmiID)20025;
		public const Nettention.Proud.RmiID ReadyFriendRace = (Nettention.Proud.RmiID)20026;
		public const Nettention.Proud.RmiID SelectCarFriendRace = (Nettention.Proud.RmiID)20027;
		public const Nettention.Proud.RmiID StartFriendRace = (Nettention.Proud.RmiID)20028;
		public const Nettention.Proud.RmiID SpentTokenInfo = (Nettention.Proud.RmiID)20029;
		/// <summary>
		/// 20030 is the highest id here. The array below also ends at this value, so a message
		/// added after it must be appended there as well.
		/// </summary>
		public const Nettention.Proud.RmiID RoomChat = (Nettention.Proud.RmiID)20030;
		
		/// <summary>
		/// Lists the same thirty ids as literal numbers rather than through the constants above, in
		/// the same ascending order. The constants and this array agree only while both are edited
		/// together. As a static field, it is built once, when the class is first used.
		/// </summary>
		static public Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[]{ (Nettention.Proud.RmiID)20001, (Nettention.Proud.RmiID)20002, (Nettention.Proud.RmiID)20003, (Nettention.Proud.RmiID)20004, (Nettention.Proud.RmiID)20005, (Nettention.Proud.RmiID)20006, (Nettention.Proud.RmiID)20007, (Nettention.Proud.RmiID)20008, (Nettention.Proud.RmiID)20009, (Nettention.Proud.RmiID)20010, (Nettention.Proud.RmiID)20011, (Nettention.Proud.RmiID)20012, (Nettention.Proud.RmiID)20013, (Nettention.Proud.RmiID)20014, (Nettention.Proud.RmiID)20015, (Nettention.Proud.RmiID)20016, (Nettention.Proud.RmiID)20017, (Nettention.Proud.RmiID)20018, (Nettention.Proud.RmiID)20019, (Nettention.Proud.RmiID)20020, (Nettention.Proud.RmiID)20021, (Nettention.Proud.RmiID)20022, (Nettention.Proud.RmiID)20023, (Nettention.Proud.RmiID)20024, (Nettention.Proud.RmiID)20025, (Nettention.Proud.RmiID)20026, (Nettention.Proud.RmiID)20027, (Nettention.Proud.RmiID)20028, (Nettention.Proud.RmiID)20029, (Nettention.Proud.RmiID)20030 }; 
	}
}
