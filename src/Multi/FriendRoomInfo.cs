namespace Multi
{
    public class FriendRoomInfo
    {
        public long uuid;
        public string nickname;
        public long endtime;
    }
}
