/*
 * Drives one race car: input from the player, the AI, the network or a recorded replay comes into
 * Move, which turns it into wheel steer, motor and brake torque, and into drift rotation and
 * velocity corrections on the rigidbody. Setup runs in a fixed order: SetScript picks the control
 * type and spline cursor, SetData starts the LoadModels coroutine, SetCarSetting builds the
 * TorqueController and item controller, and LoadModelsToInit applies physics tuning and clears
 * IsLoadModel, which lets Update and Move run. Update expires the timed states in the stateFlags
 * bitset and runs jump, wrong-way and flip checks at most every 0.1 s. Item, replay and
 * multiplayer events reach the same Explosion, StopMove, SetMoveState, Freeze and Slide methods,
 * which share those timers and flags with Move.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Revolt3.AI;
using Revolt3.Race;
using Revolt3.Race.Item;
using Revolt3.Race.Skill;
//using Values = Constants.Values;
using Revolt3.Effect;
using Revolt3.Library;
using MyData.Data;
//using Revolt3.Track;
using AssetBundles;
//using LorretiaUtils;
using Revolt3.Mode;
//using Revolt3.UI.RaceButton;
using Revolt3.Replay;

namespace Revolt3.Car
{
    /// <summary>
    /// Builds on CarInfo, which supplies the wheel colliders, drift fields (IsDrift, DriftStep,
    /// driftInfo), the Nitro skill, the base friction curves and the torque limits used below.
    /// </summary>
    public class CarController : CarInfo
    {
        /// <summary>
        /// Callback type for changeFlipState; ChangeFlipState passes the new enabled state of the
        /// flip button and ignores the returned bool.
        /// </summary>
        public delegate bool ChangeStateFlip(bool v_enable);
        
        /// <summary>
        /// Wheel loops run over indices 0 to 3 of wheelColliders, wheelEffects and
        /// ModelWheels.WheelObj; Move steers indices 0 and 1 and treats 2 and 3 as the rear pair.
        /// </summary>
        const int MAX_WHEEL_COUNT = 4;

        /// <summary>
        /// Pending jump impulse: SetJumpInfo fills it and CheckJump applies it once on the next
        /// throttled Update, then clears it.
        /// </summary>
        CAR_JUMP m_JumpInfo;

        /// <summary>
        /// LoadModelsToInit replaces this with MaxSpeed when it is below minSpeedForDownForce, so
        /// the down-force ramp in AddDownForce has a non-empty speed range.
        /// </summary>
        [SerializeField]private float topSpeedForDownForce;                                        // At the top Speed the car should have maximum down force.
        private UserControl __userControl;                                                          // User Control (from an outside script)
        private AITarget splinePoint_ = null;                                              // Find Direction
        private bool m_IsFlipping;
        /// <summary>
        /// OnCollisionEnter plays a crash sound only after this time has passed and then moves it
        /// CRASHSOUND_DELAY_TIME ahead, so crash sounds are at least 0.3 s apart.
        /// </summary>
        private float CrashSoundTime;  // Crash Sound Queue up
        const float CRASHSOUND_DELAY_TIME = 0.3f;
        /// <summary>
        /// Seconds the car may stay in water before IsFlipByInWater reports true and CheckFilpState
        /// flips it.
        /// </summary>
        const float MAX_INWATER_FLIP_TIME = 2f;

        [SerializeField] private AudioSource asPetrol;     // the intial sound it makes, this is a low pitch constant sound that is always playing.
        [SerializeField] private AudioSource asServo;      // the servo sound of the car

        /// <summary>
        /// Update returns early until Time.time passes this value and then moves it 0.1 s ahead, so
        /// the body of Update runs at most about ten times per second.
        /// </summary>
        private float UpdateTime;         // For Drift Setting Time Update

        /// <summary>
        /// Read from the global weight table in LoadModelsToInit; Move clamps the visual front
        /// wheel angle to plus or minus this value.
        /// </summary>
        private float wheelMaxAngle;       // Max Angle Output from Servo Data

        private GameObject carLight;      // Ruby Car's Light
        private GameObject objAiCollision;

        /// <summary>
        /// Filled once from the wheel meshes in LoadModelsToInit; the array is created only if it
        /// is still null, so later loads reuse it.
        /// </summary>
        private Quaternion[] wheelMeshLocalRotations; // the initial rotation of the wheel meshes.
        private float steerAngle;                     // the current steer angle of the car
        private float currentTorque;                  // The Current torque of the car
        /// <summary>
        /// Sum of base, additional and multiplayer torque computed in ApplyDrive;
        /// CurrentSpeedInMulti divides by it to scale the displayed speed.
        /// </summary>
        private float currentTotalTorque;
        /// <summary>
        /// Extra torque added in every drive mode by ApplyDrive; while it is positive, ApplyDrive
        /// ignores the rigidbody speed cap.
        /// </summary>
        public float AddMultiTorque = 0f;
        private float slidingEndTime;                 // the time at which ice skid will end
        private float originalAngularDrag;            // Store Default car Angular Drag
        private float DriftEndCheckTime;              // This is the time we wait to check when we should end the current drift process. Start this timer of the player releases the drift key or if the drift steer is going the wrong way.
        private float DriftHoldTime;                  // This timer specifies how long the player can hold the drift button down before the drifting is ended.
        private float OldUpAngle;                     // store the last out the car that was facing up before it left the ground. This large value is set to zero when the cars wheelbase returns to the ground. This is used to kill Y momentum when car is jumping towards terrain surfaces.
        private bool playServoSound = false;          // determines wether or not to play the servo sound.

        public String Multi_NickName;     // Multi Play Nick Name
        public String Multi_Pic_url;      // Multi Play Pic Url

        //Torque 관리 , Electric,Slow,Fly 관리.
        private TorqueController torqueController;
        private ItemController itemController;
        private RaceInfo raceInfo;
        private AIInfo      aiInfo;
        private AIUnityVer  aIUnityVer;
        /// <summary>
        /// Extra steer angle added to maximumSteerAngle elsewhere; Restart subtracts it back out
        /// and zeroes it so a restart returns to the base steer angle.
        /// </summary>
        private float appendMaxSteerAngle;
        /// <summary>
        /// Last time the car was not moving backwards along the spline, refreshed by CheckWrongWay
        /// and UpdateWrongWayState.
        /// </summary>
        private float elapsedWrongWayTime;
        /// <summary>
        /// Set after a soft or hard crash to Time.time plus AICarCrashStopFlipTime; zero means no
        /// crash flip check is pending.
        /// </summary>
        private float CrashFlipCheckTime;
        /// <summary>
        /// Deadline for the upside-down check in CheckFilpState; zero means the car is not
        /// currently being timed while upside down.
        /// </summary>
        private float FlipCheckTime;
        /// <summary>
        /// Position captured when the upside-down timer starts; the flip happens only if the car
        /// has barely moved from it when the timer ends.
        /// </summary>
        private Vector3 prevTargetPos;
        /// <summary>
        /// Last state sent through changeFlipState, so ChangeFlipState can skip calls that would
        /// not change it.
        /// </summary>
        private bool IsEnableFlipBtn = false;

        #region InputLimit
        /// <summary>
        /// End times for input-limiting states; a value of zero means the state is not running and
        /// Update skips its expiry check.
        /// </summary>
        private float freezingEndTime;
        private float StopEndTime;
        private float ExplosionEndTime;
        private float CrashEndTime;
        #endregion
        /// <summary>
        /// The enum values from Crash to Movable are the bit positions tested and set in
        /// stateFlags.
        /// </summary>
        enum State : int
        {
            None = -1,
            Crash,
            Sliding,
            Freeze,
            WrongWay,
            Movable,
        }

        /// <summary>
        /// Starts with only Movable set; StopMove clears Movable and Update sets it again after
        /// StopEndTime, while Crash, Freeze, Sliding and WrongWay are set and cleared by their own
        /// timers.
        /// </summary>
        BitFlag stateFlags = new BitFlag((int)State.Movable);

        #region RePlay
        /// <summary>
        /// StopMove, SetMoveState, Explosion and Freeze read IsPlaying_ from this before anything
        /// else, so it must be assigned before they are called.
        /// </summary>
        public ReplaySet replaySet_;
        #endregion

        public bool Flipping
        {
            get { return m_IsFlipping; }
            set { m_IsFlipping = value; }
        }

        /// <summary>
        /// The model parts are found or created by SetData and LoadModels and are null until then;
        /// Release releases the body and frame.
        /// </summary>
        [HideInInspector]
        public CarModelBody     ModelBody;
        [HideInInspector]
        public CarModelWheels   ModelWheels;
        [HideInInspector]
        public CarModelFrame    ModelFrame;
        [HideInInspector]
        public CarEvent_Star        Event_Star;
        [HideInInspector]
        public CarEvent_Shield       Event_Shield;
        [HideInInspector]
        public CarEvent_ElectroPulse Event_ElectroPulse;

        private CarShadow carShadow;

        /// <summary>
        /// Set by Activate; while false, Move only records input and FixedUpdate does not replay.
        /// </summary>
        private bool carActive_ = false;
        /// <summary>
        /// InGame is the full race car; MultiTarget hides wheels and frame, turns off sound and
        /// reports the shield as always on.
        /// </summary>
        private eModelType modelType = eModelType.InGame;
        private CarEffects carEffects_;

        //느려지는 이팩트를 완전히 안 없어질수도잇어서.
        private bool IsVisibleSlowEffect = false;

        /// <summary>
        /// In multiplayer this is set in SetScript from the start line; cars with it set send their
        /// moves, flips and item use like the local player.
        /// </summary>
        public bool IsMyAI;
        public ChangeStateFlip changeFlipState;
        /// <summary>
        /// Counter from 0 to 3 in Move; the tire texture is rebuilt from current speed only when it
        /// is 0, so once every fourth call outside a drift.
        /// </summary>
        private int IsSetSubstanceRebuildTexture;

        /// <summary>
        /// One effect handler per wheel slot, indexed like wheelColliders; several loops skip null
        /// entries, while Restart, Slide and SetGroundMaterial call them without checking.
        /// </summary>
        [SerializeField] private WheelEffects[] wheelEffects = new WheelEffects[4];
        [SerializeField] private Vector3 centerOfMassOffset = Vector3.zero;
        [SerializeField] private float minSpeedForDownForce = 5f;
        /// <summary>
        /// Used only when minSpeedForDownForce and topSpeedForDownForce are both zero; down force
        /// is then the raw rigidbody speed times this factor.
        /// </summary>
        [Range(0f, 3f)]
        [SerializeField] private float oldVerAddForceFactor = 1f;
        /// <summary>
        /// Wheel slip thresholds in CheckForWheelSpin; reaching either forwardSlip or sidewaysSlip,
        /// while a spin is flagged, starts a skid trail.
        /// </summary>
        [SerializeField] private float forwardSlip = 0.6f;
        [SerializeField] private float sidewaysSlip = 0.4f;
        /// <summary>
        /// LoadModelsToInit overwrites this with BodyTable.MassOffSet; PreserveDirectionInAir
        /// multiplies it by deltaTime to get its slerp factor.
        /// </summary>
        [SerializeField]
        [Range(0f, 5f)] private float preserveDirectionWhileInAir = 5f;
        /// <summary>
        /// Seconds added to Time.time for flipEndTime on each Flip.
        /// </summary>
        [SerializeField] private float flipTime = 2f;
        /// <summary>
        /// Relative collision speeds: above CrashSoftRelative a soft crash sound plays with volume
        /// scaled between the two, above CrashHardRelative the hard crash sound and spark effect
        /// play.
        /// </summary>
        [SerializeField] private float CrashSoftRelative = 4f;
        [SerializeField] private float CrashHardRelative = 40f;
        [SerializeField] private float pitchMultiplier = 1f;
        [SerializeField] private float lowPitchMin = 0.5f;
        [SerializeField] private float highPitchMultiplier = 0.25f;
        /// <summary>
        /// InitVariable sets this to float.MaxValue, so a handbrake input of 1 and the
        /// hold-on-slope brake lock the wheels.
        /// </summary>
        [SerializeField] private float maxHandbrakeTorque = 20000f;

        /// <summary>
        /// True from SetData until LoadModelsToInit finishes; Update returns at once and Move skips
        /// all driving while it is set.
        /// </summary>
        public bool IsLoadModel = true;
        /// <summary>
        /// The two flip delays are copied from the AI car setting table in SetCarSetting; both are
        /// used for the local player's flip and wrong-way checks too.
        /// </summary>
        private float AICarWrongWayFlipTime = 1f;
        private float AICarCrashStopFlipTime = 1f;
        /// <summary>
        /// Reset to 1 in SetScript for each race setup.
        /// </summary>
        public float AccelFactor = 1f;
        /// <summary>
        /// Collision push computed in SetCrashCar and added to velocity by DriftHelper or
        /// SteerHelper until relativeVelocityTime passes.
        /// </summary>
        private Vector3 relativeVelocity = Vector3.zero;

        //Transform Cashing
        public Transform m_Tr
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads and toggles the child named "AI" that SetCarLight looks up; reads false when that
        /// child was not found.
        /// </summary>
        public bool IsAiCollistionEnable
        {
            get
            {
                if (objAiCollision == null) return false;
                return objAiCollision.activeSelf;
            }
            set
            {
                if (objAiCollision != null)
                    objAiCollision.SetActive(value);
            }
        }

        /// <summary>
        /// Refreshed at the start of each Move; ApplyDrive compares it to the speed cap,
        /// TractionControl to the torque limit speed, and CarSound divides it by the cap for revs.
        /// </summary>
        public float RigidbodyVelocityMagnitude;    //리지드 바디의 velocity.magnitude이다.
        public bool IsBoss = false;

        /// <summary>
        /// Deadline for adding relativeVelocity; zero means no push is active, and OnCollisionStay
        /// with another car keeps extending it by 0.1 s.
        /// </summary>
        private float relativeVelocityTime;

        public float CurrentSteerAngle { get { return steerAngle; } }

        /// <summary>
        /// Looks up UserControl lazily; InitVariable clears the cache so the next access repeats
        /// the lookup.
        /// </summary>
        private UserControl userControl
        {
            get
            {
                if (__userControl == null)
                    __userControl = GetComponent<UserControl>();

                return __userControl;
            }
        }

        #region Spline Algolieum

        /// <summary>
        /// Get Curve Index in Player Or AI Car
        /// Default = 0
        /// </summary>
        public int CurveIndex
        {
            get
            {
                // Only a SplinePointByCursor reports a curve index; a multiplayer cursor or no
                // cursor gives 0.
                if (splinePoint_ != null && splinePoint_ is SplinePointByCursor)
                {
                    return ((SplinePointByCursor)splinePoint_).GetCurveIndex;
                }

                return 0;
            }
        }

        public float SumRate
        {
            get
            {
                if (splinePoint_ != null)
                    return splinePoint_.SumRate;
                return 0f;
            }
        }

        /// <summary>
        /// Both overloads use splinePoint_ directly, so a cursor must have been set up by SetScript
        /// in a race mode first.
        /// </summary>
        public void SetSplineCursorPos(float _Rate)
        {
            splinePoint_.SetCursorPos( _Rate);
        }

        public void SetSplineCursorPos(Vector3 vPos)
        {
            splinePoint_.SetCursorPos( vPos);
        }
        
        /// <summary>
        /// Only a MultiPointByCursor (the cursor of a networked Player car) accepts a real
        /// position; other cursors ignore the call.
        /// </summary>
        public void SetRealPos(Vector3 vPos)
        {
            if (splinePoint_ != null)
            {
                if (splinePoint_ is MultiPointByCursor)
                {
                    ((MultiPointByCursor)splinePoint_).SetRealPos( vPos);
                }
            }
        }

        public float CurRateAtBase
        {
            get
            {
                if (splinePoint_ != null)
                    return splinePoint_.CursorRateAtBase();
                return 0f;
            }
        }

        /// <summary>
        /// Whole laps from SumRate with negatives mapped to 0: 2.7 gives 2, and -0.3 floors to -1
        /// and becomes 0.
        /// </summary>
        public int Lap
        {
            get { return Mathf.FloorToInt(splinePoint_.SumRate) <= 0 ? 0 : Mathf.FloorToInt(splinePoint_.SumRate); }
        }
        #endregion

        public MultiPointByCursor MuliPoint_
        {
            get;
            private set;
        }

        public bool IsSuperBoosterShield
        {
            get;
            set;
        }

        /// <summary>
        /// The super booster shield and MultiTarget cars count as shielded before Event_Shield is
        /// consulted; UseShield follows the same order.
        /// </summary>
        public bool IsShield
        {
            get
            {
                if (IsSuperBoosterShield == true)
                    return true;

                if( modelType == eModelType.MultiTarget)
                    return true;
                return Event_Shield.IsShield;
            }
        }

        public bool UseShield
        {
            get
            {
                if (IsSuperBoosterShield == true)
                    return true;
                if( modelType == eModelType.MultiTarget)
                    return true;
                return Event_Shield.UseShield;
            }
        }

        // Public

        public bool Skidding { get; private set; }
        public float BrakeInput { get; private set; }        
        /// <summary>
        /// For an observer, speed is scaled by the share of torque not coming from AddMultiTorque:
        /// total 1000 with 200 extra gives 0.8 of the speed; a negative extra would push the share
        /// above 1, so it is capped at 1.
        /// </summary>
        public float CurrentSpeedInMulti
        {
            get
            {
                if (Singleton<MultiMgr>.Instance.IsMyObserver)
                {
                    float v_rate = (currentTotalTorque - AddMultiTorque) / currentTotalTorque;
                    if( v_rate > 1f)
                        v_rate = 1f;
                    return rigidbody.velocity.magnitude * Constants.GetSpeedFactor() * v_rate;
                }
                return rigidbody.velocity.magnitude * Constants.GetSpeedFactor();
            }
        }
        /// <summary>
        /// Rigidbody speed converted with the game's speed factor; the drift, down force and flip
        /// checks compare this value against their thresholds.
        /// </summary>
        public float CurrentSpeed { get { return rigidbody.velocity.magnitude * Constants.GetSpeedFactor(); } }
        /// <summary>
        /// Judged from the front-left wheel's motor torque; zero torque counts as forward.
        /// </summary>
        public bool  IsForward
        {
            get
            {
                if (wheelColliders[0].motorTorque >= 0f)
                    return true;
                return false;
            }
        }
        public float WheelRadius { get { return wheelColliders[0].radius; } }
        public float Revs { get; private set; }
        public float AccelInput { get; private set; }

        public bool IsBooster
        {
            get;
            private set;
        }

        public bool IsTorqueState(TorqueController.TorqueType _Type)
        {
            return torqueController.IsState(_Type);
        }

        public bool IsTorqueState(TorqueController.FactorType _Type)
        {
            return torqueController.IsState(_Type);
        }
        
        /// <summary>
        /// True while frozen or while Movable is cleared by StopMove.
        /// </summary>
        public bool IsProgressObstruction { get { return stateFlags.IsSet((int)State.Freeze) || !stateFlags.IsSet((int)State.Movable); } }
        public bool IsSliding { get { return stateFlags.IsSet((int)State.Sliding); } }
        /// <summary>
        /// After Flip, Move zeroes acceleration while the car is still airborne and resets this to
        /// 0 on the first grounded call; Nitro is not updated until then.
        /// </summary>
        public float flipEndTime { get; private set; }
        /// <summary>
        /// Set by UpdateStateIsGround: 0 when grounded, otherwise the last measured wheel height
        /// above the track.
        /// </summary>
        public float DistanceToGround { get; private set; }

        public RaceInfo RaceInfo
        {
            get
            {
                if( raceInfo == null)
                {
                    raceInfo = gameObject.GetComponent<RaceInfo>();
                }
                return raceInfo;
            }
        }

        public Vector3 Velocity { get { return rigidbody.velocity; } set { rigidbody.velocity = value; } }
        public Vector3 Position {get {return m_Tr.position; } set { m_Tr.position = value; } }
        public Quaternion Rotation {get{ return m_Tr.rotation; } set{ m_Tr.rotation = value; } }
        public Vector3 Forward { get { return m_Tr.forward; } }

        //Item
        public void ChangeController( bool ToAi )
        {
            // Swaps between AI and user input; a networked car's MultiPointByCursor is returned to
            // the pool and replaced by a SplinePointByCursor at the same SumRate so race progress
            // carries over.
            aIUnityVer.enabled = ToAi;
            userControl.enabled = !ToAi;
            if (splinePoint_ != null && splinePoint_ is MultiPointByCursor)
            {
                // Progress must be read before the old cursor is released, because SumRate reads
                // splinePoint_.
                float v_BeforeRate = SumRate;
                ResourceManager.Instance.ReleaseMultiPointByCursor( (MultiPointByCursor)splinePoint_);
                splinePoint_ = ResourceManager.Instance.GetSplinePointByCursor();
                splinePoint_.enabled = true;
                //모드에 따라서 셋팅
                int v_nIndex = 0;
                if (ControlType == CarInfo.Control.LocalPlayer || ControlType == CarInfo.Control.Player)
                    v_nIndex = MapManager.Instance.PlayerShortPath;
                else
                    v_nIndex = IsBoss ? MapManager.Instance.AIShortPath : MapManager.Instance.GetNearPathIndex_AI(Position);
                splinePoint_.Init( this, v_nIndex);
                splinePoint_.SetCursorPos( v_BeforeRate);
                aIUnityVer.SetSplinePoint( splinePoint_);
            }
        }

        public void ResetControl()
        {
            userControl.ResetControl();
        }

        public void SetAITarget( Transform _Target)
        {
            aIUnityVer.SetMultiTarget( _Target);
        }

        public void SetAIDrift( eDriftState _IsDrift)
        {
            aIUnityVer.SetIsDrift( _IsDrift);
        }

        public void SetAIAccel( float _Accel)
        {
            aIUnityVer.SetAccel( _Accel);
        }

        public void SetAIBrake( bool _IsBrake)
        {
            aIUnityVer.SetBrake( _IsBrake);
        }

        public void SetAIStop( bool _IsEnable)
        {
            aIUnityVer.enabled = _IsEnable;
        }

        /// <summary>
        /// Full throttle, steer and drift come from AIUnityVer, which also fires nitro; with no AI
        /// component, all three outputs are zero or None.
        /// </summary>
        public void AutoRace(out float _steer, out float _accel, out eDriftState _isDrift)
        {
            if (aIUnityVer != null)
            {
                aIUnityVer.UseNitro();

                _accel = 1f;
                aIUnityVer.AvoidSteer( out _steer);
                aIUnityVer.CheckDrift( out _isDrift);                
            }
            else
            {
                _steer = 0f;
                _accel = 0f;
                _isDrift = eDriftState.None;
            }
             
        }

        public void ChangeCurveID( int iCurveID )
        {
            if (splinePoint_ != null && (splinePoint_ is SplinePointByCursor))
            {
                ((SplinePointByCursor)splinePoint_).SetChangeCurve( iCurveID);
            }
        }

        public void SetInputSetting()
        {
            userControl.SetInputSetting();
        }

        /// <summary>
        /// Finds the light and AI children by name on each call and caches them; the AI collision
        /// object is set to the opposite of the light.
        /// </summary>
        public void SetCarLight( bool v_Active)
        {
            Transform l_light;
            Transform l_AiCol;

            l_light = m_Tr.FindChild("CarLight");
            l_AiCol = m_Tr.FindChild("AI");            

            carLight = (l_light == null) ? null : l_light.gameObject;
            objAiCollision = (l_AiCol == null) ? null : l_AiCol.gameObject;

            if (carLight != null)
                carLight.SetActive(v_Active);
            if (objAiCollision != null)
                objAiCollision.SetActive(!v_Active);
        }

        /// <summary>
        /// Kinematic so physics does not move the car in the lobby; showroom cars also lose
        /// gravity, other lobby cars get mass 1; user input and body colliders are turned off.
        /// </summary>
        public void InitLobby( bool _showroom = false)
        {
            if (_showroom)
            {
                rigidbody.useGravity = false;
            }
            else
            {
                rigidbody.mass = 1f;
            }
            rigidbody.isKinematic = true;
            if (userControl != null)
            {
                userControl.enabled = false;
            }
            if (objAiCollision != null)
            {
                objAiCollision.SetActive(false);
            }
            ModelBody.SetActiveCollider(false);
        }

        /// <summary>
        /// Clears timers and torque for a fresh race; it runs inside SetScript before the control
        /// type is applied.
        /// </summary>
        void InitVariable()
        {
            // RV3 정의한 변수 + RV2에서 쓰는 변수등 초기화
            __userControl = null;

            currentTorque = 0f;
            AddMultiTorque = 0f;
            wheelMaxAngle = 0f;

            UpdateTime = 0;
            DriftEndCheckTime = 0;
            DriftHoldTime = 0;

            slidingEndTime = 0;
            originalAngularDrag = 0;

            // With the maximum float, handBrake * maxHandbrakeTorque locks a wheel for any
            // positive handbrake input.
            maxHandbrakeTorque = float.MaxValue;
        }

        /// <summary>
        /// One-time race setup: parents the car to its start line, sets the tag and which
        /// controller drives it, creates and places the spline cursor, then hands the table data to
        /// SetData.
        /// </summary>
        public virtual void SetScript(CarTableData v_Table, eModelType _ModelType, CarInfo.Control _ControlType, bool _IsBoss, byte _Line, int _SplineSlotId = -1)
        {
            //Table 데이터를 제외한 나머지 예외처리 또는 역할 수행 할 부분( 게임시작시 1회만 하면 되는것)
            if (_ModelType == eModelType.InGame)
            {
                // The car sits at the start line slot with zero local offset, rotation and unit
                // scale.
                m_Tr.parent = MapManager.Instance.GetStartLineTrans( _Line);
                m_Tr.localPosition = Values.vector3Zero_;
                m_Tr.localRotation = Values.rotateZero_;
                m_Tr.localScale = Values.vector3One_;
            }
            
            aIUnityVer = GetComponent<AIUnityVer>();
            if (aIUnityVer != null)
            {
                aIUnityVer.Init();
            }

            InitVariable();
            IsBoss = _IsBoss;
            StartLineID = _Line;

            // AI and remote Player cars are driven by AIUnityVer; any other control type becomes
            // LocalPlayer with UserControl enabled and the Player tag.
            switch (_ControlType)
            {
                case CarInfo.Control.AI:
                    tag = Constants.Tag.AICar;
                    userControl.enabled = false;
                    aIUnityVer.enabled = true;
                    ControlType = CarInfo.Control.AI;
                    break;
                case CarInfo.Control.Player:
                    tag = Constants.Tag.OtherPlayer;
                    userControl.enabled = false;
                    aIUnityVer.enabled = true;
                    ControlType = CarInfo.Control.Player;
                    break;
                default:
                    tag = Constants.Tag.Player;
                    userControl.enabled = true;
                    aIUnityVer.enabled = false;
                    ControlType = CarInfo.Control.LocalPlayer;
                    break;
            }

            IsInWater = false;            

            // Spline tracking is set up only when a race mode is active; outside races
            // splinePoint_ may stay null.
            if (GameManager.Instance.CurrentRaceMode.Equals(MyData.Data.ePlayType.None) == false)
            {
                //Spline Point 초기화
                if (splinePoint_ == null)
                {
                    // LocalPlayer and AI cars take a SplinePointByCursor from the pool, remote
                    // Players a MultiPointByCursor; an existing cursor is reused as it is.
                    switch (_ControlType)
                    {
                        case CarInfo.Control.LocalPlayer:
                        case CarInfo.Control.AI:
                            splinePoint_ = ResourceManager.Instance.GetSplinePointByCursor();
                            break;
                        case CarInfo.Control.Player:
                            splinePoint_ = ResourceManager.Instance.GetMultiPointByCursor();
                            break;
                    }
                }
                splinePoint_.enabled = true;
                //모드에 따라서 셋팅
                int v_nIndex = 0;
                // Path choice: an explicit slot id wins, then players take the player short path,
                // a boss AI the AI short path, and other AI the path nearest its position.
                if( _SplineSlotId != -1)
                {
                    v_nIndex = _SplineSlotId;
                }
                else if (ControlType == CarInfo.Control.LocalPlayer || ControlType == CarInfo.Control.Player)
                    v_nIndex = MapManager.Instance.PlayerShortPath;
                else
                    v_nIndex = IsBoss ? MapManager.Instance.AIShortPath : MapManager.Instance.GetNearPathIndex_AI(Position);
                splinePoint_.Init( this, v_nIndex);
                aIUnityVer.SetSplinePoint( splinePoint_);                
                // Only in multiplayer does the start line decide whether this AI is run locally.
                if (GameManager.Instance.CurrentGameMode.Equals(eGameMode.MULTIPLAY))
                    IsMyAI = Singleton<MultiMgr>.Instance.IsMyAI( _Line);
            }

            //그림자 붙이기
            carShadow = GetComponentInChildren<CarShadow>();
            // The shadow child is hidden when the quality option turns car shadows off.
            if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_SHADOW) && carShadow != null)
                 carShadow.gameObject.SetActive(false);

            // 나머지 테이블에 있는 데이터로 설정하는 부분(Booster 이미지,body등등)
            AccelFactor = 1f;
            SetData( v_Table, _ModelType);
        }

        /// <summary>
        /// Stores the table and model type, wires the body to table changes, resets lights, drops
        /// the shadow for race cars and starts loading the remaining parts over several frames.
        /// </summary>
        public void SetData(CarTableData v_Table, eModelType _Type)
        {
            CarDataTable = v_Table;
            modelType = _Type;

            //Model Body - 최적화 전에 있는 테이블 UI 적용                   
            ModelBody = GetComponentInChildren<CarModelBody>();
            if (ModelBody == null)
                Debug.LogError("ModelBody is NULL!!");

            // Replaces any earlier handlers with the body's, then applies the current table to the
            // body once right away.
            OnChangeCarDataTable = new ChangeCarDataTable(ModelBody.ChangeJointTable);
            ModelBody.ChangeJointTable(this);

            IsLoadModel = true;

            // Also caches the light and AI children and turns the AI collision object on.
            SetCarLight(false);

            // Race and MultiTarget cars destroy the shadow object immediately, so carShadow is
            // null for the rest of their lifetime.
            if (modelType == eModelType.InGame || modelType == eModelType.MultiTarget)
            {
                if (carShadow != null)
                {
                    DestroyImmediate(carShadow.gameObject);
                    carShadow = null;
                }
            }
            // Started by name, so it can later be stopped by StopAllCoroutines in Restart;
            // IsDataLoadFinished reports when its effect parts exist.
            StartCoroutine("LoadModels");
        }

        /// <summary>
        /// Outside races and for MultiTarget cars loading counts as done; otherwise all four effect
        /// components must be present.
        /// </summary>
        public bool IsDataLoadFinished(bool isRace)
        {
            if (isRace == false) return true;

            if (modelType == eModelType.MultiTarget)
                return true;

            if (carEffects_ && Event_Star && Event_Shield && Event_ElectroPulse)
                return true;

            return false;
        }

        /// <summary>
        /// Copies the flip delays, builds the driver description (generated for AI, the user's own
        /// for LocalPlayer, left as it is for remote Players) and creates a new TorqueController.
        /// </summary>
        public void SetCarSetting( MyData.Data.RV3_AICarSettingTable v_carSetting)
        {
            AICarWrongWayFlipTime   = v_carSetting.AICarWrongWayFlipTime;
            AICarCrashStopFlipTime  = v_carSetting.AICarCrashStopFlipTime;
            if (ControlType == CarInfo.Control.AI)
            {
                if (DescInfo_ == null)
                    DescInfo_ = new Revolt3.User.Data.DescInfo();
                DescInfo_.pic_url = string.Empty;
                DescInfo_.country = v_carSetting.AINation.ToString();
                DescInfo_.AINameIndex = v_carSetting.AIName;
            }
            else if (ControlType == CarInfo.Control.LocalPlayer)
                DescInfo_ = GameManager.Instance.UserData.MyInfo.DescInfo;

            DistanceToGround = 0;
            OldUpAngle = 0;

            torqueController = new TorqueController();

            //ItemController
            BoxCollider[] boxs = gameObject.GetComponentsInChildren<BoxCollider>();
            // The first BoxCollider on the ItemController layer gets the controller; players use
            // ItemController and AI uses ItemControllerForAI, reusing an existing component before
            // adding one.
            for (int i = 0; i < boxs.Length; i++)
            {
                if (boxs[i].gameObject.layer == Constants.Layer.ItemController)
                {
                    if (ControlType == CarInfo.Control.LocalPlayer || ControlType == CarInfo.Control.Player)
                    {
                        itemController = boxs[i].GetComponent<ItemController>();
                        if (itemController == null)
                        {
                            itemController = boxs[i].gameObject.AddComponent<ItemController>();
                        }
                    }
                    else
                    {
                        itemController = boxs[i].GetComponent<ItemControllerForAI>();
                        if (itemController == null)
                        {
                            itemController = boxs[i].gameObject.AddComponent<ItemControllerForAI>();
                        }
                    }
                    itemController.Init( this);
                    break;
                }
            }

            // When no petrol source is assigned, the car's audio sources are searched by clip
            // name; the last match wins.
            if (asPetrol == null)
            {
                foreach (AudioSource audio in GetComponents<AudioSource>())
                {
                    if (audio.clip.name.Equals("petrol"))
                        asPetrol = audio;
                }
            }
            playServoSound = false;
        }

        /// <summary>
        /// Copies levels element by element, so RaceItemLevel must be at least as long as the
        /// input.
        /// </summary>
        public void SetRaceItemLevel( byte[] _RaceItemLevel)
        {
            for( int i=0; i<_RaceItemLevel.Length; i++)
                RaceItemLevel[i] = _RaceItemLevel[i];
        }
        
        #region Models
        /// <summary>
        /// Loads wheels and frame at once, then for race cars instantiates each missing effect
        /// prefab from its bundle and waits a frame after each one.
        /// </summary>
        private System.Collections.IEnumerator LoadModels()
        {
            OnChangeCarDataTable += new ChangeCarDataTable(ModelBody.ChangeJointTable);
            
            // Wheel
            ModelWheels = GetComponentInChildren<CarModelWheels>();
            ModelWheels.SetTireMaterial(TireMaterialName, modelType);

            //Frame
            ModelFrame = GetComponentInChildren<CarModelFrame>();
            ModelFrame.ChangeJointTable(this);

            // MultiTarget cars hide wheels and frame, move the body collider, mute engine and
            // servo, and move all colliders to the CarBody2 layer.
            if (modelType == eModelType.MultiTarget)
            {
                //Wheel 없앰
                ModelWheels.gameObject.SetActive(false);

                //Frame 없앰
                ModelFrame.gameObject.SetActive(false);

                //Colider 위치 변경
                ModelBody.SetModel(modelType);

                //사운드 제거
                asPetrol.enabled = false;
                asServo.enabled = false;


                for (int i = 0; i < wheelColliders.Length; i++)
                {
                    wheelColliders[i].gameObject.layer = Constants.Layer.CarBody2;
                }
                gameObject.layer = Constants.Layer.CarBody2;

            }

            // Each effect part is reused if already a child; otherwise its prefab is loaded,
            // cloned, given reset shaders and parented with a zero local transform.
            if (modelType == eModelType.InGame)
            {
                // Booster
                carEffects_ = GetComponentInChildren<CarEffects>();
                if (carEffects_ == null)
                {
                    GameObject ObjBooster = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.CarBooster, BoosterPrefabName) as
                        GameObject;
                    ObjBooster = Instantiate(ObjBooster);
                    Utility.ResetShader(ObjBooster.transform);
                    InitTransform(ObjBooster.transform);
                    carEffects_ = ObjBooster.GetComponent<CarEffects>();

                    yield return new WaitForEndOfFrame();
                }

                Event_Star = GetComponentInChildren<CarEvent_Star>();
                if (Event_Star == null)
                {
                    GameObject ObjEvent = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.CarRaceItem, Constants.ResourcePath.CarRaceItemStar) as GameObject;
                    ObjEvent = Instantiate(ObjEvent);
                    Utility.ResetShader(ObjEvent.transform);
                    InitTransform(ObjEvent.transform);
                    Event_Star = ObjEvent.GetComponent<CarEvent_Star>();

                    yield return new WaitForEndOfFrame();
                }

                Event_Shield = GetComponentInChildren<CarEvent_Shield>();
                if (Event_Shield == null)
                {
                    GameObject ObjEvent = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.CarRaceItem, Constants.ResourcePath.CarRaceItemShield) as GameObject;
                    ObjEvent = Instantiate(ObjEvent);
                    Utility.ResetShader(ObjEvent.transform);
                    InitTransform(ObjEvent.transform);
                    Event_Shield = ObjEvent.GetComponent<CarEvent_Shield>();

                    yield return new WaitForEndOfFrame();
                }

                // Runs after the star and shield parts are in place and before the electro pulse
                // part is loaded.
                ModelFrame.SetRearMissColliderScale();

                Event_ElectroPulse = GetComponentInChildren<CarEvent_ElectroPulse>();
                if (Event_ElectroPulse == null)
                {
                    GameObject ObjEvent = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.CarRaceItem, Constants.ResourcePath.CarRaceItemElectroPulse) as GameObject;
                    ObjEvent = Instantiate(ObjEvent);
                    Utility.ResetShader(ObjEvent.transform);
                    InitTransform(ObjEvent.transform);
                    Event_ElectroPulse = ObjEvent.GetComponent<CarEvent_ElectroPulse>();

                    yield return new WaitForEndOfFrame();
                }
            }

            yield return null;
        }

        /// <summary>
        /// Finishes setup once models exist: in races it applies steering limits, centre of mass,
        /// nitro, drift and jump state and wheel effect settings; in all cases it starts the engine
        /// sound and clears IsLoadModel.
        /// </summary>
        public void LoadModelsToInit(bool IsRace)
        {
            if (IsRace)
            {//RACE모드일때 _______ 자동차 설정값들 설정하는곳!!
                //여기서 Driving에 관련된 정보값들(개조, AI.xml, 특성등)은 다 초기화한다.

                wheelMaxAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL( Constants.GlobalWeight_REAL.WheelMaxAngle).Value;

                if (wheelMeshLocalRotations == null)
                    wheelMeshLocalRotations = new Quaternion[MAX_WHEEL_COUNT];

                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    wheelMeshLocalRotations[i] = ModelWheels.WheelObj[i].localRotation;
                }

                // Centre of mass height from the global table, 1.5 times higher for Monster
                // bodies: a table value of 0.2 becomes 0.3.
                centerOfMassOffset.y = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL( Constants.GlobalWeight_REAL.CenterOfMassY).Value;
                if( BodyType == eBodyType.Monster)
                {
                    centerOfMassOffset.y = centerOfMassOffset.y * 1.5f;
                }
                // Reads the body table's mass offset as the in-air alignment rate.
                preserveDirectionWhileInAir = BodyTable.MassOffSet;

                wheelColliders[0].attachedRigidbody.centerOfMass = centerOfMassOffset;

                //CarNitro2
                NewNitroSkill();

                MaxSpeed = baseTopSpeed_;

                // Topping up the down-force top speed keeps AddDownForce's InverseLerp range above
                // the minimum speed.
                if (topSpeedForDownForce < minSpeedForDownForce)
                { topSpeedForDownForce = MaxSpeed; }

                //Driving 안정화
                InitDriftInfo();

                InitJumpInfo();

                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    if (wheelEffects[i] != null)
                    {
                        wheelEffects[i].SetSetting(this, i);
                    }
                }
            }

            // IsLoadModel is cleared last so Update and Move do not run on half-set values.
            CarSound();
            SoundMgr.Instance.Play(asPetrol, SoundMgr.Type.Car, true);
            IsLoadModel = false;
        }

        /// <summary>
        /// Parents a spawned part to the car with zero local offset, rotation and unit scale.
        /// </summary>
        void InitTransform(Transform tr)
        {
            tr.parent = m_Tr;
            tr.localPosition = Vector3.zero;
            tr.localRotation = Quaternion.identity;
            tr.localScale = Vector3.one;
        }
        #endregion

        #region RePlayMove
        /// <summary>
        /// Read positions into each list of the replay set; each stream advances by itself as its
        /// recorded frame counts come due.
        /// </summary>
        private class ReplayCount
        {
            public int move_, flip_, item_, nitro_, explosion_, moveState_, freeze_, stopMove_, direction_;

            public ReplayCount()
            {

            }
            public void Init()
            {
                move_ = flip_ = item_ = nitro_ = explosion_ = moveState_ = freeze_ = stopMove_ = direction_ = 0;
            }
        }
        ReplayCount replayCount_ = new ReplayCount();
        /// <summary>
        /// Step added to every replay index after an event is played; it starts at 1.
        /// </summary>
        private int replayDirection = 1;
        /// <summary>
        /// Plays back a recorded run: moves, nitro and flips every physics step, and in item mode
        /// also item use, explosions, slowdowns, freezes and stops.
        /// </summary>
        void FixedUpdate()
        {
            if (carActive_ && replaySet_.IsPlaying_)
            {
                // Running past the last recorded move ends playback.
                if (replayCount_.move_ >= replaySet_.moveRec_.Count)
                {
                    replaySet_.IsPlaying_ = false;
                    return;
                }

                // When the recorded frame count comes due the transform is snapped to the record
                // and its input replayed; otherwise the previous input is repeated so physics
                // keeps going between records.
                if (ReplayMgr.Ins.CheckReplay(replaySet_.moveRec_[replayCount_.move_].fixedCount_))
                {
                    var mov = replaySet_.moveRec_[replayCount_.move_];

                    m_Tr.localPosition = mov.pos_;
                    m_Tr.localEulerAngles = mov.rot_;

                    Move(mov.steering_, mov.accel_, mov.footbrake_, 0f, mov.drift_, mov.booster_);

                    replayCount_.move_ += replayDirection;
                }
                else
                {
                    //정지상태. 이전 움직임을 VehicleAgent로 전송
                    int move = replayCount_.move_ > 0 ? replayCount_.move_ - 1 : 0;
                    // Before the first record is due, index 0 is used in place of the previous
                    // one.
                    var mov = replaySet_.moveRec_[move];

                    Move(mov.steering_, mov.accel_, mov.footbrake_, 0f, mov.drift_, mov.booster_);
                }

                // Each other stream is bounds-checked first, so a shorter list simply stops
                // producing events.
                if (replayCount_.nitro_ < replaySet_.nitroRec_.Count &&
                    ReplayMgr.Ins.CheckReplay(replaySet_.nitroRec_[replayCount_.nitro_].fixedCount_))
                {
                    NitroItemEvent();
                    replayCount_.nitro_ += replayDirection;
                }


                if (replayCount_.flip_ < replaySet_.flipRec_.Count &&
                    ReplayMgr.Ins.CheckReplay(replaySet_.flipRec_[replayCount_.flip_].fixedCount_))
                {
                    Flip();
                    replayCount_.flip_ += replayDirection;
                }

                //item들
                if (GameManager.Instance.CurrentRaceMode.Equals(MyData.Data.ePlayType.Item))
                {
                    if (replayCount_.item_ < replaySet_.itemEventRec_.Count &&
                        ReplayMgr.Ins.CheckReplay(replaySet_.itemEventRec_[replayCount_.item_].fixedCount_))
                    {
                        var ev = replaySet_.itemEventRec_[replayCount_.item_];

                        m_Tr.localPosition = ev.pos_;
                        m_Tr.localEulerAngles = ev.rot_;

                        // The local player's recorded item use goes through RaceItemEvent; other
                        // cars take the item type stored in itemGetRec_ at the same index, so the
                        // two lists must stay aligned.
                        if (ControlType.Equals(CarInfo.Control.LocalPlayer))
                        {
                            RaceItemEvent();
                        }
                        else
                        {
                            Race.Item.Base.TYPE _type = replaySet_.itemGetRec_[replayCount_.item_].itemType_;
                            itemController.SetItem(_type);
                            itemController.Use();
                        }

                        replayCount_.item_ += replayDirection;
                    }

                    if (replayCount_.explosion_ < replaySet_.explosionRec_.Count &&
                        ReplayMgr.Ins.CheckReplay(replaySet_.explosionRec_[replayCount_.explosion_].fixedCount_))
                    {
                        var ev = replaySet_.explosionRec_[replayCount_.explosion_];
                        Explosion(ev.power_, ev.pos_, ev.radius_, ev.upward_, true);
                        replayCount_.explosion_ += replayDirection;
                    }

                    if (replayCount_.moveState_ < replaySet_.moveStateRec_.Count &&
                        ReplayMgr.Ins.CheckReplay(replaySet_.moveStateRec_[replayCount_.moveState_].fixedCount_))
                    {
                        var ev = replaySet_.moveStateRec_[replayCount_.moveState_];
                        // Passing true lets the event pass the IsPlaying_ guard that blocks live
                        // events during playback.
                        SetMoveState((TorqueController.FactorType)ev.factorType_,ev.stopTime_, ev.slowTime_, ev.slowRate_, true);
                        replayCount_.moveState_ += replayDirection;
                    }

                    if (replayCount_.freeze_ < replaySet_.freezeRec_.Count &&
                        ReplayMgr.Ins.CheckReplay(replaySet_.freezeRec_[replayCount_.freeze_].fixedCount_))
                    {
                        var ev = replaySet_.freezeRec_[replayCount_.freeze_];
                        Freeze(ev.freezeTime_, true);
                        replayCount_.freeze_ += replayDirection;
                    }

                    if (replayCount_.stopMove_ < replaySet_.stopMoveRec_.Count &&
                        ReplayMgr.Ins.CheckReplay(replaySet_.stopMoveRec_[replayCount_.stopMove_].fixedCount_))
                    {
                        var ev = replaySet_.stopMoveRec_[replayCount_.stopMove_];
                        StopMove(ev.time_,false, true);
                        replayCount_.stopMove_ += replayDirection;
                    }
                }
            }
        }

        /// <summary>
        /// Assigning a replay set resets its read indices and starts playback.
        /// </summary>
        public void SetReplay(ReplaySet _replaySet)
        {
            replaySet_ = _replaySet;
            ResetReplay();
        }

        /// <summary>
        /// Sets every read index to 0 and marks the set as playing.
        /// </summary>
        public void ResetReplay()
        {
            replayCount_.Init();
            replaySet_.IsPlaying_ = true;
        }
        
        /// <summary>
        /// Called from Move on every call while recording, including calls made before the car is
        /// active.
        /// </summary>
        public void SetReplayMoveEvent(float _steering, float _accel, float _footBrake, eDriftState _drift, bool _booster)
        {
            if (ReplayMgr.Ins.CheckRecording() && replaySet_ != null)
                replaySet_.moveRec_.Add(new MoveRecorder(_steering, _accel, _footBrake, _drift, _booster, m_Tr.localPosition, m_Tr.localEulerAngles));
        }

        public void SetReplayItemGet(Race.Item.Base.TYPE _type)
        {
            if (ReplayMgr.Ins.CheckRecording() && replaySet_ != null)
                replaySet_.itemGetRec_.Add(new ItemGetRecorder(_type));
        }

        public void SetReplayItemEvent(sbyte _targetSlot)
        {
            if (ReplayMgr.Ins.CheckRecording() && replaySet_ != null)
                replaySet_.itemEventRec_.Add(new ItemEventRecorder(_targetSlot, m_Tr.localPosition, m_Tr.localEulerAngles));
        }

        public void SetReplayNitroEvent()
        {
            if (ReplayMgr.Ins.CheckRecording() && replaySet_ != null)
                replaySet_.nitroRec_.Add(new NitroRecorder());
        }
        /// <summary>
        /// Target slot of the item event at the current read index; it must be called while that
        /// index is still in range.
        /// </summary>
        public int GetReplayItemTarget()
        {
            return replaySet_.itemEventRec_[replayCount_.item_].targetSlot_;
        }
        #endregion

        /// <summary>
        /// Throttled state upkeep: ends slow, stop, crash, freeze and slide effects when their
        /// times pass, then runs jump, wrong-way, flip and culling checks.
        /// </summary>
        void Update()
        {
            if (IsLoadModel) return;

            if (GameManager.Instance.CurrentRaceMode == MyData.Data.ePlayType.None)
                return;

            if (UpdateTime > Time.time) return;
            UpdateTime = Time.time + 0.1f;

            CarSound();

            // The slow effect is ended once the torque controller no longer reports a slowdown.
            if (IsVisibleSlowEffect && !torqueController.IsSlow)
            {
                IsVisibleSlowEffect = false;
                if (carEffects_ != null)
                    carEffects_.EndSlow();
            }

            // Movable comes back when the stop time passes; the slow visual is ended here only
            // when no torque slowdown is still showing.
            if (StopEndTime != 0 && StopEndTime < Time.time)
            {
                stateFlags.Set((int)State.Movable);
                StopEndTime = 0;
                if (!IsVisibleSlowEffect && carEffects_ != null)
                    carEffects_.EndSlow();
            }

            // Crash and freeze bits are cleared once their end times pass, and the times reset to
            // 0.
            if (CrashEndTime != 0 && CrashEndTime < Time.time)
            {
                stateFlags.Reset((int)State.Crash);
                CrashEndTime = 0;
            }

            if (freezingEndTime != 0 && freezingEndTime < Time.time)
            {
                freezingEndTime = 0;
                stateFlags.Reset((int)State.Freeze);

            }

            // if the ice power up is in effect, 
            if (stateFlags.IsSet((int)State.Sliding) && Time.time > slidingEndTime)
            {
                // Ending a slide restores the angular drag saved by Slide, stops butter effects
                // and ends any drift without a drift booster.
                stateFlags.SetFlag((int)State.Sliding, false);
                rigidbody.angularDrag = originalAngularDrag;
                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    if (wheelEffects[i] != null)
                    {
                        wheelEffects[i].EndSlidingByButter();
                    }
                }
                EndDrift(false);
            }

            // Jump is checked before wrong way and flip.
            CheckJump();

            CheckWrongWay();
            CheckFilpState();

            UpdateCheckMeshRender();
        }

        /// <summary>
        /// Puts the car back at its start line slot: coroutines stop, drift, nitro, items, inputs,
        /// torque and velocity are reset, wheels are held by full brake torque and the spline
        /// cursor is reinitialised.
        /// </summary>
        public void Restart()
        {
            StopAllCoroutines();
            if (Nitro != null)
                Nitro.Reset();
            itemController.Restart();
            EndDrift(true);
            elapsedWrongWayTime = 0f;
            IsInWater = false;
            Flipping = false;
            steerAngle = 0f;
            AccelInput = 0f;
            BrakeInput = 0f;
            // Setting the previous inputs to 1 means a following Move with no input counts as a
            // change and is sent in multiplayer.
            prevAccelInput = 1f;
            prevBrakeInput = 1f;
            currentTorque = 0f;
            for (int i = 0; i < MAX_WHEEL_COUNT; i++)
            {
                wheelColliders[i].steerAngle = 0f;
                wheelColliders[i].motorTorque = 0f;
                // Full brake torque holds the car on the grid until the next Move sets its own
                // brake values.
                wheelColliders[i].brakeTorque = maxHandbrakeTorque;
            }
            // The front wheel meshes take the rotation of wheel mesh 2.
            ModelWheels.WheelObj[0].rotation = ModelWheels.WheelObj[1].rotation = ModelWheels.WheelObj[2].rotation;
            oldVelocity = rigidbody.velocity = Vector3.zero;
            oldVelocityMagnitude = 0f;
            m_Tr.localPosition = Values.vector3Zero_;
            m_Tr.localRotation = Values.rotateZero_;
            m_Tr.localScale = Values.vector3One_;
            splinePoint_.InitValue();
            if (Event_Star)
                Event_Star.Reset();
            if (Event_Shield)
                Event_Shield.Reset();
            if (Event_ElectroPulse)
                Event_ElectroPulse.Reset();

            if (stateFlags.IsSet((int)State.Sliding))
            {
                rigidbody.angularDrag = originalAngularDrag;
                stateFlags.Reset((int)State.Sliding);
                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    if (wheelEffects[i] != null)
                    {
                        wheelEffects[i].EndSlidingByButter();
                    }
                }
            }

            ChangeFlipState(false);
            // Undoes the steer bonus so repeated restarts do not stack it.
            maximumSteerAngle -= appendMaxSteerAngle;
            appendMaxSteerAngle = 0f;
            CrashFlipCheckTime = 0f;
            FlipCheckTime = 0f;
            // Clears each wheel's ground material and the shared ground rates and stops wheel
            // sounds and skid trails.
            for (int i = 0; i < MAX_WHEEL_COUNT; i++)
            {
                InitGroundMaterial(i);
                wheelEffects[i].StopAudio();
                wheelEffects[i].EndSkidTrail();
            }
        }

        float m_fUpdateTimeForCheckMeshRender;
        /// <summary>
        /// Throttled to every 0.1 s by its own timer, seeded on the first call; it hides shadow and
        /// models of cars far along the track or out of the local player's view.
        /// </summary>
        void UpdateCheckMeshRender()
        {
            if( m_fUpdateTimeForCheckMeshRender.Equals( 0f))
                m_fUpdateTimeForCheckMeshRender = Time.time;

            if( m_fUpdateTimeForCheckMeshRender <= Time.time)
                m_fUpdateTimeForCheckMeshRender = Time.time + 0.1f;
            else
                return;

            if( GameManager.Instance.CurrentRaceMode.Equals( ePlayType.None))
                return;

            if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_OUT_OF_DIST) == false)
                return;

            bool bShadowMesh = false;
            bool bOtherMesh = false;

            // While the item camera is in use all meshes are shown.
            if( UISystem.uStage.UI != null && UISystem.uStage.UI.IsUseItemCamera)
            {
                bShadowMesh = true;
                bOtherMesh = true;
            }
            else
            {
                // Shadow and model each have their own culling rate, passed as the range from
                // minus to plus that rate around the local player; a car also has to be in view to
                // stay visible.
                float fLen = 0f;
                fLen = MapManager.Instance.CullingRateOfCarShadow;
                if( CarManager.Instance.IsValidDistAtLocalPlayer( CurRateAtBase, -fLen, fLen))
                {
                    bShadowMesh = true;
                    if( CarManager.Instance.IsViewAtLocalPlayer( Position) == false)
                        bShadowMesh = false;
                }
                fLen = MapManager.Instance.CullingRateOfCarModel;
                if( CarManager.Instance.IsValidDistAtLocalPlayer( CurRateAtBase, -fLen, fLen))
                {
                    bOtherMesh = true;
                    if( CarManager.Instance.IsViewAtLocalPlayer( Position) == false)
                        bOtherMesh = false;
                }
            }

            // The shadow is left alone when the quality option already hides car shadows.
            if( carShadow != null && QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_SHADOW) == false)
                carShadow.SetMeshVisible( bShadowMesh);

            if( ModelWheels != null)
                ModelWheels.SetMeshVisible( bOtherMesh);
            if( ModelFrame != null)
                ModelFrame.SetMeshVisible( bOtherMesh);
        }

        /// <summary>
        /// Returns the spline cursor to its matching pool, disables both controllers, destroys
        /// spawned effect parts and drops event handlers; after this, Move and ApplyDrive have no
        /// TorqueController.
        /// </summary>
        public void Release()
        {
            // Object에 의존하는 TorqueController를 release해준다.
            torqueController = null;
            carActive_ = false;
            if (splinePoint_ != null)
            {
                if (splinePoint_ is SplinePointByCursor)
                {
                    ResourceManager.Instance.ReleaseSplinePointByCursor( (SplinePointByCursor)splinePoint_);
                }
                else if (splinePoint_ is MultiPointByCursor)
                {
                    ResourceManager.Instance.ReleaseMultiPointByCursor( (MultiPointByCursor)splinePoint_);
                }
                else
                {
                    Debug.LogError( "Don't Find Match Spline Class");
                }
                splinePoint_ = null;
            }
            // A released car is tagged as AI whatever it was before.
            tag = Constants.Tag.AICar;
            userControl.enabled = aIUnityVer.enabled = false;
            ModelBody.Release();
            if (carEffects_ != null)
            {
                DestroyObject(carEffects_.gameObject);
                carEffects_ = null;
            }

            if (Event_Star != null)
            {
                DestroyObject(Event_Star.gameObject);
                Event_Star = null;
            }

            if (Event_Shield != null)
            {
                DestroyObject(Event_Shield.gameObject);
                Event_Shield = null;
            }

            if (Event_ElectroPulse != null)
            {
                DestroyObject(Event_ElectroPulse.gameObject);
                Event_ElectroPulse = null;
            }

            ModelFrame.Release();

            // The finish callback is cleared before the Nitro reference is dropped.
            if (Nitro != null)
            {
                Nitro.OnFinish = null;
                Nitro = null;
            }
            OnChangeCarDataTable = null;
        }

        /// <summary>
        /// Caches the transform before any other method uses m_Tr and subscribes CarSound to car
        /// volume changes.
        /// </summary>
        void Awake()
        {
            //Transform Caching
            m_Tr = transform;

            if (SoundMgr.Instance != null)
                SoundMgr.Instance.ChangeCarVolume += CarSound;
        }

        /// <summary>
        /// Removes the volume subscription added in Awake.
        /// </summary>
        void OnDestroy()
        {
            if (SoundMgr.Instance != null)
                SoundMgr.Instance.ChangeCarVolume -= CarSound;
        }

        /// <summary>
        /// Notifies the listener only when the state really changes; changeFlipState must be set
        /// before a change happens.
        /// </summary>
        void ChangeFlipState( bool v_Check)
        {
            if( IsEnableFlipBtn.Equals( v_Check))
                return;
            IsEnableFlipBtn = v_Check;
            changeFlipState( v_Check);
        }

        private bool m_IsInWater = false;
        private float m_InWaterTime = 0f;
        /// <summary>
        /// Entering water records the entry time, turns gravity off and shows the flip button;
        /// leaving clears the time, restores gravity and hides the button.
        /// </summary>
        public bool IsInWater
        {
            get
            {
                return m_IsInWater;
            }

            set
            {
                m_IsInWater = value;
                m_InWaterTime = ( m_IsInWater) ? Time.time : 0f;
                if( rigidbody)
                    rigidbody.useGravity = !m_IsInWater;
                if (UISystem.uStage.UI != null)
                    UISystem.uStage.UI.DisplayFlipButton( m_IsInWater);
            }
        }

        /// <summary>
        /// True after MAX_INWATER_FLIP_TIME seconds in water: entering at 10.0 s gives true from
        /// 12.0 s.
        /// </summary>
        public bool IsFlipByInWater()
        {
            if (IsInWater == false)
                return false;

            if (Time.time - m_InWaterTime >= MAX_INWATER_FLIP_TIME)
                return true;
            return false;
        }

        /// <summary>
        /// Flip checks for the local player during a race, in order: spline-based, after a crash,
        /// after lying in water, and after being upside down and stuck.
        /// </summary>
        void CheckFilpState()
        {
            if (replaySet_ != null && replaySet_.IsPlaying_)
                return;

            if (!GameManager.Instance.RaceManager.IsRaceStart())
                return;
            if( ControlType.Equals( CarInfo.Control.LocalPlayer) == false)
                return;
            if( changeFlipState == null)
                return;

            // When the cursor reports a flip is needed, the car flips only while accelerating or
            // braking, and the other checks are skipped for this call.
            if ( splinePoint_ != null && splinePoint_.CheckFlip() && !IsInWater)
            {
                if (AccelInput != 0f || BrakeInput != 0f)
                {
                    Flip();
                }
                return;
            }

            //Crash Flip
            if (!CrashFlipCheckTime.Equals(0f) && CrashFlipCheckTime < Time.time)
            {
                // After the crash delay, a car slower than the flip speed limit and not in water
                // is flipped; the check is cleared either way.
                if (CurrentSpeed < Constants.GlobalWeight_REAL.FilpSpeedLimit_ && !IsInWater)
                {
                    Flip();
                    CrashFlipCheckTime = 0f;
                    return;
                }
                CrashFlipCheckTime = 0f;
            }

            // 물에 일정시간 누워있으면 Flip시킨다.
            if( IsFlipByInWater())
            {
                // Flip clears IsInWater, so this happens once per stay in the water.
                Flip();
            }

            ////Normal Flip
            if ( m_Tr.up.y < -0.8f && !IsInWater)
            {
                // Upside down means the car's up vector has y below -0.8, tilted more than about
                // 143 degrees; the first detection starts the timer and shows the flip button.
                if (FlipCheckTime.Equals( 0f))
                {
                    FlipCheckTime = Time.time + AICarCrashStopFlipTime;
                    prevTargetPos = m_Tr.position;
                    if (UISystem.uStage.UI != null)
                        UISystem.uStage.UI.DisplayFlipButton(true);
                }
                else if (FlipCheckTime < Time.time)
                {
                    // When the timer ends the car flips if it moved less than about 0.32 units
                    // (squared distance under 0.1); otherwise the timer resets and the button is
                    // hidden.
                    if ((m_Tr.position - prevTargetPos).sqrMagnitude < .1f)
                    {
                        Flip();
                        FlipCheckTime = 0f;
                        return;
                    }
                    else {
                        FlipCheckTime = 0f;
                        if (UISystem.uStage.UI != null)
                            UISystem.uStage.UI.DisplayFlipButton(false);
                    }
                }
            }
        }

        /// <summary>
        /// Tracks the wrong-way marker for the local player from the spline cursor's
        /// backward-movement test.
        /// </summary>
        void CheckWrongWay()
        {
            if (!GameManager.Instance.RaceManager.IsRaceStart())
                return;
            if (ControlType.Equals(CarInfo.Control.LocalPlayer) == false)
                return;
            if (splinePoint_ == null)
                return;

            if ( splinePoint_.IsBackMoving())
            {
                // The wrong-way state is entered only while no more than AICarWrongWayFlipTime
                // seconds have passed since the car last moved forward.
                if (elapsedWrongWayTime + AICarWrongWayFlipTime >= Time.time && !stateFlags.IsSet((int)State.WrongWay))
                {
                    // Update to Wrong Way State
                    UpdateWrongWayState(true);
                }
            }
            else
            {
                // Moving forward keeps refreshing the timestamp and clears the wrong-way state if
                // it was set.
                elapsedWrongWayTime = Time.time;
                if (stateFlags.IsSet((int)State.WrongWay))
                {
                    // Update to Normal Way State
                    UpdateWrongWayState(false);
                }
            }
        }

        /// <summary>
        /// Sets or clears the WrongWay bit and shows or hides the UI marker; clearing also
        /// refreshes the wrong-way timestamp.
        /// </summary>
        void UpdateWrongWayState(bool isWrongWayState)
        {
            if (isWrongWayState)
            {
                stateFlags.Set((int)State.WrongWay);
                if (UISystem.uStage.UI != null)
                    UISystem.uStage.UI.DisplayWrongWayMarker(true);
            }
            else
            {
                elapsedWrongWayTime = Time.time;
                stateFlags.Reset((int)State.WrongWay);
                if (UISystem.uStage.UI != null)
                    UISystem.uStage.UI.DisplayWrongWayMarker(false);
            }
        }

        #region Unknown purpose function, maybe this can be deleted
        /// <summary>
        /// Ease-out curve: 1 - (1 - f)^2, so 0.5 gives 0.75 and 1 gives 1.
        /// </summary>
        private static float CurveFactor(float factor)
        {
            return 1 - (1 - factor) * (1 - factor);
        }


        // unclamped version of Lerp, to allow value to exceed the from-to range
        private static float UnclampedLerp(float from, float to, float value)
        {
            // Linear blend without clamping: from 0 to 0.15 with value 2 gives 0.3.
            return (1.0f - value) * from + value * to;
        }
        #endregion

        /// <summary>
        /// Turns driving on or off and passes the state to the effects and the AI.
        /// </summary>
        public void Activate(bool active)
        {
            carActive_ = active;
            if (carEffects_ != null)
            {
                carEffects_.Activate(active);
            }
            if( aIUnityVer != null)
            {
                aIUnityVer.Activate( active);
            }
        }

        /// <summary>
        ///  Charater Infomation 창에 갔다옴으로 생겨난 오류
        /// </summary>
        public void ResetCarEffect()
        {
            if (carEffects_ != null)
            {
                carEffects_.Reset();
            }
        }

        /// <summary>
        /// Puts the car back on the track at its spline position facing the next spline point, with
        /// velocity zeroed, drift or skid effects ended, wrong-way and flip UI cleared, and, in
        /// multiplayer, the flip sent.
        /// </summary>
        public void Flip()
        {
            if (ReplayMgr.Ins.CheckRecording() && replaySet_ != null)
            {
                replaySet_.flipRec_.Add(new FlipRecorder());
                Debug.Log("Add Flip : " + m_Tr.name);
            }
            // A drift is ended without booster; otherwise only the wheel sounds and skid trails
            // stop.
            if (IsDrift != 0) {
                EndDrift(false);
            }
            else {
                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    if( wheelEffects[i] == null)
                        continue;
                    if (wheelEffects[i].IsPlayingAudio)
                    {
                        wheelEffects[i].StopAudio();
                    }
                    wheelEffects[i].EndSkidTrail();
                }
            }
            //FlipEnd Code

            Velocity = Constants.Vec3.Zero;
            // Move holds acceleration at zero until the car touches ground after this flip.
            flipEndTime = Time.time + flipTime;
            Debug.Log("Flip (Time=" + Time.time + ") / Car=" + name + ")");

            // Position and facing come from the spline cursor, so splinePoint_ must exist.
            m_Tr.position = splinePoint_.CarSplinePos();
            m_Tr.LookAt(splinePoint_.SplinePointPos);

            // With auto flip on, the local player's camera is reset as well.
            if (ControlType.Equals(CarInfo.Control.LocalPlayer) && GameManager.Instance.IsAutoFlip == true)
            {
                if (playServoSound == true)
                    playServoSound = false;
                CameraManager.Instance.Init();
            }

            if (ControlType.Equals(CarInfo.Control.LocalPlayer))
            {
                ChangeFlipState( false);

                if (stateFlags.IsSet((int)State.WrongWay))
                    UpdateWrongWayState(false);
                else
                {
                    if (UISystem.uStage.UI != null)
                        UISystem.uStage.UI.DisplayFlipButton(false);
                }
            }

            // A flip ends any in-water state and its gravity change.
            IsInWater = false;

            Flipping = true;
            //Multi
            if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY && RaceInfo != null)
            {
                if (ControlType == CarInfo.Control.LocalPlayer || IsMyAI)
                {
                    // Sends position, rotation, velocities, inputs and progress as lap plus
                    // SumRate.
                    Singleton<MultiMgr>.Instance.SendRaceFlip(StartLineID,
                            m_Tr.position,
                            m_Tr.rotation,
                            rigidbody.velocity,
                            rigidbody.angularVelocity, AccelInput, BrakeInput, raceInfo.Lap + SumRate);
                }
            }
        }

        public void PlayServoSound(float steering)
        {
        }

        #region CarisGroundedCheck
        /// <summary>
        /// Casts 10 units down on the track layer from 0.5 above the transform and subtracts that
        /// 0.5: a hit at 0.8 gives 0.3; no hit gives 10000.
        /// </summary>
        public static float GroundSafeHeight(Transform _Trans)
        {
            RaycastHit hit;
            var raydiff = _Trans.position;
            raydiff.y += 0.5f;

            if (Physics.Raycast(raydiff, -Vector3.up, out hit, 10.0f, Constants.LayerMask.Track))
            {
                return hit.distance - 0.5f;
            }
            return 10000.0f;
        }

        /// <summary>
        /// Decides whether the car is on the ground and updates DistanceToGround; leaving the
        /// ground also ends any drift.
        /// </summary>
        private void UpdateStateIsGround()
        {
            float GroundHeight = 0f;
            bool IsGrounded = false;

            // Cars slower than about 2.83 units per second (squared speed up to 8) that are not
            // flipping count as grounded without any checks.
            if (rigidbody.velocity.sqrMagnitude > 8f || Flipping)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (wheelColliders[i].isGrounded)
                    {
                        IsGrounded = true;
                        break;
                    }
                }
                // With no wheel touching, body contact with the track counts as grounded;
                // otherwise a wheel whose ray height is under its radius plus 0.1 counts.
                if (!IsGrounded)
                {
                    if (!IsBodyAttachGround)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            GroundHeight = GroundSafeHeight(wheelColliders[i].transform);
                            if (wheelColliders[i].radius + 0.1f > GroundHeight)
                            {
                                IsGrounded = true;
                                break;
                            }
                        }
                    }
                    else {
                        IsGrounded = true;
                    }
                    
                }
            }
            else
            {
                IsGrounded = true;
            }

            // When airborne, the height kept is that of the last wheel tested.
            if (!IsGrounded)
            {
                DistanceToGround = GroundHeight;
                if (IsDrift != 0)
                    EndDrift(false);
            }
            else
            {
                DistanceToGround = 0f;
                OldUpAngle = 0f;
            }
        }
        #endregion

        /// <summary>
        /// Main driving step: steers wheel colliders and meshes, runs drift or steer helpers,
        /// applies drive and brake torque, down force and traction updates, records the input for
        /// replay and sends it in multiplayer.
        /// </summary>
        public void Move(float steering, float accel, float footBrake, float handBrake = 0, eDriftState _Drift = eDriftState.None, bool v_startbooster = false)
        {
            //소켓 레시브 오류
            RigidbodyVelocityMagnitude = rigidbody.velocity.magnitude;
            //리플레이나 AI모드 일때.
            if (v_startbooster == true)
            {
                // In replay the recorded start booster type is applied before the torque
                // controller gets the boost.
                if( ReplayMgr.Ins.State == ReplayMgr.STATE.Replay)
                    SetStartBooster(replaySet_.startBoosterType_);
                torqueController.Update(TorqueController.TorqueType.StartBooster, startBooster);
            }

            // Until the model is loaded and the car is active, input is only recorded and the tire
            // texture reset.
            if (IsLoadModel  || carActive_ == false)
            {
                if (ModelWheels != null)
                    ModelWheels.SetSubstanceRebuildTexture(0f);
                SetReplayMoveEvent(steering, accel, footBrake, _Drift, v_startbooster);
                return;
            }

            //정지 상태일 경우
            if (!stateFlags.IsSet((int)State.Movable) || stateFlags.IsSet((int)State.Crash))
            {
                // Stopped or crashed cars lose throttle and brake but keep steering and drift
                // handling.
                accel = 0.0f;
                footBrake = 0.0f;
            }

            // Drift state must be updated first, because the texture, wheel angle and torque steps
            // below depend on IsDrift and DriftStep.
            bool isStartDrift = CheckDrift(steering, _Drift);

            /*! Manage Skid Texture */
            if (IsDrift == 0)
            {
                // Outside drift, the tire texture is rebuilt from speed once every four calls.
                if (IsSetSubstanceRebuildTexture == 0)
                {
                    if (ModelWheels != null)
                        ModelWheels.SetSubstanceRebuildTexture(CurrentSpeed);
                }
                ++IsSetSubstanceRebuildTexture;
                if (IsSetSubstanceRebuildTexture > 3)
                    IsSetSubstanceRebuildTexture = 0;
            }

            /*! Apply WheelColliders to WheelMeshes Transform */

            for (int i = 0; i < MAX_WHEEL_COUNT; i++)
            {
                // Moves each wheel mesh pivot to its collider's world pose before the visual steer
                // angle is applied.
                Vector3 position; 
                Quaternion quat;
                wheelColliders[i].GetWorldPose(out position,out quat);
                ModelWheels.WheelObj[i].parent.localRotation = Quaternion.identity;
                ModelWheels.WheelObj[i].parent.position = position;
                ModelWheels.WheelObj[i].localPosition = Vector3.zero;
                ModelWheels.WheelObj[i].rotation = quat;
            }

            float WheelMeshAngle = 0f;
            // The mesh angle is three times the steer angle, clamped: steering 0.5 with a 20
            // degree maximum gives 30, cut to wheelMaxAngle if that is smaller.
            WheelMeshAngle = steering * maximumSteerAngle * 3f;
            if (WheelMeshAngle > wheelMaxAngle)
            {
                WheelMeshAngle = wheelMaxAngle;
            }
            else if (WheelMeshAngle < -wheelMaxAngle)
            {
                WheelMeshAngle = -wheelMaxAngle;
            }
            // In drift step 3 the visual angle is mirrored, so the wheels point against the steer
            // input.
            if (DriftStep == 3)
                WheelMeshAngle = -WheelMeshAngle;

            Quaternion q = Quaternion.AngleAxis(WheelMeshAngle, Vector3.up);
            var secondWheel = ModelWheels.WheelObj[1].parent;

            ModelWheels.WheelObj[0].parent.localRotation = q;
           
            secondWheel.localRotation = q;

            // Rear wheel pivots are reset to no steer angle.
            var RearWheel = ModelWheels.WheelObj[2].parent;
            q = Quaternion.identity;
            ModelWheels.WheelObj[3].parent.localRotation = q;
            RearWheel.localRotation = q;

            //원또 캐플 의한방지턱 Distance 측정
            UpdateStateIsGround();

            SetReplayMoveEvent(steering, accel, footBrake, _Drift, v_startbooster);

            // During flip recovery nitro is not updated.
            if (flipEndTime > 0f)
            {
                if (DistanceToGround > 0f)
                    accel = 0;
                if (DistanceToGround <= 0f)
                    flipEndTime = 0f;
            }
            else if( Nitro != null)
            {
                // Nitro sees no drift while sliding.
                Nitro.Update(CurrentSpeed, DistanceToGround, stateFlags.IsSet((int)State.Sliding) ? 0 : IsDrift , Time.deltaTime);
            }

            // Input steering angle must be clamped
            float clampedSteering = Mathf.Clamp(steering, -1.0f, 1.0f);

            // Inputs become on/off flags: any nonzero value, even negative, counts as 1.
            AccelInput = accel.Equals( 0f) ? 0f : 1f;
            BrakeInput = footBrake.Equals( 0f) ? 0f : 1f;

            // In a drift the steer angle gains driftInfo.SteerAngle, and DriftHelper sets velocity
            // and rotation directly.
            if (IsDrift != 0)
            {
                // Apply MaximumSteerAngle to WheelColliders.
                steerAngle = clampedSteering * (MaximumSteerAngle + driftInfo.SteerAngle);
                wheelColliders[0].steerAngle = wheelColliders[1].steerAngle = steerAngle;

                DriftHelper( isStartDrift);
                // Start or Hold Accel
                ApplyDrive(AccelInput, BrakeInput);
                // If Not start Drift , Handbrake apply
                if (!isStartDrift)
                {
                    // In a drift the handbrake acts on the rear wheels only, and not on the call
                    // where the drift begins.
                    if (handBrake > 0f)
                    {
                        float v_Brake = handBrake * maxHandbrakeTorque;
                        wheelColliders[2].brakeTorque =
                        wheelColliders[3].brakeTorque = v_Brake;
                    }
                    else
                        wheelColliders[2].brakeTorque =
                        wheelColliders[3].brakeTorque = 0f;
                }

              
            }
            else
            {
                // Normal driving steers the front wheels by the clamped input times
                // MaximumSteerAngle, then SteerHelper bends the velocity to follow the car's turn.
                steerAngle = clampedSteering * MaximumSteerAngle;
                wheelColliders[0].steerAngle =
                    wheelColliders[1].steerAngle = steerAngle;

                SteerHelper();

                ApplyDrive(AccelInput, BrakeInput);
                if (handBrake > 0f)
                {
                    // Outside a drift the handbrake acts on all four wheels.
                    float v_Brake = handBrake * maxHandbrakeTorque;
                    wheelColliders[2].brakeTorque =
                    wheelColliders[3].brakeTorque = v_Brake;

                    wheelColliders[0].brakeTorque = wheelColliders[1].brakeTorque = v_Brake;
                }
                else if (AccelInput == 0f && BrakeInput == 0f)
                {
                    // Play it without a button input but is already stopped at angle
                    float v_Angle = Vector3.Angle(Vector3.up, m_Tr.forward);
                    // With no input and the nose above horizontal (under 90 degrees from world
                    // up), a car rolling backwards gets full brakes so it holds on a slope;
                    // otherwise brake torque keeps its last value.
                    if (v_Angle < 90f)
                    {
                        float v_reverseDot = Vector3.Dot(m_Tr.forward, rigidbody.velocity);
                        if (v_reverseDot < 0f)
                        {
                            wheelColliders[2].brakeTorque =
                            wheelColliders[3].brakeTorque = maxHandbrakeTorque;
                            wheelColliders[0].brakeTorque = wheelColliders[1].brakeTorque = maxHandbrakeTorque;
                        }
                    }
                }
                else
                {
                    // With throttle or brake pressed, all wheel brakes are released; braking is
                    // done through negative motor torque.
                    wheelColliders[2].brakeTorque =
                        wheelColliders[3].brakeTorque = 0f;

                    wheelColliders[0].brakeTorque = wheelColliders[1].brakeTorque = 0f;
                }
            }

            // TractionControl computes currentTorque after ApplyDrive used it, so drive torque
            // follows the input one call late.
            AddDownForce();
            TractionControl(clampedSteering);

            PlayServoSound(clampedSteering);

            // prevPos feeds the drift distance in DriftHelper; prevSteering feeds the steering
            // direction checks in CheckDrift.
            prevPos = m_Tr.position;
            prevSteering = steering;

            // Outside replay, multiplayer moves are sent every call; brake, accel, start booster
            // and drift messages go only when their value changes.
            if (ReplayMgr.Ins.State != ReplayMgr.STATE.Replay)
            {
                //멀티
                if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY && RaceInfo != null)
                {
                    if (ControlType == CarInfo.Control.LocalPlayer || IsMyAI)
                    {
                        Singleton<MultiMgr>.Instance.SendPKMove(StartLineID,
                                    m_Tr.position,
                                    m_Tr.rotation,
                                    rigidbody.velocity,
                                    rigidbody.angularVelocity,
                                    steering,
                                    accel,
                                    footBrake,
                                    CurRateAtBase);
                        // Brake is sent as true only when BrakeInput is 1.
                        if (prevBrakeInput != BrakeInput)
                            Singleton<MultiMgr>.Instance.SendRaceBrake(StartLineID, BrakeInput == 1f ? true : false);
                        if (prevAccelInput != AccelInput)
                            Singleton<MultiMgr>.Instance.SendRaceAccel(StartLineID, AccelInput);

                        if (v_startbooster)
                            Singleton<MultiMgr>.Instance.SendUseStartBooster(StartLineID);
                        if (prevIsDrift != IsDrift)
                        {
                            if (prevIsDrift == 0)
                            {
                                Singleton<MultiMgr>.Instance.SendRaceDrift(StartLineID, eDriftState.True);
                            }
                            else if (IsDrift == 0)
                            {
                                Singleton<MultiMgr>.Instance.SendRaceDrift(StartLineID, eDriftState.False);
                            }
                        }

                    }
                }
            }
            // Stored after sending so the next call can detect changes.
            prevIsDrift = IsDrift;
            prevBrakeInput = BrakeInput;
            prevAccelInput = AccelInput;
        }

        /// <summary>
        /// Holds a super-booster car on the track surface under the spline point, facing along the
        /// spline with zero velocity; returns false when the super booster shield is off.
        /// </summary>
        bool SupperBoosterMove( float steering)
        {
            if (IsSuperBoosterShield == false)
                return false;

            RaycastHit hit;
            var raydiff = splinePoint_.SplinePointPos;
            m_Tr.forward = splinePoint_.SplinePointDir;
            raydiff.y += 3.0f;

            if (Physics.Raycast(raydiff, Constants.Vec3.Down, out hit, 10.0f, Constants.LayerMask.Track))
            {
                raydiff = hit.point;
                m_Tr.position = raydiff;
            }
            else
            {
                raydiff = splinePoint_.SplinePointPos;
                m_Tr.position = raydiff;
            }

            Velocity = Constants.Vec3.Zero;

            PlayServoSound(steering);

            return true;
        }

        

        /// <summary>
        /// Sets IsBooster from the torque controller, the super booster or active nitro and outputs
        /// nitro's extra torque, 0 when nitro is not in use.
        /// </summary>
        public void CheckBooster(out float _AddnitroTorque)
        {
            IsBooster = torqueController.IsBoosting;

            //슈퍼 부스터 변수 받기
            if( IsSuperBoosterShield)
                IsBooster = true;

            if (Nitro != null)
            {
                if (Nitro.IsUsed)
                {
                    IsBooster = true;
                    _AddnitroTorque = Nitro.AddTorque;
                }
                else
                    _AddnitroTorque = 0;
            }
            else
            {
                _AddnitroTorque = 0;
            }
        }

        /// <summary>
        /// Computes motor torque: base torque from TractionControl plus controller, shield and
        /// nitro extras, split by drive type, while the car is below the speed cap.
        /// </summary>
        private void ApplyDrive(float accel, float footBrake)
        {
            //Current Torque Velocity Gauge 에서 넘어옴
            float _Additional = torqueController.AdditionalTorque;

            //Current Nitro Torque
            float _AddnitroTorque = 0f;
            
            CheckBooster( out _AddnitroTorque);

            if (Event_Shield != null)
            {
                _Additional += Event_Shield.Torgue + _AddnitroTorque;
            }
            else
            {
                _Additional += _AddnitroTorque;
            }

            // Extra torque is doubled during a drift.
            if (IsDrift != 0)
                _Additional *= 2f;
            if (footBrake > 0)
            {
                accel = -1f;
            }

            // At or above the speed cap with no multiplayer torque, motor torque is only nudged by
            // 1 per call instead of being recomputed.
            if (AddMultiTorque > 0 || RigidbodyVelocityMagnitude < maxVelocityMagnitude_)
            {
                //motorTorque 0 부터 시작
                float v_mTorque = 0;

                // Monster bodies switch to front wheel drive while their heading and velocity
                // differ by 10 degrees or more.
                DriveType v_Drive = carDriveType;

                //Monster 차는 다른 로직 추가
                if (BodyType.Equals(eBodyType.Monster))
                {
                    // m_Tr.forward와 rigidbody.velocity.normailzed 의 각도 ( acos 함수 내부와 동일 )
                    float fAngle
                        = Mathf.Abs(
                            Vector3.Angle(
                                m_Tr.forward,
                                rigidbody.velocity.normalized));

                    // 몬스터 카는 강체 최대속도가 낮아 흔들리는 폭이 큼으로 회전시 전륜구동으로 설정
                    if (fAngle >= 10f)
                        v_Drive = DriveType.FrontWheelDrive;
                }

                switch (v_Drive)
                {
                    case DriveType.FourWheelDrive:

                        // Four wheel drive gives each wheel a quarter: base 800 plus 200 extra
                        // gives 1000, so 250 per wheel before the torque factor.
                        currentTotalTorque = currentTorque + _Additional + AddMultiTorque;
                        v_mTorque = currentTotalTorque * 0.25f;
                        v_mTorque *= torqueController.TorqueFactor;
                        for (int i = 0; i < 4; i++)
                        {
                            wheelColliders[i].motorTorque = v_mTorque;
                        }

                        break;

                    case DriveType.FrontWheelDrive:
                        currentTotalTorque = currentTorque + _Additional + AddMultiTorque;
                        // Front wheel drive gives 0.45 of the total to each front wheel and 0.05
                        // to each rear wheel: 1000 becomes 450, 450, 50, 50.
                        v_mTorque = currentTotalTorque * 0.05f;
                        v_mTorque *= torqueController.TorqueFactor;
                        wheelColliders[0].motorTorque =
                        wheelColliders[1].motorTorque = v_mTorque * 9f;
                        wheelColliders[2].motorTorque =
                        wheelColliders[3].motorTorque = v_mTorque;
                        break;

                    case DriveType.RearWheelDrive:
                        // Rear wheel drive is the mirror: 50, 50, 450, 450 for a total of 1000.
                        currentTotalTorque = currentTorque + _Additional + AddMultiTorque;
                        v_mTorque = currentTotalTorque * 0.05f;
                        v_mTorque *= torqueController.TorqueFactor;
                        wheelColliders[0].motorTorque =
                        wheelColliders[1].motorTorque = v_mTorque;
                        wheelColliders[2].motorTorque =
                        wheelColliders[3].motorTorque = v_mTorque * 9f;
                        break;
                }
            }
            else if (wheelColliders[1].motorTorque < 0f)
            {
                // Front wheels get wheel 1's torque plus 1 and rear wheels wheel 3's torque plus
                // 1; the else branch subtracts 1 the same way.
                wheelColliders[0].motorTorque =
                    wheelColliders[1].motorTorque += 1f;
                wheelColliders[2].motorTorque =
                    wheelColliders[3].motorTorque += 1f;
            }
            else
            {
                wheelColliders[0].motorTorque =
                    wheelColliders[1].motorTorque -= 1f;
                wheelColliders[2].motorTorque =
                    wheelColliders[3].motorTorque -= 1f;
            }
        }        

        // unused
        private void CapSpeed()
        {
        }

        /// <summary>
        /// While airborne, records the largest angle between world down and the nose; once the
        /// angle stops growing, the rotation is slerped toward the velocity direction.
        /// </summary>
        void PreserveDirectionInAir()
        {
            //공중에 떠 있는 차량이 지형물에 가깝게 있으면 yMomentum을 죽인다
            //임의의 값을 대입하면 제대로 변경되지 않으니 이전상태와 비교하는 방식으로 변경
            float newUpAngle = Vector3.Angle(Vector3.down, m_Tr.forward);
            // A growing angle updates OldUpAngle without turning the car; UpdateStateIsGround sets
            // it to 0 on landing.
            if (OldUpAngle < newUpAngle)
            {
                OldUpAngle = newUpAngle;
            }
            else
            {
                // Slerp step is deltaTime times the rate, clamped to 0.001..1: 0.02 s at rate 5
                // gives 0.1.
                float t = Time.deltaTime * preserveDirectionWhileInAir;
                t = Mathf.Clamp(t, 0.001f, 1.0f);

                rigidbody.MoveRotation(Quaternion.Slerp(rigidbody.rotation, Quaternion.LookRotation(rigidbody.velocity), t));
            }
        }

        /// <summary>
        /// Pushes the car down along its own down axis by downForce scaled with speed; remote
        /// Player cars get none, and airborne cars get the in-air alignment instead.
        /// </summary>
        void AddDownForce()
        {
            // IF is Multi Player
            if (ControlType.Equals(CarInfo.Control.Player))
                return;

            // Airborne cars only get their rotation adjusted.
            if (DistanceToGround > 0f)
            {
                PreserveDirectionInAir();
                return;
            }

            if (((Collider)wheelColliders[0]).attachedRigidbody == (Rigidbody)null)
            {
                return;
            }

            if (downForce.Equals(0f))
            {
                return;
            }

            // speed dependent down force
            float _downForce = 0f;
            
            if (minSpeedForDownForce.Equals(0f) &&
                minSpeedForDownForce.Equals(topSpeedForDownForce))
            {
                // With both speed bounds zero, the scale is raw speed times oldVerAddForceFactor
                // with no upper limit.
                _downForce = ((Collider) wheelColliders[0]).attachedRigidbody.velocity.magnitude
                    * oldVerAddForceFactor;
            }
            else
            {
                if (CurrentSpeed < minSpeedForDownForce)
                    return;
                
                // Otherwise the scale ramps from 0 at the minimum speed to 1 at the top speed: min
                // 5, top 100 and speed 52.5 give 0.5; below the minimum there is no force.
                _downForce = (topSpeedForDownForce <= minSpeedForDownForce) ? 1f :
                    Mathf.InverseLerp(minSpeedForDownForce, topSpeedForDownForce,
                        CurrentSpeed);
                _downForce = Mathf.Clamp(_downForce, 0f, 1f);
            }

            ((Collider) wheelColliders[0]).attachedRigidbody.AddForce(-m_Tr.up* downForce *
                                          _downForce);
        }

        /// <summary>
        /// Resets the ground booster rate to 1, then lets jump and tunnel surfaces under the wheels
        /// set it and add force; the last matching wheel decides the rate and force.
        /// </summary>
        void UpdateGroundEffect()
        {
            torqueController.GroundEffectTorqueRate_ = 1f;

            if (((Collider)wheelColliders[0]).attachedRigidbody == (Rigidbody)null)
                return;

            //두께만 변경 (좌표계를 계산하므로)
            float JumpForce = 0.0f;
            float TunnelForce = 0.0f;

            //차량들은 어떤 바퀴에 어떤 지형을 밞고 잇는지에 대한 정보를 갖는다
            for (int i = 0; i < 4; i++)
            {
                if (GroundEffectType_[i] == null)
                    continue;

                if (GroundEffectType_[i].EffectType_ == GroundMaterial.eEffect.NONE)
                    continue;

                // Jump surfaces push up only while the car is airborne.
                if (GroundEffectType_[i].EffectType_ == GroundMaterial.eEffect.JUMP)
                {
                    torqueController.GroundEffectTorqueRate_ =
                        GroundEffectType_[i].BoosterTorqueRate_;

                    if (DistanceToGround > 0f)
                        JumpForce = GroundEffectType_[i].Force_;
                }
                else if (GroundEffectType_[i].EffectType_ == GroundMaterial.eEffect.TUNNEL)
                {
                    torqueController.GroundEffectTorqueRate_ =
                        GroundEffectType_[i].BoosterTorqueRate_;

                    // Tunnel surfaces push along the car's down axis, holding it to walls or
                    // ceilings.
                    TunnelForce = GroundEffectType_[i].Force_;
                }
            }

            // Each force is applied once per call, not once per wheel.
            if (JumpForce > 0f)
            {
                rigidbody.AddForce(Vector3.up*JumpForce);
            }
            if (TunnelForce > 0f)
            {
                rigidbody.AddForce(-m_Tr.up*TunnelForce);
            }
        }

        /// <summary>
        /// Last ground id per wheel, used to skip rebuilding friction when the surface has not
        /// changed; -1 at start and 0 after InitGroundMaterial.
        /// </summary>
        private int[] groundID_ = new int[] { -1, -1, -1, -1 };

        /// <summary>
        /// Per-wheel friction offsets for normal driving, taken from the ground material for this
        /// body type.
        /// </summary>
        private WheelFrictionCurve[] groundFForwardCurve_ = new WheelFrictionCurve[4];
        private WheelFrictionCurve[] groundFSideCurve_ = new WheelFrictionCurve[4];
        private WheelFrictionCurve[] groundRForwardCurve_ = new WheelFrictionCurve[4];
        private WheelFrictionCurve[] groundRSideCurve_ = new WheelFrictionCurve[4];

        /// <summary>
        /// The same offsets for drifting, taken with the drift flag set.
        /// </summary>
        private WheelFrictionCurve[] d_groundFForwardCurve_ = new WheelFrictionCurve[4];
        private WheelFrictionCurve[] d_groundFSideCurve_ = new WheelFrictionCurve[4];
        private WheelFrictionCurve[] d_groundRForwardCurve_ = new WheelFrictionCurve[4];
        private WheelFrictionCurve[] d_groundRSideCurve_ = new WheelFrictionCurve[4];
        

        /// <summary>
        /// Ground material under each wheel, read by UpdateGroundEffect for jump and tunnel
        /// effects.
        /// </summary>
        public GroundMaterial[] GroundEffectType_ = new GroundMaterial[4];

        /// <summary>
        /// Records a new ground material for a wheel and returns true only when its ground id
        /// changed, which makes TractionControl rebuild friction; a null material clears the slot.
        /// </summary>
        private bool SetGroundMaterial(int  _WheelSlot, GroundMaterial _groundMaterial)
        {
            if (_WheelSlot >= 4)
                return false;

            if (GroundEffectType_[_WheelSlot] != _groundMaterial)
            {
                if (_groundMaterial != null)
                {
                    GroundEffectType_[_WheelSlot] = _groundMaterial;
                    // The torque, steer and velocity rates below are shared by all wheels, so the
                    // wheel that changed surface last sets them.
                    if (groundID_[_WheelSlot] != _groundMaterial.GroundID_)
                    {
                        groundID_[_WheelSlot] = _groundMaterial.GroundID_;
                        groundFForwardCurve_[_WheelSlot] = _groundMaterial.GetFForwardFriction(this.BodyType, false);
                        groundFSideCurve_[_WheelSlot] = _groundMaterial.GetFSidewaysFriction(this.BodyType, false);
                        groundRForwardCurve_[_WheelSlot] = _groundMaterial.GetRForwardFriction(this.BodyType, false);
                        groundRSideCurve_[_WheelSlot] = _groundMaterial.GetRSidewaysFriction(this.BodyType, false);
                        d_groundFForwardCurve_[_WheelSlot] = _groundMaterial.GetFForwardFriction(this.BodyType, true);
                        d_groundFSideCurve_[_WheelSlot] = _groundMaterial.GetFSidewaysFriction(this.BodyType, true);
                        d_groundRForwardCurve_[_WheelSlot] = _groundMaterial.GetRForwardFriction(this.BodyType, true);
                        d_groundRSideCurve_[_WheelSlot] = _groundMaterial.GetRSidewaysFriction(this.BodyType, true);
                        wheelEffects[_WheelSlot].SetGroundMaterial(_groundMaterial);

                        // Cached on a change of ground id and read by TractionControl, DriftHelper
                        // and SteerHelper.
                        groundFullTorqueRate = _groundMaterial.GetFullTorqueRate(this.BodyType);
                        groundSteerAngle = _groundMaterial.GetSteerAngle(this.BodyType, false);
                        d_groundSteerAngle = _groundMaterial.GetSteerAngle(this.BodyType, true);

                        groundVelocityRate = _groundMaterial.GetVelocityRate(this.BodyType, false);
                        d_groundVelocityRate = _groundMaterial.GetVelocityRate(this.BodyType, true);

                        return true;
                    }
                }
                else
                {
                    // Passing null clears the wheel's material and resets the shared rates.
                    InitGroundMaterial(_WheelSlot);
                }
            }
            return false;
        }

        /// <summary>
        /// Clears one wheel's ground material and resets the shared torque rate to 1 and the steer
        /// and velocity rates to 0.
        /// </summary>
        private void InitGroundMaterial( int _WheelSlot)
        {
            if (_WheelSlot >= 4)
                return;
            wheelEffects[_WheelSlot].SetGroundMaterial( null);
            GroundEffectType_[_WheelSlot] = null;
            groundID_[_WheelSlot] = 0;

            groundFullTorqueRate = 1f;
            groundSteerAngle = 0f;
            groundVelocityRate = 0f;
            d_groundVelocityRate = 0f;
        }

        #region Drfit Check

        /// <summary>
        /// Starts or stops skid trail and skid sound for one wheel from its ground hit and slip;
        /// MultiTarget cars are skipped.
        /// </summary>
        void CheckForWheelSpin( int _Slot, WheelHit _wheelHit, bool _isSpin)
        {

            if (modelType == eModelType.MultiTarget)
                return;
                    
            if (_Slot >= 4 )
                return;
            if (wheelEffects[_Slot] == null)
                return;


            // A zero hit normal means the wheel is not touching anything, so skid trail and sound
            // stop.
            if (_wheelHit.normal.Equals(Vector3.zero))
            {
                if (wheelEffects[_Slot].IsPlayingAudio)
                {
                    wheelEffects[_Slot].StopAudio();
                }
                wheelEffects[_Slot].EndSkidTrail();

                return;
            }

            // In Normal Drive
            if (IsDrift.Equals(0))
            {
                // Normal Movement
                if (Mathf.Abs(_wheelHit.forwardSlip) >= forwardSlip ||
                    Mathf.Abs(_wheelHit.sidewaysSlip) >= sidewaysSlip)
                {
                    // Outside a drift a wheel skids only when its slip passes a threshold and
                    // TractionControl flagged a spin.
                    if (_isSpin)
                    {
                        wheelEffects[_Slot].StartSkidTrail();
                        // At most one wheel starts a skid sound while none is playing.
                        if (!AnySkidSoundPlaying())
                        {
                            wheelEffects[_Slot].PlayAudio(false);
                        }
                        return;
                    }
                }
                if (wheelEffects[_Slot].IsPlayingAudio)
                {
                    wheelEffects[_Slot].StopAudio();
                }
                wheelEffects[_Slot].EndSkidTrail();
            }
            else // In Drift
            {
                // During a drift every wheel shows skid trails, with the drift variant of the
                // sound.
                wheelEffects[_Slot].StartSkidTrail();
                if (!AnySkidSoundPlaying())
                {
                    wheelEffects[_Slot].PlayAudio(true);
                }
            }
        }
        #endregion

        #region Traction Control
        /// <summary>
        /// Reads each wheel's ground hit to update surface materials and skid effects, applies
        /// ground effects, then sets currentTorque from the inputs and the torque limits.
        /// </summary>
        private void TractionControl(float _steering)
        {
            WheelHit v_wHit;
            bool isNeedForCheck = false;
            bool isSpin = false;
            // A spin is flagged only when steering lies outside -1..1 and the car is faster than
            // the turn skid speed.
            if (_steering < -1f || _steering > 1f)
            {
                if (RigidbodyVelocityMagnitude > Constants.GlobalWeight_REAL.TurnSkidSpeed_ )
                {
                    // Default 20 일때 18
                    isSpin = true;
                }
            }

            // All three drive types scan the four wheels in the same way.
            switch (carDriveType)
            {
                case DriveType.FourWheelDrive:

                    for (int i = 0; i < 4; i++)
                    {
                        wheelColliders[i].GetGroundHit(out v_wHit);
                        GroundMaterial l_IsMaterial = null;
                        if( v_wHit.collider != null)
                        {
                            l_IsMaterial = v_wHit.collider.GetComponent<GroundMaterial>();
                            if ( SetGroundMaterial( i, l_IsMaterial))
                            {
                                isNeedForCheck = true;
                            }
                        }
                        CheckForWheelSpin(i, v_wHit, isSpin);
                    }
                    break;

                case DriveType.RearWheelDrive:
                    for (int i = 0; i < 4; i++)
                    {
                        wheelColliders[i].GetGroundHit(out v_wHit);
                        GroundMaterial l_IsMaterial = null;
                        if (v_wHit.collider != null)
                        {
                            l_IsMaterial = v_wHit.collider.GetComponent<GroundMaterial>();
                            if (SetGroundMaterial(i, l_IsMaterial))
                            {
                                isNeedForCheck = true;
                            }
                        }
                        CheckForWheelSpin(i, v_wHit, isSpin);
                    }
                    break;

                case DriveType.FrontWheelDrive:

                    for (int i = 0; i < 4; i++)
                    {
                        wheelColliders[i].GetGroundHit(out v_wHit);
                        GroundMaterial l_IsMaterial = null;
                        if (v_wHit.collider != null)
                        {
                            l_IsMaterial = v_wHit.collider.GetComponent<GroundMaterial>();
                            if (SetGroundMaterial(i, l_IsMaterial))
                            {
                                isNeedForCheck = true;
                            }
                        }
                        CheckForWheelSpin(i, v_wHit, isSpin);
                    }
                    break;
            }

            // Friction curves are rebuilt only when some wheel changed surface.
            if (isNeedForCheck)
            {
                SetWheelFriction();
            }

            //Ground Effect - 다음에 포착될 GroundMaterial List

            UpdateGroundEffect();
            
            // 부스터 판 갯수에 따라 출력제한
            float v_FullTouqueOverAllWheels = fullTorqueOverAllWheels * groundFullTorqueRate;
            // Below the limit speed the torque cap is full torque times the limit rate, ignoring
            // the ground rate: full 1000 with ground rate 0.8 gives 800, but under the limit speed
            // with rate 0.5 it gives 500.
            if (RigidbodyVelocityMagnitude < LimitTouque.LimitSpeed)
            {
                v_FullTouqueOverAllWheels = fullTorqueOverAllWheels * LimitTouque.TouqueRate;
            }

            // 부스터 판 갯수에 따라 출력제한
            if (BrakeInput == 0f && AccelInput > 0f)
            {
                // Throttle sets torque straight to the cap, since AccelInput here is 1.
                currentTorque = AccelInput * v_FullTouqueOverAllWheels;
                if (currentTorque > v_FullTouqueOverAllWheels)
                {
                    currentTorque = v_FullTouqueOverAllWheels;
                }
            }
            else if (AccelInput == 0f && BrakeInput == 0f)
            {
                // Coasting moves torque toward 0 by reverseTorque per call, stopping at 0: 300
                // with reverseTorque 100 goes 200, 100, 0.
                if (currentTorque < 0)
                {
                    currentTorque += reverseTorque;
                    if (currentTorque > 0f)
                        currentTorque =0f;
                }
                else
                {
                    currentTorque -= reverseTorque;
                    if (currentTorque < 0f)
                        currentTorque = 0f;
                }
            }
            else if (BrakeInput > 0f)
            {
                // Braking drives torque negative at twice reverseTorque per call down to minus the
                // full torque times the ground rate: 0, -200, -400 with reverseTorque 100.
                currentTorque -= reverseTorque * 2f;
                if (currentTorque < -fullTorqueOverAllWheels * groundFullTorqueRate)
                {
                    currentTorque = -fullTorqueOverAllWheels * groundFullTorqueRate;
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds all four friction curves from the original front and rear curves plus each
        /// wheel slot's ground offsets, using the drift offsets while drifting.
        /// </summary>
        private void SetWheelFriction()
        {
            if (IsDrift.Equals(0))
            {
                for (int i = 0; i < 2; i++)
                {
                    // Front wheels start from the F curves and rear wheels from the B curves;
                    // curves are structs, so each wheel gets its own copy.
                    WheelFrictionCurve wfc = originalForwardCurveF;
                    wfc.extremumSlip += groundFForwardCurve_[i].extremumSlip;
                    wfc.extremumValue += groundFForwardCurve_[i].extremumValue;
                    wfc.asymptoteSlip += groundFForwardCurve_[i].asymptoteSlip;
                    wfc.asymptoteValue += groundFForwardCurve_[i].asymptoteValue;
                    wheelColliders[i].forwardFriction = wfc;

                    WheelFrictionCurve sfc = originalSideCurveF;
                    sfc.extremumSlip += groundFSideCurve_[i].extremumSlip;
                    sfc.extremumValue += groundFSideCurve_[i].extremumValue;
                    sfc.asymptoteSlip += groundFSideCurve_[i].asymptoteSlip;
                    sfc.asymptoteValue += groundFSideCurve_[i].asymptoteValue;
                    wheelColliders[i].sidewaysFriction = sfc;
                }

                for (int i = 2; i < 4; i++)
                {
                    WheelFrictionCurve wfc = originalForwardCurveB;
                    wfc.extremumSlip += groundFForwardCurve_[i].extremumSlip;
                    wfc.extremumValue += groundFForwardCurve_[i].extremumValue;
                    wfc.asymptoteSlip += groundFForwardCurve_[i].asymptoteSlip;
                    wfc.asymptoteValue += groundFForwardCurve_[i].asymptoteValue;
                    wheelColliders[i].forwardFriction = wfc;

                    WheelFrictionCurve sfc = originalSideCurveB;
                    sfc.extremumSlip += groundFSideCurve_[i].extremumSlip;
                    sfc.extremumValue += groundFSideCurve_[i].extremumValue;
                    sfc.asymptoteSlip += groundFSideCurve_[i].asymptoteSlip;
                    sfc.asymptoteValue += groundFSideCurve_[i].asymptoteValue;
                    wheelColliders[i].sidewaysFriction = sfc;
                }
            }
            else {
                // The drift branch adds the d_ offsets in the same pattern.
                for (int i = 0; i < 2; i++)
                {
                    WheelFrictionCurve wfc = originalForwardCurveF;
                    wfc.extremumSlip += d_groundFForwardCurve_[i].extremumSlip;
                    wfc.extremumValue += d_groundFForwardCurve_[i].extremumValue;
                    wfc.asymptoteSlip += d_groundFForwardCurve_[i].asymptoteSlip;
                    wfc.asymptoteValue += d_groundFForwardCurve_[i].asymptoteValue;
                    wheelColliders[i].forwardFriction = wfc;

                    WheelFrictionCurve sfc = originalSideCurveF;
                    sfc.extremumSlip += d_groundFSideCurve_[i].extremumSlip;
                    sfc.extremumValue += d_groundFSideCurve_[i].extremumValue;
                    sfc.asymptoteSlip += d_groundFSideCurve_[i].asymptoteSlip;
                    sfc.asymptoteValue += d_groundFSideCurve_[i].asymptoteValue;
                    wheelColliders[i].sidewaysFriction = sfc;
                }

                for (int i = 2; i < 4; i++)
                {
                    WheelFrictionCurve wfc = originalForwardCurveB;
                    wfc.extremumSlip += d_groundFForwardCurve_[i].extremumSlip;
                    wfc.extremumValue += d_groundFForwardCurve_[i].extremumValue;
                    wfc.asymptoteSlip += d_groundFForwardCurve_[i].asymptoteSlip;
                    wfc.asymptoteValue += d_groundFForwardCurve_[i].asymptoteValue;
                    wheelColliders[i].forwardFriction = wfc;

                    WheelFrictionCurve sfc = originalSideCurveB;
                    sfc.extremumSlip += d_groundFSideCurve_[i].extremumSlip;
                    sfc.extremumValue += d_groundFSideCurve_[i].extremumValue;
                    sfc.asymptoteSlip += d_groundFSideCurve_[i].asymptoteSlip;
                    sfc.asymptoteValue += d_groundFSideCurve_[i].asymptoteValue;
                    wheelColliders[i].sidewaysFriction = sfc;
                }
            }
        }

        /// <summary>
        /// Ends a drift: clears drift fields and skid effects, restores normal friction, and after
        /// a normal end opens the drift booster window and stops the car spinning.
        /// </summary>
        private void EndDrift(bool _isNormal = true)
        {
            for (int i = 0; i < 4; i++)
            {
                if( wheelEffects[i] == null)
                    continue;
                if (wheelEffects[i].IsPlayingAudio)
                {
                    wheelEffects[i].StopAudio();
                }
                wheelEffects[i].EndSkidTrail();
            }

            if( ControlType == CarInfo.Control.LocalPlayer)
                userControl.isDrift = eDriftState.None;

            IsDrift = 0;
            DriftStep = 0;
            CurrentDriftRot = 0f;
            AddReverseAngle = 0f;
            if (_isNormal)
            {
                // Check Drift Booster
                EndDriftBoosterTime = Time.time + driftInfo.EndBoosterTime;
                // A normal end keeps speed through SteerHelper until EndDriftBoosterTime and
                // zeroes spin; an abnormal end sets the booster time to now, so no extra window.
                rigidbody.angularVelocity = Vector3.zero;
            }
            else
            {
                EndDriftBoosterTime = Time.time;
            }
            // CheckDrift starts the skid setting again only once this 0.1 s gap has passed.
            EndDriftTime = Time.time + 0.1f;
            DriftDistance = 0;
            DriftEndCheckTime = 0f;
            SetWheelFriction();
        }

        /// <summary>
        /// Starts, continues or ends a drift and returns true only on the call that starts one
        /// after the gap since the last end.
        /// </summary>
        private bool CheckDrift(float steering, eDriftState v_drift)
        {
            // A drift starts when sliding, when a remote Player reports one, or when drift is
            // pressed with steering, grounded, above LimitSpeed; steering below 0 drifts left
            // (-1), anything else right (1).
            bool isNeedForSkidSetting = false;
            //IsDrift 이 false 일 때
            if (IsDrift == 0)
            {
                // IsDrift가 False일 때 드리프트가 인식되면 할 일 들
                if (stateFlags.IsSet((int)State.Sliding) ||
                    (ControlType == CarInfo.Control.Player && v_drift == eDriftState.True) ||
                        (v_drift == eDriftState.True && steering != 0f &&
                        CurrentSpeed > driftInfo.LimitSpeed && DistanceToGround == 0f)
                        )
                {
                    // Drift Start

                    // 정상 진입 Drift
                    if (steering < 0f)
                        IsDrift = -1;
                    else
                        IsDrift = 1;

                    //Skid Mesh
                    if (ModelWheels != null)
                        ModelWheels.SetSubstanceRebuildTexture(0f);

                    //Drift Controller              
                    CurrentDriftRot = 0f;
                    AddReverseAngle = 0f;
                    DriftDistance = 0;

                    //Drift Anlge
                    DriftStep = 0;
                    //Anlge Save
                    oldVelocity = rigidbody.velocity;
                    // Velocity and speed at drift start are the reference that DriftHelper blends
                    // toward.
                    oldVelocityMagnitude = rigidbody.velocity.magnitude;

                    //rigidbody
                    rigidbody.maxAngularVelocity = driftInfo.MaxAngularVelocity;

                    //Drift Check Time
                    DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                    // The end-check and hold timers both start at drift start; holding past
                    // HoldTime ends the drift.
                    DriftHoldTime = Time.time + driftInfo.HoldTime;

                    SetWheelFriction();

                    // A new drift within 0.1 s of the last one does not report a skid setting.
                    if (EndDriftTime < Time.time)
                        isNeedForSkidSetting = true;
                }
                // IsDrift == true.
            }
            else if (v_drift == eDriftState.False)
            {
                //End Drift
                EndDrift(true);
            }
            else
            {
                // Steering the other way mid-drift flips the drift side and moves to step 4, which
                // turns the car back toward its velocity.
                if (steering != 0f)
                {
                    if (steering < 0f)
                    {
                        if (IsDrift != -1)
                        {
                            IsDrift = -1;
                            DriftStep = 4;
                            oldVelocity = rigidbody.velocity;
                        }
                    }
                    else
                    {
                        if (IsDrift != 1)
                        {
                            IsDrift = 1;
                            DriftStep = 4;
                            oldVelocity = rigidbody.velocity;
                        }
                    }
                }

                // Released steering ends the drift once the end-check time passes.
                if (steering.Equals(0f))
                {
                    if (DriftEndCheckTime < Time.time)
                    {
                        EndDrift(true);
                    }
                }
                else
                {
                    // Airborne drifts end without booster once the end-check time passes.
                    if (DistanceToGround > 0f && DriftEndCheckTime < Time.time)
                    {
                        EndDrift(false);
                    }

                    // Outside step 4, easing steering back toward centre resets rotation, widens
                    // the step 3 threshold by 10 degrees and may end the drift; holding or
                    // increasing steering extends the end-check deadline.
                    if (DriftStep != 4)
                    {

                        // Easing left means steering rising from a negative value, for example
                        // -0.8 to -0.5.
                        if (prevSteering < 0f && steering <= 0f)
                        {
                            if (prevSteering < steering)
                            {
                                //Return Normal Angle
                                CurrentDriftRot = 0f;

                                //anglereverseadd
                                AddReverseAngle = 10f;

                                if (DriftEndCheckTime < Time.time)
                                {
                                    EndDrift(true);
                                }
                            }
                            else
                            {
                                // Holding or deepening the steer keeps the drift alive for another
                                // EndCheckTime.
                                DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                            }


                        }
                        else if (prevSteering > 0f && steering >= 0f)
                        {
                            if (prevSteering > steering)
                            {
                                //Return Normal Angle
                                CurrentDriftRot = 0f;
                                AddReverseAngle = 10f;

                                if (DriftEndCheckTime < Time.time)
                                {
                                    EndDrift(true);
                                }
                            }
                            else
                            {
                                DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                            }
                        }
                        else
                        {
                            DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                        }
                    }
                    else
                    {
                        DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                    }

                }

                // The drift also ends when speed falls below EndSpeed, the hold time runs out, the
                // drift distance passes its limit or the car moves backwards relative to its nose.
                if (CurrentSpeed < driftInfo.EndSpeed)
                {
                    EndDrift(true);
                }
                else if (DriftHoldTime < Time.time)
                {
                    EndDrift(true);
                }
                else if (DriftDistance > driftInfo.Distance)
                {
                    EndDrift(true);
                }
                else if (Vector3.Dot(m_Tr.forward, rigidbody.velocity) < 0f)
                {
                    EndDrift(true);
                }
            }

            return isNeedForSkidSetting;

        }

        /// <summary>
        /// Sets drift velocity and rotation by DriftStep: steps 0 to 2 turn the car further each
        /// call, step 3 holds the drift angle, step 4 turns back toward the velocity; the velocity
        /// blends toward the stored reference.
        /// </summary>
        private void DriftHelper(bool _StartDrift)
        {
            // Only runs on the ground.
            if (DistanceToGround != 0)
                return;
            bool isChangeVelocityMagnitude = false;
            float tOldVelocityMagnitude = rigidbody.velocity.magnitude;
            // Speed does not drop below the stored speed unless braking; a larger current speed is
            // stored after the update.
            if (tOldVelocityMagnitude < oldVelocityMagnitude)
            {
                tOldVelocityMagnitude = oldVelocityMagnitude;
                isChangeVelocityMagnitude = true;
            }

            if (DriftStep == 0)
            {
                // Steps 0 to 3 blend the velocity direction on the XZ plane toward the reference
                // by the step's slip rate plus the ground rate, keeping the chosen speed.
                Vector3 v_RV = Revolt3.Library.Math.LerpOnXZPlaneNormalized(rigidbody.velocity, oldVelocity, driftInfo.SlipRate1 + d_groundVelocityRate);
                if (!_StartDrift)
                {
                    if (BrakeInput >= 1f)
                    {
                        // Braking after the start call blends speed 80/20: stored 30 and current
                        // 20 give 26.
                        tOldVelocityMagnitude = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                        isChangeVelocityMagnitude = false;
                    }
                }
                rigidbody.velocity = tOldVelocityMagnitude * v_RV.normalized;
            }
            else if (DriftStep == 1)
            {
                Vector3 v_RV = Revolt3.Library.Math.LerpOnXZPlaneNormalized(rigidbody.velocity, oldVelocity, driftInfo.SlipRate2 + d_groundVelocityRate);
                if (!_StartDrift)
                {
                    if (BrakeInput >= 1f)
                    {
                        tOldVelocityMagnitude = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                        isChangeVelocityMagnitude = false;
                    }
                }
                rigidbody.velocity = tOldVelocityMagnitude * v_RV.normalized;
            }
            else if (DriftStep == 2)
            {
                Vector3 v_RV = Revolt3.Library.Math.LerpOnXZPlaneNormalized(rigidbody.velocity, oldVelocity, driftInfo.SlipRate3 + d_groundVelocityRate);
                if (!_StartDrift)
                {
                    if (BrakeInput >= 1f)
                    {
                        tOldVelocityMagnitude = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                        isChangeVelocityMagnitude = false;
                    }
                }
                rigidbody.velocity = tOldVelocityMagnitude * v_RV.normalized;
            }
            else if (DriftStep == 3)
            {
                Vector3 v_RV = Revolt3.Library.Math.LerpOnXZPlaneNormalized(rigidbody.velocity, oldVelocity, driftInfo.SlipRate4 + d_groundVelocityRate);
                if( !_StartDrift)
                {
                    if ( BrakeInput >= 1f)
                    {
                        tOldVelocityMagnitude = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                        isChangeVelocityMagnitude = false;
                    }
                }
                rigidbody.velocity = tOldVelocityMagnitude * v_RV.normalized;
            }
            else
            {
                // Step 4 uses only the ground rate for direction and the same 80/20 speed blend.
                isChangeVelocityMagnitude = false;
                tOldVelocityMagnitude = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                Vector3 v_RV = Revolt3.Library.Math.LerpOnXZPlaneNormalized(rigidbody.velocity, oldVelocity, d_groundVelocityRate);
                rigidbody.velocity = tOldVelocityMagnitude * v_RV.normalized;

            }

            //Bund Velocity
            if (relativeVelocityTime > 0)
            {
                // A recent collision push is added until its time passes; on that call the push is
                // zeroed first, so nothing is added.
                if (relativeVelocityTime < Time.time)
                {
                    relativeVelocityTime = 0f;
                    relativeVelocity = Constants.Vec3.Zero;
                }
                rigidbody.velocity = rigidbody.velocity + relativeVelocity;
            }

            // The result becomes the reference for the next call.
            oldVelocity = rigidbody.velocity;
            if (isChangeVelocityMagnitude)
                oldVelocityMagnitude = rigidbody.velocity.magnitude;

            // Rotation speed scales with stored speed over 40: speed 20 gives half the turn rate.
            float _k = oldVelocityMagnitude / 40f;
            float rotateRate = driftInfo.TransformRotate;
            float finalRotateRate = 4f;
            float v_Angle = 0f;

            // In steps 0 to 2, CurrentDriftRot grows each call and the car turns by the whole
            // accumulated amount, so the turn speeds up.
            if (DriftStep == 0)
            {
                CurrentDriftRot += rotateRate * Time.deltaTime * _k;
                if (steerAngle < 0f)
                {
                    m_Tr.Rotate(Vector3.up, -CurrentDriftRot);
                }
                else if (steerAngle > 0f)
                {
                    m_Tr.Rotate(Vector3.up, CurrentDriftRot);
                }

                v_Angle = Revolt3.Library.Math.AngleOnXZPlane(oldVelocity.normalized, m_Tr.forward);
                // When the angle between the nose and the velocity passes SeparationAngle1, the
                // drift moves to step 1.
                if (v_Angle > driftInfo.SeparationAngle1)
                {
                    ++DriftStep;
                }
            }
            else if (DriftStep == 1)
            {
                CurrentDriftRot += rotateRate * Time.deltaTime * _k;
                if (steerAngle < 0f)
                {
                    m_Tr.Rotate(Vector3.up, -CurrentDriftRot);
                }
                else if (steerAngle > 0f)
                {
                    m_Tr.Rotate(Vector3.up, CurrentDriftRot);
                }
                v_Angle = Revolt3.Library.Math.AngleOnXZPlane(oldVelocity.normalized, m_Tr.forward);
                if (v_Angle > driftInfo.SeparationAngle2)
                {
                    ++DriftStep;
                }
                else if (v_Angle < driftInfo.SeparationAngle1)
                {
                    DriftStep = 1;
                }
            }
            else if (DriftStep == 2)
            {
                CurrentDriftRot += rotateRate * Time.deltaTime * _k;
                if (steerAngle < 0f)
                {
                    m_Tr.Rotate(Vector3.up, -CurrentDriftRot);
                }
                else if (steerAngle > 0f)
                {
                    m_Tr.Rotate(Vector3.up, CurrentDriftRot);
                }
                v_Angle = Revolt3.Library.Math.AngleOnXZPlane(oldVelocity.normalized, m_Tr.forward);
                // Passing SeparationAngle3 plus any reverse margin enters step 3 and stores the
                // signed angle to hold, negative when the velocity points to the car's left.
                if (v_Angle > driftInfo.SeparationAngle3 + AddReverseAngle)
                {
                    ++DriftStep;

                    if (Vector3.Dot(oldVelocity.normalized, m_Tr.right) < 0f)
                    {
                        ChangeDriftAngle = -v_Angle;
                    }
                    else
                    {
                        ChangeDriftAngle = v_Angle;
                    }

                }
                else if (v_Angle < driftInfo.SeparationAngle2)
                {
                    DriftStep = 2;
                }
            }
            else if (DriftStep == 3)
            {
                // Step 3 adds squared movement per call to DriftDistance, which CheckDrift
                // compares with driftInfo.Distance.
                DriftDistance += (m_Tr.position - prevPos).sqrMagnitude;

                // The car is turned by the difference between its current signed angle and the
                // stored one, so it holds that angle to the velocity.
                if (Vector3.Dot(oldVelocity.normalized, m_Tr.right) < 0f)
                {
                    v_Angle = -Revolt3.Library.Math.AngleOnXZPlane(oldVelocity.normalized, m_Tr.forward);
                    float _Diff = v_Angle - ChangeDriftAngle;

                    m_Tr.Rotate(Vector3.up, _Diff);
                }
                else
                {
                    v_Angle = Revolt3.Library.Math.AngleOnXZPlane(oldVelocity.normalized, m_Tr.forward);
                    float _Diff = v_Angle - ChangeDriftAngle;

                    m_Tr.Rotate(Vector3.up, _Diff);
                }
            }
            else
            {
                // Step 4 turns at a fixed 4 times deltaTime and speed factor toward the steer
                // side.
                if (steerAngle < 0f)
                {
                    m_Tr.Rotate(Vector3.up, -finalRotateRate * Time.deltaTime * _k);
                }
                else if (steerAngle > 0f)
                {
                    m_Tr.Rotate(Vector3.up, finalRotateRate * Time.deltaTime * _k);
                }
                v_Angle = Revolt3.Library.Math.AngleOnXZPlane(oldVelocity.normalized, m_Tr.forward);
                // Under 5 degrees from the velocity the drift returns to step 0 with fresh
                // counters.
                if (v_Angle < 5f)
                {
                    DriftStep = 0;
                    DriftDistance = 0f;
                    CurrentDriftRot = 0f;
                    AddReverseAngle = 0f;
                }
            }

            // SteerHelper compares against this yaw to rotate velocity after the drift.
            oldRotation = m_Tr.eulerAngles.y;
        }

        /// <summary>
        /// On the ground, turns the velocity by the car's yaw change since the last call so the car
        /// goes where it points, then blends toward the previous velocity by the ground rate.
        /// </summary>
        private void SteerHelper()
        {
            if (DistanceToGround != 0)
                return;

            // Yaw changes of 10 degrees or more are skipped, which also skips jumps across the
            // 0/360 boundary.
            if (Mathf.Abs(oldRotation - m_Tr.eulerAngles.y) < 10f)
            {
                //Check Rotate
                float turnAdjust = (m_Tr.eulerAngles.y - oldRotation);
                Quaternion velRotation = Quaternion.AngleAxis(turnAdjust, Vector3.up);
                rigidbody.velocity = velRotation * rigidbody.velocity;
            }

            // During the drift booster window the stored speed is kept instead of the current one.
            if (EndDriftBoosterTime > 0)
            {
                if (EndDriftBoosterTime < Time.time)
                {
                    EndDriftBoosterTime = 0f;
                }

                float tOldVelocityMagnitude = oldVelocityMagnitude;
                Vector3 sVelocity = Vector3.Lerp(rigidbody.velocity, oldVelocity, groundVelocityRate);
                rigidbody.velocity = tOldVelocityMagnitude * sVelocity.normalized;
            }
            else
            {
                // Outside the window the current speed is kept and only the direction is blended.
                float tOldVelocityMagnitude = rigidbody.velocity.magnitude;
                Vector3 sVelocity = Vector3.Lerp(rigidbody.velocity, oldVelocity, groundVelocityRate);
                rigidbody.velocity = tOldVelocityMagnitude * sVelocity.normalized;
            }

            if (relativeVelocityTime > 0)
            {
                if (relativeVelocityTime < Time.time)
                {
                    relativeVelocityTime = 0f;
                    relativeVelocity = Constants.Vec3.Zero;
                }
                rigidbody.velocity = rigidbody.velocity + relativeVelocity;
            }

            // Stored speed, velocity and yaw become the reference for the next call and for drift
            // start.
            oldVelocityMagnitude = rigidbody.velocity.magnitude;
            oldVelocity = rigidbody.velocity;
            oldRotation = m_Tr.eulerAngles.y;
        }
        /// <summary>
        /// True when any wheel is playing a skid sound, so CheckForWheelSpin starts at most one.
        /// </summary>
        private bool AnySkidSoundPlaying()
        {
            for (int i = 0; i < 4; i++)
            {
                if( wheelEffects[i] == null)
                    continue;

                if (wheelEffects[i].IsPlayingAudio)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Revs are speed over the speed cap; engine volume follows an unclamped blend from 0 to
        /// 0.15 of revs, so revs 0.5 give 0.075, while pitch is a constant from the three pitch
        /// settings.
        /// </summary>
        private void CarSound()
        {
            // Play Engine Sound

            //Update Revs
            Revs = RigidbodyVelocityMagnitude / maxVelocityMagnitude_;

            float lowPitch = lowPitchMin;

            //Update Volume
            float angleCal = UnclampedLerp(0.0f, 0.15f, Revs);
            
            if (asPetrol)
            {
                asPetrol.pitch = lowPitch * pitchMultiplier * highPitchMultiplier;
                asPetrol.volume = SoundMgr.Instance.SetVolume(angleCal);
            }
        }

        // Race Item

        public void OnTriggerEventRaceItem(Collider other)
        {
            // Reacts to item zones: boosts from zones in the booster state, hands out a random
            // item from full boxes, counts reward boxes for the local player and boosts from
            // booster-only zones.
            if (other == null)
                return;
            Revolt3.Race.Item.ItemBoxZone v_zone = other.GetComponent<Revolt3.Race.Item.ItemBoxZone>();
            if (v_zone != null)
            {
                // An item box already switched to its booster state gives a boost instead of an
                // item.
                if (v_zone.Type_ == Race.Item.ItemBoxZone.eTYPE.ItemBox)
                {
                    if (v_zone.CurrentState == Revolt3.Race.Item.ItemBoxZone.State.BoosterZone)
                    {
                        if (torqueController != null)
                        {
                            torqueController.Update( TorqueController.FactorType.BoosterZone,
                                v_zone.BoosterDurationTime_, v_zone.BoosterDecelationTime_,
                                v_zone.BoosterTorqueRate_);
                        }
                    }
                    else
                    {
                        // An item is given only when none is held; the table is chosen by race
                        // ranking and the box switches to its booster state.
                        if (itemController != null && !itemController.IsHaveItem() && RaceInfo != null)
                        {
                            MyData.Data.RV3_ItemProbTable v_table = v_zone.GetTable(RaceInfo.Ranking);
                            StartCoroutine("SetItem", v_table);
                            v_zone.ChangeState(Revolt3.Race.Item.ItemBoxZone.State.BoosterZone);

                            if( GameManager.Instance.RaceManager.EffectManager != null)
                                GameManager.Instance.RaceManager.EffectManager.Play( EffectType.RaceItemBoxOpen, 
                                    Vector3.zero, Quaternion.identity, m_Tr, null);
                        }
                    }
                }
                else if (v_zone.Type_ == Race.Item.ItemBoxZone.eTYPE.RewardBox)
                {
                    // Reward boxes count only for the local player and only while not in the
                    // booster state.
                    if (ControlType.Equals(CarInfo.Control.LocalPlayer) && RaceInfo != null
                        && v_zone.CurrentState != Race.Item.ItemBoxZone.State.BoosterZone)
                    {
                        //보상박스 획득 카운트 변경.
                        RaceInfo.RaceRewardBoxCount += 1;
                        UISystem.uStage.UI.SetRewardBoxCount(RaceInfo.RaceRewardBoxCount);
                        v_zone.ChangeState(Race.Item.ItemBoxZone.State.BoosterZone);

                        if (GameManager.Instance.RaceManager.EffectManager != null)
                            GameManager.Instance.RaceManager.EffectManager.Play(EffectType.RewardItemBoxOpen,
                                Vector3.zero, Quaternion.identity, m_Tr, null);

                    }
                }
                else if( v_zone.Type_ == Race.Item.ItemBoxZone.eTYPE.BoosterOnly)
                {
                    // Booster-only zones boost only while in the booster state.
                    if( v_zone.CurrentState == Race.Item.ItemBoxZone.State.BoosterZone && torqueController != null)
                    {
                            torqueController.Update( TorqueController.FactorType.BoosterZone,
                                v_zone.BoosterDurationTime_, v_zone.BoosterDecelationTime_,
                                v_zone.BoosterTorqueRate_);
                    }
                }
            }
        }

        /// <summary>
        /// True while the body touches the track, set and cleared by the collision callbacks;
        /// UpdateStateIsGround then counts the car as grounded.
        /// </summary>
        private bool IsBodyAttachGround = true;

        /// <summary>
        /// Touching the track marks body contact; staying against another car extends the collision
        /// push by 0.1 s.
        /// </summary>
        void OnCollisionStay(Collision collision)
        {
            if (collision.gameObject.layer == Constants.Layer.Track)
            {
                IsBodyAttachGround = true;
            }

            if( collision.gameObject.layer == Constants.Layer.CarBody)
            {
                relativeVelocityTime = Time.time + 0.1f;
            }
        }

        /// <summary>
        /// Leaving the track clears body contact.
        /// </summary>
        void OnCollisionExit(Collision collision)
        {
            if (collision.gameObject.layer == Constants.Layer.Track)
            {
                IsBodyAttachGround = false;
            }
        }

        /// <summary>
        /// Ends drifts on walls, and for anything other than the track plays crash sound and
        /// effects by impact speed, starts the crash flip timer and computes the push from other
        /// cars.
        /// </summary>
        void OnCollisionEnter(Collision collision)
        {
            // 벽과 부딚힌다면 드리프트 해제
            if (IsDrift != 0 && collision.gameObject.layer == Constants.Layer.Wall)
            {
                EndDrift(false);
            }

            //Crash
            if (collision.gameObject.layer == Constants.Layer.Track)
            {
            }
            else
            {
                //Crash Sound and crash effect
                Vector3 relativeVelocity = collision.relativeVelocity;

                // Impact speed is the length of the collision's relative velocity.
                float v_crash = relativeVelocity.magnitude;

                // Hard crashes play the hard sound and spark effect at most every 0.3 s.
                if (v_crash > CrashHardRelative)
                {
                    if (CrashSoundTime < Time.time)
                    {
                        SoundMgr.Instance.PlayOnce(gameObject, SoundMgr.eCarSound.crashhard, CRASHSOUND_DELAY_TIME, AudioRolloffMode.Linear);
                        CrashSoundTime = Time.time + CRASHSOUND_DELAY_TIME;

                        if (GameManager.Instance.RaceManager.EffectManager != null)
                            GameManager.Instance.RaceManager.EffectManager.Play( EffectType.SparkExplosion, 
                                Vector3.up, Quaternion.identity, m_Tr, null);
                    }

                    // Both crash levels notify nitro, so Nitro must be set.
                    Nitro.OnCollision();

                    // The flip timer is started only if none is pending.
                    if( CrashFlipCheckTime.Equals( 0f))
                        CrashFlipCheckTime = Time.time + AICarCrashStopFlipTime;

                }
                else if (v_crash > CrashSoftRelative)
                {
                    if (CrashSoundTime < Time.time)
                    {
                        // Soft crash volume scales between the two limits: 22 between 4 and 40
                        // gives 0.5.
                        float tLevel = Mathf.InverseLerp(CrashSoftRelative, CrashHardRelative, v_crash);
                        SoundMgr.Instance.PlayOnce(gameObject, SoundMgr.eCarSound.crashsoft, tLevel, AudioRolloffMode.Linear);
                        CrashSoundTime = Time.time + CRASHSOUND_DELAY_TIME;
                    }
                    if (CrashFlipCheckTime.Equals(0f))
                        CrashFlipCheckTime = Time.time + AICarCrashStopFlipTime;

                    Nitro.OnCollision();
                }

                // The push from other cars is computed after the sound and effect.
                SetCrashCar(collision);
            }
        }

        /// <summary>충돌된 Player에 다른 Player 정보 넘기는 함수</summary>
        /// <param name="collision"></param>
        void SetCrashCar(Collision collision)
        {
            // Only hits with another car body produce a push, which lasts 0.1 s.
            if (collision.gameObject.layer == Constants.Layer.CarBody)
            {
                relativeVelocity = collision.relativeVelocity;
                relativeVelocityTime = Time.time + 0.1f;
                
                // The push is scaled by the angle between own velocity and the impact: a quarter
                // under 90 degrees, an eighth under 180, otherwise half.
                float relativeAngle = Revolt3.Library.Math.AngleOnXZPlane(rigidbody.velocity, relativeVelocity);

                CarController v_hit = collision.gameObject.GetComponent< CarController>();
                // A boosting opponent doubles the push.
                float v_boostVel = 1f;
                if( v_hit != null && v_hit.IsBooster)
                {
                    v_boostVel = 2f;
                }

                if( relativeAngle < 90)
                {
                    relativeVelocity = relativeVelocity * 0.25f*v_boostVel;
                }
                else if( relativeAngle < 180)
                {
                    relativeVelocity = relativeVelocity * 0.125f*v_boostVel;
                }
                else
                {
                    relativeVelocity = relativeVelocity * 0.5f*v_boostVel;
                }
                
                // Squared size is taken before the Monster halving, so the limits below use the
                // unhalved push.
                float rVSqrMag = relativeVelocity.sqrMagnitude;

                // Small pushes (squared size under 2) are raised to length 1, for example 1.2
                // becomes 1.
                if ( rVSqrMag < 2f)
                {
                    // 스부락 또는 조그만 벽과 부딪일 때
                    relativeVelocity = relativeVelocity.normalized;
                }

                // Monster bodies take half the push.
                if (BodyType == eBodyType.Monster)
                {
                    relativeVelocity = relativeVelocity * 0.5f;
                }

                // Large pushes are capped at length 5: a 20 unit impact at 60 degrees from a
                // boosting car gives 10, capped to 5.
                if (rVSqrMag > 25f)
                {
                    // 큰 바윗돌이나 건물과 부닷칠때    
                    relativeVelocity = relativeVelocity.normalized * 5f;
                }
            }
        }


        //-----------------Effect----------//
        public void StartNitroNearMiss( Collider other)
        {
            // Near-miss tracking goes to nitro only for colliders that belong to a car.
            CarController targetCar = other.GetComponentInParent<CarController>();
            if( targetCar != null)
            {
                Nitro.AddNearMissState( targetCar);
            }
        }

        public void EndNitroNearMiss( Collider other)
        {
            CarController targetCar = other.GetComponentInParent<CarController>();
            if (targetCar != null)
            {
                Nitro.EndNearMissState( targetCar);
            }

        }

        public void NitroPerfectRace( Collider other)
        {
            // Only perfect race zones update nitro; other colliders are ignored.
            NitroPerfectRaceZone pNRZ = other.GetComponent< NitroPerfectRaceZone>();

            if (pNRZ == null) return;

            Nitro.UpdatePerfectRaceEvent( pNRZ.EndGroupIndex, pNRZ.StartGroupIndex);
        }

        /// <summary>
        /// Gives an item after a delay: the local player hears a sound and sees the icon animation,
        /// waits 1 s and gets the replay's item or a random one; other cars wait 0.1 s and get a
        /// random one outside playback.
        /// </summary>
        System.Collections.IEnumerator SetItem(MyData.Data.RV3_ItemProbTable v_Table)
        {
            if (ControlType == CarInfo.Control.LocalPlayer)
            {
                SoundMgr.Instance.PlayOnce(null, SoundMgr.eItemSound.GetItem, AudioRolloffMode.Linear);

                if (UISystem.uStage.UI != null)
                    UISystem.uStage.UI.PlayRaceItemIconAni();
                // The second IsHaveItem check covers an item gained during the wait.
                yield return new WaitForSeconds(1f);
                if (itemController.IsHaveItem() == false)
                {
                    // During playback the item comes from the recorded list at the current item
                    // index.
                    if (replaySet_ != null && replaySet_.IsPlaying_)
                    {
                        Race.Item.Base.TYPE _type = replaySet_.itemGetRec_[replayCount_.item_].itemType_;
                        itemController.SetItem(_type);
                    }
                    else
                        itemController.SetRandomItem(v_Table);
                }
                if (itemController.IsHaveItem() && UISystem.uStage.UI != null)
                {
                    UISystem.uStage.UI.SetRaceItemButtonState(itemController.ItemType);
                }
            }
            else
            {
                // Remote and AI cars get no random item during playback.
                yield return new WaitForSeconds(0.1f);
                if( itemController.IsHaveItem() == false && replaySet_ != null && replaySet_.IsPlaying_ == false)
                {
                    itemController.SetRandomItem(v_Table);
                }
            }
        }

        /// <summary>
        /// True for the four item types that aim at a target; RaceItemEvent records events for the
        /// other types.
        /// </summary>
        private bool TargetItemCheck(Race.Item.Base.TYPE _type)
        {
            switch (_type)
            {
                case Race.Item.Base.TYPE.FireWork:
                case Race.Item.Base.TYPE.WaterBomb:
                case Race.Item.Base.TYPE.PowerRocket:
                case Race.Item.Base.TYPE.IceBullet:
                    return true;
            }
            return false;
        }

        #region Item
        /// <summary>
        /// Uses the held item: in multiplayer the local player and own AI send the use to the
        /// server instead of using it here; otherwise it is used directly.
        /// </summary>
        public void RaceItemEvent()
        {
            if (itemController.IsHaveItem())
            {
                // Targeted items are left out of this recording.
                if (ReplayMgr.Ins.CheckRecording() && !TargetItemCheck(itemController.ItemType))
                {
                    SetReplayItemEvent(-1);
                }

                // Sends item type, its level and the target.
                if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY
                    && (ControlType == CarInfo.Control.LocalPlayer || IsMyAI))
                {
                    Singleton<MultiMgr>.Instance.SendRaceItemUse(StartLineID, (int)itemController.ItemType, RaceItemLevel[(int)itemController.ItemType], itemController.GetTarget());
                }
                else
                {
                    RaceItemUse();
                }
            }
        }

        /// <summary>
        /// After use, an empty item slot resets the local player's item button.
        /// </summary>
        public void RaceItemUse()
        {
            itemController.Use();
            if (ControlType.Equals(CarInfo.Control.LocalPlayer) && !itemController.IsHaveItem() && UISystem.uStage.UI != null)
                UISystem.uStage.UI.SetRaceItemButtonState(Race.Item.Base.TYPE.None);
        }

        /// <summary>
        /// Starts nitro if it can be used, sends and records it, raises MaxSpeed by nitro's top
        /// speed bonus and tells the camera.
        /// </summary>
        public void NitroItemEvent()
        {
            if (Nitro.Use())
            {
                if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
                {
                    //멀티플레이인 경우
                    if (ControlType == CarInfo.Control.LocalPlayer || IsMyAI)
                    {
                        Singleton<MultiMgr>.Instance.SendItemUseNitro(StartLineID, this.Nitro.CurrentCapacity);
                    }
                }

                SetReplayNitroEvent();
                // MaxSpeed is rebuilt from the base speed, so bonuses do not stack.
                MaxSpeed = baseTopSpeed_ + Nitro.AddTopSpeed;

                CameraManager.Instance.SetUseNitro(StartLineID, true);
            }
        }

        /// <summary>
        /// Shows or hides body, frame, wheels and shadow together.
        /// </summary>
        public void SetVisibleBody(bool v_Visible)
        {
            if (ModelBody != null)
                ModelBody.SetSetActive(v_Visible);
            if (ModelFrame != null)
                ModelFrame.SetSetActive(v_Visible);
            if (ModelWheels != null)
                ModelWheels.gameObject.SetActive(v_Visible);
            if (carShadow != null)
                carShadow.gameObject.SetActive(v_Visible);
        }

        public void ShowItemEffect(CarController _owner)
        {
            // Skipped when the race item camera preference is below 1; the default is 1.
            if (PlayerPrefs.GetInt(Constants.PlayerPrefs.RaceItemCamera, 1) < 1)
                return;

            // The item camera follows a car hit by the local player's item when it is more than 40
            // units away.
            if (_owner.ControlType == CarInfo.Control.LocalPlayer && ControlType != CarInfo.Control.LocalPlayer)
            {
                float v_dist = Vector3.Distance(_owner.Position, Position);
                if (v_dist > 40)
                {
                    UISystem.uStage.UI.SetItemEffectTarget(m_Tr);
                    UISystem.uStage.UI.SetActiveItemEffectCam(true);
                }
            }
        }

        /// <summary>
        /// Sets or clears Movable directly, with no end time.
        /// </summary>
        public void SetMove(bool v_IsMove)
        {
            stateFlags.SetFlag((int)State.Movable, v_IsMove);
        }

        //Addforce -> for curling

        public void AddForce(Vector3 v_Vel)
        {
            // Exposes AddForce on the rigidbody for other code.
            rigidbody.AddForce(v_Vel);
        }

        void AddForceAtPosition(Vector3 v_Vel, Vector3 v_Pos)
        {
            rigidbody.AddForceAtPosition(v_Vel, v_Pos);
        }

        /// <summary>
        /// Cuts motor torque and blocks throttle until the crash time; a shorter new crash does not
        /// shorten a longer one.
        /// </summary>
        public void SetCrash(float v_Time)
        {
            stateFlags.Set((int)State.Crash);
            wheelColliders[0].motorTorque =
                wheelColliders[1].motorTorque =
                wheelColliders[2].motorTorque =
                wheelColliders[3].motorTorque = 0;

            // Extending only: ending at 15 s, a new 2 s crash at 10 s leaves 15.
            float v_NewTime = Time.time + v_Time;
            if (CrashEndTime < v_NewTime)
                CrashEndTime = v_NewTime;
        }

        /// <summary>
        /// Blocks throttle and brake until the stop time and starts the slow effect; live calls are
        /// ignored during playback.
        /// </summary>
        public void StopMove(float v_Time, bool _record, bool _replay = false)
        {
            // Replayed calls pass true for _replay to get through this guard.
            if (replaySet_.IsPlaying_ && !_replay) return;

            if (ReplayMgr.Ins.CheckRecording() && replaySet_ != null && _record)
                replaySet_.stopMoveRec_.Add(new CarEventRecorder_StopMove(v_Time));

            // Update sets Movable again after StopEndTime.
            stateFlags.Reset((int)State.Movable);

            // Like SetCrash, only ever extends the end time.
            float v_NewTime = Time.time + v_Time;
            if (StopEndTime < v_NewTime)
                StopEndTime = v_NewTime;

            if (carEffects_ != null)
                carEffects_.StartSlow();
        }

        /// <summary>
        /// Stops the car and then slows its torque; during playback only replayed calls apply.
        /// </summary>
        public void SetMoveState(TorqueController.FactorType _type, float v_StopTime, float v_SlowTime, float v_SlowRate, bool _replay = false)
        {
            if (replaySet_.IsPlaying_ && !_replay) return;

            if (ReplayMgr.Ins.CheckRecording() && replaySet_ != null)
                replaySet_.moveStateRec_.Add(new CarEventRecorder_SetMoveState((int)_type, v_StopTime, v_SlowTime, v_SlowRate));

            // Recording happened above, so StopMove is not asked to record again.
            StopMove(v_StopTime,false, _replay);
            // The slowdown runs from now for stop plus slow time: stop 1 s and slow 2 s at rate
            // 0.5 gives 3 s of reduced torque.
            if (v_SlowTime > 0)
            {
                torqueController.Update(_type, v_StopTime + v_SlowTime, v_SlowRate);
                IsVisibleSlowEffect = true;
            }

            if (carEffects_ != null)
                carEffects_.StartSlow();
        }

        /// <summary>
        /// Applies an explosion force after halving velocity; repeats within 0.5 s are weakened,
        /// and airborne cars get less power the higher they are.
        /// </summary>
        public void Explosion(float power, Vector3 pos, float radius, float upward, bool _replay = false)
        {
            if (replaySet_.IsPlaying_ && !_replay) return;

            if (ReplayMgr.Ins.CheckRecording() && replaySet_ != null)
                replaySet_.explosionRec_.Add(new CarEventRecorder_Explosion(power, pos, radius, upward));

            // The first hit in a window opens a 0.5 s window; later hits extend it by 0.2 s each
            // with 20% power and upward 1.
            if (Time.time > ExplosionEndTime)
            {
                ExplosionEndTime = Time.time + 0.5f;

                // Airborne: upward minus height, at least 1, times 0.2 and capped at 0.8 scales
                // power: upward 3 at height 1.5 gives 0.3.
                if (DistanceToGround > 0f)
                {
                    upward -= DistanceToGround;
                    if (upward < 1f)
                        upward = 1f;
                    float rate = upward * 0.2f;

                    if (rate > 0.8f)
                        rate = 0.8f;

                    power *= rate;
                }
            }
            else
            {
                ExplosionEndTime += 0.2f;
                upward = 1f;
                power *= 0.2f;
            }

            if (ControlType == CarInfo.Control.LocalPlayer && UISystem.uStage.UI != null)
                UISystem.uStage.UI.DisplayWarningMarker(false);
            // Halving velocity first makes the explosion dominate the motion.
            rigidbody.velocity = rigidbody.velocity * 0.5f;
            rigidbody.AddExplosionForce(power, pos, radius, upward);
        }

        /// <summary>
        /// Both overloads pass torque changes straight to the TorqueController.
        /// </summary>
        public void UpdateTorque(TorqueController.TorqueType type, BoosterItem item)
        {
            torqueController.Update(type, item);
        }

        public void UpdateTorque(TorqueController.TorqueType type, float duration, float rate)
        {
            torqueController.Update(type, duration, rate);
        }

        /// <summary>
        /// Ignored when the electro pulse part is missing.
        /// </summary>
        public void UseElectroPulse(Revolt3.Race.Item.ElectroPulse.TableData _data, byte _Lv)
        {
            if (Event_ElectroPulse)
                Event_ElectroPulse.Use(_data, _Lv);
        }

        /// <summary>
        /// Small upward push relative to the car.
        /// </summary>
        public void Event_PlayFire1()
        {
            rigidbody.AddRelativeForce(Vector3.up * 100f);
        }

        public void StopFire1()
        {
            ModelBody.PlayFire1(false);
        }

        /// <summary>
        /// MultiTarget cars cannot use a shield.
        /// </summary>
        public void UseShieldItem(Revolt3.Race.Item.Shield.TableData _data)
        {
            if (modelType == eModelType.MultiTarget)
                return;

            Event_Shield.Use(_data);
        }

        /// <summary>
        /// Starting the super booster stops the car; ending it launches the car forward at 30 units
        /// per second; friction is rebuilt either way.
        /// </summary>
        public void SetSuperBoosterShield(bool v_Is)
        {
            IsSuperBoosterShield = v_Is;

            if (IsSuperBoosterShield)
                rigidbody.velocity = Constants.Vec3.Zero;
            else
                rigidbody.velocity = m_Tr.forward * 30f;

            SetWheelFriction();
        }

        public void UseSuperBooster(Revolt3.Race.Item.SuperBooster.TableData _data)
        {
            ModelBody.PlayFire2(true);
        }

        public void Event_PlayFire2()
        {
        }

        public void StopFire2()
        {
            ModelBody.PlayFire2(false);
        }
        /// <summary>
        /// Butter slide: the first hit saves angular drag and sets the new one; later hits only
        /// extend the end time.
        /// </summary>
        public void Slide(float effectDuration, float angularDrag)
        {
            // While already sliding the saved drag is kept, so Update restores the drag from
            // before the first hit.
            if (stateFlags.IsSet((int)State.Sliding))
            {
                slidingEndTime = Time.time + effectDuration;
            }
            else
            {
                // Saved here and restored by Update or Restart.
                originalAngularDrag = rigidbody.angularDrag;
                rigidbody.angularDrag = angularDrag;

                stateFlags.SetFlag((int)State.Sliding, true);
                slidingEndTime = Time.time + effectDuration;
            }
            for (int i = 0; i < MAX_WHEEL_COUNT; i++)
            {
                wheelEffects[i].StartSlidingByButter();
            }
        }

        /// <summary>
        /// Freezes the car: the Freeze bit and a stop of the same length; during playback only
        /// replayed calls apply.
        /// </summary>
        public void Freeze(float freezeTime, bool _replay = false)
        {
            if (replaySet_.IsPlaying_ && !_replay) return;

            if (ReplayMgr.Ins.CheckRecording() && replaySet_ != null)
                replaySet_.freezeRec_.Add(new CarEventRecorder_Freeze(freezeTime));

            // Freeze also makes IsProgressObstruction true until Update clears it.
            stateFlags.Set((int)State.Freeze);
            StopMove(freezeTime,false, false);
            freezingEndTime = Time.time + freezeTime;
        }
        #endregion
        #region MULTI Item
        /// <summary>
        /// Uses an item received from the server for this car.
        /// </summary>
        public void SetRaceItemInMulti(GameObject _Target, Race.Item.Base.TYPE _ItemType, byte _ItemLevel)
        {
            itemController.SetItemInMulti(_Target, _ItemType, _ItemLevel);
            RaceItemUse();
        }

        /// <summary> 다른 자동차에서 물엿주머니 이펙트 적용</summary>
        public void SetRaceUseButterItemInMulti(byte _ItemLv, Vector3 _pos)
        {
            // Sets a butter item from the server and drops it at the given position.
            itemController.SetItemInMulti(null, Race.Item.Base.TYPE.Butter, _ItemLv);
            itemController.UseButter(_pos);

            if (ControlType.Equals(CarInfo.Control.LocalPlayer) && !itemController.IsHaveItem() && UISystem.uStage.UI != null)
                UISystem.uStage.UI.SetRaceItemButtonState(Race.Item.Base.TYPE.None);
        }

        /// <summary>얼음총알 서버 수신시 다른 자동차 충돌처리</summary>
        public void SendRaceHitItemIceBulletInMulti(CarController _Owner, byte _Lv)
        {
            // A shielded car only shows the shield effect.
            if (UseShield)
            {
                GameManager.Instance.RaceManager.EffectManager.Play(EffectType.ShieldExplosion, 
                    Vector3.up, Quaternion.identity, transform, null);
            }
            else
            {
                // The ice data for the level decides between an ice zone and a direct slowdown.
                Race.Item.IceBullet.TableData _data = Race.Item.IceBullet.SetData(_Lv);

                var mEffect = GameManager.Instance.RaceManager.EffectManager.Play( EffectType.IceBulletExplosion, 
                    Vector3.zero, Quaternion.identity, transform, null);

                if (mEffect != null)
                    mEffect.SetScale(BodyTable.BodySize * 0.5f);

                // With a visible ice zone, a zone is placed on the ground under the car instead of
                // slowing it now.
                if (_data.iceZoneVisibleTime > 0f)
                {
                    if (GameManager.Instance.RaceManager.ProjectileManager != null)
                    {
                        IceZone iceZone = GameManager.Instance.RaceManager.ProjectileManager.GetIceZone();
                        iceZone.InitData( _Owner, _data, _Lv);

                        Vector3 pos = transform.position;
                        pos.y += 3f;

                        RaycastHit hit;
                        // Casts from 3 units above down 100 units on wall and track; with no hit
                        // the zone goes at the car's own position.
                        if (Physics.Raycast(pos, Vector3.down, out hit, 100, Constants.LayerMask.WallTrack))
                        {
                            iceZone.gameObject.transform.position = hit.point + Constants.Vec3.AddGroundPos;
                        }
                        else
                        {
                            iceZone.gameObject.transform.position = transform.position + Constants.Vec3.AddGroundPos;
                        }
                        iceZone.gameObject.transform.rotation = transform.rotation;
                    }
                }
                else
                {
                    // Without a zone, the car is stopped and slowed directly.
                    SetMoveState(TorqueController.FactorType.IceBullet,
                                _data.stopTime, _data.SlowTime, _data.SlowRate);
                }
            }
        }

        /// <summary>얼음총알 이펙트 서버 수신시 다른 자동차 충돌처리</summary>
        public void SendRaceHitItemIceZoneInMulti(byte _Lv)
        {
            // Ice zone hits apply the same stop and slow as ice bullets.
            Race.Item.IceBullet.TableData _data = Race.Item.IceBullet.SetData(_Lv);
            SetMoveState(TorqueController.FactorType.IceZone,
                    _data.stopTime, _data.SlowTime, _data.SlowRate);
        }

        /// <summary>파이어 폭팔물 서버 수신시 다른 자동차 충돌처리</summary>
        public void SendRaceHitItemBombInMulti(Vector3 _pos, byte _Lv)
        {
            // The received position is an offset from this car.
            _pos += Position;
            Race.Item.Firework.TableData _data = Race.Item.Firework.SetData(_Lv);
            Explosion(_data.ExplosionPower, _pos, 100f, 5f);
            StopMove(_data.StopTime, true);
        }

        /// <summary>물엿주머니 서버 수신시 다른 자동차 충돌처리</summary>
        public void SendRaceHitItemSlideInMulti(byte _Lv)
        {
            // Butter hits slide the car with the level's duration and drag.
            Race.Item.Butter.TableData _data = Race.Item.Butter.SetData(_Lv);
            Slide(_data.EffectDuration, _data.AppendedAngularDrag);
        }

        /// <summary>물감옥 서버 수신시 다른 자동차 충돌처리</summary>
        public void SendRaceHitItemWaterPrisonInMulti(byte _Lv)
        {
            // The water prison effect lasts as long as the stop.
            Race.Item.WaterBomb.TableData _data = Race.Item.WaterBomb.SetData(_Lv);
            var mEffect = GameManager.Instance.RaceManager.EffectManager.Play(EffectType.WaterPrison, 
                    Vector3.zero, Quaternion.identity, transform, null);

            if (mEffect != null)
                mEffect.SetDuration(_data.StopTime);

            StopMove(_data.StopTime, true);
        }

        /// <summary>파워로켓 서버 수신시 다른 자동차 충돌처리</summary>
        public void SendRaceHitItemPowerRocketInMulti(Vector3 pos, byte _Lv)
        {
            // Offset from the car like the firework hit.
            pos += Position;
            Race.Item.PowerRocket.TableData _data = Race.Item.PowerRocket.SetData(_Lv);
            Explosion( _data.explosionPower, pos, _data.explosionRange, _data.explosionUpward);
        }

        /// <summary>충격파 서버 수신시 다른 자동차 충돌처리</summary>
        public void SendRaceHitItemShockWaveInMulti(Vector3 pos, byte _Lv)
        {
            // A shielded car is not knocked back or slowed.
            if (UseShield == false)
            {
                pos += Position;
                Race.Item.ShockWave.TableData _data = Race.Item.ShockWave.SetData(_Lv);
                Explosion(_data.explosionPower, pos, _data.explosionRange, _data.explosionUpward, false);
                SetMoveState(TorqueController.FactorType.ShockWave,
                        _data.stopTime, _data.SlowTime, _data.SlowRate);

                SoundMgr.Instance.PlayOnce(gameObject, SoundMgr.eItemSound.Shoke_Boom, AudioRolloffMode.Linear);
            }
            else
            {
                GameManager.Instance.RaceManager.EffectManager.Play(EffectType.ShieldExplosion, 
                        Vector3.up, Quaternion.identity, transform, null);
            }
        }

        /// <summary>일감벼락 서버 수신시 다른 자동차 충돌처리</summary>
        public void SendRaceHitItemElectroPulseInMulti(CarController _Onwer, byte _Lv)
        {
            // The effect links the owner's pulse to this car for 0.5 s; the slowdown has no stop
            // time.
            Race.Item.ElectroPulse.TableData _data = Race.Item.ElectroPulse.SetData(_Lv);
            var mEffect = GameManager.Instance.RaceManager.EffectManager.Play( EffectType.ElectroPulseFire, 
                        Vector3.zero, Quaternion.identity, _Onwer.Event_ElectroPulse.Trans, transform);

            if (mEffect != null)
                mEffect.SetDuration(0.5f);

            SetMoveState(TorqueController.FactorType.ElectricPulse,
                            0f, _data.DecreaseTime, _data.DecreaseRate);
        }

        /// <summary>
        /// Applies the start booster torque for a car whose boost came from the server.
        /// </summary>
        public void SetStartBoosterInMulti()
        {
            torqueController.Update( TorqueController.TorqueType.StartBooster, startBooster);
        }

        /// <summary>서버에서 수신시 다른 자동차 이동효과 처리</summary>
        public void MoveEffectInMulti(float _Steering, bool _Drift, float _DeltaTime)
        {
            // Mirrors a remote car's drift state, nitro and traction effects without computing its
            // motion.
            if (_Drift == false)
            {
                if (IsDrift != 0)
                    EndDrift(false);
            }
            else
            {
                if (IsDrift == 0 )
                {
                    if (_Steering < 0f)
                        IsDrift = -1;
                    else
                        IsDrift = 1;
                }
            }

            // Nitro use time advances by the received delta time.
            Nitro.UpdateNitroUse(_DeltaTime);

            float tNitroTorque = 0f;

            // 부스터 판 갯수에 따라 출력제한
            CheckBooster(out tNitroTorque);

            // Updates surfaces, skid effects and torque for the remote car.
            TractionControl(_Steering);
            PlayServoSound(_Steering);
        }
        #endregion
        #region CAR_JUMP
        #region Struct
        /// <summary>
        /// A pending jump: whether one is queued, its impulse strength and the angle used for its
        /// direction.
        /// </summary>
        public struct CAR_JUMP
        {
            /// <summary> 점프 여부 </summary>
            public bool IsJump;
            /// <summary> 높이 </summary>
            public float Power;
            /// <summary> 각도 </summary>
            public float Angle; 

            /// <summary>
            /// CAR_JUMP 초기화
            /// </summary>
            public void Init()
            {
                // Clears the jump so CheckJump does nothing.
                IsJump = false; Power = 0f; Angle = 0f;
            }
        }
        #endregion

        /// <summary> 초기화 </summary>
        private void InitJumpInfo()
        {
            // Resets the pending jump.
            m_JumpInfo.Init();
        }

        /// <summary>
        /// 점프 정보 설정
        /// </summary>
        /// <param name="isUse"> </param>
        /// <param name="fPower"> 높이 </param>
        /// <param name="fAngle"> 각도 </param>
        public void SetJumpInfo(bool isUse = false, float fPower = 0f, float fAngle = 0f)
        {
            // Passing false clears any pending jump.
            if (isUse)
            {
                m_JumpInfo.IsJump = isUse; m_JumpInfo.Power = fPower; m_JumpInfo.Angle = fAngle;
            }
            else
            {
                InitJumpInfo();
            }
        }

        /// <summary>
        /// 점프 체크 및 처리
        /// </summary>
        private void CheckJump()
        {
            // Applies the pending jump once as an impulse and clears it.
            if (m_JumpInfo.IsJump == false)
                return;

            // Direction is fixed in world space, (0, 2 * angle, 90) normalised: angle 45 gives (0,
            // 90, 90), 45 degrees up along world Z.
            Vector3 vDir = new Vector3(0f, m_JumpInfo.Angle*2f, 90f);
            vDir.Normalize();
            rigidbody.AddForce(vDir * m_JumpInfo.Power, ForceMode.Impulse);

            Debug.Log("Jump (Power=" + m_JumpInfo.Power + ")");
            // Cleared right after use so the impulse is applied once.
            InitJumpInfo();
        }
        #endregion

        /// <summary>
        /// True when any of body, frame or wheels is still processing its substance textures.
        /// </summary>
        public bool IsSubStanceProcessing()
        {
            bool bIs = false;

            if( ModelBody != null && ModelBody.IsSubstanceProcessing())
                bIs = true;
            if( ModelFrame != null && ModelFrame.IsSubstanceProcessing())
                bIs = true;
            if( ModelWheels != null && ModelWheels.IsSubstanceProcessing())
                bIs = true;

            return bIs;
        }
    }
}
