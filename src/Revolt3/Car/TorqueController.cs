/*
 * Keeps timed envelopes that ramp up, hold and ramp down, used both for added torque and for
 * torque multipliers. The Update overloads fill one envelope's times and value. AdditionalTorque
 * sums the torque envelopes, and TorqueFactor multiplies the factor envelopes onto
 * GroundEffectTorqueRate_. Envelope states are refreshed only inside those two properties and the
 * Update overloads. IsBoosting, IsSlow and IsState therefore read the state as of the last
 * refresh.
 */
using UnityEngine;
using Revolt3.Race;
using Revolt3.Library;
using Revolt3.Race.Item;

namespace Revolt3.Car
{
    public class TorqueController
    {
        /// <summary>
        /// One envelope. It rises over startTime..increaseEndTime, holds until durationEndTime,
        /// then falls until decreaseEndTime.
        /// </summary>
        private class ControlData
        {
            public enum State
            {
                None,
                Increasing, // 증가
                Duration,   // 지속
                Decreasing, // 감소
            }

            public State Current = State.None;

            public float value = 0f;
            public float startTime = 0f;
            public float increaseEndTime = 0f;
            public float decreaseEndTime = 0f;
            public float durationEndTime = 0f;

            /// <summary>
            /// Picks the first phase whose end time is still ahead. For example, with start 10,
            /// rise 0.5, hold 2 and fall 1, the ends are 10.5, 12.5 and 13.5. Time 11 is Duration,
            /// 13 is Decreasing and 14 is None. If increaseEndTime equals startTime, the Increasing
            /// phase is skipped.
            /// </summary>
            public void UpdateCurrentState()
            {
                if (increaseEndTime > Time.time)
                {
                    Current = State.Increasing;
                }
                else if (durationEndTime > Time.time)
                {
                    Current = State.Duration;
                }
                else if (decreaseEndTime > Time.time)
                {
                    Current = State.Decreasing;
                }
                else
                {
                    Current = State.None;
                }
            }
        }

        public enum TorqueType
        {
            AI,
            StartBooster,
            Max,
        }

        public enum FactorType
        {
            BoosterZone,
            ElectricPulse,
            IceBullet,
            ShockWave,
            IceZone,
            Max,
        }

        /// <summary>
        /// Base of TorqueFactor. All factor envelopes multiply onto it, so a value of 0 makes the
        /// result 0. A value above 1 also counts as boosting.
        /// </summary>
        public float GroundEffectTorqueRate_ = 0f;

        /// <summary>
        /// Indexed by casting the enum. Max only sizes the arrays and is not a valid index.
        /// </summary>
        private ControlData[] TorqueData = new ControlData[(int)TorqueType.Max];
        private ControlData[] FactorData = new ControlData[(int)FactorType.Max];

        public TorqueController()
        {
            for (int i = 0; i < TorqueData.Length; ++i)
            {
                TorqueData[i] = new ControlData();
            }

            for (int i = 0; i < FactorData.Length; ++i)
            {
                FactorData[i] = new ControlData();
            }
        }

        public bool IsBoosting
        {
            get
            {
                if (FactorData[(int)FactorType.BoosterZone].Current != ControlData.State.None
                    || TorqueData[(int)TorqueType.StartBooster].Current != ControlData.State.None
                    || GroundEffectTorqueRate_ > 1f)
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsState(TorqueType _Type)
        {
            ControlData d = TorqueData[(int)_Type];

            if (d.Current == ControlData.State.None)
            {
                return false;
            }

            return true;
        }

        public bool IsState(FactorType _Type)
        {
            ControlData d = FactorData[(int)_Type];

            if (d.Current == ControlData.State.None)
            {
                return false;
            }

            return true;
        }

        public bool IsSlow
        {
            get
            {
                if (FactorData[(int)FactorType.ShockWave].Current == ControlData.State.None
                    && FactorData[(int)FactorType.IceBullet].Current == ControlData.State.None
                    && FactorData[(int)FactorType.ElectricPulse].Current == ControlData.State.None
                    && FactorData[(int)FactorType.IceZone].Current == ControlData.State.None)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 시간에 따른 추가 토크를 얻어오는 프로퍼티
        /// </summary>
        public float AdditionalTorque
        {
            get
            {
                float torque = 0;

                // Entries already at None are skipped without a refresh. An entry becomes active
                // again only through an Update overload.
                for (int i = 0; i < (int)TorqueType.Max; ++i)
                {
                    ControlData d = TorqueData[i];

                    if (d.Current == ControlData.State.None)
                    {
                        continue;
                    }

                    d.UpdateCurrentState();

                    switch (d.Current)
                    {
                        case ControlData.State.Increasing:
                            {
                                // Ramps linearly from 0 to the full value. With value 100 over
                                // 10..10.5, time 10.25 gives r = 0.5 and adds 50.
                                float r = Mathf.InverseLerp(d.startTime, d.increaseEndTime, Time.time);
                                torque += Mathf.Lerp(0f, d.value, r);
                            }
                            break;
                        case ControlData.State.Duration:
                            torque += d.value;
                            break;
                        case ControlData.State.Decreasing:
                            {
                                // Ramps back down to 0 over the fall window. Halfway through, it
                                // adds half the value.
                                float r = Mathf.InverseLerp(d.durationEndTime, d.decreaseEndTime, Time.time);
                                torque += Mathf.Lerp(d.value, 0f, r);
                            }
                            break;
                    }
                }

                return torque;
            }
        }

        /// <summary>
        /// 시간에 따른 토크 팩터를 얻어오는 프로퍼티
        /// </summary>
        public float TorqueFactor
        {
            get
            {
                // Factors combine by multiplication. With a base of 1, one factor of 0.5 and
                // another of 1.5 both in Duration give 0.75.
                float factor = GroundEffectTorqueRate_;

                for (int i = 0; i < (int)FactorType.Max; ++i)
                {
                    ControlData d = FactorData[i];

                    if (d.Current == ControlData.State.None)
                    {
                        continue;
                    }

                    d.UpdateCurrentState();

                    switch (d.Current)
                    {
                        case ControlData.State.Increasing:
                            {
                                float r = Mathf.InverseLerp(d.startTime, d.increaseEndTime, Time.time);
                                // Ramps from 1 rather than 0, so a factor starts with no effect
                                // and eases in.
                                factor *= Mathf.Lerp(1f, d.value, r);
                            }
                            break;
                        case ControlData.State.Duration:
                            factor *= d.value;
                            break;
                        case ControlData.State.Decreasing:
                            {
                                float r = Mathf.InverseLerp(d.durationEndTime, d.decreaseEndTime, Time.time);
                                factor *= Mathf.Lerp(d.value, 1f, r);
                            }
                            break;
                    }
                }

                return factor;
            }
        }

        /// <summary>
        /// Starts a factor envelope with no rise. It holds for duration, then eases back over
        /// decelationTime_. Calling it again restarts the envelope and replaces the value.
        /// </summary>
        public void Update(FactorType type, float duration, float decelationTime_, float _Factor)
        {
            ControlData d = FactorData[(int)type];
            d.value = _Factor;
            d.startTime = d.increaseEndTime = Time.time;
            d.durationEndTime = d.increaseEndTime + duration;
            d.decreaseEndTime = d.durationEndTime + decelationTime_;

            d.UpdateCurrentState();
        }

        public void Update(FactorType type, float duration, float _Factor)
        {
            Update(type, duration, 0, _Factor);
        }

        /// <summary>
        /// Full three-phase envelope whose timings and value come from the item.
        /// </summary>
        public void Update(FactorType type, BoosterItem item)
        {
            ControlData d = FactorData[(int)type];
            d.value = item.Value;
            d.startTime = Time.time;
            d.increaseEndTime = Time.time + item.IncreaseTime;
            d.durationEndTime = d.increaseEndTime + item.DurationTime;
            d.decreaseEndTime = d.durationEndTime + item.DecelerationTime;

            d.UpdateCurrentState();
        }

        public void Update(TorqueType type, BoosterItem item)
        {
            ControlData d = TorqueData[(int)type];
            d.value = item.Value;
            d.startTime = Time.time;
            d.increaseEndTime = Time.time + item.IncreaseTime;
            d.durationEndTime = d.increaseEndTime + item.DurationTime;
            d.decreaseEndTime = d.durationEndTime + item.DecelerationTime;

            d.UpdateCurrentState();
        }

        /// <summary>
        /// Step envelope: there is no rise and no fall because decreaseEndTime equals
        /// durationEndTime. The torque drops to 0 as soon as duration ends.
        /// </summary>
        public void Update(TorqueType type, float duration, float torque)
        {
            ControlData d = TorqueData[(int)type];
            d.value = torque;
            d.startTime = d.increaseEndTime = Time.time;
            d.durationEndTime = d.increaseEndTime + duration;
            d.decreaseEndTime = d.durationEndTime;

            d.UpdateCurrentState();
        }
    }
}
