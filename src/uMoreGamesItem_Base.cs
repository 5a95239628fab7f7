/*
 * Base more-games entry. Set loads one image with an "_e" suffix, shows the gem reward and
 * refreshes the localized child labels. Rewarded checks whether the user's rewarded list holds the
 * current index, which stays -1 until Set runs. A click confirms the link through MoreGamesManager
 * with two callbacks: one redraws the entry and logs an analytics event, the other shows the exit
 * menu.
 */
using System;
using UnityEngine;

using MyData.Data;
using Revolt3;
using UISystem;

public class uMoreGamesItem_Base : MonoBehaviour {
	[SerializeField] protected MyUITexture mMainImage;
	[SerializeField] protected UILabel mLabelReward;
	
	protected int mTableRefIndex = -1;

    public bool Rewarded {
        get {
            return GameManager.Instance.UserData.MoreGamesRewardedList.Contains(mTableRefIndex);
        }
    }

    public virtual void Set(int _table_ref_id) {
		mTableRefIndex = _table_ref_id;

		RV3_ADTable _table = DataManager.GetRV3_ADTable(mTableRefIndex);

		// Unlike the derived item, this shows the reward amount whether or not it has been
		// claimed.
		mLabelReward.text = _table.RewardGem.ToString();

		string _resName = string.Format("{0}_e", _table.ImageName);

		mMainImage.mainTexture = RV3Tools.LoadAssetAsync(Constants.ResourcePath.MoreGamesImg, _resName, delegate (UnityEngine.Object _go) {
			Texture _texture = _go as Texture;
			mMainImage.mainTexture = _texture;
			BundleMgr.UnloadAssetBundle(Constants.ResourcePath.MoreGamesImg);
        }, typeof(Texture)) as Texture;

		UpdateLabelLanguage();
	}

	public void OnClick() {
		OnClickLink();
	}

    public virtual void OnClickLink() {
        MoreGamesManager.Instance.ConfirmLink(mTableRefIndex, Rewarded, delegate () {
			if( gameObject.activeInHierarchy == true)
				Set(mTableRefIndex);

			AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.FREE.ToString(), eANAL_ACTION.GEM.ToString(), Values.MakeString(eANAL_LABEL.MOREGAME_QUIT.ToString(), "_", mTableRefIndex.ToString("0000")), 1);
		}, 
            delegate () {
                uExitMenu.Instance.SetActive(true);
            }
        );
    }

	private void UpdateLabelLanguage() {
		UILabel[] _labels = gameObject.GetComponentsInChildren<UILabel>();
		foreach (UILabel _label in _labels) {
			// Only labels whose string table ID is longer than one character are reset. Labels
			// with a null or one-character ID are skipped.
			if (_label.StringTableID != null && _label.StringTableID.Length > 1) {
				_label.ResetText();
			}
		}
	}
}
