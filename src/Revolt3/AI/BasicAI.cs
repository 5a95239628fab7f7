/*
 * Stub AITemplate subclass. Every override sets its outputs to zero, None or false, and does
 * nothing otherwise. Activate does not change CurrentState, so the car keeps the Stop state set by
 * Init unless CurrentState is assigned elsewhere. In Driving, FixedUpdate would call Move with
 * zero steer and accel.
 */
using UnityEngine;

using Revolt3.Car;

namespace Revolt3.AI
{
    public class BasicAI : AITemplate
    {
        #region Parameter Setting
        public float DetectionRadius = 4f;
        public float DetectionFrequency = 0.4f;
        #endregion

        /// <summary>
        /// out값세팅
        /// </summary>
        public override void AvoidCollide(ref float desiredSpeed, out float steer, out float accel, out eDriftState isDrift)
        {
            // Assigning every out parameter is required by C#. Leaving the desired speed untouched
            // means the base loop's current speed passes through unchanged.
            accel = 0;
            steer = 0;
            isDrift = eDriftState.None;
        }

        /// <summary>
        /// AI슈퍼부스터 관련 처리1
        /// </summary>
        public override void SetAccel(float _accel)
        {

        }

        /// <summary>
        /// AI슈퍼부스터 관련 처리2
        /// </summary>
        public override void UseNitro()
        {

        }

        /// <summary>
        /// 드리프트 여부 제어
        /// </summary>
        /// <param name="isDrift"></param>
        public override void CheckDrift(out eDriftState isDrift)
        {
            isDrift = eDriftState.None;
        }

        /// <summary>
        /// out값세팅
        /// </summary>
        public override void BrakeControl(ref float desiredSpeed, out bool v_IsBack)
        {
            v_IsBack = false;
        }

        /// <summary>
        /// out값세팅
        /// </summary>
        public override void AvoidSteer(out float steer)
        {
            steer = 0;
        }

        protected override void Recovering()
        {

        }

        /// <summary>
        /// Leaves CurrentState untouched, unlike a subclass that switches between Driving and Stop
        /// here.
        /// </summary>
        public override void Activate(bool active)
        {

        }
    }
}
