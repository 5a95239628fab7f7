/*
 * Sets up the last race-result screen. OnOpen calls the uFinish setup that matches the game mode,
 * and passes IsSuccess for campaign, limit and trial. The back key only forwards to uFinish's
 * continue while its continue button state is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using MyData.Data;

namespace UISystem
{
	/// <summary>
	/// 레이스 결과 종료...
	/// </summary>
	public class uRaceRsult_Finish : SubUIBase
	{
		private UIRaceRsultValue		Value_;

		/// <summary>
		/// 레이스 결과 마지막 종결
		/// </summary>
		[SerializeField]
		Revolt3.UI.RaceResult.uFinish		Finish;

		public override eSubUI	GetUIType()
		{
			return eSubUI.SU_RACE_RESULT_FINISH;
		}

		public override IEnumerator	OnOpen(UIValueBase _value)
		{
			Value_			= (UIRaceRsultValue)_value;

			// 캠페인
			if (Value_.GameMode_ == eGameMode.CAMPAIGN || Value_.GameMode_ == eGameMode.LIMIT)
			{
				Finish.CampaignSet(Value_.IsSuccess);
			}
			// 멀티
			else if (Value_.GameMode_ == eGameMode.MULTIPLAY)
			{
				Finish.MultiSet();
			}
			// WGP
			else if (Value_.GameMode_ == eGameMode.WGP)
			{
				Finish.WGPSet();
			}
			// 시범
			else if (Value_.GameMode_ == eGameMode.TRIAL)
			{
				Finish.TrialSet(Value_.IsSuccess);
			}

			// Modes other than the four checked above leave Finish as it was.
			yield return null;
		}

		/// <summary>
		/// Android Key Back
		/// </summary>
		public override void OnKeyEscape()
		{
			// The null check keeps the back key from throwing when Finish is not assigned.
			if (Finish != null	&& Finish.ContinueBtnState() == true)
			{
				Finish.OnClick_Continue();
			}
		}
	}
}
