/*
 * Camera that turns to face its target transform every frame while outside code sets its position.
 * SetBaseTrans jumps it to a base point, and CameraPlatformPoint places it through SetPosition
 * each frame. Instance holds the last one to wake.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    private static LookAtCamera instance_ = null;
    public static LookAtCamera Instance { get { return instance_; } }

    private Transform trans_                        = null;         //! 내가 가지고 있는 트랜스폼

    [SerializeField] private Transform baseTrans_   = null;         //! 기본 위치
    [SerializeField] private Transform targetTrans_ = null;         //! 타겟

    private void Awake()
    {
        instance_ = this;
    }

    private void Start()
    {
        trans_ = transform;
    }

    private void Update()
    {
        UpdateLookAt();
    }

    //! !. Position
    //! base trans
    public void SetBaseTrans(Transform _trans)
    {
        baseTrans_ = _trans;
        // Moves at once, so the camera sits on the new base point without waiting for another
        // call.
        UpdatePosition();
    }
    //! target trans
    public void SetTragetTrans(Transform _trans)
    {
        targetTrans_ = _trans;
    }

    //! !. 위치 갱신
    public void UpdatePosition()
    {
        // trans_ is cached in Start, but these setters can run before Start, so they cache it
        // themselves.
        if (trans_ == null)
            trans_ = transform;

        if (baseTrans_ != null)
            trans_.position = baseTrans_.position;
    }

    public void SetPosition(Vector3 _pos)
    {
        if (trans_ == null)
            trans_ = transform;

        trans_.position = _pos;
    }

    //! !. 회전
    private void UpdateLookAt()
    {
        if (targetTrans_ == null)
        {
            return;
        }

        trans_.LookAt(targetTrans_);
    }
}
