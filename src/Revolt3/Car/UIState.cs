namespace Revolt3.Car
{
    /// <summary>
    /// A car's four stats as the screens show them, and their RC total.
    /// </summary>
    public struct UIState
    {
        public float UITopSpeed;
        public float UIAccelerator;
        public float UIHandling;
        public float UINitro;
        public float TotalScore;
    }
}
