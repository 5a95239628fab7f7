using UnityEngine;
using Multi;
using Revolt3.Library;
using Revolt3.Mode;

#if IS_LOBBY
using static PlayerDataManager;
#endif

namespace Revolt3.Car
{
    [RequireComponent(typeof(CarController))]
    public class MultiControl : MonoBehaviour
    {
        public struct AUTORACEINFO
        {
            public bool Use;
            public int Line;
            public float Rate;

            public void Init()
            {
                Use = false;
                Line = 0;
                Rate = 0.0f;
            }
        }

        public bool IsAutoRace { get { return m_AutoRace.Use; } }
        private AUTORACEINFO m_AutoRace = new AUTORACEINFO();

        private const float MULTIPOINT_FORWARD_RATIO = 0.8f;
        private const float MULTIPOINT_MAX_DIST = 45.0f;
        private const float AUTORACE_DIST_TO_TARGET = 10.0f;
        private const float AUTORACE_RATIO_CORRECTION_TORQUE = 0.7f;
        private const float FORCE_FLIP_TIME_TO_CORRECTION = 3.0f;
        private const float FORCE_FLIP_DIST_TO_CORRECTION = 10.0f;
        private const float FORCE_FLIP_DIST_FOR_DIRECT = 100.0f;
        private const float CHECK_CORRECTION_DIST = 20.0f;
        private const float MIN_CORRECTION_TORQUE_RATIO = 0.1f;
        private const float MAX_CORRECTION_TORQUE_RATIO = 0.4f;

        private CarController m_Car;
        private int m_SlotID;
        private Vector3 m_vTargetPos = Vector3.zero;
        private bool m_isSet;
        private float m_ForceFlipStartTime;
        private float m_MinCorrectionTorqueValue;
        private float m_MaxCorrectionTorqueValue;
        private bool m_isResetCorrection;

        void FixedUpdate()
        {
        }

        private void UpdateAutoRace()
        {
            if (m_Car == null || !m_isSet)
                return;

            var _IsRun = false;
            if (m_SlotID.Equals(Singleton<MultiMgr>.Instance.MySlotID))
                _IsRun = true;
            else if (m_Car.IsMyAI)
                _IsRun = true;

            if (!_IsRun)
                CheckAutoRace();
        }

        public void Set(int _Line, CarController _carController)
        {
            if (_carController == null)
                return;

            m_Car = _carController;
            m_SlotID = _Line;

            InitCorrectionValue();

            SetTargetPos(_carController.Position + _carController.Forward * MULTIPOINT_MAX_DIST);

            m_isSet = true;
        }
        
        void InitCorrectionValue()
        {
            if (m_Car == null)
                return;

            m_isSet = false;
            m_isResetCorrection = false;

            m_Car.AddMultiTorque = 0.0f;
            m_ForceFlipStartTime = 0.0f;

            m_MinCorrectionTorqueValue = m_Car.FullTorqueOverAllWheels * MIN_CORRECTION_TORQUE_RATIO;
            m_MaxCorrectionTorqueValue = m_Car.FullTorqueOverAllWheels * MAX_CORRECTION_TORQUE_RATIO;

            m_AutoRace.Init();
        }
        
        void SetTargetPos(Vector3 vPos)
        {
            if (m_Car == null)
                return;

            m_Car.SetSplineCursorPos(vPos);
            m_vTargetPos = vPos;
        }

        public void ReceiveMove(Multi.MoveInfo info)
        {
            if (info == null)
                return;

            m_AutoRace.Use = false;

            // CAR CONTROLLER SETTING
            Vector3 vVelo = Vector3.zero;
            if(info.Velocity.magnitude < 1.0f)
                vVelo = m_Car.Forward * MULTIPOINT_MAX_DIST;
            else
                vVelo = info.Velocity * MULTIPOINT_FORWARD_RATIO;
            
            SetTargetPos(info.Position + vVelo);

            // UPDATE CORRECTION & LAP TIME
            CorrectionPosition(info.LapTime, info.Position, info.Rotation, info.Velocity);
        }

        public void ReceiveFlip(Multi.MoveInfo info)
        {
            if(m_Car != null && info != null)
            {
                // 간헐적으로 트랙 아래로 내려가는 버그로 인해 y축을 0.01 올림.
                Vector3 infoPosition = info.Position;
                infoPosition.y += 0.01f;
                
                m_Car.Position = infoPosition;
                m_Car.Rotation = info.Rotation;
            }
        }

        public void ReceiveDrift(eDriftState _IsDrift)
        {
            m_Car.SetAIDrift(_IsDrift);
            m_isResetCorrection = _IsDrift.Equals(eDriftState.True);
        }

        public void ReceiveAccel(float _Accel)
        {
            m_Car.SetAIAccel(_Accel);
        }

        public void ReceiveBrake(bool _IsBrake)
        {
            m_Car.SetAIBrake(_IsBrake);
        }
        
        public void UseStartBooster()
        {
            if(m_Car != null)
                m_Car.SetStartBoosterInMulti();
        }
        
        public void GetNitro(float _CurrentCapacity)
        {
            if (m_Car != null)
            {
                m_Car.Nitro.CurrentCapacity = _CurrentCapacity;
            }
        }

        public void UseNitro(float _CurrentCapacity)
        {
            if (m_Car != null)
            {
                m_Car.Nitro.CurrentCapacity = _CurrentCapacity;
                m_Car.NitroItemEvent();
            }
        }

        private void CorrectionPosition(float fRealTime, Vector3 vRealPos, Quaternion vRealRot, Vector3 vRealVel)
        {
            float fTimeGap = GameManager.Instance.RaceManager.CurrentLapTime - fRealTime;
            Vector3 vMinePos = m_Car.Position;
            float fLocalRate = m_Car.CurRateAtBase;
            float fOtherRate = -1.0f;

            vRealPos = vRealVel * fTimeGap + vRealPos;

            if (MapManager.Instance != null)
            {
                float fFrom = Mathf.Repeat(fLocalRate - 0.05f, 1.0f);
                float fTo = Mathf.Repeat(fLocalRate + 0.05f, 1.0f);
                Vector3 vRealPos2 = vRealPos;
                float fRate = 0.0f;

                if (MapManager.Instance.PosToCursorRate(ref vRealPos2, ref fRate, fFrom, fTo, 0))
                {
                    fOtherRate = fRate;
                }
            }

            bool bTeleportState = true;
            float fPosGap = Vector3.Distance(vRealPos, vMinePos);

            if (fPosGap > FORCE_FLIP_DIST_TO_CORRECTION && !m_isResetCorrection) // 차이가 날 때
            {
                if (m_ForceFlipStartTime.Equals(0.0f))
                    m_ForceFlipStartTime = Time.realtimeSinceStartup;

                if (Time.realtimeSinceStartup - m_ForceFlipStartTime > FORCE_FLIP_TIME_TO_CORRECTION || fPosGap >= FORCE_FLIP_DIST_FOR_DIRECT)
                {
                    // 간헐적으로 트랙 아래로 내려가는 버그로 인해 y축을 0.01 올림.
                    vRealPos.y += 0.01f;

                    m_Car.Position = vRealPos;
                    m_Car.Rotation = vRealRot;

                    m_ForceFlipStartTime = 0.0f;
                    bTeleportState = false;
                }
            }
            else
            {
                m_ForceFlipStartTime = 0.0f;
            }

            float fTorque = 0.0f;
            if (bTeleportState)
            {
                float fTorqueRatio = Mathf.Clamp(fPosGap, 0.0f, CHECK_CORRECTION_DIST) / CHECK_CORRECTION_DIST;
                float fDir = 1.0f;

                if (fOtherRate >= 0.0f)
                {
                    if (Mathf.Abs(fOtherRate - fLocalRate) > 0.5f)
                    {
                        if (fOtherRate > fLocalRate)
                            fLocalRate = fLocalRate + 1.0f;
                        else
                            fOtherRate = fOtherRate + 1.0f;
                    }

                    if (fOtherRate < fLocalRate)
                        fDir = -1.0f;

                    fTorque = Mathf.Lerp(m_MinCorrectionTorqueValue, m_MaxCorrectionTorqueValue, fTorqueRatio) * fDir;
                }
            }
            
            m_Car.AddMultiTorque = fTorque;
        }

        void CheckAutoRace()
        {
            if (MapManager.Instance == null || m_Car == null)
                return;

            Vector3 vDir = m_vTargetPos - m_Car.Position;
            float fDot = Vector3.Dot(m_Car.m_Tr.forward, vDir);
            float fDist = Vector3.Distance(m_Car.Position, m_vTargetPos);

            if (fDot >= 0.0f && fDist >= AUTORACE_DIST_TO_TARGET)
                return;

            SetAutoRace();
        }

        void SetAutoRace()
        {
            if (MapManager.Instance == null || m_Car == null)
                return;

            int iLine = m_AutoRace.Line;
            if (iLine.Equals(0))
                iLine = MapManager.Instance.GetNearPathIndex_AI(m_Car.Position);

            Vector3 vTemp = m_Car.Position;
            float fRate = 0.0f;
            float fFrom = Mathf.Repeat(m_Car.CurRateAtBase - 0.1f, 1.0f);
            float fTo = Mathf.Repeat(m_Car.CurRateAtBase + 0.1f, 1.0f);
            if (!MapManager.Instance.PosToCursorRate(ref vTemp, ref fRate, fFrom, fTo, iLine))
                return;

            float fRateGap = MULTIPOINT_MAX_DIST / MapManager.Instance.GetMapLineLength(iLine);

            fRate = Mathf.Repeat(fRate + fRateGap, 1.0f);
            MapManager.Instance.CursorToPos(ref fRate, ref vTemp, iLine);

            // 간헐적으로 트랙 아래로 내려가는 버그로 인해 y축을 0.01 올림.
            vTemp.y += 0.01f;
            
            m_Car.AddMultiTorque = m_Car.FullTorqueOverAllWheels * 0.3f * -1.0f;
            m_ForceFlipStartTime = 0.0f;

            SetTargetPos(vTemp);
            m_AutoRace.Line = iLine;

            m_AutoRace.Use = true;
            m_AutoRace.Rate = fRate;
        }
    }
}
