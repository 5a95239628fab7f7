/*
 * Shows one car stat, chosen by type_, as a title, a rounded value and a bar. Awake records the
 * bar widths from the prefab, and Start sets the title. Set scales the bar length to where the
 * car's maximum stat lies within the global range, and sets the fill to where the current value
 * lies within that range's minimum and the car's maximum. Set must run after Awake, because the
 * widths are scaled from the recorded values.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;
using static Revolt3.Constants;

namespace UISystem
{
    public class uCarStateItem : MonoBehaviour
    {
        protected enum StateType
        {
            TOP_SPEED,
            ACCELERATION,
            HANDLING,
            NITRO,
            /// <summary>
            /// HEAD_PUBLIC_RELATIONS has no case of its own; Start, GetValue, GetMinValue and
            /// GetMaxValue all give it the nitro branch.
            /// </summary>
            HEAD_PUBLIC_RELATIONS
        }

        /// <summary>
        /// StateType
        /// </summary>
        [SerializeField]
        protected StateType type_;
        /// <summary>
        /// Title Label
        /// </summary>
        [SerializeField]
        private UILabel labTitle_;
        /// <summary>
        /// Value Label
        /// </summary>
        [SerializeField]
        protected UILabel labValue_;
        /// <summary>
        /// Unit 정보 변경을 위한 Widget
        /// </summary>
        [SerializeField]
        protected UIWidget unit_;
        /// <summary>
        /// Bar Slider
        /// </summary>
        [SerializeField]
        protected UISlider barSlider_;

        protected float currentValue_;
        protected float maxValue_;
        protected float minValue_;

        protected float sliderSize_;

        /// <summary>
        /// Holds the full widths, [0] for the background and [1] for the foreground. They are
        /// recorded once, so repeated Set calls scale from the prefab widths instead of shrinking
        /// the bar each time.
        /// </summary>
        private int[] sliderWidth_ = new int[2];

        protected virtual void Awake()
        {
            if (null != barSlider_)
            {
                sliderWidth_[0] = barSlider_.backgroundWidget.width;
                sliderWidth_[1] = barSlider_.foregroundWidget.width;
            }
        }

        void Start()
        {
            // Set Title
            if (StateType.TOP_SPEED == type_)
            {
                labTitle_.text = STR.TopSpeed;
            }
            else if (StateType.ACCELERATION == type_)
            {
                labTitle_.text = STR.Acceleration;
            }
            else if (StateType.HANDLING == type_)
            {
                labTitle_.text = STR.Handling;
            }
            else
            {
                labTitle_.text = STR.Nitro;
            }
        }

        /// <summary>
        /// 초기 Setting.
        /// </summary>
        public virtual void Set(UIState _nowStat, UIState _maxStat)
        {
            // Get Value
            currentValue_ = GetValue(_nowStat);
            maxValue_ = GetValue(_maxStat);
            minValue_ = GetMinValue();

            // 슬라이더 사이즈 계산
            sliderSize_ = Mathf.InverseLerp(minValue_, GetMaxValue(), maxValue_);

            // Slider 값 Setting.
            if (null != barSlider_)
            {
                barSlider_.backgroundWidget.width = (int)(sliderWidth_[0] * sliderSize_);
                barSlider_.foregroundWidget.width = (int)(sliderWidth_[1] * sliderSize_);

                // With a minimum of 100 and a car maximum of 150, a current value of 125 gives
                // 0.5. If the car maximum equals the minimum, InverseLerp returns 0 and the bar is
                // empty.
                barSlider_.value = Mathf.InverseLerp(minValue_, maxValue_, currentValue_);
            }

            // Set Value Label
            if (StateType.TOP_SPEED == type_ || StateType.NITRO == type_)
            {
                labValue_.text = string.Format("{0:0.0}", currentValue_);
            }
            else
            {
                labValue_.text = string.Format("{0:0.000}", currentValue_);
            }

            // The label is resized before the unit widget is re-anchored, so the unit follows the
            // new text width.
            labValue_.MakePixelPerfect();
            unit_.UpdateAnchors();
        }

        /// <summary>
        /// Each stat is rounded up to its display precision before it is used for both the bar and
        /// the label.
        /// </summary>
        protected float GetValue(UIState _state)
        {
            if (StateType.TOP_SPEED == type_)
            {
                return Turncate(_state.UITopSpeed, 1);
            }
            else if (StateType.ACCELERATION == type_)
            {
                return Turncate(_state.UIAccelerator, 3);
            }
            else if (StateType.HANDLING == type_)
            {
                return Turncate(_state.UIHandling, 3);
            }

            return Turncate(_state.UINitro, 1);
        }

        protected float GetMinValue()
        {
            if (StateType.TOP_SPEED == type_)
            {
                return Constants.GlobalWeight_REAL.TopSpeedMin_;
            }
            else if (StateType.ACCELERATION == type_)
            {
                return Constants.GlobalWeight_REAL.AccelerationMin_;
            }
            else if (StateType.HANDLING == type_)
            {
                return Constants.GlobalWeight_REAL.HandlingMin_;
            }

            return Constants.GlobalWeight_REAL.NitroMin_;
        }

        protected float GetMaxValue()
        {
            if (StateType.TOP_SPEED == type_)
            {
                return Constants.GlobalWeight_REAL.TopSpeedMax_;
            }
            else if (StateType.ACCELERATION == type_)
            {
                return Constants.GlobalWeight_REAL.AccelerationMax_;
            }
            else if (StateType.HANDLING == type_)
            {
                return Constants.GlobalWeight_REAL.HandlingMax_;
            }

            return Constants.GlobalWeight_REAL.NitroMax_;
        }

        /// <summary>
        /// 소수점 몇째자리 까지만 보이도록 Turncate
        /// </summary>
        /// <param name="_value">원래 값</param>
        /// <param name="_point">몇번째 까지</param>
        private float Turncate(float _value, int _point)
        {
            // mutiple number
            int mutiple = 1;
            for (int i = 0; i < _point; i++)
            {
                mutiple *= 10;
            }

            // Despite its name, this rounds up with CeilToInt. For example, 12.34 at 1 decimal
            // gives 123.4, which rounds up to 124 and returns 12.4.
            int mutiValue = Mathf.CeilToInt(_value * mutiple);
            return (float)mutiValue / (float)mutiple;
        }
    }
}
