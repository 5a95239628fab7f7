// Stand-in for the Unity engine (UnityEngine): Application, Screen, SystemInfo and device services answering fixed, plausible values.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
        Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17,
        Hungarian = 18, Hugarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24,
        Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31,
        Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39,
        ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        internal static string s_LoadedLevelName = "";

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback cb = logMessageReceived;
            if (cb != null) cb(condition, stackTrace, type);
        }

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string dataPath { get { return Path.GetDirectoryName(Player.ResourcesPath).Replace('\\', '/'); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath
        {
            get
            {
                // As on an Android device: the app's folder holds files/, the game's own saves sit beside it.
                string path = Path.Combine(Player.PersistentDataPath, "files");
                Directory.CreateDirectory(path);
                return path.Replace('\\', '/');
            }
        }
        public static string temporaryCachePath { get { return persistentDataPath + "/Cache"; } }
        public static string version { get { return "1.0"; } }
        public static string unityVersion { get { return "5.6.7f1"; } }
        public static string bundleIdentifier { get { return "com.dorsaren.revolt3global"; } }
        public static string productName { get { return "Revolt3"; } }
        public static string companyName { get { return "Dorsaren"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string loadedLevelName { get { return s_LoadedLevelName; } }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void Quit() { Player.QuitRequested = true; }
        public static void LoadLevel(string name) { Player.RequestScene(name); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static float dpi { get { return 160f; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; } = true;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Environment.GetEnvironmentVariable("REVOLT3_DEVICE_ID") ?? "0123456789abcdef0123456789abcdef"; }
        }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static Rendering.GraphicsDeviceType graphicsDeviceType { get { return Rendering.GraphicsDeviceType.OpenGLES3; } }
        public static string graphicsDeviceVendor { get { return "Stand-in"; } }
        public static string graphicsDeviceName { get { return "Stand-in"; } }
        public static int systemMemorySize { get { return 4096; } }
        public static int graphicsMemorySize { get { return 1024; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
    }

    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
    public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return false; }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return false; }
        public static bool PlayFullScreenMovie(string path) { return false; }
        public static void Vibrate() { }
    }

    // Android Java calls answer nothing (default values / null) off an Android device, but for java.util.Locale
    // (the device's locale from setting REVOLT3_LOCALE, default en_GB) and the billing plugin.
    public class AndroidJavaObject : IDisposable
    {
        const string Locale = "java.util.Locale";
        readonly string m_ClassName;
        System.Globalization.CultureInfo m_Locale;
        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }
        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            object r = m_Locale != null ? LocaleCall(methodName) : null;
            return r is ReturnType ? (ReturnType)r : default(ReturnType);
        }
        public void CallStatic(string methodName, params object[] args)
        {
            if (m_ClassName == PluginBilling.ClassName) PluginBilling.CallStatic(methodName, args);
        }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            object r = null;
            if (m_ClassName == Locale && methodName == "getDefault")
                r = new AndroidJavaObject(Locale) { m_Locale = new System.Globalization.CultureInfo((Environment.GetEnvironmentVariable("REVOLT3_LOCALE") ?? "en_GB").Replace('_', '-')) };
            return r is ReturnType ? (ReturnType)r : default(ReturnType);
        }
        string LocaleCall(string methodName)
        {
            System.Globalization.RegionInfo region = new System.Globalization.RegionInfo(m_Locale.Name);
            switch (methodName)
            {
                case "getISO3Country": return region.ThreeLetterISORegionName;
                case "getDisplayCountry": return region.DisplayName;
                case "getCountry": return region.TwoLetterISORegionName;
                case "getLanguage": return m_Locale.TwoLetterISOLanguageName;
                default: return null;
            }
        }
        public FieldType Get<FieldType>(string fieldName) { return default(FieldType); }
        public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { OpenGL2 = 0, Direct3D9 = 1, Direct3D11 = 2, Null = 4, OpenGLES2 = 8, OpenGLES3 = 11, Metal = 16, OpenGLCore = 17, Vulkan = 21 }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static bool raiseExceptions = false;
        public static void IsNotNull<T>(T value, string message) where T : class
        {
            if (value == null || (value is Object && !(Object)(object)value)) Debug.LogError("Assertion failed. " + message);
        }
        public static void IsNotNull<T>(T value) where T : class { IsNotNull(value, ""); }
        public static void IsTrue(bool condition, string message = "") { if (!condition) Debug.LogError("Assertion failed. " + message); }
        public static void IsFalse(bool condition, string message = "") { IsTrue(!condition, message); }
    }
}

// Imported by a few scripts but nothing of them is used; a namespace needs a type to exist.
namespace UnityEngine.UI { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking { internal static class NamespaceMarker { } }
