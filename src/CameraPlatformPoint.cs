using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraPlatformPoint : MonoBehaviour {

    [SerializeField] private Transform  targetPlatformTrans_    = null;         //! 대상이 되는 플랫폼 트랜스폼
    [SerializeField] private LookAtCamera targetCamera_         = null;         //! 대상이 되는 카메라 트랜스폼

    private Transform trans_                                    = null;         //! 내가 가지고 있는 트랜스폼

    [SerializeField] private float  distanceRate_               = 1.0f;         //! 플랫폼과의 거리 비율

    private Vector3 curPos_                                     = Vector3.zero; 
    #region #. MonoBehaviour.
    private void Awake()
    {
        trans_ = transform;
    }

    private void Start()
    {
        StartCoroutine(CheckWall());
    }

    //! 활성화시 코루틴을 멈추고 다시 CheckWall을 실행시킨다. 모드 전환시 초기화 용도
    private void OnEnable()
    {
        StopAllCoroutines();

        StartCoroutine(CheckWall());
    }
    #endregion

    public void SetPlatformTrans(Transform _targetTrans)
    {
        targetPlatformTrans_ = _targetTrans;
    }

    //! 0. 벽체크 및 위치 결정.
    private IEnumerator CheckWall()
    {
        Vector3 dir = Vector3.zero;
        float distance = Values.Distance(trans_.position, targetPlatformTrans_.position);

        while(true)
        {
            //! 가운에서 앞을 바라보고 나와 타겟이 충돌중인지 확인
            Vector3 vColPos = Vector3.zero;
            dir = targetPlatformTrans_.position - trans_.position;
            if(Values.ColliderWall(trans_.position, dir, distance, out vColPos))
            {
                //! 충돌임에도 플랫폼과 가까워야할 경우 (distanceRate_가 0보다 경우)
                if (distanceRate_ > 0.0f)
                {
                    vColPos.y -= 0.2f;

                    Vector3 vCamPos = targetCamera_.transform.position;
                    float fBeginDist = Values.Distance(trans_.position, vCamPos);
                    float fEndDist = Values.Distance(trans_.position, vColPos);

                    while (fBeginDist > fEndDist)
                    {
                        distanceRate_ -= 0.1f;

                        vCamPos = Vector3.Lerp(trans_.position, targetPlatformTrans_.position, distanceRate_);
                        fBeginDist = Values.Distance(trans_.position, vCamPos);
                    }
                }
            }
            else
            {
                //! 충돌되고 있지 않는 상태에서 distanceRate_가 1보다 적을 경우 점차 증가시킨다.
                if (distanceRate_ < 1.0f)
                {
                    distanceRate_ += 0.005f;
                }
            }

            //! 카메라가 이동할 위치 조정.
            curPos_ = Vector3.Lerp(trans_.position, targetPlatformTrans_.position, distanceRate_);

            //! 카메라 높이 체크
            {
                Vector3 vTrackPos = Values.ColliderTrack(curPos_, Vector3.down, 10.0f);
                if (!vTrackPos.Equals(Vector3.zero))
                {
                    if (curPos_.y < vTrackPos.y + 0.5f)
                        curPos_.y = vTrackPos.y + 0.5f;
                }
            }

            //! 카메라 타겟 트랜스폼의 위치조정
            targetCamera_.SetPosition(curPos_);
            yield return null;
        }
    }
}
