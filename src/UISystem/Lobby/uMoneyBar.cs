/*
 * Shows the user's coin, BP and gem totals in three labels and animates them when they change.
 * Start caches the current totals, writes them with thousands separators, then launches a polling
 * coroutine that compares each cached value with the live user data every 0.7 seconds. On a
 * difference it starts a separate counting coroutine for that label, plays the matching particle
 * effect and a sound, and updates the cache at once so the same change is not picked up twice.
 * Release, called from OnDestroy, clears the label references so later label writes are skipped.
 */
using UnityEngine;
using System.Collections;

using Revolt3;					// Constants
using Revolt3.Effect;
using Revolt3.Car;
using static Revolt3.User.Data;

using UISystem.UserInfo;

namespace UISystem.Lobby
{
	public class uMoneyBar : MonoBehaviour
	{
		[SerializeField]private UILabel	labCoin_;
		[SerializeField]private UILabel	labBp_;
		[SerializeField]private UILabel	labGem_;

		[SerializeField] Ani_Particles		EF_Coin;
		[SerializeField] Ani_Particles		EF_Bp;
		[SerializeField] Ani_Particles		EF_Gem;

		/// <summary>
		/// The last totals the polling loop has seen; changes are detected only against these.
		/// </summary>
		private int nowCoin = 0;
		private int nowBp = 0;
		private int nowGem = 0;

		private void Start()
		{
			nowCoin = GameManager.Instance.UserData.Coin;
			nowBp   = GameManager.Instance.UserData.Bp;
			nowGem  = GameManager.Instance.UserData.Gem;
			
			if (labCoin_ != null) labCoin_.text = GameManager.Instance.UserData.Coin.ToString("#,0");
			if (labBp_ != null)   labBp_.text = GameManager.Instance.UserData.Bp.ToString("#,0");
			if (labGem_ != null)  labGem_.text = GameManager.Instance.UserData.Gem.ToString("#,0");

			CoroutineMgr.StartCoroutine(CorSetCoin(), true);
		}

		IEnumerator CorSetCoin ()
		{
			while(true)
			{
				if (nowCoin != GameManager.Instance.UserData.Coin)
				{
					// The count starts from the previous cached value, so the label moves from
					// what it last showed to the new total.
					CoroutineMgr.StartCoroutine(CorUpdateCounting(nowCoin, GameManager.Instance.UserData.Coin, labCoin_), true);
					EF_Coin.Play();
					SoundMgr.PlayUISound(SoundMgr.eUISound.End_money);
					nowCoin = GameManager.Instance.UserData.Coin;
				}
				if (nowBp != GameManager.Instance.UserData.Bp)
				{
					CoroutineMgr.StartCoroutine(CorUpdateCounting(nowBp, GameManager.Instance.UserData.Bp, labBp_), true);
					EF_Bp.Play();
					SoundMgr.PlayUISound(SoundMgr.eUISound.End_money);
					nowBp  = GameManager.Instance.UserData.Bp;
				}
				if (nowGem != GameManager.Instance.UserData.Gem)
				{
					CoroutineMgr.StartCoroutine(CorUpdateCounting(nowGem, GameManager.Instance.UserData.Gem, labGem_), true);
					EF_Gem.Play();
					SoundMgr.PlayUISound(SoundMgr.eUISound.End_money);
					nowGem = GameManager.Instance.UserData.Gem;
				}

				// Because checks are 0.7 s apart, several changes within one interval show as a
				// single animation to the final total.
				yield return new WaitForSeconds(0.7f);
			}
		}

		/// <summary>
		/// Steps the label from iCurrVal toward iGoalVal by (goal - curr) / iUpdateCount per step
		/// and clamps the last step at the goal; e.g. 1,000 to 1,250 with 40 steps moves 6 at a
		/// time and ends after 42 steps, the last clamped from 1,252. A gap smaller than
		/// iUpdateCount gives a step of 1 or -1.
		/// </summary>
		private IEnumerator CorUpdateCounting(int iCurrVal, int iGoalVal, UILabel cLabel, int iUpdateCount = 40)
		{
			// 증가 여부.

			bool isInc = (iGoalVal > iCurrVal) ? true : false;

			// 증가량
			int iIncVal = (iGoalVal - iCurrVal) / iUpdateCount;

			// 한번 돌려서 0 이 되면. 
			if (iIncVal.Equals(0))
				iIncVal = isInc ? 1 : -1;

			bool isUpdate = true;

			while (isUpdate)
			{
				// 증감
				iCurrVal += iIncVal;

				// 증감값 체크.
				if (isInc)
				{
					if (iCurrVal >= iGoalVal)
						iCurrVal = iGoalVal;
				}
				else
				{
					if (iCurrVal <= iGoalVal)
						iCurrVal = iGoalVal;
				}

				// 값이 같을경우 Update 끝냄.
				if (iCurrVal.Equals(iGoalVal))
					isUpdate = false;

				// TEXT에 값 넣임.
				if (cLabel != null)
				{
					cLabel.text = iCurrVal.ToString("#,0");
					// The wait happens only when a label exists, so with a null label the loop
					// runs to the goal within one frame.
					yield return new WaitForSeconds(0.01f);
				}
            }

            // 마지막값을 넣음.
            if (cLabel != null)
			{
				cLabel.text = iCurrVal.ToString("#,0");
			}

			yield return null;			
		}
		public void Release()
		{
			labCoin_ = null;
			labBp_   = null;
			labGem_  = null;
		}

		private void OnDestroy()
		{
			Release();
		}
	}
}
