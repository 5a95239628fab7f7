// Stand-in for the Unity engine (UnityEngine): messages by name (reflection), the coroutine scheduler and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The most derived instance method of that name with that many parameters, private ones included.</summary>
        public static MethodInfo Find(Type type, string name, int paramCount)
        {
            (Type, string, int) key = (type, name, paramCount);
            MethodInfo m;
            if (s_Cache.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                m = t.GetMethods(Flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == paramCount && !x.IsGenericMethodDefinition);
                if (m != null) break;
            }
            s_Cache[key] = m;
            return m;
        }

        public static object Call(MonoBehaviour mb, string name) { return Invoke(mb, Find(mb.GetType(), name, 0), null); }

        public static object Invoke(object target, MethodInfo m, object arg)
        {
            if (m == null) return null;
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) return m.Invoke(target, null);
                Type pt = ps[0].ParameterType;
                if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                return m.Invoke(target, new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        /// <summary>SendMessage to every script of the object; true when one had the method.</summary>
        public static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                MethodInfo m = null;
                if (value != null)
                {
                    m = Find(mb.GetType(), name, 1);
                    if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) m = null;
                }
                m = m ?? Find(mb.GetType(), name, 0) ?? Find(mb.GetType(), name, 1);
                if (m == null) continue;
                any = true;
                Invoke(mb, m, value);
            }
            return any;
        }
    }

    internal static class Coroutines
    {
        internal static readonly List<Coroutine> s_All = new List<Coroutine>();

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = name };
            s_All.Add(c);
            Step(c);
            return c;
        }

        public static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in s_All.ToArray())
                if (c.m_Owner == (object)owner && which(c)) { c.m_Done = true; s_All.Remove(c); }
        }

        static void Step(Coroutine c)
        {
            if (c.m_Done) return;
            if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.activeInHierarchy) { Finish(c); return; }
            bool more;
            try { more = c.m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (c.m_Done) return;
            if (!more) { Finish(c); return; }
            object y = c.m_Routine.Current;
            if (y is WaitForSeconds) { c.m_Wait = Wait.Seconds; c.m_Until = Time.time + ((WaitForSeconds)y).m_Seconds; c.m_Frame = Time.frameCount + 1; }
            else if (y is WaitForFixedUpdate) { c.m_Wait = Wait.FixedUpdate; c.m_Frame = Player.s_FixedStep + 1; }
            else if (y is WaitForEndOfFrame) { c.m_Wait = Wait.EndOfFrame; c.m_Frame = Player.s_AfterEndOfFrame ? Time.frameCount + 1 : Time.frameCount; }
            else if (y is CustomYieldInstruction) { c.m_Wait = Wait.Custom; c.m_Custom = (CustomYieldInstruction)y; }
            else
            {
                // A yielded coroutine or nested routine is waited for; a finished one, null or anything else (an AsyncOperation: always done) waits a frame
                // (from the host's calls between frames, which Unity runs in the next frame's Update, the frame after that).
                Coroutine child = y as Coroutine ?? (y is IEnumerator ? Start(c.m_Owner, (IEnumerator)y, null) : null);
                if (child != null && !child.m_Done) { c.m_Wait = Wait.Child; c.m_Child = child; child.m_Waiter = c; }
                else { c.m_Wait = Wait.NextFrame; c.m_Frame = Time.frameCount + (Player.s_BetweenFrames ? 2 : 1); }
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            s_All.Remove(c);
            Coroutine w = c.m_Waiter;
            if (w != null && !w.m_Done && w.m_Wait == Wait.Child && w.m_Child == c) Step(w);
        }

        /// <summary>Resumes the coroutines whose wait is over at this point of the frame.</summary>
        public static void Resume(Wait phase)
        {
            foreach (Coroutine c in s_All.ToArray())
            {
                if (c.m_Done) continue;
                bool go;
                switch (c.m_Wait)
                {
                    case Wait.NextFrame: go = phase == Wait.NextFrame && Time.frameCount >= c.m_Frame; break;
                    case Wait.Seconds: go = phase == Wait.NextFrame && Time.frameCount >= c.m_Frame && Time.Reached(c.m_Until); break;
                    case Wait.FixedUpdate: go = phase == Wait.FixedUpdate && Player.s_FixedStep >= c.m_Frame; break;
                    case Wait.EndOfFrame: go = phase == Wait.EndOfFrame && Time.frameCount >= c.m_Frame; break;
                    case Wait.Custom: go = phase == Wait.NextFrame && !c.m_Custom.keepWaiting; break;
                    default: go = false; break;
                }
                if (go) Step(c);
            }
        }
    }

    internal static class Invokes
    {
        internal sealed class Entry { public MonoBehaviour Owner; public string Method; public float Time; public float Rate; }
        internal static readonly List<Entry> s_All = new List<Entry>();

        public static void Add(MonoBehaviour owner, string method, float delay, float rate)
        {
            s_All.Add(new Entry { Owner = owner, Method = method, Time = UnityEngine.Time.time + Math.Max(0f, delay), Rate = rate });
        }
        public static void Cancel(MonoBehaviour owner, string method)
        {
            s_All.RemoveAll(e => e.Owner == (object)owner && (method == null || e.Method == method));
        }
        public static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_All.Any(e => e.Owner == (object)owner && (method == null || e.Method == method));
        }
        public static void Run()
        {
            foreach (Entry e in s_All.OrderBy(x => x.Time).ToArray())
            {
                if (!s_All.Contains(e) || !UnityEngine.Time.Reached(e.Time)) continue;
                if (e.Owner.m_Destroyed) { s_All.Remove(e); continue; }
                if (e.Rate > 0f) e.Time += e.Rate; else s_All.Remove(e);
                MethodInfo m = Messages.Find(e.Owner.GetType(), e.Method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                else Messages.Invoke(e.Owner, m, null);
            }
        }
    }
}
