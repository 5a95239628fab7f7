/*
 * Test overlay that measures the local car in one of two runs. Acceleration records the time and
 * path length until the speed reaches TopSpeed_. Handling records the farthest straight-line
 * distance from the start point until the car has turned past 90°. FixedUpdate grabs the car once
 * and waits for throttle or steering input to start timing, then updates the three labels each
 * step.
 */
using UnityEngine;
using MyData.Data;
using Revolt3.Car;

namespace Revolt3.UI
{
	public class UIEditMode : MonoBehaviour
	{
		public enum eTYPE { None = 0, Acceleration, Handling }
		public eTYPE type = eTYPE.Acceleration;	//테스트 타입

		[System.NonSerialized]
		public CarController m_MyCar;

		/// <summary>
		/// Set it to true to restart the run: on the next FixedUpdate, InitDate resets everything
		/// and clears it again.
		/// </summary>
		[SerializeField]
		private bool IsInit_ = false;
		private bool isFinish_ = false;

		private float _StartTime = 0.0f;
		private float m_CarMoveDistance = 0;

		private Vector3 m_BeforePos;
		private Vector3 forward;

		float dot = 1;



		[SerializeField]
		private float TopSpeed_ = 100f;

		[SerializeField]
		UILabel SpeedText;

		[SerializeField]
		UILabel TimeText;

		[SerializeField]
		UILabel DisText;

		/// <summary>
		/// Changing the type clears the run at once through InitDate, and that reads m_MyCar, so a
		/// car must already be assigned.
		/// </summary>
		public eTYPE Type
		{
			get { return type; }
			set
			{
				if (type != value)
				{
					type = value;
					InitDate();
				}
			}
		}

		void Awake() 
		{ 
		}

		void OnDestroy()
		{
		}

		// Use this for initialization
		void Start()
		{
			m_MyCar = null;

			SpeedText.text = string.Empty;
			TimeText.text = string.Empty;
			DisText.text = string.Empty;
			this.gameObject.SetActive(false);
		}

		private void Init()
		{
			if (m_MyCar != null) return;

			if (PlayerManager.Instance.LocalPlayer != null)
			{
				m_MyCar = PlayerManager.Instance.LocalPlayer;
				if (m_MyCar != null)
					m_BeforePos = m_MyCar.transform.position;
			}

			// 테스트 초기값 들 입력
			InitDate();
		}

		/// <summary>
		/// None turns auto-flip back on and blanks the labels. Either test type turns auto-flip off
		/// so the car is not righted during the run.
		/// </summary>
		private void InitDate()
		{
			if (type == eTYPE.None)
			{
				GameManager.Instance.IsAutoFlip = true;

				SpeedText.text = string.Empty;
				TimeText.text = string.Empty;
				DisText.text = string.Empty;
			}
			else
			{
				GameManager.Instance.IsAutoFlip = false;
			}

			isFinish_ = false;
			IsInit_ = false;
			_StartTime = 0;
			m_CarMoveDistance = 0;
			dot = 1;
			m_BeforePos = m_MyCar.transform.position;
		}

		private void FixedUpdate()
		{
			if (type == eTYPE.None)
			{
				return;
			}

			Init();

			if (IsInit_)
				InitDate();

			// A zero _StartTime means "not started", so FixedUpdate returns here until the car
			// gets throttle (Acceleration) or steering (Handling).
			if (_StartTime == 0)
			{
				if (Type == eTYPE.Acceleration)
				{
					// 기어가 D에 넣어질때를 체크로 시작시간을 재지만, 이전버전은 Acceleration을 테스트에서는 기어가 D일때 체크하기 때문에 이전 처럼 체크가 가능하도록 하기 위하여 추가함.
					if (m_MyCar != null && m_MyCar.AccelInput != 0)
					{
						_StartTime = Time.time;
						m_BeforePos = m_MyCar.transform.position;
						forward = m_MyCar.transform.forward;
						m_CarMoveDistance = 0;
						dot = 1;
					}
					else return;
				}
				else
				{
					// 기어가 R에 넣어지는 순간이 아니라 휠이 꺽여질때 시간 시간만 체크 
					if (m_MyCar != null && m_MyCar.CurrentSteerAngle != 0)
					{
						_StartTime = Time.time;
						m_BeforePos = m_MyCar.transform.position;
						forward = m_MyCar.transform.forward;
						m_CarMoveDistance = 0;
					}
					else return;
				}
			}


			if (Type == eTYPE.Acceleration)
			{
				if (!isFinish_)
				{
					// Sums per-step distances, so this is the path length driven and not the
					// straight-line distance.
					if (m_BeforePos != m_MyCar.transform.position)
					{
						m_CarMoveDistance += UnityEngine.Vector3.Distance(m_BeforePos, m_MyCar.transform.position);
						m_BeforePos = m_MyCar.transform.position;
					}

					SpeedText.text = "currentSpeed = "+ m_MyCar.CurrentSpeed;
					TimeText.text = "Time = "+ (Time.time - _StartTime);
					DisText.text = "Dis = "+m_CarMoveDistance;

					if (m_MyCar.CurrentSpeed >= TopSpeed_)
					{
						isFinish_ = true;
					}
				}
			}
			else
			{
				// 최대 회전 거리 테스트
				// 출력값 X : 1차원 숫자 → 최대 회전 거리
				if (!isFinish_)
				{
					// m_BeforePos is not advanced in this branch, so this keeps the largest
					// distance from the start point, for example the width of the turning circle.
					if (m_BeforePos != m_MyCar.transform.position)
					{
						float temp = UnityEngine.Vector3.Distance(m_BeforePos, m_MyCar.transform.position);
						if (m_CarMoveDistance < temp)
						{
							m_CarMoveDistance = temp;
						}
					}

					SpeedText.text = "currentSpeed = "+m_MyCar.CurrentSpeed;
					TimeText.text = "Time = "+ (Time.time - _StartTime);
					DisText.text = "Dis = "+m_CarMoveDistance;

					//각도 체크. 시작 하기전 dot프로덕트가 1일때 시작.
					float Dot = Revolt3.Library.Math.DotOnXZPlane(m_MyCar.transform.forward, forward);
					// dot holds the lowest XZ dot product of the current heading against the
					// starting one. The run ends only on a step where the heading no longer lowers
					// it and it is already below 0, meaning the car has turned more than 90°.
					if (dot > Dot)
					{
						dot = Dot;
					}
					else if (dot < 0)
					{
						isFinish_ = true;
					}
				}
			}
		}
	}
}
