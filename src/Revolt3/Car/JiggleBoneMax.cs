/*
 * Swings a car part toward a point that lags behind a speed-dependent target, using a per-axis
 * spring so the part sways and settles. Awake places the lagging point on the first target.
 * LateUpdate then runs at most once every 0.02 s. Each run recomputes the target from the car's
 * speed and direction, moves the lagging point toward it, and turns the transform to face it.
 */
using UnityEngine;

namespace Revolt3.Car
{
    /// <summary>
    /// 차 날개에 달려있는 Spoiler 의 Script 를 개조하였습니다.
    /// Spoiler 를 구동하기 위해 측면 이미지를 평면 Plane 이미지로 변경하여 사용하였습니다.
    /// </summary>
    public class JiggleBoneMax : MonoBehaviour
    {
        public float bGravity = 0f;
        public bool SquashAndStretch = false;

        private Transform _trans;

        /// <summary>
        /// Earliest Time.time at which LateUpdate may run its next step.
        /// </summary>
        private float UpdateTime;
        private CarController myCar;
        public bool debugMode = true;

        /// <summary>
        /// The lagging point the part aims at. The spring moves it toward the target each step.
        /// </summary>
        Vector3 dynamicPos = new Vector3();

        [HideInInspector]
        public Vector3 boneAxis = new Vector3(1, 0, 0);
        public float targetDistance = 2;

        public float bStiffness = 0.1f;
        public float bMass = 0.9f;
        public float bDamping = 0.75f;

        Vector3 force = new Vector3();
        Vector3 acc = new Vector3();
        Vector3 vel = new Vector3();


        public float sideStretch = 0.15f;
        public float frontStretch = 0.2f;

        public float SpeedAngle = 0.4f;


        void Awake()
        {
            _trans = transform;
            myCar = GetComponentInParent<CarController>();

            // The x component is negated once here, so the target sits on the opposite side of the
            // transform along x.
            boneAxis.x = boneAxis.x * -1;

            Vector3 tpos = _trans.position + _trans.TransformDirection(
                new Vector3(boneAxis.x * targetDistance,
                            boneAxis.y * targetDistance,
                            boneAxis.z * targetDistance));
            dynamicPos = tpos;
        }

        void LateUpdate()
        {
            if (GameManager.Instance.CurrentRaceMode == MyData.Data.ePlayType.Speed)
            {
                return;
            }

            if (UpdateTime > Time.time)
            {
                return;
            }
            UpdateTime = Time.time + 0.02f;

            // Speed tilts the target along z, capped at SpeedAngle. For example, speed 60 gives
            // 60/300 = 0.2, but speed 150 gives 0.5, which is capped to 0.4. Moving forward flips
            // the sign.
            boneAxis.z = Mathf.Min(myCar.CurrentSpeed / 300.0f, SpeedAngle);
            if (myCar.IsForward)
                boneAxis.z *= -1;

            // Overwrites the rotation left by the previous LookAt before measuring directions from
            // the transform.
            _trans.rotation = new Quaternion();

            Vector3 bonePos = _trans.TransformDirection(
                new Vector3(boneAxis.x * targetDistance,
                            boneAxis.y * targetDistance,
                            boneAxis.z * targetDistance));
            Vector3 boneUp = _trans.TransformDirection(new Vector3(0, 1, 0));

            Vector3 dynamicTarget = _trans.position + bonePos;

            // Until the race starts, the lagging point is pinned to the target, so there is no
            // sway at the start.
            if (!GameManager.Instance.RaceManager.IsRaceStart())
            {
                _trans.localEulerAngles = Vector3.zero;
                dynamicPos = dynamicTarget;
                return;
            }

            // Spring step. With a gap of 1, stiffness 0.1 and mass 0.9, force is 0.1 and acc is
            // about 0.111. With damping 0.75, vel grows by about 0.028.
            force.x = (dynamicTarget.x - dynamicPos.x) * bStiffness;
            acc.x = force.x / bMass;
            vel.x += acc.x * (1 - bDamping);

            force.y = (dynamicTarget.y - dynamicPos.y) * bStiffness;
            // Gravity pulls only on y, by bGravity/10 per step.
            force.y -= (bGravity / 10);
            acc.y = force.y / bMass;
            vel.y += acc.y * (1 - bDamping);

            force.z = (dynamicTarget.z - dynamicPos.z) * bStiffness;
            acc.z = force.z / bMass;
            vel.z += acc.z * (1 - bDamping);

            dynamicPos += vel + force;

            _trans.LookAt(dynamicPos, boneUp);
            // Adds a fixed 90 degree turn about local Y after facing the lagging point.
            _trans.Rotate(0, 90, 0);

            if (debugMode)
            {
                Debug.DrawRay(transform.position, bonePos, Color.blue);
                Debug.DrawRay(transform.position, boneUp, Color.green);
                Debug.DrawRay(dynamicTarget, Vector3.up * 0.2f, Color.yellow);
                Debug.DrawRay(dynamicPos, Vector3.up * 0.2f, Color.red);

            }
        }
    }

}
