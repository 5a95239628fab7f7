// Stand-in for NGUI (Tasharen): EventDelegate, the serializable callback lists of buttons, tweens and inputs.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    Callback mCachedCallback;
    public bool oneShot = false;

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }
    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public MonoBehaviour target { get { return mTarget; } set { mTarget = value; mCachedCallback = null; } }
    public string methodName { get { return mMethodName; } set { mMethodName = value; mCachedCallback = null; } }

    public bool isValid { get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }
    public bool isEnabled
    {
        get
        {
            if (mCachedCallback != null && mTarget == null) return true;
            return mTarget != null && mTarget.enabled;
        }
    }

    public void Set(Callback call)
    {
        mCachedCallback = call;
        mTarget = call != null ? call.Target as MonoBehaviour : null;
        mMethodName = call != null ? call.Method.Name : null;
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
        mCachedCallback = null;
    }

    // Inspector-made entries name a public parameterless method of the target.
    Callback Resolve()
    {
        if (mCachedCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
        {
            for (Type t = mTarget.GetType(); t != null && mCachedCallback == null; t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (mi != null && mi.ReturnType == typeof(void)) mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, mi);
            }
        }
        return mCachedCallback;
    }

    public bool Execute()
    {
        Callback call = Resolve();
        if (call == null) return false;
        if (call.Target is UnityEngine.Object o && o == null) return false;
        call();
        return true;
    }

    public void Clear() { mTarget = null; mMethodName = null; mCachedCallback = null; }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        if (obj is Callback cb) return cb.Equals(mCachedCallback) || (mTarget == cb.Target as MonoBehaviour && mMethodName == cb.Method.Name && mTarget != null);
        if (obj is EventDelegate del) return mTarget == del.mTarget && mMethodName == del.mMethodName && Equals(mCachedCallback, del.mCachedCallback);
        return false;
    }

    public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

    public override string ToString()
    {
        if (mTarget != null) return mTarget.GetType() + "/" + mMethodName;
        return mMethodName ?? "[delegate]";
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del == null) { ++i; continue; }
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;
            if (del.oneShot) { list.RemoveAt(i); continue; }
            ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        foreach (EventDelegate del in list) if (del != null && del.isValid) return true;
        return false;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list) if (d != null && d.Equals(callback)) return d;
        EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null) return;
        foreach (EventDelegate d in list) if (d != null && d.Equals(ev)) return;
        EventDelegate copy = new EventDelegate { mTarget = ev.mTarget, mMethodName = ev.mMethodName, mCachedCallback = ev.mCachedCallback, oneShot = oneShot };
        list.Add(copy);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
            if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
            if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
        return false;
    }
}
