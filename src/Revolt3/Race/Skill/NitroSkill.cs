/*
 * Tracks a car's nitro gauge: jumps, drifts, near misses and chained perfect-race segments add
 * capacity, and using nitro drains it until it is empty. Update is meant to run each frame; it
 * advances the jump and drift timers, pays out at most one expired near miss per call, then drains
 * the gauge while nitro is active. NearMissState keeps one armed timer per other car, which
 * AddNearMissState rearms and EndNearMissState or OnCollision disarm. Every capacity change goes
 * through CurrentCapacity, which caps at MaxCapacity and reports the fill ratio to the gauge
 * callback, while the other delegates tell listeners when each state starts or ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MyData;
using Revolt3.Car;

namespace Revolt3.Race.Skill
{
    /// <summary>
    /// One armed near-miss timer for a single other car; the near miss pays out when its deadline
    /// passes before it is disarmed.
    /// </summary>
    public class NearMissState
    {
        private CarController otherCar;
        private float DurationTime;

        public NearMissState( CarController v_OtherCar)
        {
            otherCar = v_OtherCar;
            // Constructing the state arms the timer at once, with the same deadline that
            // StartNearMiss sets.
            DurationTime = Time.time + Constants.GlobalWeight_REAL.NearMissTimeFlag;
        }

        public float CurrentSpeed
        {
            get
            {
                // With no car, the other speed counts as zero, so the car's full speed feeds the
                // reward.
                if (otherCar == null)
                    return 0.0f;

                return otherCar.CurrentSpeed;
            }
        }

        public bool Equals( CarController v_OtherCar )
        {
            if( otherCar == v_OtherCar )
                return true;

            return false;
        }

        public void StartNearMiss()
        {
            DurationTime = Time.time + Constants.GlobalWeight_REAL.NearMissTimeFlag;
        }

        public bool Check()
        {
            // A zero deadline means disarmed; once the deadline passes, the first Check returns
            // true and disarms, so each arming pays out at most once.
            if( DurationTime != 0.0f && DurationTime < Time.time )
            {
                DurationTime = 0.0f;
                return true;
            }

            return false;
        }

        public void EndNearMiss()
        {
            DurationTime = 0.0f;
        }

        public void Remove()
        {
            DurationTime = 0.0f;
        }
    }

    [Serializable]
    public class NitroSkill
    {
        public delegate void changeStateNitroGauge( float v_enable );
        public delegate void beginCalcNitroPlus( float capacityBefore);
        public delegate void changeStateJump( bool v_State );
        public delegate void changeStateDrift( bool v_State );
        public delegate void changeStateNearMiss( bool v_State );
        public delegate void changeStatePerfectRace( bool v_State);
        public delegate void useNitro( float _Rate );
        public delegate void visibleNitroItemUIEF();
        public delegate void onFinish();

        public enum STATE
        {
            Jump = 0,
            Drift = 1,
            NearMiss = 2,
            PerfectRace = 3,

            Max,
            STATE_JUMP = Jump,
            STATE_DRIFT = Drift,
            STATE_NEARMISS = NearMiss,
            STATE_PERFECTRACE = PerfectRace,
        };

        /// <summary>
        /// With the drain of 10000 units per second in UpdateNitroUse, a full gauge of 20000 lasts
        /// two seconds.
        /// </summary>
        public float MaxCapacity = 20000f;
        public float AddTopSpeed = 15f;

        public NitroSkill()
        {
            // Reset runs before any callback is assigned, so its OnFinish and gauge notifications
            // reach nobody here.
            Reset();
        }

        /// <summary>
        /// 현재 누적된 능력치
        /// </summary>
        private float _currentCapacity;
        public float CurrentCapacity
        {
            get { return _currentCapacity; }
            set
            {
                // Only the upper bound is enforced here, and callers that subtract clamp to zero
                // themselves. The gauge callback gets the ratio of the clamped value, so 5000 of
                // 20000 reports 0.25.
                if( value > MaxCapacity )
                    value = MaxCapacity;

                if( ChangeStateNitroGauge != null )
                    ChangeStateNitroGauge( value / MaxCapacity );

                _currentCapacity = value;
            }
        }

        /// <summary>
        /// Time before which no new near miss is accepted or paid out; it is set to a cooldown
        /// after each payout.
        /// </summary>
        private float nearMissTime = 0.0f;
        /// <summary>
        /// Indexed by STATE; a flag is set when its event first adds capacity and, for jump and
        /// drift, cleared when that event ends.
        /// </summary>
        private bool[] IsState = new bool[(int)NitroSkill.STATE.Max];
        public bool[] bState
        {
            get { return IsState;  }
        }

        public bool IsUsed { get; private set; }

        public float AddTorque;

        /// <summary>
        /// Airtime and drift time in seconds, with the count of time steps already paid for each,
        /// so a step is paid only once per jump or drift.
        /// </summary>
        private float JumpTime;
        private int JumpTimeIndex;
        private float DriftTime;
        private int DriftTimeIndex;
        /// <summary>
        /// Last nonzero drift value seen; a different value restarts the drift timer.
        /// </summary>
        private int IsDrift;

        private List<NearMissState> nearMissHistory = new List<NearMissState>();

        //np skill event
        public NitroSkill.changeStateNitroGauge ChangeStateNitroGauge;
        public NitroSkill.changeStateJump ChangeStateJump;
        public NitroSkill.changeStateDrift ChangeStateDrift;
        public NitroSkill.changeStateNearMiss ChangeStateNearMiss;
        public NitroSkill.changeStatePerfectRace ChangeStatePerfectRace;
        public NitroSkill.beginCalcNitroPlus BeginCalcNitroPlus;
        public NitroSkill.useNitro UseNitro;
        public NitroSkill.visibleNitroItemUIEF VisibleNitroItemUIEF;
        public NitroSkill.onFinish OnFinish;

        public void OnDestroy()
        {
            ChangeStateNitroGauge = null;
            ChangeStateJump = null;
            ChangeStateDrift = null;
            ChangeStateNearMiss = null;
            ChangeStatePerfectRace = null;
            VisibleNitroItemUIEF = null;
            OnFinish = null;
            UseNitro = null;
        }

        public void Reset()
        {
            IsUsed = false;

            // OnFinish fires on every reset, whether or not nitro was active.
            if( OnFinish != null )
                OnFinish();

            CurrentCapacity = 0.0f;
            // Clears armed near misses and the perfect-race chain, as a collision would.
            OnCollision();

            JumpTime = 0.0f;
            JumpTimeIndex = 0;
            DriftTime = 0.0f;
            DriftTimeIndex = 0;
            IsDrift = 0;
            PerfectRaceIndex = -1;
        }

        public void SetChangeStateNitroGauge()
        {
            ChangeStateNitroGauge(CurrentCapacity / MaxCapacity);
        }

        public bool Use()
        {
            // Refused when the gauge is empty or nitro is already running. The listener receives
            // the fill ratio, so 15000 of 20000 gives 0.75, and Update then drains the gauge.
            if (CurrentCapacity == 0.0f || IsUsed)
                return false;

            IsUsed = true;
            if( UseNitro != null )
                UseNitro( CurrentCapacity / MaxCapacity );

            return true;
        }

        public void UseNitroItem(float ratio)
        {
            // The argument is added as raw capacity units and is not scaled by MaxCapacity; the
            // setter caps the result.
            CurrentCapacity += ratio;
            if( VisibleNitroItemUIEF != null )
                VisibleNitroItemUIEF();
        }

        public float CapacityRate
        {
            get { return CurrentCapacity / MaxCapacity; }
        }

        public void AddNearMissState(CarController v_OtherCar)
        {
            if( v_OtherCar == null )
                return;

            // During the cooldown after a payout, new near misses are ignored entirely.
            if( nearMissTime > Time.time)
                return;

            bool isNewOne = true;
            for (int i = 0; i < nearMissHistory.Count; ++i)
            {
                // An existing entry for the same car is rearmed instead of adding a second one, so
                // each car has at most one entry.
                if ( nearMissHistory[i].Equals(v_OtherCar))
                {
                    nearMissHistory[i].StartNearMiss();
                    isNewOne = false;
                    break;
                }
            }

            if( isNewOne )
            {
                nearMissHistory.Add( new NearMissState(v_OtherCar));
            }
        }

        public void EndNearMissState(CarController v_OtherCar)
        {
            if (v_OtherCar == null)
                return;

            for (int i = 0; i < nearMissHistory.Count; ++i)
            {
                if (nearMissHistory[i].Equals(v_OtherCar))
                {
                    nearMissHistory[i].EndNearMiss();
                }
            }
        }

        public void OnCollision()
        {
            for (int i = 0; i < nearMissHistory.Count; ++i)
            {
                nearMissHistory[i].Remove();
            }
            PerfectRaceIndex = -1;
        }

        /// <summary>
        /// NearMiss에서 달성한 경우, 해당 부스트를 이펙트 과정에서 사용하도록 적용
        /// </summary>
        /// <param name="v_speed"></param>
        public void UpdateNearMissEvent(float v_speed)
        {
            // The relative speed picks a row of the speed table, so 45 with a divisor of 10
            // selects row 4. Table ratios are in ten-thousandths: a ratio of 500 adds 20000 × 500
            // × 0.0001 = 1000 units.
            int nearMissSpeedIndex = ( int )( v_speed / Constants.GlobalWeight_REAL.NitroChargeNearMissSpeed_ );
            MyData.Data.RV3_NitroChargeSpeedTable table = GameManager.GetNitroChargeSpeedTable( nearMissSpeedIndex );

            float capacityBefore = CurrentCapacity;

            if ( table != null )
            {
                CurrentCapacity += MaxCapacity * table.NitroChargeNearMissSpeedRatio * 0.0001f;
            }
            // The flag and callbacks fire even when no table row exists and nothing was added.
            IsState[(int)NitroSkill.STATE.NearMiss] = true;

            if( BeginCalcNitroPlus != null )
                BeginCalcNitroPlus( capacityBefore );

            if( ChangeStateNearMiss != null )
                ChangeStateNearMiss( true );
        }
        public void UpdateJumpEvent(float v_speed, float v_DistanceToGround, float DeltaTime)
        {
            if (PlayerManager.Instance == null)
                return;

            var car = PlayerManager.Instance.LocalPlayer;
            if (car != null)
            {
                // Being within 0.5 of the ground, in water or flipping ends the jump. This reads
                // the local player's car, and if there is none the airtime keeps accumulating.
                if (v_DistanceToGround < 0.5f || car.IsInWater || car.Flipping)
                {
                    // Landing in water during a jump costs a fifth of the full gauge, 4000 units
                    // of 20000, floored at zero.
                    if (car.IsInWater && JumpTime != 0.0f)
                    {
                        float capacityBefore = CurrentCapacity;
                        CurrentCapacity -= MaxCapacity * 0.2f;
                        if (CurrentCapacity < 0.0f)
                            CurrentCapacity = 0.0f;

                        if (BeginCalcNitroPlus != null)
                            BeginCalcNitroPlus(capacityBefore);


                    }

                    if (JumpTime != 0.0f)
                        JumpTime = 0.0f;

                    if (JumpTimeIndex != 0)
                        JumpTimeIndex = 0;

                    if (IsState[(int)NitroSkill.STATE.Jump] == true)
                    {
                        IsState[(int)NitroSkill.STATE.Jump] = false;
                        if( ChangeStateJump != null )
                            ChangeStateJump( false );
                    }

                    // Flipping is cleared only once the car is also near the ground.
                    if (car.Flipping == true && v_DistanceToGround < 0.5f)
                        car.Flipping = false;

                    return;
                }
            }


            JumpTime += DeltaTime;
            // Each whole step of NitroChargeJumpTime_ crossed pays once, and the loop pays every
            // step crossed in one long frame. With a 0.5 step, 1.2 s of airtime pays steps 1 and
            // 2.
            int jumpIndex = (int)(JumpTime / Constants.GlobalWeight_REAL.NitroChargeJumpTime_);
            while (jumpIndex > JumpTimeIndex)
            {
                JumpTimeIndex++;
                MyData.Data.RV3_NitroChargeTimeTable timeTable = GameManager.GetNitroChargeTimeTables(JumpTimeIndex);

                int speedIndex = (int)(v_speed / Constants.GlobalWeight_REAL.NitroChargeJumpSpeed_);
                MyData.Data.RV3_NitroChargeSpeedTable speedTable = GameManager.GetNitroChargeSpeedTable(speedIndex);
                float capacityBefore = CurrentCapacity;
                if (speedTable != null && timeTable != null)
                {
                    // Both ratios are in ten-thousandths, so a speed ratio of 5000 and a time
                    // ratio of 2000 give 20000 × 0.5 × 0.2 = 2000 units per step.
                    CurrentCapacity += MaxCapacity * speedTable.NitroChargeJumpSpeedRatio * 0.0001f * timeTable.NitroChargeJumpTimeRatio * 0.0001f;
                }
                if (CurrentCapacity > MaxCapacity)
                    CurrentCapacity = MaxCapacity;

                // BeginCalcNitroPlus and ChangeStateJump fire only on the first paid step of a
                // jump, with the capacity from before that step.
                if (IsState[(int)NitroSkill.STATE.Jump] == false)
                {
                    IsState[(int)NitroSkill.STATE.Jump] = true;
                    if (BeginCalcNitroPlus != null)
                        BeginCalcNitroPlus(capacityBefore);                    
                    if( ChangeStateJump != null )
                        ChangeStateJump( true );
                }
            }
        }

        public void UpdateDriftEvent(float v_speed, int v_IsDrift, float DeltaTime)
        {
            // A zero drift value ends the drift, resetting its timer and clearing its flag.
            if (v_IsDrift == 0)
            {
                if (DriftTime != 0.0f)
                    DriftTime = 0.0f;

                if (DriftTimeIndex != 0)
                    DriftTimeIndex = 0;

                if (IsState[(int)NitroSkill.STATE.Drift] == true)
                {
                    IsState[(int)NitroSkill.STATE.Drift] = false;
                    if( ChangeStateDrift != null )
                        ChangeStateDrift( false );
                }
                IsDrift = 0;
                return;
            }

            // Switching to another nonzero drift value starts a fresh drift with its own time
            // steps.
            if (IsDrift != v_IsDrift)
            {
                IsDrift = v_IsDrift;

                DriftTime = 0.0f;
                DriftTimeIndex = 0;
            }

            DriftTime += DeltaTime;
            int driftIndex = (int)(DriftTime / Constants.GlobalWeight_REAL.NitroChargeDirftTime_);
            // Capping the step at the time-table count stops payouts once that many steps are
            // paid. With a count of 3 and a 0.5 step, 2 s of drift pays steps 1 to 3 only.
            if (driftIndex > GameManager.GetNitroChargeTimeTablesCount())
                driftIndex = GameManager.GetNitroChargeTimeTablesCount();
            while (driftIndex > DriftTimeIndex)
            {
                DriftTimeIndex++;
                if (DriftTimeIndex > GameManager.GetNitroChargeTimeTablesCount())
                    DriftTimeIndex = GameManager.GetNitroChargeTimeTablesCount();

                MyData.Data.RV3_NitroChargeTimeTable timeTable = GameManager.GetNitroChargeTimeTables(DriftTimeIndex);

                int speedIndex = (int)(v_speed / Constants.GlobalWeight_REAL.NitroChargeDirftSpeed_);
                MyData.Data.RV3_NitroChargeSpeedTable speedTable = GameManager.GetNitroChargeSpeedTable(speedIndex);
                float capacityBefore = CurrentCapacity;
                if (speedTable != null)
                    CurrentCapacity += MaxCapacity * speedTable.NitroChargeDriftSpeedRatio * 0.0001f * timeTable.NitroChargeDriftTimeRatio * 0.0001f;

                if (IsState[(int)NitroSkill.STATE.Drift] == false)
                {
                    IsState[(int)NitroSkill.STATE.Drift] = true;

                    if( BeginCalcNitroPlus != null )
                        BeginCalcNitroPlus(capacityBefore);

                    if( ChangeStateDrift != null )
                        ChangeStateDrift( true );
                }
            }
        }
        /// <summary>
        /// Holds the start index passed on the previous call, or -1 after a reset or collision.
        /// </summary>
        private int PerfectRaceIndex = -1;
        public void UpdatePerfectRaceEvent(int v_EndIndex, int v_StartIndex)
        {
            // The bonus pays when this segment's end index equals the start index remembered from
            // the previous call, as when a call with start 4 is followed by one with end 4. Each
            // call then remembers its own start, so the chain can continue.
            if (PerfectRaceIndex == v_EndIndex)
            {
                float capacityBefore = CurrentCapacity;
                CurrentCapacity += MaxCapacity * Constants.GlobalWeight_REAL.NitroChargePerfectRaceCapacityRatio_ * 0.0001f;
                IsState[(int)NitroSkill.STATE.PerfectRace] = true;

                if( BeginCalcNitroPlus != null )
                    BeginCalcNitroPlus( capacityBefore );

                if( ChangeStatePerfectRace != null )
                    ChangeStatePerfectRace( true );
            }
            PerfectRaceIndex = v_StartIndex;
        }

        public void Update(float v_speed, float v_DistanceToGround, int v_IsDrift, float DeltaTime)
        {
            UpdateJumpEvent(v_speed, v_DistanceToGround, DeltaTime);
            UpdateDriftEvent(v_speed, v_IsDrift, DeltaTime);

            //NearMiss
            if (nearMissTime < Time.time)
            {
                for (int i = 0; i < nearMissHistory.Count; ++i)
                {
                    if (nearMissHistory[i].Check() )
                    {
                        nearMissTime = Time.time + Constants.GlobalWeight_REAL.NitroChargeNearMissCoolTime_;
                        float nearSpeed = v_speed - nearMissHistory[i].CurrentSpeed;
                        if (nearSpeed < 0.0f)
                            nearSpeed = 0.0f;
                        UpdateNearMissEvent(nearSpeed);
                        break;
                    }
                }
            }

            if (IsUsed)
                UpdateNitroUse( DeltaTime );
        }

        public void UpdateNitroUse( float DeltaTime )
        {
            // Drains 10000 units per second; on crossing zero, the gauge is set to zero, nitro
            // stops and OnFinish fires.
            CurrentCapacity -= DeltaTime * 10000f;

            if( CurrentCapacity < 0f )
            {
                CurrentCapacity = 0f;

                IsUsed = false;

                if( OnFinish != null )
                    OnFinish();
            }
        }
    }
}
