// Stand-in for NGUI (Tasharen): NGUITools and NGUIMath helpers (hierarchy lookups, message dispatch, bounds).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class NGUITools
{
    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
    public static bool GetActive(Behaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

    public static void SetActive(GameObject go, bool state) { if (go) go.SetActive(state); }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : go.GetComponentInParent<T>();
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        return trans == null ? null : trans.gameObject.GetComponentInParent<T>();
    }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        return comp != null ? comp : go.AddComponent<T>();
    }

    // The children of parent in order; with activeOnly, those whose own active flag is set.
    internal static List<Transform> GetChildren(Transform parent, bool activeOnly)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < parent.childCount; ++i)
        {
            Transform t = parent.GetChild(i);
            if (!activeOnly || (t && t.gameObject.activeSelf)) list.Add(t);
        }
        return list;
    }

    public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

    // Unity's SendMessage semantics (the engine stand-in's lookup), but a method whose parameter doesn't fit the argument is skipped.
    public static void Notify(GameObject go, string funcName, object arg)
    {
        if (!GetActive(go)) return;
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            if (mb == null) continue;
            MethodInfo mi = arg != null ? Messages.Find(mb.GetType(), funcName, 1) : null;
            if (mi != null && !mi.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) mi = null;
            mi = mi ?? Messages.Find(mb.GetType(), funcName, 0);
            if (mi == null) continue;
            Messages.Invoke(mb, mi, arg);
            if (!go) return;
        }
    }
}

public static class NGUIMath
{
    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        return Vector3.Lerp(from, to, SpringFactor(strength, deltaTime));
    }

    public static float SpringLerp(float from, float to, float strength, float deltaTime)
    {
        return Mathf.Lerp(from, to, SpringFactor(strength, deltaTime));
    }

    // NGUI lerps by 0.001*strength once per elapsed millisecond.
    static float SpringFactor(float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        return 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * strength), ms);
    }

    // Bounds of every active widget under content, in relativeTo's local space.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        if (content != null && relativeTo != null)
        {
            foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
            {
                if (!w.enabled) continue;
                foreach (Vector3 wc in w.worldCorners)
                {
                    Vector3 v = relativeTo.InverseTransformPoint(wc);
                    if (!any) { min = max = v; any = true; }
                    else { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
                }
            }
        }
        Bounds b = new Bounds(min, Vector3.zero);
        b.SetMinMax(min, max);
        return b;
    }

    public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        Vector2 offset = Vector2.zero;
        float contentX = maxRect.x - minRect.x, contentY = maxRect.y - minRect.y;
        float areaX = maxArea.x - minArea.x, areaY = maxArea.y - minArea.y;
        if (contentX > areaX) { float diff = contentX - areaX; minArea.x -= diff; maxArea.x += diff; }
        if (contentY > areaY) { float diff = contentY - areaY; minArea.y -= diff; maxArea.y += diff; }
        if (minRect.x < minArea.x) offset.x += minArea.x - minRect.x;
        if (maxRect.x > maxArea.x) offset.x -= maxRect.x - maxArea.x;
        if (minRect.y < minArea.y) offset.y += minArea.y - minRect.y;
        if (maxRect.y > maxArea.y) offset.y -= maxRect.y - maxArea.y;
        return offset;
    }

    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }
}
