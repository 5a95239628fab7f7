/*
 * Shows one ticket type's count, maximum and refill countdown in a big or a small layout, and the
 * show methods leave at most one layout visible. Awake looks the type up in the user's battery
 * data; without an entry the count shows 0 and LateUpdate does nothing. While the count is below
 * the maximum, LateUpdate checks every 0.5 seconds and either refreshes the countdown or, once the
 * stored refill time has passed, calls SetCount to reread the count. SetFull swaps the timer for
 * the full marker and toggles the plus button.
 */
using UnityEngine;

using MyData;
using Revolt3;				// GameManager ...
using static Revolt3.User.Data;	// User.Data

namespace UISystem.Lobby
{
	public class uTicketSet : MonoBehaviour
	{
		public MyData.Data.eTicketType	type_;

		[SerializeField] private GameObject		objBig_;
		[SerializeField] private GameObject		objSmall_;
		
		[SerializeField] private UILabel 		labBigCount_;
		[SerializeField] private UILabel 		labSmallCount_;
		[SerializeField] private UILabel		labSmallMaxCount_;
		public uTimer 		timer_;

		[SerializeField] private GameObject		objTimePlay_;
		[SerializeField] private GameObject		objTimeFull_;

		[SerializeField] private Btn_NGUIEvent	btnPlus_;

		private int 	nowCount_;
		/// <summary>
		/// Starts false, so a first SetFull(false) returns early and leaves the timer objects as
		/// they were set in the scene.
		/// </summary>
		private bool	fullState_;

		private Battery typeInfo_;

		//===================================================
		// UI Update
		const float UpdateTime = 0.5f;
		private float UpdateTimer = 0.0f;
		//===================================================

		void Awake()
		{
			if (GameManager.Instance.UserData.MyInfo.battery.ContainsKey(type_))
			{
				typeInfo_ = GameManager.Instance.UserData.MyInfo.battery[type_];					
			}
		}

		void Start()
		{
			UpdateTimer = Time.time + UpdateTime;
		}

		public void SetActive_Big(bool _isBigSize)
		{
			objBig_.SetActive(_isBigSize);
			objSmall_.SetActive(false);
		}

		public void SetActive_Small(bool _active)
		{
			objSmall_.SetActive(_active);
			objBig_.SetActive(false);
		}

		public void SetCount()
		{
			if (typeInfo_ == null)	// 없다면?? 표시가 없다라는 것인데!?!?
			{
				nowCount_ = 0;
			}
			else
			{
				// Full 인지 체크
				nowCount_ = typeInfo_.Count;

				if (nowCount_ >= typeInfo_.maxCount)
				{
					SetFull(true);
				}
				else
				{
					SetFull(false);
					// RemainTime is an absolute time on the realtimeSinceStartup clock, so the
					// difference is the seconds left until the next refill.
					timer_.Set(typeInfo_.RemainTime - Time.realtimeSinceStartup);
				}
			}

			string count = nowCount_.ToString("00");
			labSmallCount_.text 	= count;
			labBigCount_.text		= count;

			labSmallMaxCount_.text	= GameManager.Instance.UserData.MyInfo.battery[type_].maxCount.ToString("00");
		}

		public void SetFull(bool _full)
		{
			if (fullState_ == _full)
			{
				return;
			}

			fullState_ = _full;
			if (fullState_)
			{
				timer_.gameObject.SetActive(false);
				objTimePlay_.SetActive(false);
				objTimeFull_.SetActive(true);
				btnPlus_.Disable();
			}
			else
			{
				timer_.gameObject.SetActive(true);
				objTimePlay_.SetActive(true);
				objTimeFull_.SetActive(false);
				btnPlus_.Enable();
			}

		}


		void LateUpdate()
		{
			//interval
			if(typeInfo_ == null || nowCount_ >= typeInfo_.maxCount)
			{
				return;
			}
			// UpdateTimer holds the Time.time at which the next check is due.
			if (UpdateTimer > Time.time)
			{
				return;
			}
			UpdateTimer = Time.time + UpdateTime;

			// update
			if(GameManager.Instance.UserData.MyInfo.battery[type_].RemainTime < Time.realtimeSinceStartup)
			{
				SetCount();
			}
			else
			{
				timer_.Set(GameManager.Instance.UserData.MyInfo.battery[type_].RemainTime - Time.realtimeSinceStartup);
			}
		}
	}
}
