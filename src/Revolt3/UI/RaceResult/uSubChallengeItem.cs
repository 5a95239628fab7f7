/*
 * Shows one sub-challenge line of a stage result: its type, its target value, a check icon and, on
 * success, a reward. Fail and Set both go through SetBase and then set IsSuccess. That flag gates
 * both animation calls, so a failed or hidden item plays neither.
 */
namespace Revolt3.UI.RaceResult
{
	using UnityEngine;
	using UnityEngine.UI;

	public class uSubChallengeItem : MonoBehaviour
	{
		public UISprite Sprite_Check;
		public UILabel Label_Type;
		public UILabel Label_Value;
		public UILabel Label_ValueString;
		public uReward Reward;

		[SerializeField]
		private Animator AniEF;

		public bool IsSuccess = true;

		public void Hide()
		{
			this.gameObject.SetActive(false);
			IsSuccess = false;
		}

		public void Fail(MyData.Data.eStageClearSubType _SubType, int _StageClearSubValue)
		{
			SetBase(_SubType, _StageClearSubValue);
			// icon_1 marks a failed challenge and icon_2 a passed one.
			Sprite_Check.spriteName = "icon_1";
			this.Reward.Hide();
			this.gameObject.SetActive(true);
			IsSuccess = false;
		}

		public void Set(Mode.ResultReward _Item, int _StageClearSubValue)
		{
			SetBase(_Item.SubType, _StageClearSubValue);
			Sprite_Check.spriteName = "icon_2";
			this.Reward.Set(_Item.Type, _Item.Value);
			this.gameObject.SetActive(true);
			IsSuccess = true;
		}

		public void PlayAniEF()
		{
			if(IsSuccess == false)
			{
				return;
			}
			AniEF.SetBool("IsSuccess", true);
		}

		public void RewardPlayAniEF()
		{
			if(IsSuccess)
			{
				this.Reward.PlayAniEF();
			}
		}

		public void SetBase(MyData.Data.eStageClearSubType _SubType, int _StageClearSubValue)
		{
			this.Label_Type.text = GameManager.GetEnumString(_SubType.ToString());
			// "###,##0" adds thousands separators and keeps one zero, so 1234567 shows "1,234,567"
			// and 0 shows "0".
			this.Label_Value.text = _StageClearSubValue.ToString("###,##0");

			// The five listed types clear the suffix label, and any other type keeps whatever text
			// the label already held.
			if(_SubType == MyData.Data.eStageClearSubType.Drift)
			{
				this.Label_ValueString.text = string.Empty;
			}
			else if(_SubType == MyData.Data.eStageClearSubType.Jump)
			{
				this.Label_ValueString.text = string.Empty;
			}
			else if(_SubType == MyData.Data.eStageClearSubType.NearMiss)
			{
				this.Label_ValueString.text = string.Empty;
			}
			else if(_SubType == MyData.Data.eStageClearSubType.NitroMaxUse)
			{
				this.Label_ValueString.text = string.Empty;
			}
			else if(_SubType == MyData.Data.eStageClearSubType.PerfectRace)
			{
				this.Label_ValueString.text = string.Empty;
			}
		}
	}
}
