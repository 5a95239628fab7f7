namespace PacketS2C
{
    public partial class Common
    {
        // The names the proxy (Assets/06._Scripts/03._Network/PacketS2C_Proxy.cs) uses for the ids of Common.
        public enum RmiID
        {
            PacketS2C_Login = (int)Common.Login,
            PacketS2C_WelcomeRaceInfo = (int)Common.WelcomeRaceInfo,
            PacketS2C_Rank = (int)Common.Rank,
            PacketS2C_ReservedPvpRace = (int)Common.ReservedPvpRace,
            PacketS2C_CancelReservedPvpRace = (int)Common.CancelReservedPvpRace,
            PacketS2C_ChangeCar = (int)Common.ChangeCar,
            PacketS2C_EnterRaceRoom = (int)Common.EnterRaceRoom,
            PacketS2C_LeaveRaceRoom = (int)Common.LeaveRaceRoom,
            PacketS2C_CancelPvpRace = (int)Common.CancelPvpRace,
            PacketS2C_ReadyPvpRace = (int)Common.ReadyPvpRace,
            PacketS2C_StartLoading = (int)Common.StartLoading,
            PacketS2C_StartRace = (int)Common.StartRace,
            PacketS2C_FinishedRace = (int)Common.FinishedRace,
            PacketS2C_Record = (int)Common.Record,
            PacketS2C_Test = (int)Common.Test,
            PacketS2C_ReservedFriendRace = (int)Common.ReservedFriendRace,
            PacketS2C_ChangeMap = (int)Common.ChangeMap,
            PacketS2C_ChangeRaceType = (int)Common.ChangeRaceType,
            PacketS2C_InviteFriendRace = (int)Common.InviteFriendRace,
            PacketS2C_EnterFriendRaceRoom = (int)Common.EnterFriendRaceRoom,
            PacketS2C_EnterRoomPlayer = (int)Common.EnterRoomPlayer,
            PacketS2C_ChangePlayMode = (int)Common.ChangePlayMode,
            PacketS2C_LeaveRoomPlayer = (int)Common.LeaveRoomPlayer,
            PacketS2C_LeaveFriendRaceRoom = (int)Common.LeaveFriendRaceRoom,
            PacketS2C_CancelFriendRace = (int)Common.CancelFriendRace,
            PacketS2C_ReadyFriendRace = (int)Common.ReadyFriendRace,
            PacketS2C_SelectCarFriendRace = (int)Common.SelectCarFriendRace,
            PacketS2C_StartFriendRace = (int)Common.StartFriendRace,
            PacketS2C_SpentTokenInfo = (int)Common.SpentTokenInfo,
            PacketS2C_RoomChat = (int)Common.RoomChat,
        }
    }
}
