/*
 * Fills a more-games list entry with a large image, a small icon, a localized title and, while
 * unclaimed, a gem reward label. Each image first takes LoadAssetAsync's return value. The load
 * callback then replaces it with the texture and unloads the bundle. A click asks MoreGamesManager
 * to confirm the link, and its callback redraws the entry if it is still visible and sends an
 * analytics event.
 */
using System;
using UnityEngine;

using MyData.Data;
using Revolt3;
using UISystem;

public class uMoreGamesItem : uMoreGamesItem_Base {
	[SerializeField] MyUITexture mIconSmall;
	[SerializeField] UILabel mLabelName;
	[SerializeField] GameObject mGoRewardInfo;
	[SerializeField] GameObject mGoRewarded;

	public override void Set(int _table_ref_id) {
		mTableRefIndex = _table_ref_id;
		
		RV3_ADTable _table = DataManager.GetRV3_ADTable(mTableRefIndex);

		mGoRewardInfo.SetActive( !Rewarded );
		mGoRewarded.SetActive(Rewarded);

		if (Rewarded == false)
			mLabelReward.text = _table.RewardGem.ToString();

		// Example: the ImageName "game1" loads "game1_m" for the main image and "game1_s" for the
		// icon.
		string _resLargeName = string.Format("{0}_m", _table.ImageName);
		string _resSmallName = string.Format("{0}_s", _table.ImageName);

		mMainImage.mainTexture = RV3Tools.LoadAssetAsync(Constants.ResourcePath.MoreGamesImg, _resLargeName, delegate (UnityEngine.Object _go) {
			Texture _texture = _go as Texture;
			mMainImage.mainTexture = _texture;
			BundleMgr.UnloadAssetBundle(Constants.ResourcePath.MoreGamesImg);
		}, typeof(Texture)) as Texture;

		mIconSmall.mainTexture = RV3Tools.LoadAssetAsync(Constants.ResourcePath.MoreGamesImg, _resSmallName, delegate (UnityEngine.Object _go) {
			Texture _texture = _go as Texture;
			mIconSmall.mainTexture = _texture;
			BundleMgr.UnloadAssetBundle(Constants.ResourcePath.MoreGamesImg);
		}, typeof(Texture)) as Texture;

		mLabelName.text = GameManager.GetString(_table.StringID);
	}

    public override void OnClickLink() {
        MoreGamesManager.Instance.ConfirmLink(mTableRefIndex, Rewarded, delegate () {
			if( gameObject.activeInHierarchy == true)
				Set(mTableRefIndex);

			// The label joins the event name, an underscore and the index padded to four digits,
			// so index 7 gives "0007".
			AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.FREE.ToString(), eANAL_ACTION.GEM.ToString(), Values.MakeString(eANAL_LABEL.MOREGAME.ToString(), "_", mTableRefIndex.ToString("0000")), 1);
		});
    }
}
