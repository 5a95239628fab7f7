using UnityEngine;

/// <summary>
/// Follow rig that moves toward the target at a speed scaled from the target Rigidbody's velocity,
/// and yaws to match the target's heading.
/// </summary>
public class CameraPlatformBase : MonoBehaviour
{
    /// <summary>
    /// SetTarget always reads index 1, so this needs at least two entries.
    /// </summary>
    [SerializeField] protected Transform[] positionArray_;

    [SerializeField] protected Transform targetTrans_ = null;                       //! 타겟
    [SerializeField] protected Rigidbody targetRigid_ = null;                       //! 타겟 리지드바디

    [SerializeField] protected  CameraPlatformPoint    cameraPlatformPoint_;        //! 카메라 플랫폼 포인트
    [SerializeField] protected  LookAtCamera           camera_     = null;          //! 카메라

    [SerializeField] protected  CameraTarget_CarFront  carFront_   = null;          //! 앞부분

    public float rigidVelocity_ = 0.0f;                                             //! 타겟 리지드바디의 속도
    protected   Transform       trans_          = null;                             //! 내가 가진 트랜스폼
    protected   Camera          cam_            = null;                             //! 카메라

    private     float           tmpDistance_    = 0.0f;                             //! 거리체크용

    private     bool            useNitro_       = false;                            //! 부스트 사용여부
    private     bool            forceClose_     = false;                            //! 거리가 가까워져야 하는지 여부
    private     bool            forceOver_      = false;                            //! 거리가 멀어져야 하는지 여부

    [SerializeField] public     float           angle_          = 0.0f;             //! 우에서 좌인지 좌에서 우인지 알기 위한 값
    [SerializeField] private    float           dot_            = 0.0f;             //! 타겟과의 각도
    [SerializeField] private    float           chaseRate_      = 0.97f;            //! 타겟과의 거리 (나랑 가까워야 하는지 멀어야 하는지를 판단)
    [SerializeField] private    float           distanceMin_    = 4.0f;             //! 타겟과의 최소거리
    [SerializeField] private    float           distanceMax_    = 20.0f;            //! 타겟과의 최대거리

    private Vector3         tmpDir_         = Values.vector3Zero_;                  //! 타겟까지의 방향
    private Vector3         addPos_         = Values.vector3Zero_;                  //! 타겟의 위치로 이동하기 위한 값

    private float           overCheck_      = 2.0f;                                 //! 타겟과의 거리가 (최소 + 이 값) 이상이었다면 '멀어져야 한다'는 체크를 해둔다.

    [SerializeField] private    float           rotateOffSet_   = 0.75f;            //! 타겟의 방향으로 가기위한 값 (각도 클수록 빨리 회전)

    private Quaternion      tmpDirQuat_     = Values.rotateZero_;                   //! 타겟과 나의 각도가 벌어졌을때를 체크하기 위한 퀼터니언
                            
    private Vector3         tmpVector3_     = Values.vector3Zero_;                  //! 각종 계산을 위한 임시변수

    [SerializeField] private    Vector3         cross_          = Vector3.zero;     //! 회전해야하는 축
    [SerializeField] private    float           offset_         = 2.0f;             //! 타겟의 회전처럼 움직이기 위한 값, 클수록 빨리 회전한다.

    private Vector3         fromVec_        = Values.vector3Zero_;                  //! 각도조절을 위한 임시벡터
    private Vector3         toVec_          = Values.vector3Zero_;                  //! 각도조절을 위한 임시벡터

    protected int curPointIndex_ = 1;

    /// <summary>
    /// Caches the Camera on first call; returns null while no LookAtCamera is assigned.
    /// </summary>
    public virtual Camera GetCamera()
    {
        if (camera_ == null)
            return null;

        if (cam_ == null)
            cam_ = camera_.GetComponent<Camera>();

        return cam_;
    }

    public virtual Transform GetCameraTrans()
    {
        return camera_.transform;
    }

    //! !. 타겟 설정
    public virtual void SetTarget(Transform _targetTrans)
    {
        targetTrans_ = _targetTrans;

        //! 카메라위치는 캐릭터 위치로 초기화
        InitPosition();
        //! 카메라방향은 캐릭터의 반대방향으로 초기화 뒤에서 앞을 보기 위해
        InitRotationInverse();

        if (targetTrans_ != null)
            targetRigid_ = targetTrans_.GetComponent<Rigidbody>();
        else
            targetRigid_ = null;

        curPointIndex_ = 1;
        // SetBaseTrans also moves the camera onto this point at once.
        camera_.SetBaseTrans(positionArray_[curPointIndex_].transform);
        carFront_.SetTargetTrans(_targetTrans);

        cameraPlatformPoint_.SetPlatformTrans(positionArray_[curPointIndex_].transform);
    }

    public void InitPosition(Vector3 _pos, Vector3 _dir)
    {
        trans_.position = _pos;
        trans_.forward = _dir;
    }

    //! (pos, dir) .. 카메라의 위치와 방향 초기화
    //! pos. 타겟의 위치로 카메라를 초기화
    public void InitPosition()
    {
        if (targetTrans_ != null)
            trans_.position = targetTrans_.position;
    }

    //! dir. 타겟의 방향으로 카메라를 초기화
    public void InitRotation()
    {
        if (targetTrans_ != null)
            trans_.forward = targetTrans_.forward;
    }

    //! dir. 타겟의 반대방향으로 카메라의 방향을 초기화
    public void InitRotationInverse()
    {
        if (targetTrans_ != null)
            trans_.forward = targetTrans_.InverseTransformVector(targetTrans_.forward);
    }

    public Transform GetPositionTrans(int _index)
    {
        // Returns null for an index at or past the array length.
        if (_index >= positionArray_.Length)
            return null;

        return positionArray_[_index];
    }

    #region #. MonoBehaviour.
    private void Awake()
    {
        // trans_ is set only here, so InitPosition and the update methods need Awake to have run
        // first.
        trans_ = transform;
    }

    private void FixedUpdate()
    {
        if (targetTrans_ == null)
            return;

        // Position moves first, so RotateAround pivots the already moved rig around the target.
        UpdatePosition();
        UpdateRotate();
    }
    #endregion

    //! 뭔가 할일이 있을 때
    public virtual void Release()
    {
        // With no target, FixedUpdate neither moves nor rotates the rig.
        targetTrans_ = null;
    }

    //! 0. 부스터를 사용할지 여부
    public bool UseNitro
    {
        get
        {
            return useNitro_;
        }
        set
        {
            useNitro_ = value;
            forceClose_ = true;     //! 사용여부가 바뀔경우 강제로 타겟과 가까워지도록 만든다.
        }
    }

    //! 1. update position
    //! - 플레이어카메라만 사용하면 된다.
    public virtual void UpdatePosition()
    {
        // Each step moves toward the target by its speed times a factor times deltaTime. Example:
        // at 20 m/s, factor 1.6 and deltaTime 0.02, the rig moves 0.64 units.
        if (targetTrans_ != null)
        {
            //! 타겟까지의 벡터
            tmpDir_ = targetTrans_.position - trans_.position;
            //! 타겟과의 거리
            tmpDistance_ = Values.Distance3D(trans_.position, targetTrans_.position);
            //! 정규화
            tmpDir_.Normalize();
            //! 타겟 리지드바디의 속도
            rigidVelocity_ = targetRigid_.velocity.magnitude;

            //! 속도에 비례해서 이동시킨다.
            if (!UseNitro)
            {
                //! 거리가 오버되는지 여부 체크
                if (tmpDistance_ > distanceMin_ + overCheck_ && !forceOver_)
                    forceOver_ = true;

                //! 타겟과의 거리가 최소거리보다 작을 때 -> 정상적인 이동
                if (tmpDistance_ < distanceMin_)
                {
                    // chaseRate_ below 1 lets the target pull away until the distance passes
                    // distanceMin_ again.
                    addPos_ = tmpDir_ * rigidVelocity_ * chaseRate_ * Time.deltaTime;

                    //! 강제로 가까워져야 하는지 여부 체크
                    if (forceClose_)
                        forceClose_ = false;

                    //! 강제로 멀어져야 하는지 여부 체크
                    if (forceOver_)
                        forceOver_ = false;
                }//! 강제로 가까워져야할 때
                else if (forceClose_)
                {
                    addPos_ = tmpDir_ * rigidVelocity_ * 1.1f * Time.deltaTime;
                }//! 강제로 멀어져야할 때
                else if (forceOver_)
                {
                    addPos_ = tmpDir_ * rigidVelocity_ * 1.6f * Time.deltaTime;
                }//! 최소거리와 최대거리사이
                else
                {
                    addPos_ = tmpDir_ * rigidVelocity_ * 1.0f * Time.deltaTime;
                }
            }//! 부스터 사용시
            else
            {
                //! 거리가 최대거리보다 작을 때 -> 정상적인 이동
                if (tmpDistance_ < distanceMax_)
                    addPos_ = tmpDir_ * rigidVelocity_ * 0.8f * Time.deltaTime;
                else    //! 최대거리보다 멀 때 -> 타겟의 속도만큼 이동시킨다.
                    addPos_ = tmpDir_ * rigidVelocity_ * Time.deltaTime;
            }

            //! 타겟과 거리가 너무 멀경우 재초기화
            if (tmpDistance_ > distanceMax_ + 20.0f)
            {
                InitPosition();
                return;
            }

            trans_.position += addPos_;
        }
    }

    //! 2. update Rotate
    //! - 플레이어 카메라만 사용하면 된다.
    public virtual void UpdateRotate()
    {
        if (targetTrans_ != null)
        {
            // Both forwards are flattened to the XZ plane so only yaw is compared.
            fromVec_.Set(trans_.forward.x, 0, trans_.forward.z);
            toVec_.Set(targetTrans_.forward.x, 0, targetTrans_.forward.z);
            angle_ = Vector3.Angle(fromVec_, toVec_);
            cross_ = Vector3.Cross(fromVec_, toVec_);

            // Vector3.Angle is unsigned; the sign of the cross product's y gives the turn
            // direction.
            if (cross_.y < 0.0f)
                angle_ *= -1.0f;

            // Closes a fraction of the gap each step: 90 degrees, offset_ 2 and deltaTime 0.02
            // turn 3.6 degrees.
            trans_.RotateAround(targetTrans_.position, Values.vector3Up_, angle_ * Time.deltaTime * offset_);

            // Zeroing x and z keeps the rig level; skipped when it already is.
            if (trans_.localRotation.x.Equals(0) && trans_.localRotation.z.Equals(0))
                return;

            Quaternion quat = trans_.localRotation;
            quat.x = 0;
            quat.z = 0;
            trans_.localRotation = quat;
        }
    }

    /// <summary>
    /// Cycles to the next anchor, wrapping to 0 after the last, and moves camera and platform point
    /// there.
    /// </summary>
    public void ChangeBasePosition()
    {
        Transform tmpTrans = null;
        
        curPointIndex_++;

        if (curPointIndex_ >= positionArray_.Length)
            curPointIndex_ = 0;

        tmpTrans = positionArray_[curPointIndex_].transform;

        camera_.SetBaseTrans(tmpTrans);
        cameraPlatformPoint_.SetPlatformTrans(tmpTrans);
    }
}
