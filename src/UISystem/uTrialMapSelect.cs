/*
 * Builds and manages a row of five selectable map entries for a trial race. SetList is a coroutine
 * that reads up to five map IDs from the trial table row for a car order index and fills the
 * entries one per frame. It creates them from a hidden template on first use and reuses them
 * afterwards, then selects the first. Clicking an entry calls SelectItem on the owner, which
 * clears every mark, marks that entry and stores its map ID. The race start button is shown only
 * while a map ID of 0 or more is stored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using MyData.Data;

namespace UISystem
{
	public class uTrialMapItem : MonoBehaviour 
	{
		[SerializeField] MyUITexture mTexMap ;
		[SerializeField] UILabel mLabelMapName ;
		[SerializeField] GameObject mGoSelected ;

		uTrialMapSelect mParentUI = null;
		public int mMapID;

		
		public void Set(int mapID, uTrialMapSelect parentUI)
		{
			mMapID = mapID;
			mParentUI = parentUI;

			RV3_CampaignModeTable tableCampaignMode = DataManager.GetRV3_CampaignModeTable(mapID);
			RV3_TrackTable rv3TrackTable = DataManager.GetRV3_TrackTable(tableCampaignMode.TrackIDSpeed);

			// Reloads the image only when the current texture name differs from the track image,
			// so reusing an item for the same track skips the load; the current texture must be
			// non-null.
			if(mTexMap.mainTexture.name != rv3TrackTable.TrackImage)
			{
				string trackImagePath = Revolt3.Constants.PrefabPath.TrackImg + rv3TrackTable.TrackImage;
				mTexMap.mainTexture = RV3Tools.LoadAssetAsync(trackImagePath, (_go) => 
				{
					var _tex =  _go as Texture;
					mTexMap.mainTexture = _tex;
					BundleMgr.UnloadAssetBundle(trackImagePath, true);
				}, typeof(Texture) ) as Texture;
			}
		
			mLabelMapName.text = GameManager.GetString(tableCampaignMode.TrackStringID);

			SetSelection(false);
			gameObject.SetActive(true);
		}

		public void SetSelection(bool bSelected)
		{
			mGoSelected.SetActive(bSelected);
		}

		public void OnClick()
		{
			// A click on the entry that is already selected is ignored.
			if(mGoSelected.activeInHierarchy == true)
				return;

			mParentUI.SelectItem(this);
		}		
	}



	public class uTrialMapSelect : MonoBehaviour 
	{
		const int ITEM_CNT = 5;
		[SerializeField] GameObject mItemSrc ;
		[SerializeField] Transform mtrGrid ;
		[SerializeField] UIButton mBtnRaceStart;

		bool mBeMakingTrackList = false;
		List<uTrialMapItem> mItemList = new List<uTrialMapItem>();

		/// <summary>
		/// -1 means no map is selected; CheckEnableRaceStart hides the race start button for any
		/// negative value.
		/// </summary>
		int mSelectedMapID = -1;
		public int SelectedMapID
		{
			get { return mSelectedMapID; }
			set  { mSelectedMapID = value; }
		}

		public bool BeMakingTrackList
		{
			get { return mBeMakingTrackList; }
			set { mBeMakingTrackList = value;}
		}

		void Start ()
		{
			mItemSrc.SetActive(false);
			CheckEnableRaceStart();
		}

		public IEnumerator SetList(int carOrderIndex, DelegateDefault onFinish = null)
		{
			BeMakingTrackList = true;
			List<int> listMapID = new List<int>();
			RV3_TrialRaceTable _trialTable = RV3Tools.GetTrialCarOrderOf(carOrderIndex);

			// A zero map ID is skipped, so only nonzero IDs reach the list.
			if (_trialTable.MapID1 != 0)
			{
				listMapID.Add(_trialTable.MapID1);
			}
			if (_trialTable.MapID2 != 0)
			{
				listMapID.Add(_trialTable.MapID2);
			}
			if (_trialTable.MapID3 != 0)
			{
				listMapID.Add(_trialTable.MapID3);
			}
			if (_trialTable.MapID4 != 0)
			{
				listMapID.Add(_trialTable.MapID4);
			}
			if (_trialTable.MapID5 != 0)
			{
				listMapID.Add(_trialTable.MapID5);
			}

			// Both loops index listMapID for all ITEM_CNT slots, so the table row must supply five
			// nonzero IDs.
			if(mItemList.Count == 0)
			{
				mItemSrc.SetActive(true);
				float _cellWidth = mtrGrid.GetComponent<MyUIGrid>().cellWidth;
				for(int i = 0 ; i <ITEM_CNT ; ++i)
				{
					GameObject goMapItem = Instantiate(mItemSrc.gameObject) as GameObject;
					goMapItem.name = "MapItem_"+i;
					goMapItem.transform.parent = mtrGrid;
					goMapItem.transform.localScale = Vector3.one;
					// Items are laid out left to right; with a cell width of 200, item 3 sits at x
					// = 600.
					goMapItem.transform.localPosition = Vector3.right * i * _cellWidth;
					uTrialMapItem mapItem = goMapItem.GetComponent<uTrialMapItem>();
					mapItem.Set(listMapID[i],this);
					mItemList.Add(mapItem);
					// Yielding after each item spreads the work over frames while
					// BeMakingTrackList stays true.
					yield return null;
				}
				mItemSrc.SetActive(false);
			}
			else
			{
				for(int i = 0 ; i <ITEM_CNT ; ++i)
				{
					uTrialMapItem mapItem = mItemList[i];
					mapItem.Set(listMapID[i],this);
					yield return null;
				}
			}

			this.SelectItem(mItemList[0]);
			CheckEnableRaceStart();
			this.BeMakingTrackList = false;
			if(onFinish != null)
				onFinish();
		}

		public void SelectItem(uTrialMapItem item)
		{
			ResetSelection();
			item.SetSelection(true);
			this.SelectedMapID = item.mMapID;

			CheckEnableRaceStart();
		}

		void ResetSelection()
		{
			for(int i = 0 ; i < ITEM_CNT ; ++i)
			{
				mItemList[i].SetSelection(false);
			}
			this.SelectedMapID = -1;
		}

		void CheckEnableRaceStart()
		{
			if(SelectedMapID <0)
			{
				mBtnRaceStart.gameObject.SetActive(false);
			}
			else
			{
				mBtnRaceStart.gameObject.SetActive(true);
			}
		}
	}
}
