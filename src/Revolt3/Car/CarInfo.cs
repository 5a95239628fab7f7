using System;
using UnityEngine;
using MyData.Data;
using Revolt3.Race.Item;
using Revolt3.Race.Skill;

namespace Revolt3.Car
{
    /// <summary>
    /// What a car is and how it drives: its table data and the driving values derived from its stats,
    /// who controls it, its wheels, drift and nitro state. CarController drives it.
    /// </summary>
    public class CarInfo : MonoBehaviour
    {
        /// <summary>Who drives the car (0 = the player on this device).</summary>
        public enum Control
        {
            LocalPlayer = 0,
            AI,
            Player,
            USER = LocalPlayer,
        }

        [Serializable]
        public class DriftInfo
        {
            public float LimitSpeed = 30f;
            public float EndSpeed = 15f;
            public float SteerAngle = 10f;
            public float SeparationAngle1 = 10f;
            public float SeparationAngle2 = 25f;
            public float SeparationAngle3 = 45f;
            public float SlipRate1 = 0.1f;
            public float SlipRate2 = 0.05f;
            public float SlipRate3 = 0.03f;
            public float SlipRate4 = 0.02f;
            public float TransformRotate = 0.5f;
            public float MaxAngularVelocity = 3f;
            public float EndCheckTime = 0.3f;
            public float HoldTime = 3f;
            public float EndBoosterTime = 0.5f;
            public float Distance = 400f;
        }

        [Serializable]
        public struct TorqueLimit
        {
            public float LimitSpeed;
            public float TouqueRate;
        }

        private const int StartBoosterTableID = 100;
        // Full torque of the car body (mass 10, wheels of 0.2 m): an acceleration of 40 gives 20, about its tyres' grip (one g).
        // CarController holds the torque it had while the car is over its top speed, easing it by 1 a step, and its brake
        // turns the torque by 2 x reverseTorque a step: at this size the car keeps to its top speed and the brake bites at once.
        private const float TorquePerAcceleration = 0.5f;
        private const float SteerPerHandling = 0.6f;

        #region table data
        private CarTableData carDataTable_;

        public ChangeCarDataTable OnChangeCarDataTable;

        /// <summary>
        /// Setting the table data derives the driving values from the car's stats.
        /// </summary>
        public CarTableData CarDataTable
        {
            get { return carDataTable_; }
            set
            {
                carDataTable_ = value;
                ApplyStat( value != null ? value.MajorStatWithReinforce : new UIState() );
                if( OnChangeCarDataTable != null )
                {
                    OnChangeCarDataTable( this );
                }
            }
        }

        public RV3_CarBodyTable BodyTable { get { return carDataTable_ != null ? carDataTable_.BodyTable : null; } }
        public eBodyType BodyType { get { return BodyTable != null ? BodyTable.BodyType : default( eBodyType ); } }

        private RV3_CarJointTable JointTable { get { return carDataTable_ != null ? carDataTable_.JointTable : null; } }

        public int OperationPrefabID { get { return JointTable != null ? JointTable.OperationPaintID : 0; } }
        public int ControlPrefabID { get { return JointTable != null ? JointTable.ControlPaintID : 0; } }
        public string FramePrefabName { get { return JointTable != null ? JointTable.FramePrefab : string.Empty; } }
        public string TireMaterialName { get { return JointTable != null ? JointTable.TireMaterial : string.Empty; } }
        public string BoosterPrefabName { get { return JointTable != null ? JointTable.BoosterPrefab : string.Empty; } }
        #endregion

        #region control
        public Control ControlType { get; protected set; }
        public byte StartLineID { get; protected set; }
        public Revolt3.User.Data.DescInfo DescInfo_;
        public byte[] RaceItemLevel = new byte[Base.ItemCount];
        public NitroSkill Nitro = new NitroSkill();
        #endregion

        #region driving values
        private Rigidbody rigidbody_;

        public Rigidbody rigidbody
        {
            get
            {
                if( rigidbody_ == null )
                {
                    rigidbody_ = GetComponent<Rigidbody>();
                }
                return rigidbody_;
            }
        }

        public WheelCollider[] wheelColliders = new WheelCollider[4];
        public DriveType carDriveType = DriveType.FourWheelDrive;

        public float MaxSpeed;
        public float baseTopSpeed_;
        public float maxVelocityMagnitude_ = 1f;
        public float fullTorqueOverAllWheels;
        public float reverseTorque = 500f;
        public float maximumSteerAngle = 25f;
        public float downForce = 100f;
        public TorqueLimit LimitTouque = new TorqueLimit { LimitSpeed = 0f, TouqueRate = 1f };
        public DriftInfo driftInfo = new DriftInfo();

        public float MaximumSteerAngle { get { return maximumSteerAngle; } }
        public float FullTorqueOverAllWheels { get { return fullTorqueOverAllWheels; } }

        protected WheelFrictionCurve originalForwardCurveF;
        protected WheelFrictionCurve originalForwardCurveB;
        protected WheelFrictionCurve originalSideCurveF;
        protected WheelFrictionCurve originalSideCurveB;

        protected float groundFullTorqueRate = 1f;
        protected float groundSteerAngle;
        protected float groundVelocityRate;
        protected float d_groundSteerAngle;
        protected float d_groundVelocityRate;
        #endregion

        #region frame to frame state
        protected float prevAccelInput;
        protected float prevBrakeInput;
        protected float prevSteering;
        protected Vector3 prevPos;
        protected float oldRotation;
        protected Vector3 oldVelocity;
        protected float oldVelocityMagnitude;
        #endregion

        #region drift state
        public int IsDrift;
        protected int prevIsDrift;
        public int DriftStep;
        protected float DriftDistance;
        protected float CurrentDriftRot;
        protected float ChangeDriftAngle;
        protected float AddReverseAngle;
        protected float EndDriftBoosterTime;
        protected float EndDriftTime;

        protected void InitDriftInfo()
        {
            IsDrift = 0;
            prevIsDrift = 0;
            DriftStep = 0;
            DriftDistance = 0f;
            CurrentDriftRot = 0f;
            ChangeDriftAngle = 0f;
            AddReverseAngle = 0f;
            EndDriftBoosterTime = 0f;
            EndDriftTime = 0f;
        }
        #endregion

        #region start booster / nitro
        protected BoosterItem startBooster = new BoosterItem();

        /// <summary>
        /// Judges the start booster from the countdown timing: true when there is a boost.
        /// </summary>
        public bool SetStartBooster()
        {
            int type = UISystem.uStage.UI != null ? Constants.GetStartBoosterResult( UISystem.uStage.UI.StartBoosterTiming ) : 0;
            SetStartBooster( type );
            return type > 0;
        }

        /// <summary>
        /// The start boost of the given result (0 = none), from the booster table.
        /// </summary>
        public void SetStartBooster( int _type )
        {
            RV3_BoosterTable table = _type > 0 ? DataManager.GetRV3_BoosterTable( StartBoosterTableID + _type ) : null;
            if( table == null )
            {
                startBooster.Set( 1f, 0f );
                startBooster.DecelerationTime = 0f;
                return;
            }
            startBooster.Set( table.SpeedRate, table.Duration );
            startBooster.DecelerationTime = table.DecelationTime;
        }

        protected void NewNitroSkill()
        {
            Nitro = new NitroSkill();
        }
        #endregion

        // Top speed, acceleration and handling of the stats give the top speed, the torque and the steer angle.
        private void ApplyStat( UIState _stat )
        {
            baseTopSpeed_ = _stat.UITopSpeed;
            MaxSpeed = baseTopSpeed_;
            maxVelocityMagnitude_ = Mathf.Max( 1f, baseTopSpeed_ / Mathf.Max( 0.0001f, Constants.GetSpeedFactor() ) );
            fullTorqueOverAllWheels = _stat.UIAccelerator * TorquePerAcceleration;
            maximumSteerAngle = _stat.UIHandling * SteerPerHandling;
            LimitTouque.LimitSpeed = maxVelocityMagnitude_ * 0.2f;
            LimitTouque.TouqueRate = 1.5f;

            for( int i = 0; i < wheelColliders.Length; ++i )
            {
                if( wheelColliders[i] == null )
                {
                    continue;
                }
                if( i < 2 )
                {
                    originalForwardCurveF = wheelColliders[i].forwardFriction;
                    originalSideCurveF = wheelColliders[i].sidewaysFriction;
                }
                else
                {
                    originalForwardCurveB = wheelColliders[i].forwardFriction;
                    originalSideCurveB = wheelColliders[i].sidewaysFriction;
                }
            }
        }
    }
}
