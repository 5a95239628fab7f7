/*
 * Drives the ranking screen's tabs. A click on a car class tab or a rank subtype tab sends a
 * ranking request through NetworkManager, and ReceiveRankingList applies the answer. On success it
 * stores the tab and subtype, asks Main to refresh, recolours the buttons, and sets the title and
 * the car rank selector. On failure it opens an error popup. The static Ins, read through Type and
 * SubType, lets Main see the current choice.
 */
namespace Revolt3.UI.Ranking
{
	using UnityEngine;
	using UnityEngine.UI;

	public class Top : MonoBehaviour
	{
		[System.Serializable]
		public class TabBtn
		{
			public UISprite BG;
			public UILabel Title;
			public UISprite Icon;

			/// <summary>
			/// Applies the pressed or released colour set to whichever of background, title and
			/// icon are assigned.
			/// </summary>
			public void OnPess(bool _IsPess)
			{
				if (_IsPess)
				{
					if (this.BG != null) { this.BG.color = Constants.Col.OnPessBG; }
					if (this.Title != null) { this.Title.color = Constants.Col.OnPessTitle; }
					if (this.Icon != null) { this.Icon.color = Constants.Col.OnPessTitle; }
				}
				else
				{
					if (this.BG != null) { this.BG.color = Constants.Col.OnReleaseBG; }
					if (this.Title != null) { this.Title.color = Constants.Col.OnReleaseTitle; }
					if (this.Icon != null) { this.Icon.color = Constants.Col.OnReleaseTitle; }
				}
			}

			public void SetActive(bool _IsVisible)
			{
				if (this.BG != null) { this.BG.gameObject.SetActive(_IsVisible); }
			}
		}

		public static Top Ins = null;
		public static eTAB_TYPE Type
		{
			get
			{
				// Without a live instance the getters fall back to None and Today.
				if (Ins == null) { return eTAB_TYPE.None; }
				return Ins.Type_;
			}
		}
		public static eRANK_TYPE SubType
		{
			get
			{
				if (Ins == null) { return eRANK_TYPE.Today; }
				return Ins.SubType_;
			}
		}

		[SerializeField] UILabel Label_LearderboardTitle;
		[SerializeField] Main rankListMain;
		[SerializeField] uSelectCarRank rankSelectBtn;
		void OnDestory()
		{
			Ins = null;
		}
		[SerializeField] TabBtn[] Tab = new TabBtn[3];
		[SerializeField] TabBtn[] SubTab = new TabBtn[3];
		public eTAB_TYPE Type_ = eTAB_TYPE.None;
		public eRANK_TYPE SubType_ = eRANK_TYPE.Today;


		void Start()
		{
			Ins = this;

			Ins.SubType_ = eRANK_TYPE.Today;
		}

		void OnClick_Tab(int _Index)
		{
			// A click on the already selected tab sends nothing.
			if (Type_ == (eTAB_TYPE)_Index)
			{
				return;
			}

			SendRankingList((eTAB_TYPE)_Index, SubType_);
		}

		public void ReceiveRankingList(NetworkManager.HttpResult _err, int _Index, int _SubIndex, bool bForceUpdate)
		{
			if (_err == NetworkManager.HttpResult.NONE)
			{
				Type_ = (eTAB_TYPE)_Index;
				SubType_ = (eRANK_TYPE)_SubIndex;

				if (rankListMain != null)
				{
					rankListMain.ManualUpdate(bForceUpdate);
				}

				for (int i = 0; i < Tab.Length; ++i)
				{
					// Buttons are matched to enum values offset by one, so button 0 lights up when
					// (int)Type_ is 1, and a value of 0 lights none.
					if (i == (int)Type_ - 1)
					{
						Tab[i].OnPess(true);
					}
					else
					{
						Tab[i].OnPess(false);
					}
				}
				for (int i = 0; i < SubTab.Length; ++i)
				{
					if (i == (int)SubType_ - 1)
					{
						SubTab[i].OnPess(true);
					}
					else
					{
						SubTab[i].OnPess(false);
					}
				}
				// The Multi tab keeps whatever title it already shows.
				if(Type_ != eTAB_TYPE.Multi)
				{
					if (SubType_ == eRANK_TYPE.Today)
					{
						if(this.Label_LearderboardTitle != null) { this.Label_LearderboardTitle.text = Constants.STR.TODAY_RANKING; }
					}
					else if (SubType_ == eRANK_TYPE.Season)
					{
						if(this.Label_LearderboardTitle != null) { this.Label_LearderboardTitle.text = Constants.STR.SEASON_RANKING; }
					}
					else
					{
						if(this.Label_LearderboardTitle != null) { this.Label_LearderboardTitle.text = Constants.STR.TOP_100_RANKING; }
					}
				}

				// Adjust car rank
				if(rankSelectBtn != null)
				{
					// Other tab types leave the car rank selector unchanged.
					switch(Type_)
					{
						case eTAB_TYPE.B_CLASS:
							rankSelectBtn.SetSelectedLabel(MyData.Data.eCarRankType.B);
							break;
						case eTAB_TYPE.C_CLASS:
							rankSelectBtn.SetSelectedLabel(MyData.Data.eCarRankType.C);
							break;
						case eTAB_TYPE.D_CLASS:
							rankSelectBtn.SetSelectedLabel(MyData.Data.eCarRankType.D);
							break;
					}
				}
			}
			else
			{
				UISystem.UIManager.OpenErrorPopup(_err, null);
			}
		}

		void SendRankingList(eTAB_TYPE _carKind, eRANK_TYPE _RankingType)
		{
			bool bForceUpdate = false;
			// Top is not sent as itself. It becomes a request for the current subtype with
			// bForceUpdate set, so pressing Top while Season is shown requests Season again with
			// the force flag.
			if(_RankingType == eRANK_TYPE.Top)
			{
				_RankingType = SubType_;
				bForceUpdate = true;
			}
			NetworkManager.Instance.SendRankingList(_carKind, _RankingType, bForceUpdate, ReceiveRankingList);
		}

		/// <summary>
		/// The button order runs opposite to the values: the B tab passes 2 and the D tab passes 0.
		/// </summary>
		public void OnClick_B_ClassTab()
		{
			OnClick_Tab(2);
		}

		public void OnClick_C_ClassTab()
		{
			OnClick_Tab(1);
		}

		public void OnClick_D_ClassTab()
		{
			OnClick_Tab(0);
		}

		public void OnClick_TodayRakingTab()
		{
			OnClick_RankingTab(1);
		}

		public void OnClick_SeasonRakingTab()
		{
			OnClick_RankingTab(2);
		}

		public void OnClick_TopRakingTab()
		{
			OnClick_RankingTab(3);
		}

		void OnClick_RankingTab(int _Index)
		{
			if (SubType_ == (eRANK_TYPE)_Index)
			{
				return;
			}

			SendRankingList(Type_, (eRANK_TYPE)_Index);
		}
	}
}
