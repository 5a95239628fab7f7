/*
 * Keeps one camera rig per eCameraType. Each rig is loaded once from ResourceManager, parented
 * under this object and cached, and only the chosen one is left active. ChangeCamera does most of
 * the work: it swaps the active rig, releases the previous CameraPlatformBase, moves the sound
 * listener, shows or hides the local car's frame mesh and refreshes the race UI. The other methods
 * pass their calls to the active platform held in cpb_, and they do nothing when no rig is active.
 * Instance is only assigned in Awake.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Revolt3;
using Revolt3.Library;


public class CameraManager : MonoBehaviour
{
    #region [Member Variable]
    /// <summary>
    /// Holds the enum's zero value until ChangeCamera first assigns it.
    /// </summary>
    eCameraType curCamera_;

    GameObject curCameraObj_ = null;
    /// <summary>
    /// Rigs are never removed from this cache; the lobby camera only deactivates them.
    /// </summary>
    Dictionary<eCameraType, GameObject> cameraDic_ = new Dictionary<eCameraType, GameObject>();

    CameraPlatformBase cpb_ = null;
    #endregion

    #region [Singleton]
    private static CameraManager instance_ = null;

    public static CameraManager Instance
    {
        get
        {
            return instance_;
        }
    }

    private void Awake()
    {
        // A later Awake overwrites this reference.
        instance_ = this;
    }
    #endregion

    #region [Method]
    public eCameraType CurCameraType
    {
        get
        {
            return curCamera_;
        }
    }

    public Camera GetCurrentCamera()
    {
        if (cpb_ == null)
            return null;

        return cpb_.GetCamera();
    }

    public Vector3 GetCurCameraPos()
    {
        if (cpb_ == null)
            return Vector3.zero;

        return cpb_.GetCameraTrans().position;
    }

    public void ChangeCamera(eCameraType _type)
    {
        // Reselecting the current type reactivates the cached object and fetches its platform
        // again without calling Release. For the lobby type, nothing happens here.
        if(curCamera_.Equals(_type))
        {
            if (curCamera_ != eCameraType.CT_MAIN_LOBBY)
            {
                curCameraObj_.SetActive(true);
                cpb_ = curCameraObj_.GetComponent<CameraPlatformBase>();
                SoundMgr.Instance.MoveListener(cpb_.GetCameraTrans());
            }
        }
        else
        {
            switch (_type)
            {
                case eCameraType.CT_MAIN_LOBBY:
                    // The lobby has no rig, so the listener goes to the main UI root and every
                    // cached rig is turned off.
                    SoundMgr.Instance.MoveListener(UISystem.UIManager.Instance.GetMainUIRoot());

                    using (var e = cameraDic_.GetEnumerator())
                    {
                        while (e.MoveNext())
                        {
                            e.Current.Value.SetActive(false);
                        }
                    }

                    curCameraObj_ = null;

                    // The old platform is released before the reference is dropped, so Release
                    // runs only once per switch.
                    if (cpb_ != null)
                        cpb_.Release();

                    cpb_ = null;
                    break;

                default:
                    SoundMgr.Instance.MoveListener(UISystem.UIManager.Instance.GetMainUIRoot());

                    // The first request for a type loads and caches its rig, and later requests
                    // reuse it.
                    if (!cameraDic_.ContainsKey(_type))
                    {
                        GameObject go = ResourceManager.Instance.LoadCamera(_type);

                        go.transform.parent = transform;                        

                        cameraDic_.Add(_type, go);
                    }

                    // The platform that is leaving is released before the dictionary loop
                    // deactivates its object.
                    if (cpb_ != null)
                        cpb_.Release();

                    using (var e = cameraDic_.GetEnumerator())
                    {
                        while (e.MoveNext())
                        {
                            // For example, going from FAR to CLOSE with both cached leaves CLOSE
                            // active and FAR inactive.
                            e.Current.Value.SetActive(e.Current.Key == _type);
                        }
                    }

                    curCameraObj_ = cameraDic_[_type];
                    cpb_ = curCameraObj_.GetComponent<CameraPlatformBase>();

                    SoundMgr.Instance.MoveListener(cpb_.GetCameraTrans());
                    break;
            }   
        }

        curCamera_ = _type;

        // The car's frame mesh is hidden only in first-person view.
        CarManager.Instance.SetVisibleMyModelFrameMesh(!CurCameraType.Equals(eCameraType.CT_RACE_FPS));

        if (cpb_ != null)
        {
            switch (_type)
            {
                case eCameraType.CT_RACE_SPLINE:
                    Transform startLineTrans = MapManager.Instance.GetStartLineTrans(Singleton<PlayerManager>.Instance.LocalPlayer.StartLineID);
                    // The spline camera starts at the local player's start line, with the forward
                    // direction given in that line's local space.
                    cpb_.InitPosition(startLineTrans.position, startLineTrans.InverseTransformDirection(startLineTrans.forward));
                    cpb_.SetTarget(Singleton<PlayerManager>.Instance.LocalPlayer.transform);
                    break;
            }
        }

        SetRaceUIChange();
    }

    public void SetTarget(Transform _targetTrans)
    {
        if (cpb_ != null)
        {
            cpb_.SetTarget(_targetTrans);
            // Init resets nitro, position and rotation for the new target.
            Init();
        }
    }

    public void ResetCamera()
    {
        if(cpb_ != null)
        {
            switch(curCamera_)
            {
                case eCameraType.CT_RACE_SPLINE:
                    cpb_.SetTarget(Singleton<PlayerManager>.Instance.LocalPlayer.transform);
                    Init();
                    break;
            }
        }

        SetRaceUIChange();
    }


    public IEnumerator CameraSceneBegin(MegaShapeArc ms)
    {
        if (cpb_ != null)
        {
            // Callers that yield on this coroutine resume only after the spline move finishes.
            yield return StartCoroutine(((CameraPlatformSpline)cpb_).BeginCameraMove(ms));
        }
    }

    public void CameraSceneEnd()
    {
        if (cpb_ != null)
        {
            ((CameraPlatformSpline)cpb_).EndCameraMove();
        }
    }

    #region Method UISetting
    public void SetRaceUIChange()
    {
        if(UISystem.uStage.UI != null)
        {
            // True only for the first-person camera.
            UISystem.uStage.UI.SetRaceUIChange(curCamera_ == eCameraType.CT_RACE_FPS);
        }
    }
    #endregion

    #region Method Control
    public void ChangeRaceCamera()
    {
        // Cycles FAR → CLOSE → FPS → FAR. Any other type leaves the camera as it is, but the value
        // is still saved and Init still runs.
        switch (curCamera_)
        {
            case eCameraType.CT_RACE_FAR:
                ChangeCamera(eCameraType.CT_RACE_CLOSE);
                break;

            case eCameraType.CT_RACE_CLOSE:
                ChangeCamera(eCameraType.CT_RACE_FPS);
                break;

            case eCameraType.CT_RACE_FPS:
                ChangeCamera(eCameraType.CT_RACE_FAR);
                break;
        }

        // The resulting type is saved as an int.
        PlayerPrefs.SetInt(Revolt3.Constants.PlayerPrefs.InGameCamera, (int)curCamera_);

        Init();
    }

    #endregion

    #region Method Action
    public void SetUseNitro(byte _StartLineID, bool _bool)
    {
        if (cpb_ == null)
            return;
        
        //플레이어 니트로 사용
        if (_StartLineID == Singleton<PlayerManager>.Instance.LocalPlayer.StartLineID)
        {
            // Only the local player's nitro changes the camera; other start line IDs are ignored.
            cpb_.UseNitro = _bool;
        }
    }

    public void Init()
    {
        if (cpb_ == null)
            return;

        // The nitro flag is copied from the player's current state before position and rotation
        // are reset.
        cpb_.UseNitro = Singleton<PlayerManager>.Instance.LocalPlayer.Nitro.IsUsed;
        cpb_.InitPosition();
        cpb_.InitRotation();
    }
    #endregion

    #endregion
}
