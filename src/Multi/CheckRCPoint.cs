namespace Multi
{
    public class CheckRCPoint
    {
        public Nettention.Proud.HostID hostid;
        public ulong uuid;
        public int rcpoint;
    }
}
