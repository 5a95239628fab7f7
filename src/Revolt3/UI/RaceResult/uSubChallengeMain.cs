/*
 * When this object is enabled in campaign or limit mode, it fills the race-result sub-challenge
 * panel. Each of the current stage's two optional sub-challenge types is looked up in the campaign
 * result's sub rewards and shown in the next free item slot, either as earned or as failed. Slots
 * left unused are hidden, and the total coin reward is displayed. The Play methods start each
 * item's or the total reward's effect animation separately from this setup.
 */
namespace Revolt3.UI.RaceResult
{
	using UnityEngine;
	using UnityEngine.UI;

	public class uSubChallengeMain : MonoBehaviour
	{
		public UILabel Label_Title_SubChallenge;
		public UILabel Label_Title_TotalEarning;
		public Transform TotalRewardPos;
		public uReward TotalReward;

		[SerializeField]
		private Animator AniEF;

		/// <summary>
		/// Two slots filled in order, so a stage whose only sub-challenge is type 2 shows it in
		/// slot 0.
		/// </summary>
		public uSubChallengeItem[] Item = new uSubChallengeItem[2];
		void OnEnable()
		{
			if(GameManager.Instance == null)
			{
				return;	
			}
			// Any other mode returns early and leaves the labels and slots untouched.
			if(GameManager.Instance.CurrentGameMode != eGameMode.CAMPAIGN && GameManager.Instance.CurrentGameMode != eGameMode.LIMIT)
			{
				return;
			}
			SetTitle();
		}

		public void PlaySubChallenge1()
		{
			Item[0].PlayAniEF();
		}

		public void PlaySubChallenge2()
		{
			Item[1].PlayAniEF();
		}

		public void PlayTotalRewardAniEF()
		{
			this.TotalReward.PlayAniEF();
		}

		void SetTitle()
		{
			if(Label_Title_TotalEarning)
			{
				Label_Title_TotalEarning.text = Constants.STR.FINISHED;
			}
			// Both the result and the stage table are dereferenced without null checks.
			var _ResultInfo = Mode.CampaignMgr.Instance.Result;
			var t = GameManager.Instance.CurrentStageTable;
			// Cnt is the index of the next free slot in Item.
			int Cnt = 0;
			if(t.StageClearSubType1 != MyData.Data.eStageClearSubType.None)
			{
				bool IsFind = false;
				// The first sub reward with a matching SubType is used; if none matches, the slot
				// shows Fail with the target value.
				for(int i = 0; i < _ResultInfo.SubReward.Count; ++i)
				{
					if(_ResultInfo.SubReward[i].SubType == t.StageClearSubType1)
					{
						this.Item[Cnt].Set(_ResultInfo.SubReward[i], t.StageClearSubValue1);
						Cnt++;
						IsFind = true;
						break;
					}
				}
				if(IsFind == false)
				{
					this.Item[Cnt].Fail(t.StageClearSubType1, t.StageClearSubValue1);
					Cnt++;
				}
			}
			if(t.StageClearSubType2 != MyData.Data.eStageClearSubType.None)
			{
				bool IsFind = false;
				for(int i = 0; i < _ResultInfo.SubReward.Count; ++i)
				{
					if(_ResultInfo.SubReward[i].SubType == t.StageClearSubType2)
					{
						this.Item[Cnt].Set(_ResultInfo.SubReward[i], t.StageClearSubValue2);
						Cnt++;
						IsFind = true;
						break;
					}
				}
				if(IsFind == false)
				{
					this.Item[Cnt].Fail(t.StageClearSubType2, t.StageClearSubValue2);
					Cnt++;
				}
			}

			// Hides every slot that neither sub-challenge filled.
			for(; Cnt < 2; ++Cnt)
			{
				this.Item[Cnt].Hide();
			}

			AniEF.SetInteger("SubChallengType", Cnt);

			if(Cnt == 0)
			{
				this.Label_Title_SubChallenge.cachedGameObject.SetActive(false);
			}
			else
			{
				this.Label_Title_SubChallenge.cachedGameObject.SetActive(true);
			}
			this.TotalReward.Set(MyData.Data.eRewardType.Coin, _ResultInfo.TotalRewardValue);
		}

		public void Set()
		{
		}
	}
}
