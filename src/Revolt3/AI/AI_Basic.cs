/*
 * Radar-style collision avoidance for a car among other ICar objects. ExecuteRadar, called every
 * frame, counts down a timer. When the timer fires it sphere-scans the AI car layer, collects the
 * root objects that carry ICar, checks the rear sensor while reversing, and adapts the scan
 * interval to how many rivals were found. CalculateSteerFactor uses that rival list with
 * PredictNearestApproachTime and ComputeNearestApproachPositions to pick the soonest near-miss and
 * a steer nudge away from it. InitializeAI must run first, because it sets the cached transform
 * and gameObject fields that the position and filtering code rely on.
 */
using UnityEngine;
using System.Collections.Generic;

using MyData.Data;

using Revolt3.Car;

namespace Revolt3.AI
{
    /// <summary>
    /// AI 2개 이상 이용한 충돌, 카트 간 거리계산 알고리즘 AI코드,,
    /// </summary>
    public class AI_Basic : MonoBehaviour, ICar
    {
        #region Parameter Setting
        public float SoftBrakeFactor = -0.1f;
        public float HardBrakeFactor = -0.3f;

        public float DetectionRadius = 4f;
        public float DetectionFrequency = 0.4f;

        public LayerMask AICarLayer;
        public bool ShowNavDebugLines = true;
        public bool DrawCollisionGizmo = true;
        public float CollisionAvoidAngle = 10;
        /// <summary>
        /// Cosine threshold for classifying head-on versus same-direction traffic. 0.707 is roughly
        /// cos 45°.
        /// </summary>
        public float CollisionAvoidAngleCos = 0.707f;
        public float CollisionAvoidTime = 1;
        public float CollisionAvoidFactor = 0.02f;
        public LayerMask ObstacleLayer;
        public bool AIReversing;
        public bool ReverseLockedByObstacle;
        #endregion

        #region Parameter DefaultSetting
        /// <summary>
        /// Length of the rear raycast in CalculateEscaping.
        /// </summary>
        private float ReverseSensorDistance = 1; // 역주행 무한 방지를 위한 거리 설정값
        #endregion

        #region Parameter Others
        private Transform cachedReversePoint;
        List<ICar> threatRivals;
        Collider[] detectedObjects;
        private float originalDetectionFrequency;
        private float nextDetectioncycle;
        #endregion

        #region Component
        private CarController _carController;
        /// <summary>
        /// Looked up lazily on first access and cached afterwards.
        /// </summary>
        protected CarController carController
        {
            get
            {
                if (_carController == null)
                    _carController = GetComponent<CarController>();

                return _carController;
            }
        }
        #endregion

        #region Cache Variable
        /// <summary>
        /// These fields hide the inherited Component properties and stay null until InitializeAI
        /// assigns them from the CarController's object.
        /// </summary>
        Transform transform;
        GameObject gameObject;
        #endregion

        #region Init
        /// <summary>
        /// AI초기화 함수
        /// </summary>
        protected void InitializeAI()
        {
            // Search Reverse Point on CarModeling
            cachedReversePoint = carController.transform.FindChild("ReversePoint");

            if (cachedReversePoint == null)
            {
                Debug.Log("Reverse point missing!");
            }

            originalDetectionFrequency = DetectionFrequency;

            transform = carController.transform;
            gameObject = carController.gameObject;
        }
        #endregion

        #region Ai Radar
        public void ExecuteRadar()
        {
            // Scans fire when the countdown drops below 0.1, not 0. With a frequency of 0.4, the
            // first scan after a reset comes about 0.3 s later.
            nextDetectioncycle -= Time.deltaTime;

            if (nextDetectioncycle < 0.1f)
            {
                nextDetectioncycle = DetectionFrequency;

                // Only colliders on AICarLayer within DetectionRadius of this car's position are
                // returned.
                detectedObjects = Physics.OverlapSphere(Position, DetectionRadius, AICarLayer);

                FilterDetected();

                CalculateEscaping();
                RecalculateDetectionFrequency();
            }
        }

        /// <summary>
        /// Get Car only
        /// Count Owner Or Target Object
        /// </summary>
        private void FilterDetected()
        {
            if (threatRivals == null)
                threatRivals = new List<ICar>();

            threatRivals.Clear();

            // A car with several colliders in range is added once per collider, because each
            // collider is resolved separately.
            for (int i = 0; i < detectedObjects.Length; i++)
            {
                var collider = detectedObjects[i];

                GameObject _target = null;
                // Climbs to the scene root, so the ICar must sit on the top-level object of the
                // hit collider.
                _target = GetParent(collider.transform);

                ICar iCar = _target.GetComponent<ICar>();

                // Comparing with the cached gameObject excludes this car's own colliders.
                if (iCar != null && _target != gameObject)
                {
                    threatRivals.Add(iCar);
                    if (ShowNavDebugLines)
                        Debug.DrawLine(Position, collider.transform.position, Color.magenta);
                }
            }
        }
        #endregion

        #region Ai Calculate
        /// <summary>
        /// 년출 계산 함수
        /// </summary>
        /// <returns></returns>
        float CalculateSteerFactor()
        {
            float steerFactor = 0;
            ICar bestCar = null;
            // Only rivals whose closest approach falls in [0, CollisionAvoidTime) are considered.
            // Each accepted rival lowers this bound, so the soonest threat wins.
            var t_min = CollisionAvoidTime;
            var mySteerTarget = Vector3.zero;

            for (int i = 0; i < threatRivals.Count; i++)
            {
                var him = threatRivals[i];

                if (!him.Equals(this))
                {
                    float t = DetectionRadius;

                    var t_i = PredictNearestApproachTime(him);

                    if (t_i >= 0 && t_i < t_min)
                    {
                        Vector3 myPos = Vector3.zero, hisPos = Vector3.zero;
                        var d_i = ComputeNearestApproachPositions(him, t_i, ref myPos, ref hisPos);
                        // A rival counts only if the predicted gap at that moment is under
                        // DetectionRadius.
                        if (d_i < t)
                        {
                            // we just find one with the smallestTimeToCollision
                            t_min = t_i;
                            bestCar = him;
                            mySteerTarget = hisPos;
                        }
                    }
                }
            }

            if (bestCar != null)
            {
                float dot = Vector3.Dot(transform.forward, bestCar.CachedTransform.forward);

                // Head-on: steer opposite to the side of the rival's predicted position. A
                // positive dot with transform.right means the rival is on the right, giving
                // -CollisionAvoidFactor.
                if (dot < -CollisionAvoidAngleCos)
                {
                    // They are going head on - avoid
                    var predictedPosDiff = mySteerTarget - Position;
                    var localDir = Vector3.Dot(predictedPosDiff, transform.right);

                    steerFactor = localDir > 0 ? -CollisionAvoidFactor : CollisionAvoidFactor;
                }
                else if (dot > CollisionAvoidAngleCos)
                {
                    var dir = bestCar.Position - Position;
                    var cross = Vector3.Dot(dir, transform.right);
                    steerFactor = cross > 0 ? -CollisionAvoidFactor : CollisionAvoidFactor;
                }
                else if (Speed < bestCar.Speed || bestCar.Speed == 0 || gameObject.GetInstanceID() < bestCar.CachedGameObject.GetInstanceID())
                {
                    // Veer away a bit
                    var crossing1 = Vector3.Dot(transform.right, bestCar.Velocity);
                    steerFactor = crossing1 > 0 ? -1 : 1;
                }
            }
            return steerFactor;
        }

        /// <summary>
        /// Only acts while AIReversing is set. A hit behind stops reversing and sets the lock flag.
        /// Neither flag is cleared here.
        /// </summary>
        void CalculateEscaping()
        {
            if (cachedReversePoint != null)
            {
                Transform reversePoint = cachedReversePoint;

                // This is a direction in world space whose length is ReverseSensorDistance, not a
                // point. It is used as both the ray direction and the debug ray.
                Vector3 rearPosition =
                    reversePoint.TransformDirection(Vector3.back * ReverseSensorDistance);

                // if we are running
                if (AIReversing)
                {
                    if (ShowNavDebugLines)
                        Debug.DrawRay(reversePoint.position, rearPosition, Color.magenta);

                    RaycastHit hitInfo;

                    // when ai detect threat then they start run away and also we need reverse sensor.
                    if (Physics.Raycast(reversePoint.position, rearPosition,
                                        out hitInfo, ReverseSensorDistance, ObstacleLayer))
                    {
                        ReverseLockedByObstacle = true;
                        AIReversing = false;
                    }
                }
            }
        }

        void RecalculateDetectionFrequency()
        {
            // Scans get shorter when rivals are close: one rival halves the interval, more than
            // two cut it to a third, and exactly zero or two restore it. For example, with 0.4 and
            // one rival, the interval becomes 0.2. A non-positive frequency is left unchanged.
            if (DetectionFrequency > 0)
            {
                if (threatRivals.Count == 1)
                {
                    DetectionFrequency = originalDetectionFrequency / 2;
                }
                else if (threatRivals.Count > 2)
                {
                    DetectionFrequency = originalDetectionFrequency / 3;
                }
                else
                {
                    DetectionFrequency = originalDetectionFrequency;
                }
            }
        }
        #endregion


        #region Method list
        /// <summary>
        /// 최종 지점까지의 도달시간
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public float PredictNearestApproachTime(ICar other)
        {
            // Velocity of the other car relative to this one.
            var myVelocity = other.Velocity - Velocity;
            var speed = myVelocity.magnitude;
            // With no relative motion the distance never changes, so 0 ("now") is returned.
            if (speed == 0)
                return 0;

            myVelocity.Normalize();

            var behindDistance = Position - other.Position;
            var dot = Vector3.Dot(myVelocity, behindDistance);

            // Projects the offset onto the direction of relative motion and divides by speed. For
            // example, a rival 20 m away closing at 10 m/s gives t = 2 s. A negative t means the
            // closest point has already passed.
            var t = dot / speed;

            return t;
        }

        /// <summary>
        /// 최종 지점까지의 거리
        /// </summary>
        protected float ComputeNearestApproachPositions(ICar other, float time, ref Vector3 ourPosition, ref Vector3 hisPosition)
        {
            return ComputeNearestApproachPositions(other, time, ref ourPosition, ref hisPosition, Speed, transform.forward);
        }

        protected float ComputeNearestApproachPositions(ICar other, float time, ref Vector3 ourPosition, ref Vector3 hisPosition, float ourSpeed, Vector3 ourForward)
        {
            // Extrapolates along each car's forward at its scalar speed, not along its velocity,
            // so sideways sliding is ignored.
            var ourVelocity = ourForward * ourSpeed * time;
            var otherVelocity = other.CachedTransform.forward * other.Speed * time;

            ourPosition = Position + ourVelocity;
            hisPosition = other.Position + otherVelocity;

            return Vector3.Distance(ourPosition, hisPosition);
        }
        #endregion

        #region ICar Methods
        public float Speed { get { return carController.CurrentSpeed; } }
        public Vector3 Position { get { return carController.Position; } }
        public Transform CachedTransform { get { return transform; } }
        public GameObject CachedGameObject { get { return carController.gameObject; } }
        public Vector3 Velocity { get { return carController.Velocity; } }
        #endregion

        /// <summary>
        /// 원하는 부모 오브젝트를 찾기 위함
        /// </summary>
        /// <param name="parentSeekingObject"></param>
        /// <returns></returns>
        GameObject GetParent(Transform parentSeekingObject)
        {
            // Recursion ends at an object with no parent, which is returned as the root.
            if (parentSeekingObject.transform.parent != null)
            {
                return GetParent(parentSeekingObject.transform.parent.transform);
            }
            else
            {
                return parentSeekingObject.gameObject;
            }
        }
    }
}
