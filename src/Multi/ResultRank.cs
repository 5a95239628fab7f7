namespace Multi
{
    public class ResultRank
    {
        public byte Slot;
        public int pos;
        public float laptime;
    }
}
