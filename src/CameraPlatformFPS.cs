/*
 * Turns the camera platform into a first-person view. SetTarget parents the camera to the target
 * at a fixed local pose. Each physics step, the platform copies the target's position and forward.
 * Release moves the camera back under the platform before clearing the target.
 */
using UnityEngine;

public class CameraPlatformFPS : CameraPlatformBase
{
    [SerializeField] private Transform cameraTrans_ = null;                     //! 이 카메라 트랜스폼

    #region #. Override Function.
    /// <summary>
    /// Unlike the base version, this does not reset the position point or cameraPlatformPoint_.
    /// Parenting alone makes the camera follow the target.
    /// </summary>
    public override void SetTarget(Transform _targetTrans)
    {
        targetTrans_ = _targetTrans;
        cameraTrans_.parent = _targetTrans;
        cameraTrans_.localPosition = Values.Vector3Set(0, 1, 2);
        cameraTrans_.localRotation = Values.rotateZero_;
    }

    public override Camera GetCamera()
    {
        if (cameraTrans_ == null)
            return null;

        if (cam_ == null)
            cam_ = cameraTrans_.GetComponent<Camera>();

        return cam_;
    }

    public override Transform GetCameraTrans()
    {
        return cameraTrans_;
    }

    /// <summary>
    /// The base FixedUpdate only calls this when targetTrans_ is non-null, so no null check is
    /// needed here.
    /// </summary>
    public override void UpdatePosition()
    {
        trans_.position = targetTrans_.position;
    }

    public override void UpdateRotate()
    {
        trans_.forward = targetTrans_.forward;   
    }

    public override void Release()
    {
        // Detaches the camera from the target and restores the same local pose SetTarget used.
        cameraTrans_.SetParent(trans_);
        cameraTrans_.localPosition = Values.Vector3Set(0, 1, 2);
        cameraTrans_.localRotation = Values.rotateZero_;

        base.Release();
    }
    #endregion
}
