// Stand-in for the Unity engine (UnityEngine): Time advanced a fixed step per frame by Player.Frame, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        static float s_DeltaTime, s_UnscaledDeltaTime, s_TimeScale = 1f;
        internal static float timeSinceLevelLoadStart;

        static double s_Time, s_UnscaledTime;
        public static float time { get { return (float)s_Time; } }
        public static float unscaledTime { get { return (float)s_UnscaledTime; } }
        public static float realtimeSinceStartup { get { return (float)s_UnscaledTime; } }
        internal static bool Reached(float until) { return s_Time + 1e-4 >= until; }
        static double s_FixedTime;
        public static float fixedTime { get { return (float)s_FixedTime; } }
        internal static bool NextFixedStep()
        {
            if (s_Time + 1e-4 < s_FixedTime + fixedDeltaTime) return false;
            s_FixedTime += fixedDeltaTime;
            return true;
        }
        public static int frameCount { get; private set; }
        public static float deltaTime { get { return Player.s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static float smoothDeltaTime { get { return s_DeltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeSinceLevelLoad { get { return time - timeSinceLevelLoadStart; } }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value < 0 ? 0 : value; } }
        public static int captureFramerate { get; set; }

        internal static void BeginFrame(float step)
        {
            frameCount++;
            s_UnscaledDeltaTime = step;
            s_DeltaTime = Mathf.Min(step, maximumDeltaTime) * s_TimeScale;
            s_Time += s_DeltaTime;
            s_UnscaledTime += step;
        }

        internal static void Reset()
        {
            s_Time = s_UnscaledTime = s_FixedTime = 0;
            timeSinceLevelLoadStart = 0f;
            s_DeltaTime = s_UnscaledDeltaTime = 0f;
            frameCount = 0;
            s_TimeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
