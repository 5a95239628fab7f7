using UnityEngine;

/// <summary>
/// Drag-to-orbit control of the lobby and showroom camera: dragging on its collider turns the target
/// (the camera pivot around the car) left and right and, when limited, tilts it between the given angles.
/// </summary>
public class MySpinMouse : MonoBehaviour
{
    [SerializeField] private Transform target_ = null;
    [SerializeField] private float speed_ = 1.0f;

    private bool spin_ = true;
    private bool limitX_ = false;
    private float minX_ = 0.0f;
    private float maxX_ = 0.0f;
    private bool isShowroom_ = false;

    public bool isShowroom { get { return isShowroom_; } }

    public void SetTarget(Transform _target, bool _spin)
    {
        target_ = _target;
        spin_ = _spin;
    }

    public void SetLimitX(bool _limit, int _min, int _max)
    {
        limitX_ = _limit;
        minX_ = _min;
        maxX_ = _max;

        if (limitX_ && target_ != null)
        {
            Vector3 euler = target_.localEulerAngles;
            euler.x = Mathf.Clamp(SignedAngle(euler.x), minX_, maxX_);
            target_.localEulerAngles = euler;
        }
    }

    public void SetShowroom(bool _showroom)
    {
        isShowroom_ = _showroom;
    }

    private static float SignedAngle(float _angle)
    {
        return _angle > 180.0f ? _angle - 360.0f : _angle;
    }

    private void OnDrag(Vector2 delta)
    {
        if (!enabled || !spin_ || target_ == null)
        {
            return;
        }

        if (UICamera.currentTouch != null)
        {
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
        }

        Vector3 euler = target_.localEulerAngles;
        euler.y -= 0.5f * delta.x * speed_;
        if (limitX_)
        {
            euler.x = Mathf.Clamp(SignedAngle(euler.x) - 0.5f * delta.y * speed_, minX_, maxX_);
        }
        target_.localEulerAngles = euler;
    }
}
