/*
 * Builds and presents a single car body in the showroom, reachable through the static Instance
 * that Awake sets and OnDestroy clears. A body is first obtained with LoadCarResource
 * (synchronous, then callback) or CorLoadCarResource (async), which set carObj_. SetMyCar must run
 * after that, because it reads carObj_ to wire up MyCar, the animator, the car transform and the
 * capture camera. PlayAni_AssembleCar then runs the assembly animation, and SetAnimSpeed can
 * change its speed only while the flag below is set. CaptureMyCar saves a PNG from CaptureCam.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Revolt3.Car;

namespace Revolt3.UI
{
	public class uShowroomCar : MonoBehaviour
	{
	public static uShowroomCar Instance;

    public Camera      CaptureCam;
    public Transform   CamPos;
    public Transform   CarCam;
    public ParticleSystem   m_CompleteAssemEft;

    [HideInInspector]
    public CarController  MyCar = null;

    Animator   animator_;

    public Transform CarPos;
    GameObject carObj_;
    
    CarTableData carTable_;
    Vector3 showroomPos_ = new Vector3(0.5f, 0.9f, -8.0f);

    /// <summary>
    /// Gates SetAnimSpeed; it is true only while CorPlayAnimation is running.
    /// </summary>
    bool _playingAssembleAni = false;

    void OnDestroy()
    {
        Instance = null;
    }

    void Awake()
    {
        Instance = this;

		// Scales the field of view with UI height against a 720 baseline, e.g. a height of 1080
		// gives 1.5 and a field of view of 51.
		float l_RatioH = Values.GetUIHeight(0.0f) / 720.0f;
		CarCam.GetComponent<Camera>().fieldOfView = 34.0f * l_RatioH;
		
		if ( null != m_CompleteAssemEft )
			m_CompleteAssemEft.Stop();
	}

    public void ReleaseCarBody()
    {
        if( null != MyCar )
        {
            ResourceManager.Instance.ReleaseCarBody( MyCar.gameObject );
            MyCar = null;
        }
        // Destroys this showroom object as well, so OnDestroy then clears Instance.
        Destroy( this.gameObject );
    }

    public IEnumerator SetMyCar()
    {
        // Requires carObj_ from one of the load methods; otherwise this throws.
        MyCar = carObj_.GetComponent<CarController>();
        animator_ = MyCar.GetComponent<Animator>();

		Aerial l_Aerial = carObj_.GetComponentInChildren<global::Revolt3.Car.Aerial>();
		if ( l_Aerial != null ) l_Aerial.enabled = false;

        MyCar.SetScript( carTable_, eModelType.UI, CarInfo.Control.LocalPlayer, false, 0, -1 );
        MyCar.InitLobby(true);
        yield return new WaitForEndOfFrame();
        MyCar.m_Tr.parent = CarPos;
        MyCar.m_Tr.localPosition = Values.vector3Zero_;
        MyCar.m_Tr.localScale = Values.vector3One_;
        MyCar.m_Tr.localRotation = Quaternion.AngleAxis(90.0f, Vector3.up);
        CarPos.localPosition = Values.vector3Zero_;
        MyCar.ModelFrame.SetActive_Animator( true );

        Transform trCaptureCam = CaptureCam.transform;
        // The capture camera pose is read per car body from BodyTable.
        trCaptureCam.localPosition = new Vector3(MyCar.BodyTable.ScrPosX, MyCar.BodyTable.ScrPosY, MyCar.BodyTable.ScrPosZ);
        trCaptureCam.localEulerAngles = new Vector3(MyCar.BodyTable.ScrRotX, MyCar.BodyTable.ScrRotY, MyCar.BodyTable.ScrRotZ);
        CarCam.localPosition = showroomPos_;

        MyCar.SetCarLight(false);

        if ( QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER) )
        {
            CarManager.Instance.ApplyLowShader(carObj_);
        }
    }

    public void PlayAni_AssembleCar(DelegateDefault _callback)
    {
        StartCoroutine(CorPlayAnimation(_callback));
    }

    IEnumerator CorPlayAnimation(DelegateDefault _callback)
    {
        // The flag must be set first, because SetAnimSpeed returns early while it is false.
        _playingAssembleAni = true;
        SetAnimSpeed(1.0f);
        
        animator_.enabled = true;

        int hash = Animator.StringToHash("Base Layer.Car_Body");
        animator_.Play( hash );

        PlayUpgradeSound();

        // Play takes effect on a later animator update, so this polls until the Car_Body state is
        // actually current.
        while( hash != animator_.GetCurrentAnimatorStateInfo(0).fullPathHash )
        {
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForSeconds(0.05f);
        // Disabling the animator freezes the body mid-assembly for about 0.9 s before playback
        // resumes.
        animator_.enabled = false;
        yield return new WaitForSeconds(0.9f);

        animator_.enabled = true;
        MyCar.ModelFrame.PlayAni_Control( null );
        MyCar.ModelFrame.PlayAni_Operation( null );

        // Waits until the animator leaves Car_Body, meaning the assembly clip has finished.
        while( hash == animator_.GetCurrentAnimatorStateInfo(0).fullPathHash )
        {
            yield return new WaitForFixedUpdate();
        }

		if ( null != m_CompleteAssemEft )
			m_CompleteAssemEft.Play();
		
		yield return new WaitForSeconds(0.1f);
        MyCar.SetCarLight(true);
        // Speed is reset to 1 while the flag is still true; after the flag clears, this call would
        // do nothing.
        SetAnimSpeed(1.0f);
        _playingAssembleAni = false;

        if( null != _callback )
        {
            _callback();
        }
    }

    void PlayUpgradeSound()
    {
        SoundMgr.PlayUISound(SoundMgr.eUISound.Upgrade);
    }

    public void LoadCarResource(CarTableData _table, DelegateDefault _callback)
    {
        carTable_ = _table;

        if( null != MyCar )
        {
            // The previous body is handed back to ResourceManager before a new one replaces
            // carObj_.
            ResourceManager.Instance.ReleaseCarBody( MyCar.gameObject );
            MyCar = null;
        }

		string l_BodyPrefabName = carTable_.DecalGroupTable.Prefab;
		carObj_ = ResourceManager.Instance.GetCarBody(l_BodyPrefabName);
		_callback();
    }

    public IEnumerator CorLoadCarResource(CarTableData _table)
    {
        carTable_ = _table;

        if( null != MyCar )
        {
            ResourceManager.Instance.ReleaseCarBody( MyCar.gameObject );
            MyCar = null;
        }

        string l_BodyPrefabName = carTable_.DecalGroupTable.Prefab;
        // The yield completes when the loading coroutine ends, and carObj_ is assigned in its
        // callback.
        yield return StartCoroutine(ResourceManager.Instance.LoadCarBodyAsync(l_BodyPrefabName, (GameObject l_goCar) => {
            carObj_ = l_goCar;
        }));
    }

    public void CaptureMyCar()
    {
        Texture2D l_captureTexure = Constants.GetCaptureTexture(CaptureCam, Screen.width, Screen.height);

        // Builds persistentDataPath/CaptureTest/<UUID>/, creating the folder if needed, and writes
        // Capture.png inside it, overwriting any earlier capture.
        string l_captureFilePath = Values.MakeString( Application.persistentDataPath, "/CaptureTest/", GameManager.Instance.UserData.UUID.ToString(),  "/");
        if( Directory.Exists(l_captureFilePath) == false )
            Directory.CreateDirectory(l_captureFilePath);
        l_captureFilePath = Values.MakeString( l_captureFilePath, "Capture.png");
        Constants.TextureToFile( l_captureTexure, l_captureFilePath );

        // The temporary texture is destroyed once it has been written to disk.
        Destroy(l_captureTexure);
    }

    public void SetAnimSpeed( float fSpeedMult )
    {
        if ( false == _playingAssembleAni )
            return;

        if ( null != animator_ )
            animator_.speed = fSpeedMult;

        if ( null != MyCar && null != MyCar.ModelFrame )
            MyCar.ModelFrame.SetAniSpeed( fSpeedMult );
    }
}
}
