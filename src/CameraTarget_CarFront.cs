/*
 * Each physics step, keeps this object frontOffset_ units ahead of the target along the target's
 * forward. It does nothing until SetTargetTrans gives it a target, and disabling it drops the
 * target.
 */
using UnityEngine;

public class CameraTarget_CarFront : MonoBehaviour
{
    private Transform       trans_       = null;                         //! 내가 가지고 있는 트랜스폼
    private Transform       targetTrans_ = null;                         //! 따라갈 타겟 트랜스폼

    [SerializeField] private    float       frontOffset_ = 1.0f;        //! 앞으로땡기는 수치

    private Vector3 tmpVector3_ = Vector3.zero;                         //! 임시용 벡터

    private void Awake()
    {
        trans_ = transform;
    }

    public void SetTargetTrans(Transform _target)
    {
        targetTrans_ = _target;
    }

    void FixedUpdate()
    {
        if (targetTrans_ == null)
            return;

        // Example: a target at (0,0,0) facing +z with an offset of 1 places this object at
        // (0,0,1).
        tmpVector3_ = targetTrans_.forward * frontOffset_;
        trans_.position = targetTrans_.position + tmpVector3_;
    }

    private void OnDisable()
    {
        //!타겟트랜스폼이 사라지면 체크해주지 못하고 있다.
        targetTrans_ = null;
    }
}
