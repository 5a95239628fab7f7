/*
 * Shows the experience gained in a race and animates the level bar from the player's old
 * experience to the new. OnOpen reads the old level and experience from CampaignMgr's result and
 * the current values from UserData. It turns both into cumulative totals through the level-up
 * table, then shows the difference and the amount left to the next level. If the totals differ,
 * StartAni runs for about one second; OnFinish then shows the final level and the continue button,
 * after which the back key or OnClick_Continue moves on to the finish screen.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.Mode;
using static Revolt3.Constants;
using MyData.Data;

namespace UISystem
{
	/// <summary>
	/// 레이스 결과 레벨 업/경험치 획득
	/// 값만 설정해주면 알아서 보여짐
	/// 애니메이션이 끝나면 버튼 보임
	/// </summary>
	public class uRaceRsult_Level_Rewards : SubUIBase
	{
		private UIRaceRsultValue		Value_;
		
		[SerializeField]
		GameObject		ContinueBtn;

		[SerializeField]
		Revolt3.UI.uLevel				Level;
		[SerializeField]
		Revolt3.UI.uReward				EXP_Received;
		[SerializeField]
		Revolt3.UI.uReward				EXP_NextLevel;

		// 애니메이션 교체용...
		float			UpdateFinishTime;
		/// <summary>
		/// Experience the animated bar fills to: the old level's NextEXP on a level-up, otherwise
		/// the current experience.
		/// </summary>
		float			NextEXP_;
		bool			IsLevelUp_;

		public override eSubUI	GetUIType()
		{
			return eSubUI.SU_RACE_RESULT_LEVEL_REWARDS;
		}
		
		public override IEnumerator	OnOpen(UIValueBase _value)
		{
			Value_			= (UIRaceRsultValue)_value;
			
			// 버튼 숨겨진 상태에서 시작
			if (ContinueBtn)
			{
				ContinueBtn.SetActive(false);
			}

			UpdateFinishTime	= Time.time + 1.0f;

			Level.Set(Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.OldMyInfo.level, Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.OldMyInfo.exp);

			IsLevelUp_			= Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.IsLevelUp;
			if (IsLevelUp_)
			{
				RV3_UserLevelUpTable	table	= DataManager.GetRV3_UserLevelUpTable(Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.OldMyInfo.level);
				NextEXP_	= table.NextEXP;
			}
			else
			{
				NextEXP_	= GameManager.Instance.UserData.Exp;
			}

			// A total is the TotalEXP of the table row one level below plus the in-level
			// experience; at level 1 the index is 0 and the experience alone is the total. Level 3
			// with 40 exp gives row 2's TotalEXP plus 40.
			int	OldTableIndex	= Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.OldMyInfo.level - 1;
			int	OldTotalExp		= 0;
			if (OldTableIndex > 0)
			{
				RV3_UserLevelUpTable	OldTable	= DataManager.GetRV3_UserLevelUpTable(OldTableIndex);
				OldTotalExp	= OldTable.TotalEXP + Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.OldMyInfo.exp;
			}
			else
			{
				OldTotalExp	= Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.OldMyInfo.exp;
			}
			
			int	NewTableIndex	= GameManager.Instance.UserData.Level - 1;
			int	NewTotalExp		= 0;
			if (NewTableIndex > 0)
			{
				RV3_UserLevelUpTable	NewTable	= DataManager.GetRV3_UserLevelUpTable(NewTableIndex);
				NewTotalExp	= NewTable.TotalEXP + GameManager.Instance.UserData.Exp;
			}
			else
			{
				NewTotalExp	= GameManager.Instance.UserData.Exp;
			}
			
			// The row for the current level holds the total needed to pass it, so subtracting
			// gives what remains to the next level.
			RV3_UserLevelUpTable	NextTable	= DataManager.GetRV3_UserLevelUpTable(GameManager.Instance.UserData.Level);
			
			EXP_Received.Set(eRewardType.XP, NewTotalExp - OldTotalExp, false);
			EXP_NextLevel.Set(eRewardType.XP, NextTable.TotalEXP - NewTotalExp, false);

			EXP_Received.PlayAniEF();
			EXP_NextLevel.PlayAniEF();

			// If nothing was gained, the animation is skipped and the final state is shown at
			// once.
			if (OldTotalExp == NewTotalExp)
			{
				OnFinish();
			}
			else
			{
				CoroutineMgr.StartCoroutine(StartAni(), false);
			}

			yield return null;
		}

		/// <summary>
		/// Android Key Back
		/// </summary>
		public override void OnKeyEscape()
		{
			// The back key only continues once the button is showing, that is, after the
			// animation.
			if (ContinueBtn.activeSelf == true)
			{
				OnClick_Continue();
			}
		}

		void	OnFinish()
		{
			Level.Set(GameManager.Instance.UserData.Level, GameManager.Instance.UserData.Exp);
			
			if (ContinueBtn)
			{
				ContinueBtn.SetActive(true);
			}
		}
		
		void	CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg="")
		{
			// FaceBook 게시물 업로드 - 성공
			if (_err == NetworkManager.HttpResult.SUCCESS)
			{
				uMsgBox_Ok.Value	value	= new uMsgBox_Ok.Value(STR.FBShare_Success);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
			}
			else if (_ErrorMsg.Length > 0)
			{
				UIManager.OpenPopup(STR.Title_FaceBookPlatformBind, _ErrorMsg);
			}
			else
			{
				UIManager.OpenErrorPopup(_err);
			}
		}
		
		public void	OnClick_Continue()
		{
			UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
		}

		IEnumerator		StartAni()
		{
			float	l_Rate;
			float	l_Exp;

			while (true)
			{
				if (UpdateFinishTime < Time.time)
				{
					l_Rate	= 1.0f;
					OnFinish();
					break;
				}
				else
				{
					// The rate climbs from 0 at opening to 1 at UpdateFinishTime; with old exp 40,
					// NextEXP_ 100 and half a second left, the bar shows 70 at the old level.
					l_Rate	= 1.0f - (UpdateFinishTime - Time.time);

					l_Exp	= (NextEXP_ - Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.OldMyInfo.exp) * l_Rate + Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.OldMyInfo.exp;
					Level.Set(Revolt3.Library.Singleton<CampaignMgr>.Instance.Result.OldMyInfo.level, l_Exp);
				}

				yield return new WaitForEndOfFrame();
			}
		}
		
		IEnumerator		EndAni()
		{
			while (true)
			{
				if (UpdateFinishTime < Time.time)
				{
					OnFinish();
					break;
				}
				else
				{
					float	l_Rate	= 1.0f - (UpdateFinishTime - Time.time) * 2.0f;
					int		l_Exp	= (int)(GameManager.Instance.UserData.Exp * l_Rate);
					Level.Set(GameManager.Instance.UserData.Level, l_Exp);
				}

				yield return new WaitForEndOfFrame();
			}
		}
	}
}
