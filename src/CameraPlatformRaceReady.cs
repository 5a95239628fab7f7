/*
 * Pre-race view: SetTarget snaps the platform to the target and faces it the same way. After that,
 * the platform never follows the target's movement. It only orbits the target around world up at
 * angle_ degrees per second.
 */
using UnityEngine;

public class CameraPlatformRaceReady : CameraPlatformBase
{
    #region #. Override
    public override void SetTarget(Transform _targetTrans)
    {
        targetTrans_ = _targetTrans;
        InitPosition();
        // Faces the target's forward, where the base version uses the inverse-transformed forward.
        trans_.forward = targetTrans_.forward;
        targetRigid_ = targetTrans_.GetComponent<Rigidbody>();

        curPointIndex_ = 1;
        camera_.SetBaseTrans(positionArray_[curPointIndex_].transform);
        camera_.SetTragetTrans(_targetTrans);
        cameraPlatformPoint_.SetPlatformTrans(positionArray_[curPointIndex_].transform);
    }

    public override void UpdatePosition()
    {
    }

    public override void UpdateRotate()
    {
        trans_.RotateAround(targetTrans_.position, Values.vector3Up_, angle_ * Time.deltaTime);
    }
    #endregion
}
