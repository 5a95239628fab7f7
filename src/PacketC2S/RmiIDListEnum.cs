namespace PacketC2S
{
    public partial class Common
    {
        // The names the proxy (Assets/NetRace/Proxy.cs) uses for the ids of Common.
        public enum RmiIDListEnum
        {
            Login = (int)Common.Login,
            Rank = (int)Common.Rank,
            ReservedPvpRace = (int)Common.ReservedPvpRace,
            CancelReservedPvpRace = (int)Common.CancelReservedPvpRace,
            ReadyPvpRace = (int)Common.ReadyPvpRace,
            CancelPvpRace = (int)Common.CancelPvpRace,
            EndLoading = (int)Common.EndLoading,
            Finished = (int)Common.Finished,
            Test = (int)Common.Test,
            ReservedFriendRace = (int)Common.ReservedFriendRace,
            ChangeCar = (int)Common.ChangeCar,
            ChangeMap = (int)Common.ChangeMap,
            ChangeRaceType = (int)Common.ChangeRaceType,
            InviteFriendRace = (int)Common.InviteFriendRace,
            EnterFriendRaceRoom = (int)Common.EnterFriendRaceRoom,
            ChangePlayMode = (int)Common.ChangePlayMode,
            LeaveFriendRaceRoom = (int)Common.LeaveFriendRaceRoom,
            ReadyFriendRace = (int)Common.ReadyFriendRace,
            CancelFriendRace = (int)Common.CancelFriendRace,
            SelectCarFriendRace = (int)Common.SelectCarFriendRace,
            StartFriendRace = (int)Common.StartFriendRace,
            RechargeToken = (int)Common.RechargeToken,
            RoomChat = (int)Common.RoomChat,
            LoginwithShard = (int)Common.LoginwithShard,
        }
    }
}
