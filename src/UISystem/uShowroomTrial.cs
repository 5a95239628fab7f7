/*
 * Runs the trial mode showroom. It picks three trial cars, shows one in 3D with its details and
 * track list, and starts a trial race on the chosen map. Car IDs come from a random daily set
 * saved in encrypted prefs when no trial table row has CarEnable set; otherwise they come from the
 * fixed trial order. Opening fills the three car buttons and starts a per-frame loop that enables
 * the start button only while nothing is loading. It then either plays the first-time guide
 * chapter or selects the initial car. Selecting a car swaps the showroom model behind a blind in
 * ChangeCar and stores that car for the race.
 */
using UnityEngine;
using System.Collections;
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;
using MyData.Data;
using Revolt3.Car;
using Revolt3.UI;
using Revolt3;

namespace UISystem
{
    public class uShowroomTrial : MainUIBase
    {
        /// <summary>
        /// Persisted daily trial state; ToJsonObj and LoadFromJsonObj round-trip it through the
        /// keys listcarindex and recentvisitdate.
        /// </summary>
        public class SaveData
        {
            // 오늘 정보가 추가된 시점이 언제인가? 다음 날이 되면 갱신한다.
            public DateTime recentVisitDate;

            // 오늘 선택할 수 있는 차량의 인덱스
            public List<int> listCarIndex = new List<int>();            
            public SaveData()
            {                
            }

            public JSONObject ToJsonObj()
            {
                JSONObject jsonObj = new JSONObject();
                JSONArray jsonIndexList = new JSONArray();
                
                for (int i = 0; i < listCarIndex.Count; i++)
                {
                    // JSON numbers are doubles, so each index is widened here and cast back to int
                    // on load.
                    jsonIndexList.Add(new JSONValue((double)listCarIndex[i]));
                }

                jsonObj.Add("listcarindex", jsonIndexList);

                jsonObj.Add("recentvisitdate", new JSONValue(this.recentVisitDate.ToString()));

                return jsonObj;
            }

            public void LoadFromJsonObj(JSONObject json)
            {
                // The list is cleared even when json is null, and in that case recentVisitDate
                // keeps its previous value.
                listCarIndex.Clear();

                if (json != null)
                {
                    if (json.ContainsKey("listcarindex"))
                    {
                        JSONArray jsonIndexList = json.GetArray("listcarindex");

                        for (int i = 0; i < jsonIndexList.Length; i++)
                        {
                            listCarIndex.Add((int)jsonIndexList[i].Number);
                        }
                    }

                    // An unparsable date string is replaced by the fixed fallback date, which
                    // differs from today, so OnOpen draws a new set; a missing key leaves the
                    // previous value.
                    if (json.ContainsKey("recentvisitdate") && !DateTime.TryParse(json.GetString("recentvisitdate"), out recentVisitDate) )
                    {
                        recentVisitDate = new DateTime(1970, 1, 1);
                    }
                }
            }
        }

        [SerializeField] GameObject objUI;
        [SerializeField] uTrialModeCarBtn btnCar_01, btnCar_02, btnCar_03;
        [SerializeField] Lobby.uCarInfo carDetail;
        [SerializeField] uTrialMapSelect mapSelect;

        [SerializeField] MyUIButton btnRaceStart;

        /// <summary>
        /// Car joint IDs behind buttons 1 to 3; SelectCar's order index picks one of them.
        /// </summary>
        int mCarJointID_01, mCarJointID_02, mCarJointID_03;

        /// <summary>
        /// -1 means nothing is selected yet, so the first SelectCar call is not treated as a
        /// repeat.
        /// </summary>
        int mCurOrderIndex = -1;

        SaveData localData;
        TrialModeValue myValue_;
        bool changeCarComplete_ = false;
        /// <summary>
        /// True while ChangeCar runs; together with mapSelect's list-building flag it keeps the
        /// start button disabled.
        /// </summary>
        bool beChangingCar = false;

        public override eMainUI GetUIType()
        {
            return eMainUI.MU_SHOWROOM_TRIAL;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            GameManager.Instance.CurrentGameMode = eGameMode.TRIAL;
            objUI.SetActive(false);

            // The blind covers the screen before the lobby car is hidden and the showroom is set
            // up.
            yield return StartCoroutine(uBlind.Instance.Show_Coroutine(0f));

            UIMainCar.Ins.SetActiveMyCar(false);

            // When no value is passed, the current trial car is the one to preselect.
            if (_value != null)
            {
                myValue_ = (TrialModeValue)_value;
            }
            else
            {
                myValue_ = new TrialModeValue(CarManager.Instance.iTrialCarJointID);
            }

            if (UseRandomTrialCarID())
            {
                if (localData == null)
                {
                    localData = new SaveData();
                }

                localData.LoadFromJsonObj(EncryptedPlayerPrefs.Instance.LoadTrialData());

                // When the saved date is not today, three table indices are drawn, today's date is
                // stored and the data is saved, so the same three cars show for the rest of the
                // day.
                if (!DateTime.Today.Equals(localData.recentVisitDate))
                {
                    localData.listCarIndex = new List<int>();

                    int[] arrTableId = RV3Tools.RandomTrialCarIndex;

                    for (int i = 0; i < 3; ++i)
                    {
                        // Takes the first three entries of RandomTrialCarIndex; each is a trial
                        // table index, turned into a car joint ID below through CarJointID1.
                        localData.listCarIndex.Add(arrTableId[i]);
                    }

                    localData.recentVisitDate = DateTime.Today;
                    EncryptedPlayerPrefs.Instance.SaveTrialData(localData.ToJsonObj());
                }

                mCarJointID_01 = DataManager.GetRV3_TrialRaceTable(localData.listCarIndex[0]).CarJointID1;
                mCarJointID_02 = DataManager.GetRV3_TrialRaceTable(localData.listCarIndex[1]).CarJointID1;
                mCarJointID_03 = DataManager.GetRV3_TrialRaceTable(localData.listCarIndex[2]).CarJointID1;
            }
            else
            {
                // Order positions 1 to 3 map directly to buttons 1 to 3.
                mCarJointID_01 = RV3Tools.GetTrialCarOrderOf(1).CarJointID1;
                mCarJointID_02 = RV3Tools.GetTrialCarOrderOf(2).CarJointID1;
                mCarJointID_03 = RV3Tools.GetTrialCarOrderOf(3).CarJointID1;
            }

            yield return null;

            btnCar_01.Set(mCarJointID_01);
            btnCar_02.Set(mCarJointID_02);
            btnCar_03.Set(mCarJointID_03);

            yield return null;

            // Started by name so OnClose can stop it with the same string.
            StartCoroutine("CorCheckEnableStartBtn");

            // When the guide chapter opens, InitCarSelect is handed to it as the callback instead
            // of being called here.
            if (!CheckFirstGuideScenario())
            {
                InitCarSelect();
            }
        }

        public override IEnumerator OnClose()
        {
            StopCoroutine("CorCheckEnableStartBtn");

            changeCarComplete_ = false;
            GameManager.Instance.IsAutoNewCarOff = false;

            // The showroom car body is released before the lobby car is shown again.
            if(uShowroomCar.Instance != null)
            {
                uShowroomCar.Instance.ReleaseCarBody();
            }
            
            yield return new WaitForEndOfFrame();

            changeCarComplete_ = true;

            while(!changeCarComplete_)
            {
                yield return new WaitForEndOfFrame();
            }

            UIMainCar.Ins.SetActiveMyCar(true);

            yield return new WaitForEndOfFrame();
        }

        public void InitCarSelect()
        {
            // Preselects the button whose car matches the passed joint ID, checking 3 and then 2;
            // any other ID selects button 1.
            if (myValue_.selectedCarJointID == mCarJointID_03)
            {
                SelectCar(3);
            }
            else if (myValue_.selectedCarJointID == mCarJointID_02)
            {
                SelectCar(2);
            }
            else
            {
                SelectCar(1);
            }
        }

        IEnumerator ChangeCar(int _carJointID, DelegateDefault onFinish = null)
        {
            beChangingCar = true;

            yield return StartCoroutine(uBlind.Instance.Show_Coroutine(0f));
            uWaiting.Show(true, this);

            yield return StartCoroutine(SoundMgr.Instance.LoadBundleUISound(SoundMgr.eUISound.Upgrade));
            yield return new WaitForEndOfFrame();

            // Car table looked up by joint ID through the user data.
            CarTableData _carTable = GameManager.Instance.UserData.GetCarTable(_carJointID);

            // 남아있는 차는 무조건 삭제
            Transform trPrevCar = LobbyManager.Instance.transform.FindChild("UI 3D Showroom Car(Clone)");
            // Destroy takes effect at the end of the frame, so one frame is waited before the new
            // showroom car is loaded.
            if (trPrevCar != null)
            {
                Destroy(trPrevCar.gameObject);
                yield return new WaitForEndOfFrame();
            }

            yield return StartCoroutine( LobbyManager.Instance.LoadShowroomCar(_carTable));

            bool bBodyLoading = false;
            // LoadCarResource reports completion through a callback, so the flag is polled every
            // frame to wait for it.
            uShowroomCar.Instance.LoadCarResource(_carTable, () => {
                bBodyLoading = true;    
            } );

            while( !bBodyLoading )
            {
                yield return new WaitForEndOfFrame();
            }

            yield return StartCoroutine( uShowroomCar.Instance.SetMyCar() );
            yield return new WaitForEndOfFrame();

            yield return StartCoroutine(CarManager.Instance.CorSubstanceProcessing( uShowroomCar.Instance.MyCar ));

            // The skip flag covers only the first load; clearing it makes later car changes play
            // the assemble animation.
            if( myValue_.bSkipFirstAssembleAni )
            {
                myValue_.bSkipFirstAssembleAni = false;
            }
            else
            {
                uShowroomCar.Instance.PlayAni_AssembleCar(() => { });
            }

            // Starts rebuilding the track list for mCurOrderIndex without waiting; the start
            // button stays disabled while mapSelect reports that it is building.
            MakeTrackList_Async();

            yield return new WaitForEndOfFrame();

            LobbyManager.Instance.ShowroomUISetting();

            yield return new WaitForEndOfFrame();

            carDetail.Set(_carTable);
            uWaiting.Show(false, this);

            // objUI was hidden in OnOpen and is first shown when a car load completes.
            if (!objUI.activeSelf)
            {
                objUI.SetActive(true);

            }
            yield return StartCoroutine(uBlind.Instance.Hide_Coroutine(0f));

            beChangingCar = false;

            if( onFinish != null )
            {
                onFinish();
            }
        }

        public void OnClickBack()
        {
            UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY);
        }

        public void SelectCar( int orderIndex )
        {
            // Choosing the current button again returns early, so the same car is not reloaded.
            if( mCurOrderIndex == orderIndex )
            {
                return;
            }

            mCurOrderIndex = orderIndex;

            btnCar_01.OnSelected( orderIndex == 1 );
            btnCar_02.OnSelected( orderIndex == 2 );
            btnCar_03.OnSelected( orderIndex == 3 );

            int carJointID = 0;
            if (orderIndex == 1)
            {
                carJointID = mCarJointID_01;
            }
            else if (orderIndex == 2)
            {
                carJointID = mCarJointID_02;
            }
            else if (orderIndex == 3)
            {
                carJointID = mCarJointID_03;
            }

            // ChangeCar runs asynchronously, while the race car ID is stored immediately.
            StartCoroutine(ChangeCar(carJointID));
            SwitchCarToRace(carJointID);
        }

        void SwitchCarToRace(int _carJointID)
        {
            CarManager.Instance.iTrialCarJointID = _carJointID;
        }

        void MakeTrackList_Async()
        {
            StartCoroutine(mapSelect.SetList(mCurOrderIndex));
        }

        public void OnClickRaceStart()
        {
            MoveMainUI();
        }

        void MoveMainUI()
        {
            // The selected map's campaign table row supplies the stage ID and track IDs.
            RV3_CampaignModeTable stageTable = DataManager.GetRV3_CampaignModeTable(mapSelect.SelectedMapID);
            LobbyToRaceValue _myValue = new LobbyToRaceValue();
            _myValue.GameMode_ = eGameMode.TRIAL;
            _myValue.stageID_ = stageTable.StageID;
            // With Speed mode, the track ID is taken from TrackIDSpeed.
            _myValue.raceMode_ = ePlayType.Speed;

            if (_myValue.raceMode_ == ePlayType.Item)
            {
                _myValue.trackID_ = stageTable.TrackIDItem;
            }
            else
            {
                _myValue.trackID_ = stageTable.TrackIDSpeed;
            }

            UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY_TO_RACE, _myValue);
        }

        bool IsEnabledButtonClick()
        {
            return !mapSelect.BeMakingTrackList && !beChangingCar;
        }

        bool CheckFirstGuideScenario()
        {
            // First visit only: hides the blind, records the guide as progressed so it does not
            // show again, and opens the chapter popup with InitCarSelect as its callback.
            if (GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_Trial_Chapter) == false)
            {
                StartCoroutine(uBlind.Instance.Hide_Coroutine(0f));
                GameManager.Instance.UserData.AddToProgressGuide(Constants.ScenarioID_Trial_Chapter);
                UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_CHAPTER, new ScenarioUIValue(Constants.ScenarioID_Trial_Chapter, InitCarSelect));
                return true;
            }
            else
            {
                return false;
            }
        }

        // new car로 진입했을 때, 로딩하면서 에니메이션 스킵
        public void OnClickSkip()
        {
            if (uShowroomCar.Instance != null)
            {
                // Speeds up the assemble animation by passing 5 to SetAnimSpeed, when a showroom
                // car exists.
                uShowroomCar.Instance.SetAnimSpeed(5f);
            }
        }

        public bool UseRandomTrialCarID()
        {
            // Any row with a non-zero CarEnable switches to the fixed order; random daily picks
            // are used only when every row is zero, which includes an empty table.
            foreach( RV3_TrialRaceTable table in DataManager.GetRV3_TrialRaceTables() )
            {
                if( table.CarEnable != 0 )
                {
                    return false;
                }
            }

            return true;
        }

        IEnumerator CorCheckEnableStartBtn()
        {
            while (true)
            {
                // Loops every frame until OnClose stops it; the button state changes only while it
                // is active in the hierarchy, and only when it differs from the wanted state.
                if (btnRaceStart.gameObject.activeInHierarchy)
                {
                    if (IsEnabledButtonClick())
                    {
                        if( btnRaceStart.state != UIButtonColor.State.Normal )
                            btnRaceStart.SetState(UIButtonColor.State.Normal, true);
                    }
                    else
                    {
                        if (btnRaceStart.state != UIButtonColor.State.Disabled)
                            btnRaceStart.SetState(UIButtonColor.State.Disabled, true);
                    }
                }
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
