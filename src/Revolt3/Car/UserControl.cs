/*
 * Turns the player's touch, tilt, wheel, slide or button input into steering, throttle, brake,
 * drift and booster values and passes them to the sibling CarController on each physics step.
 * Start reads tuning values from the global weight table, and SetInputSetting must run before the
 * UI buttons act, since it registers the click handlers that OnDestroy later removes. FixedUpdate
 * picks one steering mapping from the control-type option, lets auto race take over when the
 * player neither steers nor brakes, and keeps the last steering value for the next step. The
 * button handlers only set flags or forward to the controller and UI.
 */
using UnityEngine;
using Revolt3;
using Revolt3.User;
using Revolt3.Library.Input;


namespace Revolt3.Car
{
	[RequireComponent(typeof(CarController))]
	public class UserControl : MonoBehaviour
	{
        /// <summary>
        /// Mirrors the brake button on each physics step: 1 while it is held, otherwise 0.
        /// </summary>
        public float brakeValue { get; private set; }
		
		float accelValue;
		float steeringValue;
        bool isAutoAccel;
        /// <summary>
        /// Set once the accel button has been pressed, or straight away when auto-accel is on;
        /// ResetControl only acts after this is set.
        /// </summary>
        bool IsFirstEventedAccBtn;

        /// <summary>
        /// Only true after SetInputSetting, so OnDestroy removes only handlers that were
        /// registered.
        /// </summary>
        bool isInputSetting = false;

        float AssistanceDelayTime;
        float raceAssistanceDelayTime;

        /// <summary>
        /// Reset to None at the start of each FixedUpdate, then set by braking while steering or by
        /// auto race.
        /// </summary>
        public eDriftState isDrift = eDriftState.None;
        /// <summary>
        /// One-shot flag: set by StartBoosterEvent and consumed by the next FixedUpdate.
        /// </summary>
        bool isStartBooster;

        float responseSpeed = 20.0f;
        float returnToCenterSpeed = 5.0f;
        float maxCornerSteering = 0.5f;
        float WheelMaxAngle = 90.0f;
        float SlideMaxDistance = 100.0f;

        float tiltMinAngle = 10.0f;

        float tiltMaxAngle = 35.0f;

		CarController carController; // A reference to the cars controller, used to drive

		void Start()
		{
			// get the car controller
			carController = GetComponent<CarController>();

            // These table values replace the field defaults above, so the defaults only apply
            // until Start has run.
            maxCornerSteering = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.RaceAssistanceAngleRate).Value;
            raceAssistanceDelayTime = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.RaceAssistanceDelayTime).Value;

            tiltMinAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.TiltMinAngle).Value;
            tiltMaxAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.TiltMaxAngle).Value;
            WheelMaxAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.WheelControlMaxAngleReal).Value;
            SlideMaxDistance = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.SlidingControlMaxPixel).Value;
            // The slide range is in pixels of a 1280-wide screen and is scaled to the real width,
            // e.g. 100 at a width of 1920 becomes 150.
            SlideMaxDistance = SlideMaxDistance * (float)(Screen.width) / 1280f;
            returnToCenterSpeed = Constants.GlobalWeight_REAL.ReturnToCenterSpeed;
        }
        public void SetInputSetting()
        {
            // 090015
            // 가속 버튼이 자동일때도 첫번째 가속을 눌러야만 페이드 아웃(투명화)되도록 수정.
            isInputSetting = true;
            isAutoAccel = GameManager.Instance.OptionInfo.IsAutoAcc;
            // With auto-accel on, the accel button counts as pressed from the start, and its
            // fade-out tween is switched off at once.
            if (isAutoAccel == true)
            {
                IsFirstEventedAccBtn = true;
                if (UISystem.uStage.UI != null)
                {
                    UISystem.uStage.UI.EnableTweenAlphaAccel(false);
                }
            }
            else
            {
                if (UISystem.uStage.UI != null)
                {
                    UISystem.uStage.UI.EnableTweenAlphaAccel(true);
                }
            }
            if (UISystem.uStage.UI != null)
            {
                UISystem.uStage.UI.AutoAccelHandling(isAutoAccel);
            }

            CrossPlatformInputManager.SetClickEvent(Constants.Input.Camera,		CameraManager.Instance.ChangeRaceCamera);
			CrossPlatformInputManager.SetClickEvent(Constants.Input.Flip,		FlipEvent);

			CrossPlatformInputManager.SetClickEvent(Constants.Input.Nitro,		NitroItemEvent);

			CrossPlatformInputManager.SetClickEvent(Constants.Input.RaceItem,	RaceItemEvent);

			CrossPlatformInputManager.SetClickEvent(Constants.Input.Accel,		AccelEvent);
			CrossPlatformInputManager.SetClickEvent(Constants.Input.AutoRace, 	AutoRaceEvent);

            CrossPlatformInputManager.SetClickEvent(Constants.Input.StartBooster, StartBoosterEvent);
        }

        /// <summary>
        /// Handlers are removed only if SetInputSetting registered them; the camera entry is
        /// skipped when the camera manager is already gone.
        /// </summary>
        void OnDestroy()
        {
            if (isInputSetting == true)
            {
                if (CameraManager.Instance != null)
                {
                    CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Camera, null);
                }
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Flip, null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Nitro, null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.RaceItem, null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Accel, null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.AutoRace, null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.StartBooster, null);
            }
        }

        public void ResetControl()
        {
            if (IsFirstEventedAccBtn == true)
            {
                // With the hold option on, auto-accel keeps its state; otherwise it is switched
                // off and the UI is told.
                if (GameManager.Instance.OptionInfo.IsAccHold == true)
                {
                    if (UISystem.uStage.UI != null)
                    {
                        UISystem.uStage.UI.AutoAccelHandling(isAutoAccel);
                    }
                }
                else
                {
                    isAutoAccel = false;
                    if (UISystem.uStage.UI != null)
                    {
                        UISystem.uStage.UI.AutoAccelHandling(isAutoAccel);
                    }
                }
            }
        }

		void FixedUpdate()
		{
            // No input is read while a replay plays back or when there is no replay manager.
            if (ReplayMgr.Ins == null || ReplayMgr.Ins.State == ReplayMgr.STATE.Replay)
            {
                return;
            }

            if(GameManager.Instance.IsAutoRace)
            {
                // In auto race the car is kept on the player's short-path curve before steering is
                // worked out.
                if (carController.CurveIndex.Equals(MapManager.Instance.PlayerShortPath) == false)
                {
                    carController.ChangeCurveID(MapManager.Instance.PlayerShortPath);
                }
            }

			bool isPlayerControll = false;
			int isBrake = 0;
			float steering = 0f;
			float idealSeering = 0f;

            if ( GameManager.Instance.IsAutoRace == true || isAutoAccel == true || GameManager.Instance.OptionInfo.IsAutoAcc == true)
            {
			    accelValue = 1.0f;
            }
            else
            {
                accelValue = CrossPlatformInputManager.GetButton(Constants.Input.Accel) ? 1 : 0;
            }

			int tempIsbrake = CrossPlatformInputManager.GetButton(Constants.Input.Brake) ? 1 : 0;
            isBrake = tempIsbrake;
            brakeValue = tempIsbrake;

            if (isBrake > 0)
            {
                UISystem.uStage.UI.StopDriftHelpEffect();
            }
            // Cleared here, so a drift only lasts for steps in which it is set again below.
            isDrift = eDriftState.None;

            if (GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.TiltA
                || GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.TiltB
                || GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.TiltA_Flip)
            {
                steering = 0.0f;
                Vector3 accl = Input.acceleration;
                float angle = 0.0f;
                if (accl != Vector3.zero)
                {
                    // The tilt angle comes from the gravity vector: flat upright gives 0, and
                    // tilting right gives positive degrees. It is scaled by sensitivity and
                    // clamped to ±90.
                    angle = Mathf.Atan2(accl.x, -accl.y) * Mathf.Rad2Deg;
                    angle *= GameManager.Instance.OptionInfo.Control.TiltSensitivity;

                    if (angle < -90.0f)
                    {
                        angle = -90.0f;
                    }
                    else if (angle > 90.0f)
                    {
                        angle = 90.0f;
                    }

                    // The dead zone comes from the player's options on every step, overriding the
                    // table value read in Start.
                    tiltMinAngle = GameManager.Instance.OptionInfo.Control.TiltMinAngle;

                    if (angle < -tiltMinAngle)
                    {
                        // InverseLerp maps the range past the dead zone onto 0..1 and clamps it;
                        // e.g. with min 10 and max 35, an angle of -22.5 gives steering -0.5.
                        steering = -Mathf.InverseLerp(tiltMinAngle, tiltMaxAngle, -angle);

                        if (steering != 0f)
                        {
                            isPlayerControll = true;
                        }
                    }
                    else if (tiltMinAngle < angle)
                    {
                        steering = Mathf.InverseLerp(tiltMinAngle, tiltMaxAngle, angle);

                        if (steering != 0f)
                        {
                            isPlayerControll = true;
                        }
                    }
                }
            }
            else if (GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.Wheel ||
                GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.Wheel_Flip)
            {
                float wheelAngle = 0f;

                if (UISystem.uStage.UI != null)
                    wheelAngle = UISystem.uStage.UI.HandlingWheelAngle;

                //이곳에서부터 리버스
                if (wheelAngle > 180)
                    wheelAngle -= 360;

                //180도 까지만 적용
                if (wheelAngle < 0f)
                    steering = Mathf.InverseLerp(0.0f, WheelMaxAngle, -wheelAngle);
                else
                    steering = -Mathf.InverseLerp(0.0f, WheelMaxAngle, wheelAngle);

                // With a UI, the player counts as steering only while the wheel is held; without
                // one, any nonzero steering counts.
                if (UISystem.uStage.UI != null)
                {
                    if (UISystem.uStage.UI.PressedHandlingWheel == true)
                    {
                        isPlayerControll = true;
                    }
                }
                else
                {
                    if (steering != 0f)
                    {
                        isPlayerControll = true;
                    }
                }
            }
            else if (GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.Sliding)
            {
                float slideDistance = 0f;
                if (UISystem.uStage.UI != null)
                    slideDistance = UISystem.uStage.UI.HandlingSlideDistance;

                // Slide distance maps linearly to steering; e.g. with a max of 150 px, a slide of
                // -75 gives -0.5.
                if (slideDistance >= 0f)
                    steering = Mathf.InverseLerp(0.0f, SlideMaxDistance, slideDistance);
                else
                    steering = -Mathf.InverseLerp(0.0f, SlideMaxDistance, -slideDistance);

                if (UISystem.uStage.UI != null)
                {
                    if(UISystem.uStage.UI.PressedHandlingSlide == true)
                    {
                        isPlayerControll = true;
                    }
                }
                else
                {
                    if (steering != 0f)
                    {
                        isPlayerControll = true;
                    }
                }
            }
            else
            {

                float haxis = CrossPlatformInputManager.GetAxis(Constants.Input.Horizontal);
                isPlayerControll = CrossPlatformInputManager.GetButton(Constants.Input.Horizontal);
                if (isPlayerControll == true)
                {
                    // A held direction is snapped to full ±1, whatever the analog axis value.
                    if (haxis < 0)
                        haxis = -1;

                    if (haxis > 0)
                        haxis = 1;
                }

                float currentResponseRate = isPlayerControll ? responseSpeed : returnToCenterSpeed;

                // Steering eases from last step's value toward the target. E.g. a speed of 20 at
                // dt 0.02 moves 0.4 per step, so 0 reaches 1 in three steps (0.4, 0.8, 1.0).
                steering = Mathf.MoveTowards(steeringValue, haxis, currentResponseRate * Time.deltaTime);
            }

			if(isPlayerControll == false && isBrake == 0)
			{
				if(GameManager.Instance.IsAutoRace == true)
				{
					// Auto race fills in steering and drift only when the player is neither
					// steering nor braking.
					carController.AutoRace(out steering, out idealSeering, out isDrift);
				}
			}
			else
			{
				AssistanceDelayTime = Time.time + raceAssistanceDelayTime;
			}

            bool isBooster = false;
            // The booster request is passed to Move for just one physics step.
            if (isStartBooster == true)
            {
                isStartBooster = false;
                isBooster = true;
            }

            if (accelValue < 0.0f && brakeValue == 0f)
			{
                carController.Move(steering, accelValue, accelValue, 0f, isDrift, isBooster);
			}
			else
			{
                // Braking while steering starts a drift only when the car moves forward, i.e. its
                // velocity has a non-negative component along its facing.
                if (isPlayerControll == true && isBrake == 1)
				{
					// 차가 나아가는 방향 벡터
					float dot = Vector3.Dot(this.transform.forward, carController.rigidbody.velocity);
					if(dot >= 0.0f)
					{
                        isDrift = eDriftState.True;
					}
				}
                else if (isPlayerControll == false)
				{
					// A drift set by auto race is dropped once steering eases back toward the
					// other side. E.g. a previous value of -0.6 with a new one of -0.4 clears it,
					// while -0.8 keeps it.
					if( steeringValue < 0f ){
						if( steeringValue < steering ){
                            isDrift = eDriftState.None;
						}
					}
					else if( steeringValue > steering ){
                        isDrift = eDriftState.None;
					}
				}

                carController.Move(steering, accelValue, brakeValue, 0f, isDrift, isBooster);
			}
			// Stored so the next step's easing and drift check can compare against it.
			steeringValue = steering;
		}

        // 090008 : 리플레이쪽에서 의도치 않은 사용 선언 방지.
		void FlipEvent()
		{
			// Flip is ignored during replay playback and while the flip button is not active in
			// the UI.
			if (carController.replaySet_.IsPlaying_)
				return;
			if (UISystem.uStage.UI == null || !UISystem.uStage.UI.GetActiveFlipButton())
				return;
			carController.Flip();
		}
		
		void NitroItemEvent()
		{
			// Items fire only while a live race is being recorded.
			if(ReplayMgr.Ins.State == ReplayMgr.STATE.Recording)
			{
                carController.NitroItemEvent();
            }
		}
		
		void RaceItemEvent()
		{
			if(ReplayMgr.Ins.State == ReplayMgr.STATE.Recording)
			{
                carController.RaceItemEvent();
            }
		}
		
		void AccelEvent()
		{
            // With the auto-accel option on, the press was already counted in SetInputSetting.
            if (GameManager.Instance.OptionInfo.IsAutoAcc == true)
                return;

            // 090015 : 가속 버튼이 최초 가속 버튼일때도 
            if (IsFirstEventedAccBtn == false)
            {
                IsFirstEventedAccBtn = true;
                if (UISystem.uStage.UI != null)
                {
                    UISystem.uStage.UI.EnableTweenAlphaAccel(false);
                }
            }
        }

		void AutoRaceEvent()
		{
            if (UISystem.uStage.UI != null)
            {
                // Asks the UI to toggle auto race to the opposite of its current state.
                UISystem.uStage.UI.AutoRaceBtn(!GameManager.Instance.IsAutoRace);
            }
		}

        void StartBoosterEvent()
        {
            if (UISystem.uStage.UI == null || UISystem.uStage.UI.EnableStartBooster() == false)
                return;

            // Whatever SetStartBooster reports is held until the next FixedUpdate passes it to
            // Move.
            isStartBooster = carController.SetStartBooster();
            UISystem.uStage.UI.SetStartBoosterEF();
        }
	}
}
