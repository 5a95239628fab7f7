/*
 * Defines the shared driving loop for AI cars. Each physics step, FixedUpdate asks the subclass
 * for steer, accel and drift while Driving, then sends them with the stored brake value to
 * CarController.Move. Track zones feed it through EnterDriftArea and EnterNitroArea, which turn a
 * zone rate and per-car percentages into random drift and nitro decisions stored in shared fields.
 * Subclasses read those fields back through CheckDrift and UseNitro. Init resets every tunable and
 * the state to Stop, so nothing moves until a subclass changes CurrentState.
 */
using UnityEngine;

using Revolt3.Car;
using Revolt3.Library;

namespace Revolt3.AI
{
    public abstract class AITemplate : MonoBehaviour, ICar
    {
        /// <summary>
        /// FixedUpdate treats only Driving, Recovering and Stop specially. Every other state still
        /// reaches Move, with zero steer and accel.
        /// </summary>
        public enum State
        {
            Driving,
            Recovering,
            Cornering,
            Flipping,
            Stop,
            Ready, // 대기 상태
        }

        #region Target and Layer
        public AITarget splinePoint_;
        public Transform Target;
        public LayerMask AILayer;
        public LayerMask ObstacleLayer;
        /// <summary>
        /// Parameter setting
        /// </summary>
        public bool DrawCollisionGizmo = true;
        public bool ShowNavDebugLines = true;
        public float SoftBrakeFactor = 0.1f;
        public float HardBrakeFactor = 0.3f;
        public float AccelSensitivity = 0.04f;
        public float BrakeSensitivity = 1f;
        public float SteerSensitivity = 0.05f;
        #endregion

        #region Component
        protected Rigidbody rigidbody;
        protected CarController carController;
        #endregion

        #region Player State
        [HideInInspector]
        public State CurrentState;
        /// <summary>
        /// Percent chances from 0 to 100, each compared against a random draw. At 100 the check
        /// passes for any draw up to 100.
        /// </summary>
        protected int CarDriftRate = 100;
        protected int CarNitroUseRate = 100;
        protected bool CheckedDrift_ = false;
        protected eDriftState IsDrift_ = eDriftState.None;
        /// <summary>
        /// Stored as a float because it is passed straight to Move as the brake input. SetBrake
        /// only ever writes 0 or 1.
        /// </summary>
        protected float IsBrake = 0;
        protected bool UseNitro_ = false;
        #endregion

        /// <summary>
        /// out값세팅
        /// </summary>
        public abstract void BrakeControl(ref float desiredSpeed, out bool v_IsBack);

        public abstract void CheckDrift(out eDriftState isDrift);

        public abstract void UseNitro();

        public abstract void AvoidSteer(out float steer);

        /// <summary>
        /// out값세팅
        /// </summary>
        public abstract void AvoidCollide(ref float desiredSpeed, out float steer, out float accel, out eDriftState isDrift);

        /// <summary>
        /// AI추가이벤트를 만들기위함
        /// </summary>
        public abstract void SetAccel(float _accel);

        protected abstract void Recovering();

        public void SetIsDrift(eDriftState _isDrift)
        {
            IsDrift_ = _isDrift;
        }

        /// <summary>
        /// 브레이크 세팅
        /// </summary>
        /// <param name="_IsBrake"></param>
        public void SetBrake(bool _IsBrake)
        {
            IsBrake = _IsBrake?1:0;
        }

        /// <summary>
        /// AI를 액티브 시킴
        /// </summary>
        public abstract void Activate(bool active);

        /// <summary>
        /// Awake runs Init, so the field defaults above replace any values set in the Inspector.
        /// </summary>
        protected virtual void Awake()
        {
            Init();
        }

        public virtual void Init()
        {
            // Init State
            splinePoint_ = null;
            Target = null;

            // 셋팅 기본값
            DrawCollisionGizmo = true;
            ShowNavDebugLines = true;
            SoftBrakeFactor = 0.1f;
            HardBrakeFactor = 0.3f;
            AccelSensitivity = 0.04f;
            BrakeSensitivity = 1f;
            SteerSensitivity = 0.05f;

            // Init Statement
            CheckedDrift_ = false;
            IsDrift_ = eDriftState.None;
            UseNitro_ = false;
            CarDriftRate = 100;
            CarNitroUseRate = 100;

            // Cache Component
            rigidbody = GetComponent<Rigidbody>();
            carController = GetComponent<CarController>();

            // Starting in Stop makes FixedUpdate return before calling Move until a subclass
            // changes the state.
            CurrentState = State.Stop;
        }

        /// <summary>
        /// 드리프트 진입시 진입의 드리프트 확률,,
        /// </summary>
        public void EnterDriftArea(bool _isIn, float _rate = 0f)
        {
            // 멀티일땐 Player면 리턴이다.
            if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY && carController.ControlType == CarInfo.Control.Player)
                return;

            // Leaving a zone (_isIn false) clears the drift decision back to None.
            if (_isIn)
            {
                // False records that a zone was evaluated and drift was refused, which is not the
                // same as None, meaning outside any zone.
                IsDrift_ = eDriftState.False;
                // 드리프트를 사용 하지 않아도 되는 구간
                if(_rate < Constants.Random.Next(0, 100))
                {
                    // Below 10% of max speed the velocity direction is unreliable, so the facing
                    // direction is used instead.
                    Vector3 CarForward = transform.forward;

                    // 어느정도 이동했으면 벡터 비교로 정확하게 판단
                    if (rigidbody.velocity.magnitude > carController.MaxSpeed * 0.1f)
                        CarForward = rigidbody.velocity;

                    // 커브돌아야 하는 각에서는 드리프트 사용 확률을 높임
                    float angle = Vector3.Angle(Target.forward, CarForward);

                    // Drift is chosen only when the corner is sharper than the car can steer and a
                    // second draw falls within CarDriftRate. For example, an angle of 40 against a
                    // max steer of 30, with rate 100, always drifts.
                    if (carController.MaximumSteerAngle < angle && CarDriftRate >= Constants.Random.Next(0, 100))
                        IsDrift_ = eDriftState.True;
                }
                // 굳이 계산하지 않아도 되는 거면 바로 드리프트 사용
                else
                {
                    // For example, with _rate 60 and a draw of 40, the test 60 < 40 fails, so
                    // drift is set here without checking the angle.
                    IsDrift_ = eDriftState.True;
                }
            }
            else
            {
                IsDrift_ = eDriftState.None;
            }
        }

        /// <summary>
        /// Follows the same two-draw pattern as EnterDriftArea, using CarNitroUseRate and no angle
        /// test. UseNitro_ stays set until a subclass consumes it.
        /// </summary>
        public void EnterNitroArea(bool _isIn, float _rate = 0f)
        {
            // 멀티일땐 Player면 리턴이다.
            if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY && carController.ControlType == CarInfo.Control.Player)
                return;

            if (_isIn)
            {
                UseNitro_ = false;
                // 니트로 사용 확률을 계산해야 하는 구간
                if (_rate < Constants.Random.Next(0, 100))
                {
                    if (CarNitroUseRate >= Constants.Random.Next(0, 100))
                        UseNitro_ = true;
                }
                // 굳이 계산하지 않아도 되는 거면 바로 니트로 사용
                else
                {
                    UseNitro_ = true;
                }
            }
            else
            {
                UseNitro_ = false;
            }
        }

        protected virtual void FixedUpdate()
        {
            // The current speed goes in as the desired-speed reference, and AvoidCollide may
            // overwrite it.
            float accel = carController.CurrentSpeed;
            float steer = 0;
            float acc = 0;
            eDriftState isDrift = eDriftState.None;

            switch (CurrentState)
            {
                 case State.Driving:      AvoidCollide(ref accel, out steer, out acc, out isDrift); break;
                 case State.Recovering:   Recovering();         break;
                // Stop returns before Move. Recovering and any unlisted state fall through with
                // steer 0 and accel 0.
                case State.Stop: return;
            }

            // 리플레이 중에는 불허.. Locked
            if (carController.replaySet_ != null && carController.replaySet_.IsPlaying_)
                return;

            bool _UseNitro = false;
            // Drift comes from AvoidCollide and brake from SetBrake. The fourth argument,
            // handbrake by position, is 0 here.
            carController.Move(steer, acc, IsBrake, 0, isDrift, _UseNitro);
        }

        #region ICar Methods
        public float Speed { get { return carController.CurrentSpeed; } }
        public Vector3 Position { get { return carController.transform.position; } }
        public Transform CachedTransform { get { return transform; } }
        public GameObject CachedGameObject { get { return carController.gameObject; } }
        public Vector3 Velocity { get { return carController.Velocity; } }
        #endregion
    }
}
