// Stand-in for the Unity engine (UnityEngine): input devices: no touches; keys the host presses (Player.PressKey) and the host's acceleration (Player.Acceleration).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        // A pressed key is down (and held) for one frame and up the frame after.
        static List<KeyCode> s_Pressed = new List<KeyCode>(), s_Down = new List<KeyCode>(), s_Up = new List<KeyCode>();

        internal static void Press(KeyCode key) { s_Pressed.Add(key); }
        internal static void BeginFrame()
        {
            s_Up = s_Down;
            s_Down = s_Pressed;
            s_Pressed = new List<KeyCode>();
        }
        internal static void Reset() { s_Pressed.Clear(); s_Down.Clear(); s_Up.Clear(); }

        // Unity's key names: "escape", "a", "1" (Alpha1), "up" (UpArrow), ...
        static bool Named(List<KeyCode> keys, string name)
        {
            foreach (KeyCode k in keys)
            {
                string n = k.ToString();
                if (n.StartsWith("Alpha")) n = n.Substring(5);
                else if (n.EndsWith("Arrow")) n = n.Substring(0, n.Length - 5);
                if (string.Equals(n, name, System.StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyDown(string name) { return Named(s_Down, name); }
        public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKey(string name) { return Named(s_Down, name); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static bool GetKeyUp(string name) { return Named(s_Up, name); }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static Touch GetTouch(int index) { return default(Touch); }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        public static bool anyKey { get { return s_Down.Count > 0; } }
        public static bool anyKeyDown { get { return s_Down.Count > 0; } }
        public static Vector3 acceleration { get { return Player.Acceleration; } }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static string inputString { get { return ""; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static bool touchSupported { get { return false; } }
        public static bool mousePresent { get { return false; } }
        public static string compositionString { get { return ""; } }
        public static Vector2 compositionCursorPos { get; set; }
    }
}
