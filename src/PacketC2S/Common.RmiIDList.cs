/*
 * Names each client call with a fixed Nettention.Proud.RmiID from 10001 through 10024 and gathers
 * all 24 of them in RmiIDList. The numbers identify the calls in messages, so both ends have to
 * map each number to the same call.
 */
namespace PacketC2S
{
	public partial class Common
	{
		/// <summary>
		/// Lists the identifiers in ascending numeric order, from Login (10001) to LoginwithShard
		/// (10024). A constant added below appears here only if it is added to this array as well.
		/// </summary>
		public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[]
		{
			Common.Login,
			Common.Rank,
			Common.ReservedPvpRace,
			Common.CancelReservedPvpRace,
			Common.ReadyPvpRace,
			Common.CancelPvpRace,
			Common.EndLoading,
			Common.Finished,
			Common.Test,
			Common.ReservedFriendRace,
			Common.ChangeCar,
			Common.ChangeMap,
			Common.ChangeRaceType,
			Common.InviteFriendRace,
            Common.EnterFriendRaceRoom,
            Common.ChangePlayMode,
            Common.LeaveFriendRaceRoom,
			Common.ReadyFriendRace,
			Common.CancelFriendRace,
			Common.SelectCarFriendRace,
			Common.StartFriendRace,
			Common.RechargeToken,
            Common.RoomChat,
            Common.LoginwithShard,
        };

		/// <summary>
		/// The values run one after another with no gaps. Changing a number changes which call the
		/// other end dispatches for it, so numbers should not be reused or moved.
		/// </summary>
		public const Nettention.Proud.RmiID Login = (Nettention.Proud.RmiID)10001;
		public const Nettention.Proud.RmiID Rank = (Nettention.Proud.RmiID)10002;
		public const Nettention.Proud.RmiID ReservedPvpRace = (Nettention.Proud.RmiID)10003;
		public const Nettention.Proud.RmiID CancelReservedPvpRace = (Nettention.Proud.RmiID)10004;
		public const Nettention.Proud.RmiID ReadyPvpRace = (Nettention.Proud.RmiID)10005;
		public const Nettention.Proud.RmiID CancelPvpRace = (Nettention.Proud.RmiID)10006;
		public const Nettention.Proud.RmiID EndLoading = (Nettention.Proud.RmiID)10007;
		public const Nettention.Proud.RmiID Finished = (Nettention.Proud.RmiID)10008;
		public const Nettention.Proud.RmiID Test = (Nettention.Proud.RmiID)10009;
		public const Nettention.Proud.RmiID ReservedFriendRace = (Nettention.Proud.RmiID)10010;
		public const Nettention.Proud.RmiID ChangeCar = (Nettention.Proud.RmiID)10011;
		public const Nettention.Proud.RmiID ChangeMap = (Nettention.Proud.RmiID)10012;
		public const Nettention.Proud.RmiID ChangeRaceType = (Nettention.Proud.RmiID)10013;
		public const Nettention.Proud.RmiID InviteFriendRace = (Nettention.Proud.RmiID)10014;
        public const Nettention.Proud.RmiID EnterFriendRaceRoom = (Nettention.Proud.RmiID)10015;
        public const Nettention.Proud.RmiID ChangePlayMode = (Nettention.Proud.RmiID)10016;
        public const Nettention.Proud.RmiID LeaveFriendRaceRoom = (Nettention.Proud.RmiID)10017;
		public const Nettention.Proud.RmiID ReadyFriendRace = (Nettention.Proud.RmiID)10018;
		public const Nettention.Proud.RmiID CancelFriendRace = (Nettention.Proud.RmiID)10019;
		public const Nettention.Proud.RmiID SelectCarFriendRace = (Nettention.Proud.RmiID)10020;
		public const Nettention.Proud.RmiID StartFriendRace = (Nettention.Proud.RmiID)10021;
		public const Nettention.Proud.RmiID RechargeToken = (Nettention.Proud.RmiID)10022;
        public const Nettention.Proud.RmiID RoomChat = (Nettention.Proud.RmiID)10023;
        public const Nettention.Proud.RmiID LoginwithShard = (Nettention.Proud.RmiID)10024;
    }
}
