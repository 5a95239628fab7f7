/*
 * Backs the lobby gacha button and its "free" label, shown when a standard or premium free draw is
 * available. A static instance_ lets the static checks schedule SetFreeGachaBtn via Invoke for
 * when the next free draw opens; SetFreeGachaBtn cancels pending invokes before checking again, so
 * older schedules are dropped. CheckStandard and CheckPremium refill the daily count in user data
 * when the stored refresh date is before today. FreeStandartGachaTime and FreePremiumGachaTime
 * return seconds until the next free draw by similar date rules, without writing anything.
 */
using UnityEngine;

using Revolt3;
using MyData;
using Revolt3.Car;


namespace UISystem {
	
	public class uGachaBtn : MonoBehaviour {
	#region Field
		[SerializeField] UILabel labFree_ = null;
		[SerializeField] UISprite freeBg_ = null;

		static uGachaBtn instance_ = null;
	#endregion

	#region LobbyFunc
		void Awake() {
			instance_ = this;
		}
		void OnDestroy() {
			CancelInvoke();
			instance_ = null;
		}

		/// <summary>
		/// Mirrors the result of the last SetFreeGachaBtn call.
		/// </summary>
		public bool IsFreeGacha_ { get { return labFree_.cachedGameObject.activeSelf; } }

		public void OnClick_Gacha() {
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS, null);
		}

		public void SetFreeGachaBtn() {
			CancelInvoke();

			bool check = CheckFreeGacha();
			labFree_.cachedGameObject.SetActive(check);
		}
		#endregion

	#region Static Func
		/// <summary>
		/// No server connection means no free draw. CheckPremium runs only when CheckStandard
		/// returns false, so a true standard result skips the premium refill in that call.
		/// </summary>
		public static bool CheckFreeGacha() {
			if (!NetworkManager.Instance.connectServer_) {
				return false;
			}
			return CheckStandard() || CheckPremium();
		}

		/// <summary>
		/// Returns 0 when data is missing, when the refresh date is before today, or when draws
		/// remain and the cooldown has passed. Refresh 10:00, FreeDrawingTime 240, now 12:30 with
		/// count 2 gives 5400; count 0 at 22:00 gives 7200, the seconds to midnight.
		/// </summary>
		public static long FreeStandartGachaTime() {
			if (GameManager.Instance.UserData == null) {
				return 0;
			}
			if (GameManager.Instance.UserData.exclusiveItemInfo_ == null) {
				return 0;
			}

			var table = Constants.GetMyGachaTable(MyData.Data.eDrawingType.Normal);
			System.DateTime t = DateClass.Now;
			// Time of day is dropped so the refresh time is compared to today by calendar date.
			System.DateTime tempT = new System.DateTime(GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Year, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Month, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Day);
			System.DateTime tDate = new System.DateTime(t.Year, t.Month, t.Day);
			if(System.DateTime.Compare(tempT, tDate) < 0) {
				return 0;
			}
			System.DateTime updateT = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.AddMinutes(table.FreeDrawingTime);
			System.TimeSpan ts = updateT - t;
			if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ > 0 && ts.TotalSeconds > 0) {
				return (long)ts.TotalSeconds;
			} else if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ < 1) {
				return (long)(tDate.AddDays(1) - t).TotalSeconds;
			}
			return 0;
		}
		/// <summary>
		/// Needs UserData and exclusiveItemInfo_ set, as nothing is checked here. Returns true on a
		/// new day or once the cooldown ends with count left; otherwise schedules a re-check at
		/// cooldown end, or at midnight when the count is used up.
		/// </summary>
		static bool CheckStandard() {
			var table = Constants.GetMyGachaTable(MyData.Data.eDrawingType.Normal);
			System.DateTime t = DateClass.Now;
			System.DateTime tempT = new System.DateTime(GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Year, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Month, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Day);
			System.DateTime tDate = new System.DateTime(t.Year, t.Month, t.Day);
			if(System.DateTime.Compare(tempT, tDate) < 0) {
				GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ = table.FreeDrawingDailyCount;
				return true;
			}
			System.DateTime updateT = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.AddMinutes(table.FreeDrawingTime);
			System.TimeSpan ts = updateT - t;
			if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ > 0 && ts.TotalSeconds > 0) {
				if(instance_ != null) {
					instance_.Invoke("SetFreeGachaBtn", (float)ts.TotalSeconds);
				}
				return false;
			} else if(GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ < 1) {
				System.TimeSpan _tempTs = tDate.AddDays(1) - t;
				if(instance_ != null) {
					instance_.Invoke("SetFreeGachaBtn", (float)_tempTs.TotalSeconds);
				}
				return false;
			}
			return true;
		}
		public static long FreePremiumGachaTime() {
			if (GameManager.Instance.UserData == null) {
				return 0;
			}
			if (GameManager.Instance.UserData.exclusiveItemInfo_ == null) {
				return 0;
			}

			var table = Constants.GetMyGachaTable(MyData.Data.eDrawingType.Premium);
			System.DateTime tempT = new System.DateTime(GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Year, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Month, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Day);
			System.DateTime t = DateClass.Now;
			System.DateTime tDate = new System.DateTime(t.Year, t.Month, t.Day);
			if(System.DateTime.Compare(tempT, tDate) < 0) {
				return 0;
			}

			System.DateTime updateT = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.AddMinutes(table.FreeDrawingTime);
			System.TimeSpan ts = updateT - t;
			if(GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ > 0 && ts.TotalSeconds > 0) {
				return (long)ts.TotalSeconds;
			} else if (GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ < 1) {
				return (long)(tDate.AddDays(1) - t).TotalSeconds;
			}
			return 0;
		}
		/// <summary>
		/// Returns false while the cooldown runs or no premium count is left; in that case a
		/// midnight re-check is scheduled only when standardCount_ is above zero.
		/// </summary>
		static bool CheckPremium() {
			var table = Constants.GetMyGachaTable(MyData.Data.eDrawingType.Premium);
			System.DateTime tempT = new System.DateTime(GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Year, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Month, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Day);
			System.DateTime t = DateClass.Now;
			System.DateTime tDate = new System.DateTime(t.Year, t.Month, t.Day);
			if(System.DateTime.Compare(tempT, tDate) < 0) {
				GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ = table.FreeDrawingDailyCount;
				return true;
			}
			System.DateTime updateT = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.AddMinutes(table.FreeDrawingTime);
			System.TimeSpan ts = updateT - t;
			if(ts.TotalSeconds > 0 || GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ < 1) {
				if(GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ > 0) {	// 카운트 0 이상
					System.TimeSpan _tempTs = tDate.AddDays(1) - t;
					if(instance_ != null) {
						instance_.Invoke("SetFreeGachaBtn", (float)_tempTs.TotalSeconds);
					}
				}
				return false;
			}
			return true;
		}
	#endregion


	}
}
