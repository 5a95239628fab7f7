/*
 * Drives an on/off switch bar. Set updates the label, plays three tweens forward for on or in
 * reverse for off, stores the state and reports it to the delegate given to Init. A click flips
 * the stored state. SetAuto locks the switch on with the auto label and does not notify the
 * delegate. Leaving auto restores the saved accelerator-hold option.
 */
namespace UISystem
{
    using UnityEngine;

    using Revolt3;
    using static Revolt3.Constants;

    using Btn = Btn_NGUIEvent;

    public class uBarToggle : MonoBehaviour
    {
        [SerializeField]
        private Btn						btn_;		//!< Button
        [SerializeField]
        private UILabel					labMsg_;	//!< On/Off 표시 Label
        [SerializeField]
        private TweenPosition			twSwitch_;	//!< Switch 이동 Tween
        [SerializeField]
        private TweenPosition			twLab_;		//!< Label 이동 Tween
        [SerializeField]
        private TweenColor				twColor_;	//!< Switch Color Tween

        private bool					state_;		//!< 현재 On/Off 상태
        private DelegateBool			onClick_;	//!< 외부 delegate

        public void Init(DelegateBool _onClick)
        {
            onClick_ = _onClick;
        }

        /// <summary>
        /// Auto를 Enable, Disable 처리. true = On, false == Off
        /// </summary>
        public void SetAuto(bool _auto)
        {
            if (_auto)
            {
                btn_.Disable();
                // Passing auto true keeps the delegate from being called. The label must be set
                // after this call, because Set writes the On text.
                Set(true, true);
                labMsg_.text = STR.ControllerAuto;
            }
            else
            {
                btn_.Enable();
                // Restores the state from the saved option and passes false, so the delegate
                // receives the restored value.
                Set(GameManager.Instance.OptionInfo.Control.IsAccHold, false);
            }
        }

        /// <summary>
        /// On/Off 처리. true = On, false == Off
        /// </summary>
        public void Set(bool _state, bool _auto = false)
        {
            if (_state)
            {
                labMsg_.text = STR.ControllerOn;
                twSwitch_.PlayForward();
                twLab_.PlayForward();
                twColor_.PlayForward();
            }
            else
            {
                labMsg_.text = STR.ControllerOff;
                twSwitch_.PlayReverse();
                twLab_.PlayReverse();
                twColor_.PlayReverse();
            }

            state_ = _state;

            // Only clicks and restores reach the delegate. onClick_ is null until Init is called,
            // and then nothing is reported.
            if (!_auto && onClick_ != null)
            {
                onClick_(state_);
            }
        }

        public void Enable()
        {
            btn_.Enable();
        }

        public void Disable()
        {
            btn_.Disable();
        }

        /// <summary>
        /// 버튼 Click 이벤트
        /// </summary>
        public void OnClick_Item()
        {
            Set(!state_, false);
        }
    }
}
