/*
 * Camera platform that ignores targets and the per-step updates. It is moved only by the
 * BeginCameraMove coroutine along a MegaShapeArc, which uses one spline for position and the next
 * for the look-at point. Progress comes from unscaled real time over durationTime. EndCameraMove,
 * also called by Release, stops the move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraPlatformSpline : CameraPlatformBase
{
    const float MAX_MOVE_TIME = 10.0f;

    public enum eSPLINE_TYPE
    {
        MOVE = 0x00,
        LOOK,
        MAX
    }  

    [SerializeField] private Transform m_trCamera = null;

    #region #. Override Function.
    /// <summary>
    /// Leaves targetTrans_ as it is; the spline move does not use it.
    /// </summary>
    public override void SetTarget(Transform _targetTrans)
    {
    }

    public override Camera GetCamera()
    {
        if (m_trCamera == null)
            return null;

        if (cam_ == null)
            cam_ = m_trCamera.GetComponent<Camera>();

        return cam_;
    }

    public override Transform GetCameraTrans()
    {
        return m_trCamera;
    }

    public override void UpdatePosition()
    {
    }

    public override void UpdateRotate()
    {
    }

    public override void Release()
    {
        EndCameraMove();

        base.Release();
    }
    #endregion

    public IEnumerator BeginCameraMove(MegaShapeArc ms)
    {
        // A pair of splines is needed, and a zero duration would divide by zero when computing the
        // rate.
        if (ms == null || ms.durationTime.Equals(0.0f) || ms.GetSplineCount() < 2)
            yield break;

        float _fRate = 0.0f;
        float fTime = Time.realtimeSinceStartup;

        Transform _trCamShape = ms.transform;
        // Picks one pair: spline 2*id is the camera path and 2*id+1 the look path. For example, 5
        // splines give ids 0 or 1, so spline 4 is never picked.
        int _iID = Random.Range(0, ms.GetSplineCount() / 2);
        Vector3 _vPos = Vector3.zero;
        Vector3 _vDir = Vector3.zero;

        bool isFinished = false;
        while (!isFinished)
        {
            // Ends the move quietly if the shape or this object was destroyed mid-move.
            if (_trCamShape == null || trans_ == null || ms == null)
                break;

            // Clamping lets the last frame sample exactly the curve end before the loop exits.
            if (_fRate >= 1.0f)
            {
                _fRate = 1.0f;
                isFinished = true;
            }   
        
            //! 위치
            _vPos = ms.InterpCurve3D(_iID * 2, _fRate, true);
            // The curve point is treated as local to the shape, so it is moved into world space
            // here.
            _vPos = _trCamShape.TransformPoint(_vPos);
            trans_.position = _vPos;

            //! 보는 방향
            _vDir = ms.InterpCurve3D(_iID * 2 + 1, _fRate, true);
            _vDir = _trCamShape.TransformPoint(_vDir);
            trans_.LookAt(_vDir);

            // Real time ignores Time.timeScale. For example, 1.5 s into a 3 s duration gives a
            // rate of 0.5.
            _fRate = (Time.realtimeSinceStartup - fTime) / ms.durationTime;

            yield return new WaitForEndOfFrame();
        }
    }

    public void EndCameraMove()
    {
        StopAllCoroutines();
    }
}
