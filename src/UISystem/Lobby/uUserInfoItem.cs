/*
 * Fills a profile card from a Friend record: level, country, VIP level, campaign and limit
 * progress bars, top ranks for the D, C and B car classes, car name, race count and car icon. Set
 * does nothing until the record's IsReceiveInfoData flag is set.
 */
using UnityEngine;

using Revolt3;						// GameManager ...
using Revolt3.UI;					// uLevel

using static Revolt3.User.Data;			// User.Data
using UISystem.MyInfo;
using UISystem.UserInfo;

namespace UISystem.Lobby
{
	public class uUserInfoItem : MonoBehaviour
	{
		[SerializeField] private Revolt3.UI.uLevel	level_;
		[SerializeField] private uCountry		country_;

		[SerializeField] private uVipSet		vipSet_;
		[SerializeField] private UILabel		labVipLevel_;


		[SerializeField] private uRaceGraph 		campaignProgress_;
		[SerializeField] private uRaceGraph 		limitProgress_;

		[SerializeField] private uRaceModeInfo		WGP_D;
		[SerializeField] private uRaceModeInfo		WGP_C;
		[SerializeField] private uRaceModeInfo		WGP_B;

		[SerializeField] private UILabel		labName_;
		[SerializeField] private UILabel		labCount_;

		[SerializeField] private MyUITexture	carIcon_;

		public void Set(Revolt3.User.Data.Friend _Data)
		{
			if (!_Data.IsReceiveInfoData)
			{
				return;
			}
			// 1. LEVEL
			level_.Set(_Data.Level, _Data.exp);

			country_.Set(_Data.DescInfo_.country);

			vipSet_.Set(_Data.vip_level);
			labVipLevel_.text = string.Format(Constants.STR.LevelMsg, _Data.vip_level);

			// 2. Campaign
			float progressLevel = (_Data.Info.ProgressChapterNum-1) * Constants.GlobalWeight_INT.StageCount 
				+ _Data.Info.ProgressStageNum;
			// The campaign position counts earlier chapters as full: chapter 3, stage 4 gives 2 ×
			// StageCount + 4; a result below zero, such as from chapter 0, is clamped to 0.
			if (progressLevel < 0){ progressLevel = 0; }
			string strLevel = string.Format(Constants.STR.Progress_Chapter, _Data.Info.ProgressChapterNum, _Data.Info.ProgressStageNum);
			// The bar fraction is the position divided by all stages in all campaign chapters, so
			// it reaches 1 only at the last stage of the last chapter.
			float curByLevel = (float)(Constants.GlobalWeight_INT.CampaignChapterCount * Constants.GlobalWeight_INT.StageCount );
			campaignProgress_.Set(strLevel, progressLevel / curByLevel);

			// 3. Limit
			string strLimit = string.Format(Constants.STR.Progress_Limit, _Data.Info._nowLimitCount.ToString("0"));
			limitProgress_.Set(strLimit, _Data.Info._nowLimitCount / _Data.Info._totalLimitCount);

			// 4. Top Rank
			WGP_D.Set(MyData.Data.eCarRankType.D, _Data.drank1, _Data.drank2, _Data.drank3);
			// Each class row gets the same three rank values from the record, one row per class.
			WGP_C.Set(MyData.Data.eCarRankType.C, _Data.crank1, _Data.crank2, _Data.crank3);
			WGP_B.Set(MyData.Data.eCarRankType.B, _Data.brank1, _Data.brank2, _Data.brank3);

			// 5. Name
			labName_.text = _Data.Info.CarBodyName;

			// 6. Max Count
			string strCount = string.Format( Constants.STR.TotalCount, _Data.Info.maxQty);
			// The race-count label joins the count caption and the formatted maximum with a colon.
			labCount_.text = Constants.STR.Race_Count + " : " + strCount;

			// 7. Car Icon
			BundleMgr.Ins.LoadCarIcon(carIcon_, _Data.Info.CarBodyIcon, null, true);
		}
	}
}
