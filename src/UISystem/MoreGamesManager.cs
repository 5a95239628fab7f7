//using RV3ClientFSM;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using MyData.Data;
using Revolt3;

namespace UISystem {
	/// <summary>
	/// Singleton that builds and tracks the list of cross-promoted games. Init fills ListMoreGame
	/// over several frames. ConfirmLink then opens a game's store page and, for a game not yet
	/// rewarded, asks the server for a reward after a short delay. The reward flags live both here
	/// and in the user's MoreGamesRewardedList.
	/// </summary>
	public class MoreGamesManager : MonoBehaviour {
		/// <summary>
		/// Set in Awake, so the most recently awakened instance is the one reached through
		/// Instance.
		/// </summary>
		public static MoreGamesManager Instance;
		/// <summary>
		/// Becomes true only after InitList has gone through every table row. Init returns early
		/// once it is set.
		/// </summary>
		public bool bInitialized = false;

		/// <summary>
		/// Each entry's refIndex holds the ad table row ID, which is the key the lookups and reward
		/// calls use.
		/// </summary>
		public List<MoreGameDetail> ListMoreGame = new List<MoreGameDetail>();

		DelegateDefault onFinishInit;

		/// <summary>
		/// Linear search that returns the first entry whose refIndex matches, or null when none
		/// does.
		/// </summary>
		public MoreGameDetail GetMoreGameDetail(int _index) {
			foreach( MoreGameDetail _item in ListMoreGame) {
				if (_item.refIndex == _index)
					return _item;
			}
			return null;
		}

		/// <summary>
		/// Returns true for an empty list, because the loop never finds an unrewarded entry.
		/// </summary>
		public bool IsAllRewarded() {
			foreach( MoreGameDetail _item in ListMoreGame ) {
				if (_item.rewarded == false)
					return false;
			}
			return true;
		}

		void Awake() {
			Instance = this;
		}

		public void Init(DelegateDefault _onFinish) {
			if (bInitialized == true)
				return;

			onFinishInit = _onFinish;

			StartCoroutine(InitList());
		}

		/// <summary>
		/// Handles one table row per frame because of the yield at the loop's end, so N rows take N
		/// frames before the callback runs.
		/// </summary>
		IEnumerator InitList() {
			RV3_ADTable[] _tables = DataManager.GetRV3_ADTables();

			for (int i = 0; i < _tables.Length; i++) {
				bool validNation = false;
				bool validPlatform = false;

				string _country = GameManager.Instance.UserData.Country.ToUpper();

				// Group1 accepts only the five listed country codes, and RemainderGroup1 accepts
				// every other code. Any other group value leaves validNation false.
				switch (_tables[i].NationGroup) {
					case eNationGroup.Group1:
						validNation = _country.Equals("CHN") || _country.Equals("HKG") || _country.Equals("KOR") || _country.Equals("JPN") || _country.Equals("TWN");
						break;
					case eNationGroup.RemainderGroup1:
						validNation = !(_country.Equals("CHN") || _country.Equals("HKG") || _country.Equals("KOR") || _country.Equals("JPN") || _country.Equals("TWN"));
						break;
					case eNationGroup.All:
						validNation = true;
						break;
				}

				// On any platform other than Android or iPhone, validPlatform stays false, so no
				// rows are added.
				if (Application.platform == RuntimePlatform.Android) {
					validPlatform = _tables[i].MarketType == eMarketType.Adroid;
				}
				else if (Application.platform == RuntimePlatform.IPhonePlayer) {
					validPlatform = _tables[i].MarketType == eMarketType.Ios;
				}
				
				if (validNation == true && validPlatform == true) {
					// A game counts as already rewarded when its row ID is in the user's saved
					// rewarded list.
					bool _rewarded = GameManager.Instance.UserData.MoreGamesRewardedList.Contains(_tables[i].ID);
					ListMoreGame.Add(new MoreGameDetail(_tables[i].ID, _rewarded));
				}

				yield return null;
			}

			// The flag is set before the callback runs, so the callback sees the manager as
			// initialized.
			bInitialized = true;

			if (onFinishInit != null)
				onFinishInit();
		}

		//--------------------------------------------------------------
		// GUI ACTION
		//--------------------------------------------------------------
		
		public void LinkToMarket(int _gameID) {
			RV3_ADTable _table = DataManager.GetRV3_ADTable(_gameID);
			if (_table == null)
				return;

			string _url = string.Empty;

			if (_table.MarketType == eMarketType.Adroid) {
				// Builds a store link from the row's Code, for example the Android market scheme
				// with the package id inserted.
				_url = string.Format("market://details?id={0}", _table.Code);
			}
			else if (_table.MarketType == eMarketType.Ios) {
                _url = string.Format("https://itunes.apple.com/app/id{0}?mt=8", _table.Code);
			}

            Application.OpenURL(_url);
        }

        public void ReqMoreGamesReward(int gameID, DelegateDefault onFinish) {

			// On success the money is updated from the response, the ID is saved as rewarded, the
			// list entry is flagged and onFinish runs. Any other result opens the error popup and
			// onFinish is not called.
			NetworkManager.Instance.RequestMoreGameReward(gameID, delegate (NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json) {
				if (_err == NetworkManager.HttpResult.BP_RESULT_OK) {
					GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);

					GameManager.Instance.UserData.MoreGamesRewardedList.Add(gameID);
					GetMoreGameDetail(gameID).rewarded = true;

					if (onFinish != null)
						onFinish();
				}
				else {
					UIManager.OpenErrorPopup(_err);
				}
			});
		}

		// ------------------------------------------

		public void SortList() {
			// Puts unrewarded games first and rewarded games last, each group in shuffled order.
			// The list is rebuilt with new MoreGameDetail objects, so references to the old
			// entries no longer point into it.
			List<int> IsRewarded = new List<int>();
			List<int> NoReward = new List<int>();

			for (int i = 0; i < ListMoreGame.Count; i++) {
				if ( ListMoreGame[i].rewarded == true )
					IsRewarded.Add(ListMoreGame[i].refIndex);
				else
					NoReward.Add(ListMoreGame[i].refIndex);
			}

			// 무작위 쉐이크
			IsRewarded = RV3Tools.Shuffle(IsRewarded);
			NoReward = RV3Tools.Shuffle(NoReward);

			ListMoreGame.Clear();

			for (int i = 0; i < NoReward.Count; i++) {
				ListMoreGame.Add(new MoreGameDetail(NoReward[i], false));
			}

			for (int i = 0; i < IsRewarded.Count; i++) {
				ListMoreGame.Add(new MoreGameDetail(IsRewarded[i], true));
			}
		}

		/// <summary>
		/// Picks a random refIndex among entries whose flag equals _rewarded, or returns -1 when
		/// there are none. For example, with two matches Range(0, 2) yields index 0 or 1.
		/// </summary>
		public int GetRandomGameID(bool _rewarded = false) {
			List<int> listID = new List<int>();

			foreach (MoreGameDetail item in ListMoreGame) {
				if (item.rewarded == _rewarded)
					listID.Add(item.refIndex);
			}

			if (listID.Count > 0) {
				int _index = UnityEngine.Random.Range(0, listID.Count);

				return listID[_index];
			}
			else {
				return -1;
			}
		}

		/// <summary>
		/// Opens a yes/no box with an empty caution title. Pressing yes always opens the store
		/// page, while _onCancel is passed through for the no button.
		/// </summary>
		public void ConfirmLink(int _gameID, bool _rewarded, DelegateDefault _onRewarded, DelegateDefault _onCancel = null) {
			string _caution = string.Empty;
			string _msg = GameManager.GetString(11386);
			uMsgBox_YesNo.Value confirmationMsg = new uMsgBox_YesNo.Value(_caution, _msg, eCautionButtonType.YES_NO,
												delegate() {
											
													if (_rewarded == false) {
														// The delayed reward starts before the store page
														// opens and shows the waiting indicator. After a
														// successful request, _onRewarded runs first and
														// then the top message appears.
														StartCoroutine(Instance.DelayedReward(_gameID, delegate() {
															if (_onRewarded != null)
																_onRewarded();

															List<string> _strList = new List<string>();
															_strList.Add(GameManager.GetString(11385));
															uTopMsg.Instance.SetMsg(_strList);
														}));

														uWaiting.Show(true, this);
													}

													LinkToMarket(_gameID);

												}, _onCancel);

			UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, confirmationMsg);
		}

		/// <summary>
		/// Waits three seconds of scaled game time, hides the waiting indicator and then sends the
		/// reward request.
		/// </summary>
		public IEnumerator DelayedReward(int _gameID, DelegateDefault _onFinish) {
			yield return new WaitForSeconds(3);
			uWaiting.Show(false, this);
			Instance.ReqMoreGamesReward(_gameID, _onFinish);
		}

	}
}
