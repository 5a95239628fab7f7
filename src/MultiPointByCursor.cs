/*
 * Tracks a car's progress along the spline by adding the spline car point's increment to SumRate
 * each physics step; Init calls InitValue at once, so tracking starts without waiting for a race
 * start, and the cursor position is set from outside.
 */
using UnityEngine;
using Revolt3.Car;

public class MultiPointByCursor : AITarget 
{
    [SerializeField] private Transform m_RealPos = null;

    void FixedUpdate()
    {
        if (m_IsUpdate == false) {
            return;
        }

        // Skips updating after Rel clears the rigidbody, or when Init received no car.
        if (m_CarRigid == null) { return; }

        UpdateCarSplinePosition();
    }

    public void SetRealPos(Vector3 vPos) {
        // Moves the marker only when one is assigned and active.
        if (m_RealPos != null && m_RealPos.gameObject.activeSelf == true) {
            m_RealPos.position = vPos;
        }
    }

    //최초 초기화시 사용됨
    public override void Init(CarController cCarController, int iCurveID)
    {
        base.Init(cCarController, iCurveID);
        InitValue();
    }

    //풀로 돌아갈때 사용됨
    public override void Rel()
    {
        base.Rel();

    }

    //경주 시작해서 초기화될때 마다 호출됨
    public override void InitValue()
    {
        //경주 시작마다 새로 init해줌
        base.InitValue();
    }

    public override void SetCursorPos(Vector3 vPos)
    {
        if (m_Tr != null)
        {
            m_Tr.position = vPos;
        }
    }
}
