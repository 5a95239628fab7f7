using UnityEngine;

namespace Revolt3.UI.RaceResult
{
	/// <summary>
	/// Campaign.
	/// </summary>
	public class uCampaign : MonoBehaviour 
	{
		public uRank Rank;
		public uCampaignSuccess goSuccess;
		public uCampaignFail goFail;

		[SerializeField] UILabel		Label_RaceType		= null;		// 실행 중 레이스 모드 (1P 스피드전, 아이템전)
		[SerializeField] UILabel		Label_RaceMode		= null;		// 실행 중 레이스 모드 (캠페인, GP...)

		// 체험주행 결과
		[SerializeField] UILabel		Label_TrialCarTitle		= null;		// 체험주행 결과 구매 차량 명
		[SerializeField] UILabel		Label_TrialCarDesc		= null;		// 체험주행 결과 안내 문구
		[SerializeField] UILabel		Label_TrialCarPrice		= null;		// 체험주행 결과 구매 금액
		[SerializeField] UISprite		Icon_TrialCarPrice		= null;		// 체험주행 결과 구매 재화 타입 아이콘
		[SerializeField] MyUITexture	mIconTrialCar			= null;		// 체험주행 결과 차량 아이템 아이콘 

		/// <summary>
		/// Hide this instance.
		/// </summary>
		public void Hide()
		{
			// 게임오브젝트 Off
			gameObject.SetActive(false);
		}

		public void PlaySubChallenge1()
		{
			goSuccess.PlaySubChallenge1();
		}

		public void PlaySubChallenge2()
		{
			goSuccess.PlaySubChallenge2();
		}

		#region RaceResult Animation Event Frames.

		/// <summary>
		/// 재생 메인 보상 애니 이펙트.
		/// </summary>
		public void PlayMainRewardAniEF()
		{
			goSuccess.PlayMainRewardAniEF();
		}

		/// <summary>
		/// 재생 총계 보상 애니 이펙트.
		/// </summary>
		public void PlayTotalRewardAniEF()
		{
			goSuccess.PlayTotalRewardAniEF();
		}

		#endregion

		/// <summary>
		/// 표시
		/// </summary>
		/// <param name="_IsSuccess">성공 여부.</param>
		/// <param name="_GameMode">게임모드.</param>
		/// <param name="_PlayType">플레이타입.</param>
		/// <param name="_IsRetire">은퇴 여부 판단</param>
		public void Set(bool _IsSuccess, eGameMode _GameMode, MyData.Data.ePlayType _PlayType, bool _IsRetire)
		{
			Revolt3.Mode.CampaignMgr.ResultInfo resultInfo = Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.Result;

			if (_IsRetire)		// 은퇴 이면
			{
				Rank.SetRetire();		// 은퇴 표시
			}
			else if (_GameMode == eGameMode.CAMPAIGN && GameManager.Instance.CurrentStageTable.StageType == MyData.Data.eStageType.Boss)
			{
				Rank.Set(_IsSuccess);
			}
			else
			{
				Rank.Set(resultInfo.MyRank);
			}

			if (_IsSuccess)
			{
				goSuccess.gameObject.SetActive(true);
				goFail.gameObject.SetActive(false);
			}
			else
			{
				goSuccess.gameObject.SetActive(false);
				goFail.gameObject.SetActive(true);
			}

			Label_RaceType.text = (_PlayType == MyData.Data.ePlayType.Speed) ? Constants.STR.SPEED_RACE : Constants.STR.ITEM_RACE;

			if (GameManager.Instance != null)
			{
				if (_GameMode == eGameMode.CAMPAIGN)
				{
					Label_RaceMode.text = string.Format(Constants.STR.Result_CampaignMode, GameManager.Instance.CurrentChapterNum, GameManager.Instance.CurrentStageNum);
				}
				else if (_GameMode == eGameMode.LIMIT)
				{
					Label_RaceMode.text = string.Format(Constants.STR.Result_LimitMode, GameManager.Instance.CurrentGroupNum, GameManager.Instance.CurrentStageNum);
				}
			}
			// 만일 GameManager가 없다면 (대도시/시가지 20~30레벨 등등 유닛테스트에서 File Not Found 에러 방지)
			else
			{
				if (_GameMode == eGameMode.CAMPAIGN)
				{
					Label_RaceMode.text = string.Format(Constants.STR.Result_CampaignMode, 1, 1);
				}
				else if (_GameMode == eGameMode.LIMIT)
				{
					Label_RaceMode.text = string.Format(Constants.STR.Result_LimitMode, 1, 1);
				}
			}

			gameObject.SetActive(true);
			
			if (_GameMode == eGameMode.TRIAL)
			{
				Label_RaceMode.text = string.Empty; // 체험차량 레이스 타입 명칭 표시 되지 않도록 수정


				if(_IsSuccess)
				{
					goSuccess.transform.FindChild("SuccessButton/RetryRaceBtn").gameObject.SetActive(false);
					goSuccess.transform.FindChild("SuccessButton/ShareBtn").gameObject.SetActive(false);
					goSuccess.transform.FindChild("SuccessButton/ReplayBtn").gameObject.SetActive(false);
				}
				else // ETC... :: 실패 시에는 체험 차량에 대한 정보를 표시해 준다.
				{
					int jointCarID = CarManager.Instance.iTrialCarJointID;

					//체험차량 구매에 필요한 가격 정보 등을 우선 가져온다.
					MyData.Data.RV3_ShopGoodsTable goodsTable	= RV3Tools.GetShopGoodsTable_TrialCar(jointCarID);

					if(null == goodsTable)
					{
						Debug.LogError("goodsTable is null!!");
					}

					Label_TrialCarPrice.text				= string.Format("{0:#,0}", goodsTable.GoodsPrice); // 가격 표시 

					if(goodsTable.GoodsPriceType == MyData.Data.eCostType.Gem) // 재화 타입이 Gem 이면 다이아 이미지로 표시
					{
						Icon_TrialCarPrice.spriteName = "icon_Dia_Big";
					}
					else if(goodsTable.GoodsPriceType == MyData.Data.eCostType.Coin) // 재화 타입이 Coin 이면 코인 이미지로 표시
					{
						Icon_TrialCarPrice.spriteName = "icon_coins_middle";
					}

					Revolt3.Car.CarTableData carTableData			= GameManager.Instance.UserData.GetCarTable(jointCarID);
					string strCarName								= GameManager.GetString(carTableData.BodyTable.CarBodyName);

					// "%s 차량 주인이 되신걸\n축하드려요!",
					Label_TrialCarTitle.text		= string.Format(Constants.STR.TrialGetCar,strCarName); 
					Label_TrialCarDesc.text				= GameManager.GetString(11492); // "모든 차량을 구매하고 업그레이드해 보세요"

					// 차량 아이템 아이콘 정보를 얻고 표시한다.
					string carIconPath = "Car/CarIcon/" +  carTableData.BodyTable.CarBodyIcon; // CarIcon 사이즈 '중'(icon_middle)

					// 만약 Asset 이 없다면 null 이 반환된다.
					Texture resultAsset = RV3Tools.LoadAssetAsync(carIconPath, delegate(UnityEngine.Object _go) 
					{
						Texture loadComplete = _go as Texture;

						mIconTrialCar.mainTexture = loadComplete;

						BundleMgr.UnloadAssetBundle(carIconPath, true);
					}
					, typeof(Texture)) as Texture;

					if(resultAsset != null)
					{
						mIconTrialCar.mainTexture = resultAsset;
					}
				}
			}

			return ;
		}
	}
}
