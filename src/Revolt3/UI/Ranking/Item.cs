/*
 * Draws one leaderboard row from a RankItem. Set picks the layout from the tab and the rank
 * subtype. The Multi tab shows the score as points; other tabs show it as a lap time, plus race
 * points and, for Today, the car name. The subtype decides which of group_today or group_season
 * stays visible, and Hide resets both to visible before deactivating. The background colour marks
 * the local user, the top three and alternating rows.
 */
namespace Revolt3.UI.Ranking
{
	using UISystem;
	using UnityEngine;
	using UnityEngine.UI;

	public class Item : MonoBehaviour
	{
		public UISprite Sprite_BG;
		public UILabel Label_Pos;
		public uUserName UserName;				// 유저명
		public uFriendName FriendName;
		public UILabel Label_Level;
		public Btn_NGUIEvent_ScrollView InterationBtn;

		public UILabel Label_LP;
		public UILabel Label_LapTime;			// 최고기록

		public UILabel Label_CarName;			// 자동차 이름	
		public UILabel Label_PlayCount1;		// 금일레이스횟수1
		public UILabel Label_PlayCount2;		// 금일레이스횟수2
		public UILabel Label_TodayTotalPoint;	// 금일 누적 포인트
		public UILabel Label_PosPoint;			// 순위 포인트
		public UIDragScrollView UI_DSV;			// ScrollView drag 관련
		string Acesstoken_;

		void Start()
		{
			InterationBtn.ScrollView = UI_DSV.scrollView;
		}

		public void Hide()
		{
			SetMode(eUI_Mode.NONE);
			this.gameObject.SetActive(false);
		}

		public void Set(eTAB_TYPE _Type, eRANK_TYPE _SubType, User.Data.RankItem _Item)
		{
			this.gameObject.SetActive(true);

			Acesstoken_ = _Item.acesstoken;

			// WGPPoint stays 0 outside the Today subtype, or when no reward row exists for the
			// rank, so the total below then counts race points only.
			int WGPPoint = 0;
			if(_SubType == eRANK_TYPE.Today)
			{
				MyData.Data.RV3_WGPRewardTable Reward = RV3Tools.GetRV3_WGPReward(_Type, _Item.rank);
				if(Reward != null)
				{
					WGPPoint = Reward.WGPPoint;
				}
				Label_Pos.text = string.Format("{0:#,0}", _Item.rank);
				Label_PosPoint.text = string.Format("{0:#,0}", WGPPoint);
			}
			else
			{
				Label_Pos.text = _Item.rank.ToString("###,##0");
			}

			// Set User Name
			if (_Type == eTAB_TYPE.Multi)
			{
				UserName.Set(_Item.pic_url, _Item.country, _Item.nickname);

				Label_LP.text = _Item.score.ToString("N0");
			}
			else
			{
				UserName.Set(_Item.pic_url, _Item.country, _Item.nickname);

				FriendName.Hide();

				if (this.Label_LapTime)
				{
					// Here the score is read as milliseconds, so 65430 gives "01:05.43".
					int Score = _Item.score;
					var min = Score / 60000;
					var sec = (Score / 1000) % 60;
					var msec = (Score % 1000) / 10;
					this.Label_LapTime.text = string.Format("{0:00}:{1:00}.{2:00}", min, sec, msec);
				}

				Label_LP.text = _Item.score.ToString("N0");

				if(_SubType == eRANK_TYPE.Today)
				{
					Revolt3.Car.CarTableData CarData = GameManager.Instance.UserData.GetCarTable(_Item.carId);
					if (CarData == null)
					{
						// An unknown car id is shown raw rather than left blank.
						Label_CarName.text = "car id:" + _Item.carId;
					}
					else
					{
						Label_CarName.text = GameManager.GetString(CarData.BodyTable.CarBodyName);
					}
				}

				// Example: 4 races at 10 points per race give 40, and with a rank reward of 100
				// the today total reads 140.
				int Race = _Item.race_count * RV3Tools.WGPPointPerRace();
				Label_PlayCount1.text = Label_PlayCount2.text = Race.ToString("N0");

				Label_TodayTotalPoint.text = (WGPPoint + Race).ToString("N0");
			}

			// The local user's colour takes priority over the top-three colours.
			if (_Item.IsMe)
			{
				if(this.Sprite_BG)
				{
					this.Sprite_BG.color = Constants.Col.OrangeSlotBG;
				}
			}
			else if (_Item.rank > 0 && _Item.rank <= 3)
			{
				if(this.Sprite_BG)
				{
					// Ranks 1 to 3 alternate on parity: rank 2 gets the dark variant, and ranks 1
					// and 3 get the light one.
					this.Sprite_BG.color = (_Item.rank % 2 == 0) ? Constants.Col.DarkRankIn3rdSlotBG : Constants.Col.RankIn3rdSlotBG;
				}
			}
			else
			{
				if (this.Sprite_BG)
				{
					this.Sprite_BG.color = (_Item.rank % 2 == 0) ? Constants.Col.BlueSlotBG : Constants.Col.BlueSlot2BG;
				}
			}
			Label_Level.text = _Item.Level.ToString("0");
			SetMode((_SubType == eRANK_TYPE.Season) ? eUI_Mode.WGP_SEASON : eUI_Mode.WGP_TODAY);
		}

		public void OnClick_Interaction()
		{
		}

		void SetMode(eUI_Mode mode)
		{
			if (mode == eUI_Mode.NONE)
			{
				// NONE shows both groups, and each WGP mode shows only its own group.
				this.transform.FindChild("group_today").gameObject.SetActive(true);
				this.transform.FindChild("group_season").gameObject.SetActive(true);
			}
			else if ((mode == eUI_Mode.WGP_SEASON))
			{
				this.transform.FindChild("group_today").gameObject.SetActive(false);
				this.transform.FindChild("group_season").gameObject.SetActive(true);
			}
			else if ((mode == eUI_Mode.WGP_TODAY))
			{
				this.transform.FindChild("group_today").gameObject.SetActive(true);
				this.transform.FindChild("group_season").gameObject.SetActive(false);
			}
		}
	}
}
