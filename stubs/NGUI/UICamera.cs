// Stand-in for NGUI (Tasharen): UICamera, the event source. Nothing is ray-cast: the host or a test presses, drags and clicks objects through Press/Drag/Click, which send NGUI's messages with currentTouch set.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }
    public enum ControlScheme { Mouse, Touch, Controller }

    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 lastPos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject last;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
        public float pressTime;
        public float clickTime;
        public ClickNotification clickNotification = ClickNotification.Always;
        public bool touchBegan = true;
        public bool pressStarted = false;
        public bool dragStarted = false;
    }

    public static List<UICamera> list = new List<UICamera>();
    public static UICamera current;
    public static Camera currentCamera;
    public static ControlScheme currentScheme = ControlScheme.Touch;
    public static int currentTouchID = -1;
    public static MouseOrTouch currentTouch;
    public static GameObject hoveredObject;
    public static Vector2 lastTouchPosition = Vector2.zero;
    public static float dragThreshold = 4f;
    public static float clickThreshold = 10f;

    static readonly Dictionary<int, MouseOrTouch> sTouches = new Dictionary<int, MouseOrTouch>();
    static GameObject sSelected;

    public bool allowMultiTouch = true;
    public bool useMouse = true;
    public bool useTouch = true;
    public bool useKeyboard = true;
    public bool useController = true;

    Camera mCam;

    public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

    public static bool isDragging { get { return currentTouch != null && currentTouch.dragStarted; } }
    public static int touchCount { get { int n = 0; foreach (MouseOrTouch t in sTouches.Values) if (t.pressed != null) ++n; return n; } }

    public static GameObject selectedObject
    {
        get { return sSelected; }
        set
        {
            if (sSelected == value) return;
            if (sSelected != null) Notify(sSelected, "OnSelect", false);
            sSelected = value;
            if (sSelected != null) Notify(sSelected, "OnSelect", true);
        }
    }

    protected virtual void Awake() { if (!list.Contains(this)) list.Add(this); }
    protected virtual void OnDestroy() { list.Remove(this); }

    public static void Notify(GameObject go, string funcName, object obj) { NGUITools.Notify(go, funcName, obj); }

    public static MouseOrTouch GetTouch(int id)
    {
        MouseOrTouch t;
        if (!sTouches.TryGetValue(id, out t)) sTouches[id] = t = new MouseOrTouch();
        return t;
    }

    static void Begin(MouseOrTouch touch, int id)
    {
        currentTouch = touch;
        currentTouchID = id;
        current = list.Count > 0 ? list[0] : null;
        currentCamera = current != null ? current.cachedCamera : null;
    }

    static void End()
    {
        currentTouch = null;
        currentTouchID = -100;
        current = null;
    }

    // Touch id -1 is the left mouse button, 0 and up are fingers.
    public static void Press(GameObject go, bool pressed, int touchID = -1)
    {
        MouseOrTouch touch = GetTouch(touchID);
        if (pressed)
        {
            if (go == null) return;
            UICamera cam = list.Count > 0 ? list[0] : null;
            if (cam != null && !cam.allowMultiTouch && touchID >= 0 && touchCount > 0 && touch.pressed == null) return;
            touch.pressed = touch.current = touch.last = go;
            touch.delta = touch.totalDelta = Vector2.zero;
            touch.dragStarted = false;
            touch.pressStarted = true;
            touch.touchBegan = true;
            touch.clickNotification = ClickNotification.Always;
            touch.pressTime = Time.unscaledTime;
            Begin(touch, touchID);
            Notify(go, "OnPress", true);
            selectedObject = go;
            End();
            return;
        }
        GameObject target = touch.pressed;
        if (target == null) return;
        Begin(touch, touchID);
        if (go != null) touch.current = go;
        Notify(target, "OnPress", false);
        if (touch.dragStarted) Notify(target, "OnDragEnd", null);
        bool click = touch.pressed == touch.current && (touch.clickNotification == ClickNotification.Always ||
            (touch.clickNotification == ClickNotification.BasedOnDelta && touch.totalDelta.magnitude < clickThreshold));
        if (click)
        {
            touch.clickTime = Time.unscaledTime;
            Notify(target, "OnClick", null);
        }
        touch.pressed = null;
        touch.dragStarted = false;
        touch.pressStarted = false;
        End();
        if (touchID >= 0) sTouches.Remove(touchID);
    }

    // Moves the pressed touch by delta (UI pixels); over names the object now under the finger (null keeps it).
    public static void Drag(Vector2 delta, int touchID = -1, GameObject over = null)
    {
        MouseOrTouch touch;
        if (!sTouches.TryGetValue(touchID, out touch) || touch.pressed == null) return;
        Begin(touch, touchID);
        touch.lastPos = touch.pos;
        touch.pos += delta;
        touch.delta = delta;
        touch.totalDelta += delta;
        lastTouchPosition = touch.pos;
        if (over != null) touch.current = over;
        if (!touch.dragStarted && touch.totalDelta.magnitude >= dragThreshold)
        {
            touch.dragStarted = true;
            touch.dragged = touch.pressed;
            Notify(touch.pressed, "OnDragStart", null);
        }
        if (touch.dragStarted)
        {
            if (touch.clickNotification == ClickNotification.BasedOnDelta && touch.totalDelta.magnitude >= clickThreshold)
                touch.clickNotification = ClickNotification.None;
            Notify(touch.pressed, "OnDrag", delta);
        }
        End();
    }

    public static void Click(GameObject go, int touchID = -1)
    {
        Press(go, true, touchID);
        Press(go, false, touchID);
    }
}
