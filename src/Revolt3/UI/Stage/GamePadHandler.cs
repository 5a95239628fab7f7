/*
 * Turns the on-screen race controls into virtual input for CrossPlatformInputManager, and lays
 * those controls out for the control scheme the player chose. NGUI callbacks on the buttons call
 * OnClick, OnPointerDown and OnPointerUp, which set named buttons and axes. The two steering
 * arrows each keep a held flag, so letting go of one arrow hands steering back to the other. Start
 * links the local player's nitro and flip callbacks, then runs Reset, which calls ResetControl;
 * ResetControl hides the controls during replay and otherwise shows and places the buttons, wheel
 * or slide for each ControlInfo.TYPE. HandlingCarSliding follows the horizontal drag of one touch
 * and eases it back to zero after release.
 */
using UnityEngine;
using System.Collections;
using Revolt3.Library.Input;
using Revolt3.Library;
using Revolt3;
using Revolt3.Race.Item;

namespace Revolt3.UI.Stage
{
    /// <summary>
    /// Exposes the live wheel angle and slide distance through the properties below and blinks
    /// buttons for drift help. HandlingWheel, HandlingSlide and the control buttons are used
    /// without null checks, so they must be assigned in the scene.
    /// </summary>
    public class GamePadHandler : Revolt3.UI.UIHandler
    {
        /// <summary>
        /// Chooses which side the drift help blinks. Left_Right swaps sides after every blink
        /// phase, and None is the idle value kept in playDriftType_.
        /// </summary>
        public enum DriftType
        {
            Left,
            Right,
            Left_Right,
            None,
        };

        /// <summary>
        /// When any of these three button references is null, the setter that owns it
        /// (SetRaceItemButtonState, SetNitroButtonState, SetFlipButtonState) returns without
        /// changing anything.
        /// </summary>
        [SerializeField] private UIButton NGUI_RaceItemButton = null;
        [SerializeField] private UIButton NGUI_nitroButton = null;
        [SerializeField] private UIButton NGUI_FlipButton = null;
        [SerializeField] private UISprite icon_nitroBG = null;

        [SerializeField] private GameObject EF_RaceItemButton = null;

        /// <summary>
        /// SetRaceItemButtonState turns this animation off when a real item type is shown, so the
        /// static icon replaces it; PlayRaceItemIconAni turns it back on.
        /// </summary>
        [SerializeField] private UISpriteAnimation RaceItem_IconAni = null;
        [SerializeField] private UISprite RaceItem_Icon = null;

        // 자동 레이스 버튼
        [SerializeField] private uAutoRaceBtn autoRaceBtn_;

        /// <summary>
        /// Start hides these anchors for multiplay observers; ResetControl also toggles AnchorB.
        /// </summary>
        [SerializeField] private GameObject AnchorL = null;
        [SerializeField] private GameObject AnchorR = null;
        [SerializeField] private GameObject AnchorB = null;

        /// <summary>
        /// Of all the control types, ResetControl shows this panel only for ButtonC and ButtonD.
        /// </summary>
        [SerializeField] private GameObject HandlingPanelAll = null;

        /// <summary>
        /// Shown for the Wheel and Wheel_Flip layouts. Start sets its LimitedAngle from the global
        /// weight table.
        /// </summary>
        [SerializeField] private MyUIDragRotationView HandlingWheel = null;
        [SerializeField] private HandlingCarSliding HandlingSlide = null;

        /// <summary>
        /// Steering arrows used by the ButtonA, ButtonB and ButtonB_Flip layouts; drift help also
        /// blinks them.
        /// </summary>
        [SerializeField] private uUIControlBtn leftBtn = null;
        [SerializeField] private uUIControlBtn rightBtn = null;

        /// <summary>
        /// Left-side and right-side copies of accelerator and brake. Each layout turns on one copy,
        /// both copies or neither.
        /// </summary>
        [SerializeField] private uUIControlBtn accBtnL = null;
        [SerializeField] private uUIControlBtn accBtnR = null;
        [SerializeField] private uUIControlBtn BrakeBtnL = null;
        [SerializeField] private uUIControlBtn BrakeBtnR = null;

        [SerializeField] private GameObject PauseButton = null;
        [SerializeField] private GameObject CameraButton = null;

        public float HandlingWheelAngle { get { return HandlingWheel.CurrentAngle; } }
        public bool PressedHandlingWheel { get { return HandlingWheel.pressed; } }

        public float HandlingSlideDistance { get { return HandlingSlide.CurrentDistance; } }
        public bool PressedHandlingSlide { get { return HandlingSlide.pressed; } }

        /// <summary>
        /// Starts at -1 so the first SetNitroButtonState call differs from it. For example, Reset
        /// passes 0.0, which is not equal to -1, so the disabled state and sprites are applied.
        /// </summary>
        private float nitroRate = -1.0f;

		/// <summary>
		/// Becomes true only once the local player and its Nitro exist. Until then, each
		/// LinkDelegate call tries again.
		/// </summary>
		private bool InitLinked = false;

        /// <summary>
        /// 0 means no deadline is armed; any other value is an absolute Time.time set by
        /// SetFlipButtonState. autoFlipTime keeps 1.0 until Start reads the table value.
        /// </summary>
        private float autoFlipTimer = 0;
        private float autoFlipTime = 1.0f;

        /// <summary>
        /// Order matters: links the callbacks, rebuilds the layout through Reset, loads the tuning
        /// values, and only then hides the parts an observer doesn't need, so the layout cannot
        /// turn them back on.
        /// </summary>
        void Start ()
        {
            LinkDelegate();

            Reset();

            autoFlipTimer = 0;
            autoFlipTime = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.AutoFlipTime).Value;
            
            HandlingWheel.LimitedAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.WheelControlMaxAngleView).Value;

            // 관전자는 필요없는 UI정보 제거!
            if (GameManager.Instance.CurrentGameMode.Equals(eGameMode.MULTIPLAY) == true
                && Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.IsMyObserver == true)
            {
                // Each reference is checked on its own, so a missing anchor does not stop the
                // others from hiding. If Reset runs again later, ResetControl turns AnchorB and
                // the layout parts back on.
                if (HandlingPanelAll)
                {
                    HandlingPanelAll.SetActive(false);
                }
                if (AnchorR)
                {
                    AnchorR.SetActive(false);
                }
                if (AnchorL)
                {
                    AnchorL.SetActive(false);
                }
                if (AnchorB)
                {
                    AnchorB.SetActive(false);
                }
                if (HandlingSlide)
                {
                    HandlingSlide.gameObject.SetActive(false);
                }
                if (CameraButton)
                {
                    CameraButton.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Polls the auto flip deadline. Once Time.time passes it, the timer goes back to 0, so the
        /// check fires once for each deadline.
        /// </summary>
        private void Update()
        {
            if(autoFlipTimer != 0)
            {
                if(autoFlipTimer < Time.time)
                {
                    autoFlipTimer = 0;
                    if(NGUI_FlipButton.gameObject.activeInHierarchy)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The held flag is set before steering so the release handlers know that left is down; -1
        /// makes the horizontal axis negative.
        /// </summary>
        public void NGUI_OnPointerDownLeft()
        {
            OnButtonLeft_ = true;
            OnPointerDownOfDirctionArrow(-1);
        }

        public void NGUI_OnPointerDownRight()
        {
            OnButtonRight_ = true;
            OnPointerDownOfDirctionArrow(+1);
        }

        /// <summary>
        /// Camera, pause, auto race, nitro, item and flip are one-shot actions: OnClick presses and
        /// releases the named button in the same call.
        /// </summary>
        public void NGUI_OnClick_Cam()
        {
            OnClick(Constants.Input.Camera);
        }

        public void OnClick_Pause()
        {
            OnClick(Constants.Input.Cancel);
        }

        public void OnClick_AutoRace()
        {
            OnClick(Constants.Input.AutoRace);
        }

        public void NGUI_OnClick_Nitro()
        {
            OnClick(Constants.Input.Nitro);
        }

        public void NGUI_OnClick_RaceItem()
        {
            OnClick(Constants.Input.RaceItem);
        }

        public void NGUI_OnClick_Flip()
        {
            OnClick(Constants.Input.Flip);
        }
        
        /// <summary>
        /// A press sets both the button state and the positive axis for Accel; the matching release
        /// clears both.
        /// </summary>
        public void NGUI_OnPress_Accel()
        {
            OnPointerDown(Constants.Input.Accel);
            Revolt3.Library.Input.CrossPlatformInputManager.SetAxisPositive(Constants.Input.Accel);
        }

        public void NGUI_OnPress_Brake()
        {
            OnPointerDown(Constants.Input.Brake);
            Revolt3.Library.Input.CrossPlatformInputManager.SetAxisPositive(Constants.Input.Brake);
        }

        /// <summary>
        /// Returns while the state of either accelerator button still reads Pressed, leaving Accel
        /// down and its axis positive. Brake release has no such check.
        /// </summary>
        public void NGUI_OnRelease_Accel()
        {
            Debug.Log("NGUI_OnRelease_Accel, " + accBtnL.state + ", " + accBtnR.state);
            // 우측, 좌측 버튼은 동시에 쓰이지 않도록 하자.
			if (accBtnL.state == UIButtonColor.State.Pressed || accBtnR.state == UIButtonColor.State.Pressed)
				return;
            
			OnPointerUp(Constants.Input.Accel);
            Revolt3.Library.Input.CrossPlatformInputManager.SetAxisZero(Constants.Input.Accel);
        }

        public void NGUI_OnRelease_Brake()
        {
            OnPointerUp(Constants.Input.Brake);
            Revolt3.Library.Input.CrossPlatformInputManager.SetAxisZero(Constants.Input.Brake);
        }

        /// <summary>
        /// A drag-out only reports the event to the input manager; the axis is left as it is.
        /// </summary>
        public void NGUI_OnDragOut_Accel()
        {
            OnPointerDragOut(Constants.Input.Accel);
        }

        public void NGUI_OnDragOut_Brake()
        {
            OnPointerDragOut(Constants.Input.Brake);
        }
        
        /// <summary>
        /// Down then up within one call, so the manager sees a complete press before the next
        /// frame.
        /// </summary>
        public void OnClick(string btnName)
        {
            OnPointerDown(btnName);
            OnPointerUp(btnName);
        }

        public void OnPointerDown(string btnName)
        {
            CrossPlatformInputManager.SetButtonDown(btnName);
        }

        public void OnPointerUp(string btnName)
        {
            CrossPlatformInputManager.SetButtonUp(btnName);
        }
        
        public void OnPointerDragOver(string btnName)
        {
            CrossPlatformInputManager.SetButtonDragOver(btnName);
        }

        public void OnPointerDragOut(string btnName)
        {
            CrossPlatformInputManager.SetButtonDragOut(btnName);
        }
        
        // 조작 버튼을 누르면 Axis값을 갱신 후 누르고 있음을 전달
        public void OnPointerDownOfDirctionArrow(int direction)
        {
            if (direction == 1)
            {
                CrossPlatformInputManager.SetAxisPositive(Constants.Input.Horizontal);
            }
            else if (direction == -1)
            {
                CrossPlatformInputManager.SetAxisNegative(Constants.Input.Horizontal);
            }
            
            CrossPlatformInputManager.SetButtonDown(Constants.Input.Horizontal);
        }

        bool OnButtonLeft_ = false;
        /// <summary>
        /// Example: hold left (axis negative), then hold right (axis positive), then release left.
        /// Right is still flagged, so +1 is applied again and the car keeps turning right instead
        /// of centring.
        /// </summary>
        public void OnPointerUpOfDirectionArrow_Left()
        {
            OnButtonLeft_ = false;
            if(OnButtonRight_)
            {
                OnPointerDownOfDirctionArrow(+1);
            }
            else
            {
                OnPointerUpOfDirectionArrow();
            }
        }

        bool OnButtonRight_ = false;
        /// <summary>
        /// Mirror of the left release: if left is still flagged, steering goes back to -1;
        /// otherwise the axis is centred.
        /// </summary>
        public void OnPointerUpOfDirectionArrow_Right()
        {
            OnButtonRight_ = false;
            if(OnButtonLeft_)
            {
                OnPointerDownOfDirctionArrow(-1);
            }
            else
            {
                OnPointerUpOfDirectionArrow();
            }
        }

        /// <summary>
        /// Zeroes the horizontal axis and releases the Horizontal button, whichever arrow was held.
        /// </summary>
        public void OnPointerUpOfDirectionArrow()
        {
            CrossPlatformInputManager.SetAxisZero(Constants.Input.Horizontal);
            CrossPlatformInputManager.SetButtonUp(Constants.Input.Horizontal);
        }

        /// <summary>
        /// Activates the object again and rebuilds the layout. Both arrow flags are cleared before
        /// steering is released, so a later arrow release cannot bring back a stale direction.
        /// Brake is released, the item button is emptied and the nitro button is set to a rate of
        /// 0.
        /// </summary>
        public override void Reset()
        {
            base.gameObject.SetActive(true);
            ResetControl();

            OnButtonLeft_ = false;
            OnButtonRight_ = false;
            OnPointerUpOfDirectionArrow();

            NGUI_OnRelease_Brake();
            
			autoRaceBtn_.SetAutoRace(GameManager.Instance.IsAutoRace);
            SetRaceItemButtonState(Revolt3.Race.Item.Base.TYPE.None);
            SetNitroButtonState(0.0f);
        }

		/// <summary>
		/// Assigns the nitro gauge and flip state callbacks of the local player to this handler.
		/// Calls after a successful link return at once, so the delegates are assigned only once.
		/// </summary>
		public void LinkDelegate()
		{
			if (InitLinked) return;

			Car.CarController player = Revolt3.Library.Singleton<PlayerManager>.Instance.LocalPlayer;
			if (player != null && player.Nitro != null)
			{
				InitLinked = true;
				//나이트로가 사용 가능여부, 사용량을 변경함
				player.Nitro.ChangeStateNitroGauge = new Race.Skill.NitroSkill.changeStateNitroGauge(SetNitroButtonState);
				player.Nitro.SetChangeStateNitroGauge();
                //역주행 on
				player.changeFlipState = new Car.CarController.ChangeStateFlip(SetFlipButtonState);
			}
		}
        /// <summary>
        /// Asking for the type that is already playing does nothing, so the blink phase is not
        /// restarted. A different type stops the running coroutine and starts a new one; it is
        /// started by name because StopCoroutine(string) only stops coroutines started with a
        /// string.
        /// </summary>
        public void PlayDriftHelpEffect(DriftType _type)
        {
            if(IsPlayingDriftEffect == true
                && _type == playDriftType_)
            {
                return;
            }

            this.StopCoroutine("CorPlayDriftHelpEffect");

            playDriftType_ = _type;
            IsPlayingDriftEffect = true;
            this.StartCoroutine("CorPlayDriftHelpEffect");
        }

        /// <summary>
        /// Clearing the flag ends the coroutine loop the next time it wakes, up to 0.8 s later. All
        /// four blinks are switched off here at once because the coroutine never clears them
        /// itself.
        /// </summary>
        public void StopDriftHelpEffect()
        {
            if(IsPlayingDriftEffect == false)
            {
                return;
            }


            playDriftType_ = DriftType.None;
            IsPlayingDriftEffect = false;
            BrakeBtnL.SetBlink(false);
            BrakeBtnR.SetBlink(false);
            leftBtn.SetBlink(false);
            rightBtn.SetBlink(false);
        }

        private DriftType playDriftType_ = DriftType.None;
        private bool IsPlayingDriftEffect = false;

        /// <summary>
        /// Reads the type once at the start. Each phase sets all four blinks, so switching types
        /// fully overwrites the previous pattern.
        /// </summary>
        private IEnumerator CorPlayDriftHelpEffect()
        {
            bool _isLeft = false;
            DriftType _type = playDriftType_;
            if(_type == DriftType.Left 
                || _type == DriftType.Left_Right)
            {
                _isLeft = true;
            }

            // If either brake button is inactive, both brake blinks are set on the chosen side, so
            // whichever brake is visible blinks. Example: Left with both brakes active blinks
            // leftBtn and BrakeBtnR only; Left with one brake blinks leftBtn and both brakes.
            bool _oneBrake = false;
            if(BrakeBtnL.activeSelf == false
                || BrakeBtnR.activeSelf == false)
            {
                _oneBrake = true;
            }

            while(IsPlayingDriftEffect == true)
            {
                if(_isLeft)
                {
                    leftBtn.SetBlink(true);
                    rightBtn.SetBlink(false);
                    if(_oneBrake)
                    {
                        BrakeBtnL.SetBlink(true);
                    }
                    else
                    {
                        BrakeBtnL.SetBlink(false);
                    }
                    BrakeBtnR.SetBlink(true);
                }
                else
                {
                    leftBtn.SetBlink(false);
                    rightBtn.SetBlink(true);
                    if(_oneBrake)
                    {
                        BrakeBtnR.SetBlink(true);
                    }
                    else
                    {
                        BrakeBtnR.SetBlink(false);
                    }
                    BrakeBtnL.SetBlink(true);
                }
                
                // Each blink phase lasts 0.8 s. For Left_Right the side flips after every wait:
                // left, right, left, and so on.
                yield return new WaitForSeconds(0.8f);

                if(_type == DriftType.Left_Right)
                {
                    _isLeft = !_isLeft;
                }
            }
        }

		/// <summary>
		/// Only sets the pressed look of the accelerator buttons that exist; this method does not
		/// touch the input manager axes.
		/// </summary>
		public void AutoAccelHandling( bool isAutoAccel )
		{
			if( true == isAutoAccel )
			{
				if( null != accBtnL )
					accBtnL.SetPress( true );
				if( null != accBtnR )
					accBtnR.SetPress( true );
			}
			else
			{
				if( null != accBtnL )
					accBtnL.SetPress( false );
				if( null != accBtnR )
					accBtnR.SetPress( false );
			}
		}

        public void AutoRaceBtn( bool v_IsAutoRace )
        {
            autoRaceBtn_.SetAutoRace( v_IsAutoRace );
        }

        /// <summary>
        /// Blinks or stops blinking both accelerator copies together, whether or not they are
        /// active.
        /// </summary>
        public void EnableTweenAlphaAccel( bool v_Enable )
        {
            accBtnL.SetBlink( v_Enable );
            accBtnR.SetBlink( v_Enable );
        }

        /// <summary>
        /// A rate above 0 enables the button, and a rate of 1 or more switches to the lit sprite
        /// set. Example: 0.5 gives an enabled button with the normal sprites, 1.0 gives the lit
        /// sprites, and 0 disables it. A rate equal to the last one is skipped, and sprites are
        /// reassigned only when the normal sprite actually changes.
        /// </summary>
        public void SetNitroButtonState(float v_Rate)
        {
            if (NGUI_nitroButton == null)
                return;
           
            if (nitroRate != v_Rate)
            {
                if (v_Rate > 0.0f)
                {
                    NGUI_nitroButton.isEnabled = true;
                }
                else
                {
                    NGUI_nitroButton.isEnabled = false;
                }

                if (v_Rate >= 1.0f)
                {
                    if (!NGUI_nitroButton.normalSprite.Equals("N_on-nitro_light"))
                    {
                        NGUI_nitroButton.normalSprite = "N_on-nitro_light";
                        NGUI_nitroButton.hoverSprite = "N_on-nitro_light";
                        NGUI_nitroButton.pressedSprite = "N_on-nitro_light";
                        NGUI_nitroButton.disabledSprite = "N_nomal";
                        icon_nitroBG.spriteName = "nitro_on_round-gradation";
                    }
                }
                else
                {
                    if (!NGUI_nitroButton.normalSprite.Equals("N_nomal"))
                    {
                        NGUI_nitroButton.normalSprite = "N_nomal";
                        NGUI_nitroButton.hoverSprite = "N_nomal_white";
                        NGUI_nitroButton.pressedSprite = "N_nomal_white";
                        NGUI_nitroButton.disabledSprite = "N_nomal";
                        icon_nitroBG.spriteName = "nitro_no_round-gradation";
                    }
                }

                nitroRate = v_Rate;
            }
        }

        /// <summary>
        /// Sets only the flip button's own active flag; it is not reported to the flip callback or
        /// the auto flip timer.
        /// </summary>
        public void SetActiveFlipButton(bool _enable)
        {
            if(NGUI_FlipButton == null)
            {
                return;
            }
            
            NGUI_FlipButton.gameObject.SetActive(_enable);
        }

        /// <summary>
        /// Uses activeInHierarchy, so this returns false when a parent object is hidden, even if
        /// the button itself is active.
        /// </summary>
        public bool GetActiveFlipButton()
        {
            if(NGUI_FlipButton == null)
            {
                return false;
            }
            else
            {
                return NGUI_FlipButton.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Target of the player's flip callback; returns the requested state, or false when the
        /// button is missing. With auto race or auto flip on, showing the button arms a deadline
        /// and hiding it clears the deadline. Example: at Time.time 10 with autoFlipTime 1, the
        /// deadline is 11 and Update clears it once time passes 11.
        /// </summary>
        public bool SetFlipButtonState(bool enable)
        {
            if(NGUI_FlipButton == null)
            {
                return false;
            }
            
            // 3.22 플립 버튼 변경시 auto flip관련코드
            if(GameManager.Instance.IsAutoRace || GameManager.Instance.IsAutoFlip == true)
            {
                autoFlipTimer = Time.time + autoFlipTime;
                
                if (enable == false)
                {
                    autoFlipTimer = 0;
                }
            }
            
            NGUI_FlipButton.gameObject.SetActive(enable);
            return enable;
        }
        
        /// <summary>
        /// None disables the button and hides the icon and the effect, leaving the icon animation
        /// as it is. Any other type stops the animation, shows the icon and takes its sprite from
        /// GetRaceItemIcon.
        /// </summary>
        public void SetRaceItemButtonState(Revolt3.Race.Item.Base.TYPE v_Type)
        {
            if (NGUI_RaceItemButton == null)
                return;

            bool isEnabled = false;

            if (v_Type != Revolt3.Race.Item.Base.TYPE.None)
            {
                isEnabled = true;
                RaceItem_IconAni.enabled = false;

                RaceItem_Icon.spriteName = GetRaceItemIcon(v_Type);
            }

            NGUI_RaceItemButton.isEnabled = isEnabled;
            RaceItem_Icon.gameObject.SetActive(isEnabled);

            if (EF_RaceItemButton != null)
            {
                EF_RaceItemButton.SetActive(isEnabled);
            }
        }

        /// <summary>
        /// Shows the icon and starts its animation; the next SetRaceItemButtonState call with a
        /// real type stops it.
        /// </summary>
        public void PlayRaceItemIconAni()
        {
            RaceItem_Icon.gameObject.SetActive(true);
            RaceItem_IconAni.enabled = true;
        }
        
        #region UI Point List - 31.10.2015
        /// <summary>
        /// Looked up by position with the int value of Base.TYPE, so the order must follow the
        /// enum's numeric values.
        /// </summary>
        private string[] iconList = {
                                        "icon_niro_100",            // 나이트로
                                        "icon_fireworks_100",       // 파이어웍스
                                        "icon_waterbomb_100",       // 워터밤
                                        "icon_star_100",            // 스타
                                        "icon_powerrocket_100",     // 파워로켓
                                        "icon_shockwave_100",       // 쇼크웨이브
                                        "icon_electropulse_100",    // 일렉토펄스
                                        "icon_icebullet_100",       // 아이스불렛
                                        "icon_shockwave_100",       // 우주넛트수류탄
                                        "icon_butter_100",          // 버터
                                        "icon_shield_100",          // 쉴드
                                        "icon_superbooster_100",    // 슈퍼부스터
                                        "icon_nitro_100",           // 미니나이트로
                                    };

        /// <summary>
        /// SteerSize1 gives the wide, centred colliders of the ButtonA arrows; SteerSize3 with
        /// SteerCenter3 gives the smaller, offset colliders used by ButtonB and ButtonB_Flip.
        /// </summary>
        private Vector3 SteerSize1 = new Vector3(600.0f, 160.0f, 0.0f);
        private Vector3 SteerSize3 = new Vector3(350.0f, 300.0f, 0.0f);
        private Vector3 SteerCenter3 = new Vector3(-70.0f, 0.0f, 0.0f);

        /// <summary>
        /// Valid indexes run from 0 to 12 for the 13 entries. Anything outside that range, such as
        /// 13 or a negative value, returns string.Empty.
        /// </summary>
        private string GetRaceItemIcon(Revolt3.Race.Item.Base.TYPE v_Type)
        {
            var res = string.Empty;
            
            int typeIndex = (int)v_Type;
            if (typeIndex >= 0 && typeIndex <= iconList.Length - 1)
            {
                res = iconList[typeIndex];
            }
            
            return res;
        }
        #endregion

        /// <summary>
        /// Forwards to the auto race button only when it is assigned.
        /// </summary>
        public void FinishedAutoRaceDesc()
        {
            if( autoRaceBtn_ )
            {
                autoRaceBtn_.FinishedAutoRaceDesc();
            }
        }

        /// <summary>
        /// Drift help is stopped first so no blink survives a layout change. In replay, the
        /// steering parts and the auto race button are hidden and the method returns before any
        /// layout is applied. Otherwise AnchorB is shown, the auto race button is hidden in WGP and
        /// MULTIPLAY, and one branch per control type sets visibility and hard-coded local
        /// positions. The _Flip variants mirror the x coordinates (ButtonB arrows sit at -544 and
        /// -322, ButtonB_Flip at 322 and 544). A type that matches no branch leaves the previous
        /// layout as it was.
        /// </summary>
        public void ResetControl()
		{
            StopDriftHelpEffect();

            if (ReplayMgr.Ins.State == ReplayMgr.STATE.Replay) // 리플레이 모드면 스킵
            {
				if( HandlingPanelAll )
					HandlingPanelAll.SetActive( false );
				if( HandlingSlide )
					HandlingSlide.gameObject.SetActive( false );
				if( AnchorB )
					AnchorB.SetActive (false);
				if( autoRaceBtn_ )
					autoRaceBtn_.SetActive (false);
				return;
			}

            if( AnchorB )
                AnchorB.SetActive (true);
			if( GameManager.Instance.CurrentGameMode.Equals( eGameMode.WGP ) ||
               GameManager.Instance.CurrentGameMode.Equals( eGameMode.MULTIPLAY ) )
			{
				if( autoRaceBtn_ )
					autoRaceBtn_.SetActive( false );
			}
			else if( autoRaceBtn_ )
				autoRaceBtn_.SetActive( true );
            
			// The int casts compare the same values as the direct enum comparisons used in the
			// other branches.
			if( (int)GameManager.Instance.OptionInfo.Control.Type == (int)Revolt3.User.ControlInfo.TYPE.ButtonA )
			{
				HandlingSlide.gameObject.SetActive( false );
                HandlingWheel.gameObject.SetActive( false );
				HandlingPanelAll.SetActive( false );
                
				leftBtn.SetActive( true );
				leftBtn.localPosition = new Vector3( -553.0f, 91.0f, 0.0f );
                // ButtonA arrows sit at x -553 and 553 with a wide collider and no offset, so each
                // arrow covers a broad strip on its side.
                leftBtn.SetCollider( SteerSize1, Values.vector3Zero_ );

				rightBtn.SetActive( true );
				rightBtn.localPosition = new Vector3( 553.0f, 91.0f, 0.0f );
                rightBtn.SetCollider( SteerSize1, Values.vector3Zero_ );

				accBtnL.SetActive( false );
				accBtnR.SetActive( false );
				BrakeBtnL.SetActive( true );
				BrakeBtnL.localPosition = new Vector3( -552.0f, 248.0f, 0.0f );
				BrakeBtnR.SetActive( true );
				BrakeBtnR.localPosition = new Vector3( 552.0f, 248.0f, 0.0f );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.ButtonB )
			{
				HandlingSlide.gameObject.SetActive( false );
                HandlingWheel.gameObject.SetActive( false );
				HandlingPanelAll.SetActive( false );
                
				leftBtn.SetActive( true );
				leftBtn.localPosition = new Vector3( -544.0f, 91.0f, 0.0f );
                leftBtn.SetCollider( SteerSize3, SteerCenter3 );

				rightBtn.SetActive( true );
				rightBtn.localPosition = new Vector3( -322.0f, 91.0f, 0.0f );
                rightBtn.SetCollider( SteerSize3, SteerCenter3 );

				accBtnL.SetActive( false );
				accBtnR.SetActive( true );
				accBtnR.localPosition = new Vector3( 552.0f, 109.0f, 0.0f );
				BrakeBtnR.SetActive( true );
				BrakeBtnR.localPosition = new Vector3( 353, 109.0f, 0.0f );
				BrakeBtnL.SetActive( false );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.ButtonB_Flip )
			{
				HandlingSlide.gameObject.SetActive( false );
                HandlingWheel.gameObject.SetActive( false );
				HandlingPanelAll.SetActive( false );
                
				leftBtn.SetActive( true );
				leftBtn.localPosition = new Vector3( 322.0f, 91.0f, 0.0f );
                leftBtn.SetCollider( SteerSize3, SteerCenter3 );

				rightBtn.SetActive( true );
				rightBtn.localPosition = new Vector3( 544.0f, 91.0f, 0.0f );
                rightBtn.SetCollider( SteerSize3, SteerCenter3 );

				accBtnL.SetActive( true );
				accBtnL.localPosition = new Vector3( -552.0f, 109.0f, 0.0f );
				accBtnR.SetActive( false );
				BrakeBtnL.SetActive( true );
				BrakeBtnL.localPosition = new Vector3( -353.0f, 109.0f, 0.0f );
				BrakeBtnR.SetActive( false );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.ButtonC )
			{
				HandlingSlide.gameObject.SetActive( false );
                HandlingWheel.gameObject.SetActive( false );
				HandlingPanelAll.SetActive( true );
                
				leftBtn.SetActive( false );
				rightBtn.SetActive( false );
				accBtnR.SetActive( true );
				accBtnR.localPosition = new Vector3( 353.0f, 109.0f, 0.0f );
				BrakeBtnR.SetActive( true );
				BrakeBtnR.localPosition = new Vector3( 552, 109.0f, 0.0f );
				accBtnL.SetActive( true );
				accBtnL.localPosition = new Vector3( -353.0f, 109.0f, 0.0f );
				BrakeBtnL.SetActive( true );
				BrakeBtnL.localPosition = new Vector3( -552.0f, 109.0f, 0.0f );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.ButtonD )
			{
				HandlingSlide.gameObject.SetActive( false );
                HandlingWheel.gameObject.SetActive( false );
				HandlingPanelAll.SetActive( true );
				leftBtn.SetActive( false );
				rightBtn.SetActive( false );
				accBtnR.SetActive( false );
				BrakeBtnR.SetActive( true );
				BrakeBtnR.localPosition = new Vector3( 552.0f, 109.0f, 0.0f );
				accBtnL.SetActive( false );
				BrakeBtnL.SetActive( true );
				BrakeBtnL.localPosition = new Vector3( -552.0f, 109.0f, 0.0f );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.TiltA )
			{
				HandlingSlide.gameObject.SetActive( false );
                HandlingWheel.gameObject.SetActive( false );
				HandlingPanelAll.SetActive( false );
				leftBtn.SetActive( false );
				rightBtn.SetActive( false );
				accBtnL.SetActive( false );
				accBtnR.SetActive( true );
				accBtnR.localPosition = new Vector3( 552.0f, 109.0f, 0.0f );
				BrakeBtnL.SetActive( true );
				BrakeBtnL.localPosition = new Vector3( -552.0f, 109.0f, 0.0f );
				BrakeBtnR.SetActive( false );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.TiltA_Flip )
			{
				HandlingSlide.gameObject.SetActive( false );
                HandlingWheel.gameObject.SetActive( false );
				HandlingPanelAll.SetActive( false );
				leftBtn.SetActive( false );
				rightBtn.SetActive( false );
				accBtnL.SetActive( true );
				accBtnL.localPosition = new Vector3( -552.0f, 109.0f, 0.0f );
				accBtnR.SetActive( false );
				BrakeBtnL.SetActive( false );
				BrakeBtnR.SetActive( true );
				BrakeBtnR.localPosition = new Vector3( 552.0f, 109.0f, 0.0f );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.TiltB )
			{
				HandlingSlide.gameObject.SetActive( false );
                HandlingWheel.gameObject.SetActive( false );
				HandlingPanelAll.SetActive( false );
				leftBtn.SetActive( false );
				rightBtn.SetActive( false );
				accBtnL.SetActive( false );
				BrakeBtnL.SetActive( true );
				BrakeBtnL.localPosition = new Vector3( -552.0f, 109.0f, 0.0f );
				accBtnR.SetActive( false );
				BrakeBtnR.SetActive( true );
				BrakeBtnR.localPosition = new Vector3( 552.0f, 109.0f, 0.0f );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.Wheel )
			{
                // The wheel is placed on the left, turned off, and turned on again after the
                // buttons are placed. If it was already active, this pair runs its OnDisable and
                // OnEnable.
                HandlingWheel.transform.localPosition = new Vector3( -437.0f, 55.0f, 0.0f );

                HandlingWheel.gameObject.SetActive( false );

				accBtnL.SetActive( false );
				accBtnR.SetActive( true );
				accBtnR.localPosition = new Vector3( 552.0f, 109.0f, 0.0f );
				BrakeBtnL.SetActive( false );
				BrakeBtnR.SetActive( true );
				BrakeBtnR.localPosition = new Vector3( 353.0f, 109.0f, 0.0f );

				HandlingSlide.gameObject.SetActive( false );
				HandlingWheel.gameObject.SetActive( true );
				HandlingPanelAll.SetActive( false );
				leftBtn.SetActive( false );
				rightBtn.SetActive( false );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.Wheel_Flip )
			{
                // Mirror of the Wheel layout: the wheel moves to x 437 and the pedals move to the
                // left side.
                HandlingWheel.transform.localPosition = new Vector3( 437.0f, 55.0f, 0.0f );

                HandlingWheel.gameObject.SetActive( false );

				accBtnL.SetActive( true );
				accBtnL.localPosition = new Vector3( -552.0f, 109.0f, 0.0f );
				accBtnR.SetActive( false );
				BrakeBtnL.SetActive( true );
				BrakeBtnL.localPosition = new Vector3( -353.0f, 109.0f, 0.0f );
				BrakeBtnR.SetActive( false );

				HandlingSlide.gameObject.SetActive( false );
				HandlingWheel.gameObject.SetActive( true );
				HandlingPanelAll.SetActive( false );
				leftBtn.SetActive( false );
				rightBtn.SetActive( false );
			}
			else if( GameManager.Instance.OptionInfo.Control.Type == Revolt3.User.ControlInfo.TYPE.Sliding )
			{
				// Sliding steers with the drag strip and uses brakes on both sides; no accelerator
				// button is shown.
				HandlingSlide.gameObject.SetActive( true );
                HandlingWheel.gameObject.SetActive( false );
				HandlingPanelAll.SetActive( false );

				leftBtn.SetActive( false );
				rightBtn.SetActive( false );

				accBtnL.SetActive( false );
				BrakeBtnL.SetActive( true );
				BrakeBtnL.localPosition = new Vector3( -552.0f, 109.0f, 0.0f );
				accBtnR.SetActive( false );
				BrakeBtnR.SetActive( true );
				BrakeBtnR.localPosition = new Vector3( 552.0f, 109.0f, 0.0f );
			}
			

		}
    }
    
	
	//Revolt3.UI.Stage.HandlingCarSliding
    public class HandlingCarSliding : MonoBehaviour
    {
        /// <summary>
        /// Set in OnEnable. OnDrag ignores drags until this has been set.
        /// </summary>
        private Transform mTrans;

        /// <summary>
        /// Running sum of horizontal drag deltas; positive values are to the right. While released,
        /// FixedUpdate brings it back to 0.
        /// </summary>
        public float CurrentDistance;
		public bool pressed = false;
        /// <summary>
        /// Id of the touch that owns the current press; it becomes -1 after that touch is released.
        /// </summary>
        private int currentTouchID;

        /// <summary>
        /// Units per second of return toward zero. Example: a distance of 90 with a 0.02 s fixed
        /// step drops by 7.2 per step and reaches 0 after 13 steps.
        /// </summary>
        private float returnToCenterSpeed = 360.0f;

        #region MonoBehaviour functions

        private void OnEnable()
        {
            mTrans = transform;
		}

        #endregion

        #region UIDraggableCamera functions

        /// <summary>
        /// Ignored when the component is disabled or its object is inactive. A repeated state is
        /// ignored, and so is a release from a touch other than the owner, so lifting a second
        /// finger does not end the first finger's press.
        /// </summary>
        private void OnPress(bool v_pressed)
        {
            if (enabled == false || NGUITools.GetActive(gameObject) == false)
            {
                return;
            }

            if(pressed == v_pressed || (v_pressed == false && currentTouchID != UICamera.currentTouchID))
            {
                return;
            }

            pressed = v_pressed;

            if (pressed)
                currentTouchID = UICamera.currentTouchID;
            else
                currentTouchID = -1;
        }

		/// <summary>
		/// In FixedUpdate, Time.deltaTime gives the fixed step. While pressed, the value is held;
		/// otherwise it moves toward 0 and is clamped there so it never crosses to the other sign.
		/// </summary>
		private void FixedUpdate()
		{
			if( pressed == true )
			{
				// 버튼 누르는 동안은 회전값이 세팅된다.
				return;
			}

			// 버튼 누르지 않고 있는 경우, 회전값을 원 위치로 돌려보내준다.
            if( CurrentDistance != 0 )
            {
                if(CurrentDistance > 0)
                {
                    CurrentDistance -= returnToCenterSpeed * Time.deltaTime;

                    if( CurrentDistance < 0 )
                        CurrentDistance = 0;
                }
                else
                {
                    CurrentDistance += returnToCenterSpeed * Time.deltaTime;
                    
                    if( CurrentDistance > 0 )
                        CurrentDistance = 0;
                }
			}
		}

        /// <summary>
        /// Only the touch that owns the press adds to the distance. Setting clickNotification to
        /// None stops NGUI from sending a click when a dragged touch is released.
        /// </summary>
        private void OnDrag(Vector2 delta)
        {
            if (mTrans == null)
            {
                return;
            }

            if (currentTouchID != UICamera.currentTouchID)
            {
                return;
            }

            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
            CurrentDistance += delta.x;
        }

        #endregion
    }
}
