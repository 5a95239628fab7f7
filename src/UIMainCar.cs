using System.Collections;
using UnityEngine;
using Revolt3;
using Revolt3.Car;

/// <summary>
/// The lobby's 3D car: the user's selected car on its stand, placed for the current screen, opened on
/// the upgrade screen and animated when parts are installed.
/// </summary>
public class UIMainCar : MonoBehaviour
{
    public static UIMainCar Ins { get; private set; }

    public Transform CamPos;
    public Transform CarPos;
    public Transform CarPos_Upgrade;
    public Transform CarPos_UpgradeAni;
    public Camera CarCam;

    [HideInInspector]
    public CarController MyCar = null;

    private Animator animator_;
    private float tireAniTime_ = 1f;

    void Awake()
    {
        Ins = this;
    }

    void OnDestroy()
    {
        if( Ins == this )
        {
            Ins = null;
        }
    }

    /// <summary>
    /// Loads the selected car's body and puts it on the stand (again if _reload).
    /// </summary>
    public GameObject LoadCarResource( bool _reload = false )
    {
        if( MyCar != null && _reload == false )
        {
            return MyCar.gameObject;
        }
        ReleaseCarBody();

        GameObject car = ResourceManager.Instance.GetCarBody( GameManager.Instance.UserData.SelectedCarBodyPrefabName );
        if( car != null )
        {
            SetMyCar( car, true );
        }
        return car;
    }

    public void SetMyCar( GameObject _car, bool _setData )
    {
        MyCar = _car.GetComponent<CarController>();
        animator_ = _car.GetComponent<Animator>();

        if( _setData )
        {
            MyCar.SetScript( GameManager.Instance.UserData.SelectedCarTableData, eModelType.UI, CarInfo.Control.LocalPlayer, false, 0, -1 );
        }
        MyCar.m_Tr.parent = CarPos != null ? CarPos : transform;
        MyCar.m_Tr.localPosition = Values.vector3Zero_;
        MyCar.m_Tr.localRotation = Values.rotateZero_;
        MyCar.m_Tr.localScale = Values.vector3One_;
        MyCar.InitLobby();
        SetActiveMyCar( true );
    }

    /// <summary>
    /// Shows the newly selected car (the callback runs when it stands).
    /// </summary>
    public void ChangeCar( DelegateDefault _callback = null )
    {
        LoadCarResource( true );
        if( _callback != null )
        {
            _callback();
        }
    }

    /// <summary>
    /// The table data of the car changed (upgrade): the car takes it.
    /// </summary>
    public void UpdateCarTableData()
    {
        if( MyCar != null )
        {
            MyCar.CarDataTable = GameManager.Instance.UserData.SelectedCarTableData;
        }
    }

    public void ReleaseCarBody()
    {
        if( MyCar != null )
        {
            ResourceManager.Instance.ReleaseCarBody( MyCar.gameObject );
            MyCar = null;
        }
    }

    public void ResetLobby()
    {
        SetActiveMyCar( true );
        OpenCarBody( false );
        SetCarCamView( false );
        SetCarPos( eMainUI.MU_LOBBY );
    }

    public void SetActiveMyCar( bool _active )
    {
        if( MyCar != null )
        {
            MyCar.gameObject.SetActive( _active );
        }
    }

    /// <summary>
    /// Places the car for the screen: on the upgrade stand for the upgrade screen, else on the lobby stand.
    /// </summary>
    public void SetCarPos( eMainUI _ui )
    {
        if( MyCar == null )
        {
            return;
        }
        Transform pos = _ui == eMainUI.MU_UPGRADE && CarPos_Upgrade != null ? CarPos_Upgrade : CarPos;
        if( pos != null )
        {
            MyCar.m_Tr.parent = pos;
            MyCar.m_Tr.localPosition = Values.vector3Zero_;
            MyCar.m_Tr.localRotation = Values.rotateZero_;
        }
    }

    public void SetCarPos_UpgradeAni()
    {
        if( MyCar != null && CarPos_UpgradeAni != null )
        {
            MyCar.m_Tr.parent = CarPos_UpgradeAni;
            MyCar.m_Tr.localPosition = Values.vector3Zero_;
            MyCar.m_Tr.localRotation = Values.rotateZero_;
        }
    }

    /// <summary>
    /// The close-up camera of the upgrade animation.
    /// </summary>
    public void SetCarCamView( bool _on )
    {
        if( CarCam != null )
        {
            CarCam.gameObject.SetActive( _on );
        }
    }

    /// <summary>
    /// The body comes off to show the parts (upgrade screen), or goes back on.
    /// </summary>
    public void OpenCarBody( bool _open )
    {
        if( MyCar != null && MyCar.ModelBody != null )
        {
            MyCar.SetVisibleBody( _open == false );
        }
    }

    public void SetAnimSpeed( float _speed )
    {
        if( animator_ != null )
        {
            animator_.speed = _speed;
        }
        if( MyCar != null && MyCar.ModelFrame != null )
        {
            MyCar.ModelFrame.SetAniSpeed( _speed );
        }
    }

    public void PlayAni_Operation( DelegateDefault _callback )
    {
        MyCar.ModelFrame.PlayAni_Operation( _callback );
    }

    public void PlayAni_Control( DelegateDefault _callback )
    {
        MyCar.ModelFrame.PlayAni_Control( _callback );
    }

    /// <summary>
    /// The tires have no animation of their own: the wheels spin for a moment, then the callback runs.
    /// </summary>
    public void PlayAni_Tire( DelegateDefault _callback )
    {
        StartCoroutine( CorPlayAni_Tire( _callback ) );
    }

    private IEnumerator CorPlayAni_Tire( DelegateDefault _callback )
    {
        float end = Time.time + tireAniTime_;
        while( Time.time < end )
        {
            if( MyCar != null && MyCar.ModelWheels != null && MyCar.ModelWheels.WheelObj != null )
            {
                for( int i = 0; i < MyCar.ModelWheels.WheelObj.Length; ++i )
                {
                    MyCar.ModelWheels.WheelObj[i].Rotate( Vector3.right, 720f * Time.deltaTime );
                }
            }
            yield return null;
        }
        if( _callback != null )
        {
            _callback();
        }
    }
}
