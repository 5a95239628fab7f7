using Revolt3.Car;
using UnityEngine;

public class AITarget : MonoBehaviour 
{
    //속도 체크를 위해 필요
    protected Transform m_Tr = null;
    //속도 체크를 위해 필요
    [SerializeField] protected float m_SumRate = 0;

    //이 스플라인 포인트를 컨트롤 해줄 차량 오브젝트
    [SerializeField] protected Transform m_trCar = null;
    protected CarController m_CarController = null;
    protected SplineCarPoint m_SplineCar = null;
    protected Rigidbody m_CarRigid = null;
    //타이머 이벤트로 업데이트 시킬건지 여부, 왜냐면 ai 처럼 플레이어와 다른 작업을 하기 때문이다
    protected bool m_IsUpdate = false;


    //타겟방향
    public Vector3 SplinePointDir
    {
        get
        {
            return m_Tr.forward;
        }
    }

    //스플라인 포인트위치
    public Vector3 SplinePointPos
    {
        get
        {
            return m_Tr.position;
        }
    }

    //유도미사일을 위해서 타겟이 위치하는 방향(왼,오)
    public Vector3 SplinePointRight
    {
        get
        {
            return m_Tr.right;
        }
    }

    public float SumRate
    {
        get
        {
            return m_SumRate;
        }
    }

    void Awake()
    {
        // The direction and position properties read this cache, so they depend on Awake having
        // run.
        m_Tr = transform;
    }

    void OnDisable()
    {
        // Updates stay off after disabling until InitValue turns them back on.
        m_IsUpdate = false;
    }

    //시간값이 리턴 될때 커서값 보정
    protected void UpdateCarSplinePosition()
    {

        if (m_SplineCar != null)
        {
            if (m_SplineCar.UpdatePosition() == true)
            {
                // Progress is added only when the spline point reports an update, so SumRate is
                // the total progress since the last InitValue.
                m_SumRate += m_SplineCar.IncRate;
            }
        }
    }

    //최초 초기화시 사용됨
    public virtual void Init(CarController cCarController, int iCurveID)
    {

        if (cCarController != null)
        {
            m_trCar = cCarController.transform;

            m_CarController = cCarController;
            m_CarRigid = m_trCar.GetComponent<Rigidbody>();


            name = Values.MakeString("Spline_", m_trCar.name);
        }

        if (MapManager.Instance != null)
        {
            m_Tr.parent = MapManager.Instance.GetMapRootTrans();
        }

    }

    //풀로 돌아갈때 사용됨
    public virtual void Rel()
    {
        m_trCar = null;
        m_CarRigid = null;

        if (m_SplineCar != null)
        {
            // The spline point goes back to the pool and the field is cleared, so the next
            // InitValue takes a fresh one.
            ResourceManager.Instance.ReleaseSplineCarPoint(m_SplineCar);
            m_SplineCar = null;
        }
    }

    //경주 시작해서 초기화될때 마다 호출됨
    public virtual void InitValue()
    {
        // Progress restarts at zero each race.
        m_SumRate = 0;

        m_IsUpdate = true;

        // A point already held is reused, so calling InitValue again at each race start never
        // takes a second one from the pool.
        if (m_SplineCar == null)
        {
            m_SplineCar = ResourceManager.Instance.GetSplineCarPoint();
        }

        m_SplineCar.enabled = true;
        m_SplineCar.Init(m_trCar);
    }

    //베이스에 도착했을때의(차에 스플라인 포인트가 적용되면 그 위치부터)커서의 값을 리턴해준다
    public virtual float CursorRateAtBase()
    {
        if (m_SplineCar != null)
        {
            return m_SplineCar.CursorRateAtBase;
        }

        // With no spline point held, before InitValue or after Rel, the cursor rate is zero.
        return 0.0f;
    }

    public virtual void SetCursorPos(float fRate)
    {

    }

    public virtual void SetCursorPos(Vector3 vPos)
    {

    }

    public virtual bool CheckFlip()
    {
        return false;
       
    }

    public virtual bool IsBackMoving()
    {
        return false;

    }

    public virtual Vector3 CarSplinePos()
    {
        return Vector3.zero;
    }
}
