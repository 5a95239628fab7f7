using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using Revolt3.Mode;
using MyData.Data;

namespace UISystem
{
	/// <summary>
	/// 레이스 결과에서 연출되는 Popup
	/// 서브 Popup이 추가되는 경우 이곳에서는 메인 결말 Popup만 보여주면되며
	/// 메인에서 연출이 끝나면 다음 Popup을 호출하는 형식으로 순차적으로 보여준다.
	/// </summary>
	public class uRaceRsult_Box_Rewards : SubUIBase
	{
		private UIRaceRsultValue		Value_;
		
		[SerializeField]
		private Revolt3.UI.Card.Main	Reward;
		[SerializeField]
		private GameObject				ContinueBtn;

		public override eSubUI	GetUIType()
		{
			return eSubUI.SU_RACE_RESULT_BOX_REWARDS;
		}

		public override IEnumerator	OnOpen(UIValueBase _value)
		{
			// 버튼 숨겨진 상태에서 시작
			if (ContinueBtn)
			{
				ContinueBtn.SetActive(false);
			}
			
			// 이 연출이 끝나면 다음 Popup 강제 호출이라...
			Value_			= (UIRaceRsultValue)_value;
			// False means there is no card to flip, so StartAni is not started and MoveNext opens
			// the next popup instead.
			bool			l_Check	= true;

			Reward.VisibleBack();

			// 싱글모드...
			if (Value_.GameMode_ == eGameMode.CAMPAIGN || Value_.GameMode_ == eGameMode.LIMIT)
			{
				if (Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.BoxReward.Count > 0)
				{
					ResultReward	l_Reward	= Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.BoxReward[0];
					Reward.Set(l_Reward.Type, l_Reward.Index, l_Reward.Value);
				}
				else
				{
					// No box reward, so skip the flip and keep trying to open the next popup.
					StartCoroutine(MoveNext());
					l_Check	= false;
				}
			}
			// 멀티모드...
			else if (Value_.GameMode_ == eGameMode.MULTIPLAY)
			{
				// A container ID of zero or less means no box; otherwise it is shown as one Item.
				if (Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.Result.rewardContainerID > 0)
				{
					Reward.Set(eRewardType.Item, Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.Result.rewardContainerID, 1);
				}
				else
				{
					StartCoroutine(MoveNext());
					l_Check	= false;
				}
			}


			if (l_Check == true)
			{
				StartCoroutine(StartAni());
			}

			yield return null;
		}

		/// <summary>
		/// Android Key Back
		/// </summary>
		public override void OnKeyEscape()
		{
			// Back acts only once the flip has shown the Continue button, so it cannot skip the
			// reveal.
			if (ContinueBtn.activeSelf == true)
			{
				OnClick_Continue();
			}
		}

		/// <summary>
		/// Start Animation
		/// </summary>
		/// <returns></returns>
		IEnumerator	StartAni()
		{
			// One second pause before the card flips, then a 0.5 second rotation ends in
			// FinishRotation.
			yield return new WaitForSeconds(1.0f);

			Reward.EnableBtn(false);
			Reward.Set(true);
			Reward.StartTweenRotation(0.5f, true, FinishRotation);
		}

		/// <summary>
		/// 뒤집기가 끝나면 계속 하기 버튼 보이기
		/// </summary>
		void	FinishRotation()
		{
			if (ContinueBtn)
			{
				ContinueBtn.SetActive(true);
			}
		}

		/// <summary>
		/// Continue OnClick
		/// 다음 화면으로 넘어가기
		/// </summary>
		public void OnClick_Continue()
		{
			// 싱글모드...
			if (Value_.GameMode_ == eGameMode.CAMPAIGN || Value_.GameMode_ == eGameMode.LIMIT)
			{
				// The order here (random reward, then a lottery with at least 3 entries, then
				// level rewards) must match MoveNext.
				if (Value_.IsSuccess == true)
				{
					// 승리 화면 -> 랜덤 보상, 제비뽑기 보상, 레벨증가 보상 모두 체크
					CampaignMgr.ResultInfo	l_Result	= Revolt3.Library.Singleton<CampaignMgr>.Instance.Result;

					// 랜덤 보상이 있으면 랜덤 보상 보여줌.
					if (l_Result.RndReward.Count > 0)
					{
						UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, Value_));
					}
					// 제비뽑기 이미지가 3장 세팅 되어있으면 랜덤 보상 보여줌.
					else if (l_Result.LotteryReward.Reward.Count >= 3)
					{
						UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2, Value_));
					}
					// 둘다 없으면 레벨, 경험치 보여줌.
					else
					{
						Revolt3.Library.Singleton<CampaignMgr>.Instance.OpenRaceResult_LevelRewards(Value_);
					}
				}
				else
				{
					// 패배 화면 -> 무조건 엔딩 보여줌.
					UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
				}
			}
			// 멀티모드, WGP... -> 무조건 엔딩 보여줌.
			else
			{
				UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
			}
		}

		/// <summary>
		/// 하위 UI가 보여질 때까지 다음 UI 보여지는 것 체크
		/// 뒤집기 효과가 너무 대비 안되서 연출이 없으면 얼마 못보고 다음 화면으로 넘어감.
		/// 특히, 승리일때는 아이템 뽑기 선택도 얼마 못봤음...
		/// </summary>
		/// <returns></returns>
		IEnumerator		MoveNext()
		{
			bool		l_Check	= true;

			// Repeats each frame until the call reports that the next popup was shown, then stops.
			while (l_Check)
			{
				// 싱글모드...
				if (Value_.GameMode_ == eGameMode.CAMPAIGN || Value_.GameMode_ == eGameMode.LIMIT)
				{
					if (Value_.IsSuccess == true)
					{
						// 승리 화면
						CampaignMgr.ResultInfo	l_Result	= Revolt3.Library.Singleton<CampaignMgr>.Instance.Result;
						
						// 랜덤 보상이 있으면 랜덤 보상 보여줌.
						if (l_Result.RndReward.Count > 0)
						{
							// 하위 UI 보여졌으면 종료
							if (UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, Value_)) == true)
							{
								l_Check	= false;
							}
						}
						// 제비뽑기 이미지가 3장 세팅 되어있으면 랜덤 보상 보여줌.
						else if (l_Result.LotteryReward.Reward.Count >= 3)
						{
							// 하위 UI 보여졌으면 종료
							if (UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2, Value_)) == true)
							{
								l_Check	= false;
							}
						}
						// 둘다 없으면 레벨, 경험치 보여줌.
						else
						{
							// 하위 UI 보여졌으면 종료
							if (Revolt3.Library.Singleton<CampaignMgr>.Instance.OpenRaceResult_LevelRewards(Value_) == true)
							{
								l_Check	= false;
							}
						}
					}
					else
					{
						// 패배 화면 -> 무조건 엔딩 보여줌.
						// 하위 UI 보여졌으면 종료
						if (UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_)) == true)
						{
							l_Check	= false;
						}
					}
				}
				// 멀티모드, WGP... -> 무조건 엔딩 보여줌.
				else
				{
					// 하위 UI 보여졌으면 종료
					if (UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_)) == true)
					{
						l_Check	= false;
					}
				}

				// Waits a frame so a refused open is retried instead of looping in place.
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
