// Stand-in for the Unity engine (UnityEngine): the player loop the host drives (Frame, Pause, Quit, scene loading, settings).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The host's handle on the engine: settings, the frame loop and application events.</summary>
    public static class Player
    {
        static string s_ResourcesPath, s_PersistentDataPath;

        /// <summary>Folder read by Resources.Load (default: env REVOLT3_RESOURCES, else ./Resources).</summary>
        public static string ResourcesPath
        {
            get { return s_ResourcesPath ?? (s_ResourcesPath = Path.GetFullPath(Environment.GetEnvironmentVariable("REVOLT3_RESOURCES") ?? "Resources")); }
            set { s_ResourcesPath = value == null ? null : Path.GetFullPath(value); Resources.ClearCache(); }
        }
        /// <summary>Application.persistentDataPath (default: env REVOLT3_DATA, else ./PersistentData).</summary>
        public static string PersistentDataPath
        {
            get { return s_PersistentDataPath ?? (s_PersistentDataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("REVOLT3_DATA") ?? "PersistentData")); }
            set { s_PersistentDataPath = value == null ? null : Path.GetFullPath(value); }
        }
        /// <summary>Seconds of game time one Frame() advances (before Time.timeScale).</summary>
        public static float FrameStep = 0.02f;
        /// <summary>Called by Application.LoadLevel (at the end of the frame, after the old scene is gone) to build the named scene.</summary>
        public static Action<string> SceneLoader;
        /// <summary>Set when the game calls Application.Quit().</summary>
        public static bool QuitRequested { get; internal set; }

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static string s_PendingScene;
        internal static int s_FixedStep;
        internal static bool s_InFixed, s_AfterEndOfFrame, s_BetweenFrames;

        /// <summary>Input.acceleration (the device's tilt; default zero).</summary>
        public static Vector3 Acceleration;

        // ---- host entry points ----
        /// <summary>The key is down (GetKeyDown, GetKey) during the next frame and up (GetKeyUp) during the one after.</summary>
        public static void PressKey(KeyCode key) { Input.Press(key); }
        /// <summary>Runs one frame: fixed updates, Start, Update, Invoke, coroutines, LateUpdate, end of frame, destroys, scene load.</summary>
        public static void Frame()
        {
            Time.BeginFrame(FrameStep);
            Input.BeginFrame();
            s_AfterEndOfFrame = s_BetweenFrames = false;
            RunStarts();
            while (Time.NextFixedStep())
            {
                s_FixedStep++;
                s_InFixed = true;
                Call("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
                Coroutines.Resume(Wait.FixedUpdate);
                s_InFixed = false;
                RunStarts();
            }
            Call("Update");
            Animator.RunEvents(Time.deltaTime);
            Invokes.Run();
            Coroutines.Resume(Wait.NextFrame);
            Call("LateUpdate");
            s_AfterEndOfFrame = true;
            Coroutines.Resume(Wait.EndOfFrame);
            RunDestroys();
            if (s_PendingScene != null)
            {
                string scene = s_PendingScene;
                s_PendingScene = null;
                LoadScene(scene);
            }
            s_BetweenFrames = true;
        }
        /// <summary>Sends OnApplicationPause(paused) to every active script.</summary>
        public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
        /// <summary>Sends OnApplicationQuit to every active script, destroys every object (OnDisable/OnDestroy) and saves PlayerPrefs.</summary>
        public static void Quit()
        {
            Broadcast("OnApplicationQuit", null);
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_NoLifecycle && !go.m_Destroyed && go.transform.parent == null) DestroyNow(go);
            PlayerPrefs.Save();
        }
        /// <summary>Destroys the scene (but DontDestroyOnLoad objects) and builds the named one through SceneLoader.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_NoLifecycle && !go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroy) DestroyNow(go);
            Application.s_LoadedLevelName = name;
            Time.timeSinceLevelLoadStart = Time.time;
            if (SceneLoader != null) SceneLoader(name);
        }
        /// <summary>Destroys every object and resets time, the pending work and the Resources cache (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed && go.transform.parent == null) DestroyNow(go);
            s_Objects.Clear(); s_Behaviours.Clear(); s_PendingStart.Clear(); s_Destroys.Clear();
            Coroutines.s_All.Clear(); Invokes.s_All.Clear();
            s_PendingScene = null; QuitRequested = s_BetweenFrames = false; s_FixedStep = 0;
            Time.Reset();
            Input.Reset();
            Acceleration = Vector3.zero;
            Resources.ClearCache();
        }

        internal static void RequestScene(string name) { s_PendingScene = name; }

        // ---- registry ----
        internal static void Register(GameObject go) { s_Objects.Add(go); }
        internal static IEnumerable<GameObject> LiveObjects() { return s_Objects.Where(g => !g.m_NoLifecycle && !g.m_Destroyed).ToArray(); }
        internal static IEnumerable<GameObject> AllObjects() { return s_Objects.Where(g => !g.m_Destroyed).ToArray(); }
        internal static IEnumerable<Object> SceneObjects(Type type, bool includeInactive)
        {
            foreach (GameObject go in includeInactive ? AllObjects() : LiveObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_Components.ToArray()) if (type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- lifecycle ----
        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            s_Behaviours.Add(mb);
            if (c.m_GameObject.Live) AwakeAndEnable(mb);
        }
        static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (!mb.m_Awakened)
            {
                mb.m_Awakened = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_OnEnabled && !mb.m_Destroyed && mb.m_GameObject.Live) Enable(mb);
        }
        internal static void Enable(MonoBehaviour mb)
        {
            mb.m_OnEnabled = true;
            if (!mb.m_Started && !s_PendingStart.Contains(mb)) s_PendingStart.Add(mb);
            Messages.Call(mb, "OnEnable");
        }
        internal static void Disable(MonoBehaviour mb)
        {
            mb.m_OnEnabled = false;
            Messages.Call(mb, "OnDisable");
        }
        internal static void Activate(GameObject go)
        {
            if (!go.Live) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!go.Live) return;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Destroyed) AwakeAndEnable(mb);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf) Activate(child.m_GameObject);
        }
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                Coroutines.Stop(mb, co => true);
                if (mb.m_OnEnabled) Disable(mb);
            }
            foreach (Transform child in go.transform.m_Children.ToArray()) Deactivate(child.m_GameObject);
        }
        static void RunStarts()
        {
            while (s_PendingStart.Count > 0)
            {
                MonoBehaviour[] batch = s_PendingStart.ToArray();
                s_PendingStart.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.m_Started || mb.m_Destroyed) continue;
                    if (!mb.m_OnEnabled) continue;
                    mb.m_Started = true;
                    object r = Messages.Call(mb, "Start");
                    System.Collections.IEnumerator e = r as System.Collections.IEnumerator;
                    if (e != null) Coroutines.Start(mb, e, null);
                }
            }
        }
        static void Call(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_Started && mb.m_OnEnabled && !mb.m_Destroyed)
                    Messages.Invoke(mb, Messages.Find(mb.GetType(), message, 0), null);
        }
        static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_OnEnabled) Messages.Invoke(mb, Messages.Find(mb.GetType(), message, arg == null ? 0 : 1), arg);
        }

        // ---- destruction ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            foreach (KeyValuePair<Object, float> kv in s_Destroys) if (ReferenceEquals(kv.Key, obj) && delay <= 0) return;
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, delay > 0 ? Time.time + delay : float.NegativeInfinity));
        }
        static void RunDestroys()
        {
            KeyValuePair<Object, float>[] due = s_Destroys.Where(kv => Time.Reached(kv.Value)).ToArray();
            foreach (KeyValuePair<Object, float> kv in due)
            {
                s_Destroys.Remove(kv);
                DestroyNow(kv.Key);
            }
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                    foreach (Component c in g.m_Components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && mb.m_OnEnabled && !mb.m_Destroyed) Disable(mb);
                    }
                foreach (GameObject g in tree)
                    foreach (Component c in g.m_Components.ToArray()) Kill(c);
                foreach (GameObject g in tree) { g.m_Destroyed = true; s_Objects.Remove(g); }
                Transform t = go.transform;
                if (t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); t.m_Parent = null; }
            }
            else if (comp != null)
            {
                if (comp is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null && mb.m_OnEnabled) Disable(mb);
                Kill(comp);
                comp.m_GameObject.m_Components.Remove(comp);
            }
            else obj.m_Destroyed = true;
        }
        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.m_Children.ToArray()) Collect(child.m_GameObject, tree);
        }
        static void Kill(Component c)
        {
            if (c.m_Destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Coroutines.Stop(mb, co => true);
                Invokes.Cancel(mb, null);
                if (mb.m_Awakened) Messages.Call(mb, "OnDestroy");
                s_Behaviours.Remove(mb);
                s_PendingStart.Remove(mb);
            }
            c.m_Destroyed = true;
        }
    }
}
