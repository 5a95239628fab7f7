namespace Revolt3.Car
{
    // A car's build as the multi-race peers exchange it (Multi.UserInfo.carinfo).
    public class CarParts
    {
        public int jointid;
        public int operationLevel;
        public int controlLevel;
        public int tireLevel;
        public int upgradeLevel;
        public int decalSlot;
        public int[][] paintInfo = { new int[4], new int[4], new int[4] };
        public int[] decalBuyInfo;
    }
}
