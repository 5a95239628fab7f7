using UnityEngine;

/// <summary>
/// Steering wheel of the race pad: dragging turns the wheel (right is clockwise, a negative angle) up to
/// LimitedAngle either way; released, it springs back to the center. CurrentAngle is read by the car's control.
/// </summary>
public class MyUIDragRotationView : MonoBehaviour
{
    public float LimitedAngle = 90.0f;
    public bool pressed = false;

    [SerializeField] private float returnToCenterSpeed = 360.0f;

    private Transform mTrans;
    private float mAngle = 0.0f;
    private int currentTouchID = -100;

    public float CurrentAngle { get { return mAngle; } }

    private void OnEnable()
    {
        mTrans = transform;
        SetAngle(0.0f);
    }

    private void OnDisable()
    {
        pressed = false;
        currentTouchID = -100;
    }

    private void OnPress(bool v_pressed)
    {
        if (enabled == false || NGUITools.GetActive(gameObject) == false || pressed == v_pressed
            || (v_pressed == false && currentTouchID != UICamera.currentTouchID))
        {
            return;
        }

        pressed = v_pressed;
        currentTouchID = pressed ? UICamera.currentTouchID : -100;
    }

    private void OnDrag(Vector2 delta)
    {
        if (mTrans == null || pressed == false || currentTouchID != UICamera.currentTouchID)
        {
            return;
        }

        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

        // The finger moves along the rim: the arc length over the radius is the turn.
        UIWidget widget = GetComponent<UIWidget>();
        float radius = (widget != null) ? Mathf.Max(widget.width, widget.height) * 0.5f : 100.0f;
        SetAngle(mAngle - delta.x / Mathf.Max(radius, 1.0f) * Mathf.Rad2Deg);
    }

    private void Update()
    {
        if (pressed || mAngle == 0.0f)
        {
            return;
        }

        float step = returnToCenterSpeed * Time.deltaTime;
        SetAngle(Mathf.Abs(mAngle) <= step ? 0.0f : mAngle - Mathf.Sign(mAngle) * step);
    }

    private void SetAngle(float _angle)
    {
        float limit = Mathf.Abs(LimitedAngle);
        mAngle = Mathf.Clamp(_angle, -limit, limit);
        if (mTrans != null)
        {
            mTrans.localRotation = Quaternion.Euler(0.0f, 0.0f, mAngle);
        }
    }
}
