namespace Multi
{
    public class ResultReward
    {
        public short LPoint;
        public int ContainerID;
    }
}
