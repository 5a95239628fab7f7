/*
 * Drives a slide-out lobby menu offering rewarded video ads for coins and gems. The menu button
 * toggles it: opening first refreshes both reward rows from the user's ad info, then activates the
 * menu and plays the position tween forward, while closing only plays it in reverse.
 * FinishMenuEvent, called once a tween finishes, sets the arrow and deactivates the menu object
 * only after a close, so the menu stays visible while sliding away. Clicking a reward row asks
 * AdsManager to show an ad and passes LobbyManager's top bar update as the callback.
 */
using UnityEngine;

using Revolt3;

namespace UISystem.Lobby {
	
	public class uFreeWatch : MonoBehaviour {

		bool menuOpen_ = false;
		public bool IsMenuOpen { get { return menuOpen_; } }

		[SerializeField] TweenPosition twPos_ = null;
		[SerializeField] GameObject objMenu_ = null;

		[SerializeField] Btn_NGUIEvent btnFreeCoinVideo_ = null;
		[SerializeField] TweenAlpha twFreeCoinVideo_ = null;
		[SerializeField] UILabel labFreeCoinReward_ = null, labFreeCoinValue_ = null;

		[SerializeField] Btn_NGUIEvent btnFreeGemVideo_ = null;
		[SerializeField] TweenAlpha twFreeGemVideo_ = null;
		[SerializeField] UILabel labFreeGemReward_ = null, labFreeGemValue_ = null;

		[SerializeField] Btn_NGUIEvent btnSpecialOffer_ = null;
		[SerializeField] TweenAlpha twSpecialOffer_ = null;
		[SerializeField] UILabel labSpecialReward_ = null;

		[SerializeField] Transform arrow_ = null;
		/// <summary>
		/// Z rotations for the arrow: -90 degrees while the menu is open, 90 while it is closed.
		/// </summary>
		Vector3 arrowUp = new Vector3(0f, 0f, -90f);
		Vector3 arrowDown = new Vector3(0f, 0f, 90f);

		/// <summary>
		/// Rewinds the tween so the menu starts closed; reward amounts are fixed values formatted
		/// with "#,0" group separators, e.g. 12000 shows as "12,000" in an English culture.
		/// </summary>
		void Awake() {
			twPos_.ResetToBeginning();
			menuOpen_ = false;
			labFreeCoinValue_.text = Constants.GlobalWeight_INT.FreeCoinReward.ToString("#,0");
			labFreeGemValue_.text = Constants.GlobalWeight_INT.FreeGemReward.ToString("#,0");
		}

		/// <summary>
		/// When DateClass.IsAfterDay returns true for the stored coin refresh time, the used count
		/// is reset to zero in the user data itself before the remaining count is worked out. With
		/// no ad info, remaining stays 0 and the button is disabled.
		/// </summary>
		public void SetFreeCoinReward() {
			bool activefree = false;
			int remainAdCount = 0;
			if (GameManager.Instance.UserData.AdsInfo_ != null) {
				if (DateClass.IsAfterDay(GameManager.Instance.UserData.AdsInfo_.refreshTime_Coin)) {
					GameManager.Instance.UserData.AdsInfo_.rewardCoinCount = 0;
				}
				// Remaining is max minus used, clamped into 0..max: max 5 with 2 used gives 3,
				// with 7 used gives 0.
				remainAdCount = Mathf.Clamp(Constants.GlobalWeight_INT.FreeCoinAD_Max - GameManager.Instance.UserData.AdsInfo_.rewardCoinCount, 0, Constants.GlobalWeight_INT.FreeCoinAD_Max);
				if (remainAdCount > 0) {
					activefree = true;
				}
			}

			if (activefree) {
				twFreeCoinVideo_.gameObject.SetActive(true);
				twFreeCoinVideo_.ResetToBeginning();
				twFreeCoinVideo_.PlayForward();
				btnFreeCoinVideo_.Enable();
			} else {
				btnFreeCoinVideo_.Disable();
				twFreeCoinVideo_.gameObject.SetActive(false);
			}
			// The remaining count is shown even when it is zero and the row is hidden.
			labFreeCoinReward_.text = string.Format(Constants.STR.Remain_Count, remainAdCount);

			UISprite bg = twFreeCoinVideo_.GetComponent<UISprite>();
			bg.Update();
		}

		/// <summary>
		/// Same rules as SetFreeCoinReward, using the gem refresh time, gem counter and
		/// FreeGemAD_Max.
		/// </summary>
		public void SetFreeGemReward() {
			bool activefree = false;
			int remainAdCount = 0;
			if (GameManager.Instance.UserData.AdsInfo_ != null) {
				if (DateClass.IsAfterDay(GameManager.Instance.UserData.AdsInfo_.refreshTime_Gem)) {
					GameManager.Instance.UserData.AdsInfo_.rewardGemCount = 0;
				}
				remainAdCount = Mathf.Clamp(Constants.GlobalWeight_INT.FreeGemAD_Max - GameManager.Instance.UserData.AdsInfo_.rewardGemCount, 0, Constants.GlobalWeight_INT.FreeGemAD_Max);
				if (remainAdCount > 0) {
					activefree = true;
				}
			}

			if (activefree) {
				twFreeGemVideo_.gameObject.SetActive(true);
				twFreeGemVideo_.ResetToBeginning();
				twFreeGemVideo_.PlayForward();
				btnFreeGemVideo_.Enable();
			} else {
				btnFreeGemVideo_.Disable();
				twFreeGemVideo_.gameObject.SetActive(false);
			}
			labFreeGemReward_.text = string.Format(Constants.STR.Remain_Count, remainAdCount);

			UISprite bg = twFreeGemVideo_.GetComponent<UISprite>();
			bg.Update();
		}

		public void SetSpecialReward() {
		}



		public void OnClick_FreeCoinVideo() {
			AdsManager.Instance.Show(MyData.Data.eRewardType.Coin, LobbyManager.Instance.UpdateTopBarAD);
		}

		public void OnClick_FreeGemVideo() {
			AdsManager.Instance.Show(MyData.Data.eRewardType.Gem, LobbyManager.Instance.UpdateTopBarAD);
		}

		public void OnClick_SpecialOffer() {
		}


		public void OnClick_MenuButton() {
			Menu(!menuOpen_);
		}

		/// <summary>
		/// Rows are refreshed before the menu is activated so an opened menu shows current counts.
		/// menuOpen_ changes at once, not when the tween ends.
		/// </summary>
		void Menu(bool _open) {
			if (_open) {
				SetFreeCoinReward();
				SetFreeGemReward();
				SetSpecialReward();

				menuOpen_ = true;
				objMenu_.SetActive(true);
				twPos_.PlayForward();
			} else {
				menuOpen_ = false;
				twPos_.PlayReverse();
			}
		}

		public void FinishMenuEvent() {
			if (menuOpen_) {
				arrow_.localEulerAngles = arrowUp;
			} else {
				objMenu_.SetActive(false);
				arrow_.localEulerAngles = arrowDown;
			}
		}
	}
}
