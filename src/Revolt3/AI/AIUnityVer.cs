using UnityEngine;

using Revolt3.Car;
using Revolt3.Library;

namespace Revolt3.AI
{
    /// <summary>
    /// Steers toward Target plus a lateral offset, which is either random wander or collision
    /// avoidance. Takes drift and nitro from area triggers, and flips the car when it falls, sinks,
    /// stalls or goes the wrong way.
    /// </summary>
    public class AIUnityVer : AITemplate
    {
        #region Define
        public enum BrakeCondition
        {
            NeverBrake = 0,
            TargetDirectionDifference,
            TargetDistance,
        }

        private const float lowestHeight = -50f;

        private float m_RandomPerlin;             // Used for the perlin noise equation so that the steering have a random feel to it.
        private float m_AvoidOtherCarTime;          // Time until which to avoid the car we are about to collide with
        private float m_AvoidPathOffset;            // direction (-1 or 1) in which to offset path to avoid other car, whilst avoiding
        private float randomPathOffset; 
        private float randomPathOffsetTime;
        private float randomAccelWanderSpeed;
        #endregion

        #region LowerType SerialValue
        [SerializeField]
        [Range(0f, 1f)]
        private float m_CautiousSpeedFactor = 0.05f;
        [SerializeField]
        [Range(0f, 100f)]
        private float m_CautiousMaxAngle = 50f;
        [SerializeField]
        private float m_CautiousMaxDistance = 100f;
        private float m_CautiousAngularVelocityFactor = 30f;

        [SerializeField]
        private float LateralWanderDistance = 3f;
        [SerializeField]
        private float LateralWanderSpeed = 0.1f;

        [Range(0f, 1f)]
        [SerializeField]
        private float m_AccelWanderAmount = 0.1f;
        [SerializeField]
        private float m_AccelWanderSpeed = 0.1f;
        [SerializeField]
        private BrakeCondition m_BrakeCondition = BrakeCondition.TargetDistance;
        #endregion

        #region Veldatra private
        private float remainFlipTime = 0;

        [SerializeField]
        private float FlipTime = 1;
        private float FlipDistance = 0.5f;
        private float wrongwayCheckTime;
        private float remainWrongWayTime;
        private Vector3 prevPos = Vector3.zero;
        private bool IsSuperBooster; // 드리프트 중에 슈퍼부스터 사용시 체크하는곳 없애는 제어.
        private float UpdateTime = 0;
        private Transform myTr_;
        #endregion

        #region Public method
        Vector3 offsetTargetPos = Vector3.zero;
        private float CarSlowdown = 0.5f;
        private float accel = 1f;

        /// <summary>
        /// out값세팅
        /// </summary>
        public override void AvoidCollide(ref float _desiredSpeed, out float _steer, out float _accel, out eDriftState _isDrift)
        {
            if (randomPathOffsetTime < Time.time)
            {
                // Mathf.PerlinNoise is roughly 0 to 1, so the offset is roughly
                // ±LateralWanderDistance. Noise 0.75 with distance 3 gives 1.5. It is recomputed
                // at most every 5 seconds.
                randomPathOffset = (Mathf.PerlinNoise(Time.time * LateralWanderSpeed, m_RandomPerlin) * 2 - 1) * LateralWanderDistance;
                randomPathOffsetTime = Time.time + 5;
            }

            // Fires any pending nitro before steering. _desiredSpeed is left unchanged.
            UseNitro();
            _accel = accel;

            AvoidSteer(out _steer);

            CheckDrift(out _isDrift);
        }
        #endregion

        #region CheckSection
        /// <summary>
        /// 물에 빠졌거나, 맵 아래로 떨어졌거나, 일정 시간 멈춰 있거나, 역주행일 때 차를 뒤집는다.
        /// </summary>
        public void FlipEvent()
        {
            // Cars following a MultiPointByCursor skip every flip check.
            if (splinePoint_ is MultiPointByCursor)
                return;

            if (carController.replaySet_ != null && carController.replaySet_.IsPlaying_)
                return;

            // Water Flip 처리
            if (carController.IsFlipByInWater())
            {
                Flip();
                return;
            }

            // Below -50 the car is treated as fallen off the map.
            if (myTr_.position.y < lowestHeight)
            {
                Flip();
                return;
            }

            // FlipSection
            if (carController.IsProgressObstruction)
            {
                // While progress is obstructed, the stall timer restarts and prevPos follows the
                // car, so waiting never triggers a flip.
                remainFlipTime = 0;
                prevPos = Position;
                return;
            }

            if (accel != 0)
            {
                // FlipDistance is compared to a squared distance. With 0.5, the car must move
                // about 0.71 units from prevPos to count as moving.
                float _sqrMagnitude = (prevPos - Position).sqrMagnitude;

                // 조건
                if (_sqrMagnitude < FlipDistance)
                {
                    // 시간 계산
                    if (remainFlipTime == 0)
                    {
                        // remainFlipTime is 0 here, so this sets the deadline FlipTime seconds
                        // ahead.
                        remainFlipTime += Time.time + FlipTime;
                    }
                    else if (remainFlipTime < Time.time)
                    {
                        Flip();
                        return;
                    }
                }
                else
                {
                    remainFlipTime = 0;
                    prevPos = Position;
                }
            }
            else
            {
                // With zero accel the car is not trying to move, so a standstill is not treated as
                // stuck.
                remainFlipTime = 0;
                prevPos = Position;
            }

            // WrongWayProgress 처리
            if (splinePoint_ != null)
            {
                // The wrong-way flip is skipped while the car is in water.
                if (splinePoint_ as SplinePointByCursor != null && ((SplinePointByCursor)splinePoint_).CheckFlip() && !carController.IsInWater)
                {
                    Flip();
                    return;
                }
            }
        }

        /// <summary>
        /// 차의 상태를 Flipping으로 바꾸고 뒤집는다., 그 후에 스택처리를 해준다.
        /// </summary>
        void Flip()
        {
            // Reports Flipping only for the duration of carController.Flip, then restores the
            // previous state.
            var beforeState = CurrentState;
            CurrentState = State.Flipping;

            carController.Flip();
            remainFlipTime = 0;
            remainWrongWayTime = 0;

            CurrentState = beforeState;
            // With prevPos at the origin, the next stall check normally sees a large move and
            // re-bases prevPos, unless the car is near the world origin.
            prevPos = Vector3.zero;
        }

        public override void CheckDrift(out eDriftState isDrift)
        {
            isDrift = IsDrift_;
        }

        /// <summary>
        /// AI가 실행한 UseNitro 값을 확인하여 사용 제어할 수 있는 함수 UX
        /// </summary>
        public override void UseNitro()
        {
            // One-shot: the flag is cleared after firing, so each nitro area fires at most once
            // per entry.
            if (UseNitro_)
            {
                carController.NitroItemEvent();
                UseNitro_ = false;
            }
        }

        #endregion
        #region AvoidEvent
        /// <summary>
        /// out값세팅
        /// </summary>
        public override void BrakeControl(ref float desiredSpeed, out bool v_IsBack)
        {
            // myTr_.forward 차의 방향벡터
            // rigidbody.velocity = 속도의 벡터값, rididbody.velocity는 내가 움직이는 방향을 구하는 것이고 
            // myTr_.forward는 내가 보고있는 방향을 구하는 것이다. 움직이고 있지 않은 차는 속도의 벡터값이 0 이므로
            // 움직이고 있지 않은 차의 경우 내가 보고있는 방향을 구해야 속도가 0이 아니게 되므로 수정함.
            Vector3 CarForward = myTr_.forward;
            // Below 10% of MaxSpeed, the facing direction is used instead of the velocity
            // direction.
            if (rigidbody.velocity.magnitude > carController.MaxSpeed * 0.1f)   // 정규화 = 차가 어느정도 움직였다면 벡터 표현을 하고 아니면 (자동차가 정지 혹은 움직임이 느릴 시) 그냥 차가 바라보고 있는 방향을 자신의 보고있는 벡터로 표현
            {
                CarForward = rigidbody.velocity; // 내가 가고있는방향 
            }

            float angle = Revolt3.Library.Math.AngleOnXZPlane(Target.forward, CarForward); // 목표 자동차의 방향벡터와 CarForward벡터의 각도
            v_IsBack = false;

            // AntiGravity브레이크 처리 , 초당 각속도에 브레이크 팩터의 값을 곱한다.
            float spinningAngle = rigidbody.angularVelocity.magnitude * m_CautiousAngularVelocityFactor;

            // 방향차이와 방항값 둘중 어떤걸 선택할 지 정한다. cornering = spinningAngle
            float cautiousnessRequired = Mathf.Max(spinningAngle, angle);

            // 드리프트
            if (IsDrift_ == eDriftState.True)
                cautiousnessRequired *= 0.5f;

            // Clamped: 10 degrees or less gives 0, 100 or more gives 1. While drifting the value
            // is halved first, so 60 degrees counts as 30 and gives about 0.22.
            float cautiousSpeed = Mathf.InverseLerp(10f, 100f, cautiousnessRequired);

            // Runs from 1.1 × MaxSpeed down to 20. With MaxSpeed 100 and cautiousSpeed 0.5 the
            // result is 65.
            desiredSpeed = Mathf.Lerp(carController.MaxSpeed * 1.1f, 20f, cautiousSpeed);
        }

        public void Setting(MyData.Data.RV3_AICarSettingTable v_Setting)
        {
            // This distance also sets the random wander amplitude and the evasion offset size.
            LateralWanderDistance = v_Setting.AICarCrashAvoidDistance;
            CarSlowdown = v_Setting.AICarCrashAvoidSpeedRate;
            FlipTime = v_Setting.AICarCrashStopFlipTime;
            wrongwayCheckTime = v_Setting.AICarWrongWayFlipTime;
            CarDriftRate = v_Setting.AICarDriftUseRate;
            CarNitroUseRate = v_Setting.AICarNitroUseRate;
        }

        public void SetSuperBooster(bool v_Check)
        {
            IsSuperBooster = v_Check;
        }

        /// <summary>
        /// 레이어 충돌
        /// </summary>
        /// <param name="v_OtherPos"></param>
        public void EvasionSteering(Vector3 v_OtherPos)
        {
            // Avoidance lasts 5 seconds from the latest contact.
            m_AvoidOtherCarTime = Time.time + 5;

            // If the distance is 0 or less, m_AvoidPathOffset keeps its previous value.
            if (LateralWanderDistance > 0)
            {
                Vector3 localTarget = myTr_.InverseTransformPoint(v_OtherPos);
                float localAngle = Mathf.Atan2(localTarget.x, localTarget.z);

                // Offsets to the side away from the other car. A car on the right gives a negative
                // offset. Mathf.Sign(0) is 1, so a car dead ahead is passed on the left.
                m_AvoidPathOffset = LateralWanderDistance * -Mathf.Sign(localAngle);
            }
        }

        public void EvasionSteeringUpdateTime()
        {
            m_AvoidOtherCarTime = Time.time + 5;
        }

        /// <summary>
        /// out값세팅
        /// </summary>
        public override void AvoidSteer(out float steer)
        {
            // 타겟의 위치에 타겟의 right 방향과 크기를 추가한 크기가 최종 타겟팅 방향
            // right는 오른쪽으로 방향을 더해주는 이유
            offsetTargetPos = Target.position;
            // While the avoidance window is open, its offset replaces the random wander offset.
            if (Time.time < m_AvoidOtherCarTime)
            {
                offsetTargetPos += Target.right * m_AvoidPathOffset;
            }
            else
            {
                offsetTargetPos += Target.right * randomPathOffset;
            }
            // 타겟팅 벡터 기준 myTr_의 위치 벡터값을 MathTarget에 벡터로 세팅
            Vector3 MathTarget = myTr_.InverseTransformPoint(offsetTargetPos);

            // angle = 타겟의 위치벡터를 트랜스폼의 방향벡터를 기준으로 표현했을때 각도를 구한후
            // *  Mathf.Rad2Deg를 곱해 라디안 값을 육십분법으로 변경
            float angle = Mathf.Atan2(MathTarget.x, MathTarget.z) * Mathf.Rad2Deg;
            // 자동차의 핸들 각도 가져와
            // 타겟위치 기준 계산해야되니까 원래 핸들 각도 가져옴.
            float maxSteerAngle = (carController.MaximumSteerAngle);

            // 원본의 각이 minmax 사이에 해당 하면 min과 max를 0과 1로 치환해서 계산
            // InverseLerp로 각을 자동차의 MaxSteerAngle 기준으로 바꿔 계산.
            steer = Mathf.InverseLerp(-maxSteerAngle, maxSteerAngle, angle);
            // Maps 0..1 to -1..1. Angles beyond ±maxSteerAngle clamp to full lock. With max 30, an
            // angle of 15 gives 0.75, then 0.5.
            steer = steer * 2 - 1;
        }

        /// <summary>
        /// Recovering 상태일때 조종하는 함수
        /// </summary>
        protected override void Recovering()
        {
        }
        #endregion // End of AIMethod

        /// <summary>
        /// AI를 Active시킴
        /// </summary>
        public override void Activate(bool active)
        {
            if (active == true)
            {
                CurrentState = State.Driving;
            }
            else
            {
                CurrentState = State.Stop;
            }
        }

        public override void SetAccel(float _accel)
        {
            accel = _accel;
        }

        protected override void Awake()
        {
            base.Awake();

            // Gives each car its own row of Perlin noise, so wander differs between cars.
            m_RandomPerlin = Random.value * 100;

            remainFlipTime = 0;
            remainWrongWayTime = 0;
            // base.Awake has already run Init. myTr_ is set only after that, so Init must not use
            // it.
            wrongwayCheckTime = 2;

            myTr_ = transform;
        }

        public override void Init()
        {
            base.Init();

            // - Init Variable SerialField
            m_CautiousSpeedFactor = 0.05f;
            m_CautiousMaxAngle = 50f;
            m_CautiousMaxDistance = 100f;
            m_CautiousAngularVelocityFactor = 30f;

            LateralWanderDistance = 3f;
            LateralWanderSpeed = 0.1f;

            m_AccelWanderAmount = 0.1f;
            m_AccelWanderSpeed = 0.1f;

            m_BrakeCondition = BrakeCondition.TargetDistance;

            // - Init Veldatra Custom Section
            FlipTime = 1f;
            FlipDistance = 0.5f;
            CarSlowdown = 0.5f;

            prevPos = Vector3.zero;
            offsetTargetPos = Vector3.zero;

            UpdateTime = 0;
        }

        protected void Update()
        {
            // Flip checks run at most every 0.1 s, and never while in Stop or Ready.
            if (UpdateTime > Time.time)
            {
                return;
            }
            else
            {
                UpdateTime = Time.time + 0.1f;
                if (CurrentState != State.Stop && CurrentState != State.Ready)
                {
                    FlipEvent();
                }
            }
        }

        protected override void FixedUpdate()
        {
            if (Target == null || CurrentState == State.Stop)
            {
                // Without a Target or while stopped, the car is still sent zero steer and zero
                // throttle every physics step.
                carController.Move(0, 0, 0, 1, eDriftState.None, false);
            }
            else if (CurrentState == State.Flipping || CurrentState == State.Stop)
            {
                // While Flipping, no input is sent.
                return;
            }
            else
            {
                base.FixedUpdate();
            }
        }

        #region SplinePointSection
        public void SetSplinePoint(AITarget _splinePoint)
        {
            splinePoint_ = _splinePoint;
            // _splinePoint must not be null.
            Target = _splinePoint.transform;
        }

        public void SetMultiTarget(Transform _Target)
        {
            // Clearing splinePoint_ also disables the wrong-way flip check.
            splinePoint_ = null;
            Target = _Target;
        }
        #endregion
    }
}
