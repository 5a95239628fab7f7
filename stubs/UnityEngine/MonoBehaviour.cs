// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with coroutines and Invoke (run by Player's frame loop).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awakened, m_OnEnabled, m_Started;

        public bool useGUILayout { get; set; }

        public static void print(object message) { Debug.Log(message); }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine, null); }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, value == null ? 0 : 1) ?? Messages.Find(GetType(), methodName, value == null ? 1 : 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return Coroutines.Start(this, routine, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, c => c.m_Routine == routine); }
        public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Coroutines.Stop(this, c => c.m_MethodName == methodName); }
        public void StopAllCoroutines() { Coroutines.Stop(this, c => true); }

        // ---- delayed calls ----
        public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Invokes.Add(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Invokes.Cancel(this, null); }
        public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }
        public bool IsInvoking() { return Invokes.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Invokes.IsInvoking(this, methodName); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal bool m_Done;
        internal Coroutine m_Waiter;     // the coroutine waiting for this one
        internal Wait m_Wait;
        internal float m_Until;          // WaitForSeconds target
        internal int m_Frame;            // frame / fixed step target
        internal Coroutine m_Child;
        internal CustomYieldInstruction m_Custom;
        internal Coroutine() { }
    }

    internal enum Wait { NextFrame, Seconds, FixedUpdate, EndOfFrame, Child, Custom }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Until;
        public WaitForSecondsRealtime(float time) { m_Until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup + 1e-4f < m_Until; } }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; }
    }
}
