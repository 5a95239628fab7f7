/*
 * Fills the multiplayer loading screen with the race mode, lap count, track name and one row per
 * racer, then advances each row's progress graph as the manager reports loading steps. Start
 * registers the manager callback and OnDestroy clears it, so the manager stops calling into a
 * destroyed screen. OnEnable reads the manager's lists by slot index. In rank races the first
 * slots are human users and the remaining slots are AI drivers, whose score comes from their car's
 * table data.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3.Mode;
using Revolt3;
using UISystem.Mode.Campaign;
using static Revolt3.Constants;

namespace Multi
{
    public class uLoading : MonoBehaviour {
        [SerializeField]
        private UILabel labPlayMode;
        [SerializeField]
        private UILabel labLap;
        [SerializeField]
        private UILabel labMapName;
      
        [SerializeField]
        private List<uLoadingPlayer> List = new List<uLoadingPlayer>();

        void OnDestroy()
        {
            if ( Revolt3.Library.Singleton<MultiMgr>.Instance != null ) {
                Revolt3.Library.Singleton<MultiMgr>.Instance.onChangeLoadingInfo = null;
            }
        }

        void Start()
        {
			if ( Revolt3.Library.Singleton<MultiMgr>.Instance != null ) {
				Revolt3.Library.Singleton<MultiMgr>.Instance.onChangeLoadingInfo	= OnChangeLoadingInfo;
			}
        }

        void OnEnable()
        {
            if ( uRaceType.PlayType == MyData.Data.ePlayType.Item )
            {
                labPlayMode.text = STR.ITEM_RACE;
            }
            else
            {
                labPlayMode.text = STR.SPEED_RACE;
            }
            // The lap number is formatted without padding, so 3 shows as "3".
            labLap.text = STR.Lap + " " + Revolt3.Library.Singleton<MultiMgr>.Instance.Lap.ToString( "0" );

            MyData.Data.RV3_TrackTable table = MyData.Data.DataManager.GetRV3_TrackTable( uLobbyToRace.value_.trackID_ );
            labMapName.text = GameManager.GetEnumString( table.MapName.ToString() );

            // Every row is hidden first, so rows beyond the current racer count stay hidden when
            // the screen is re-enabled with fewer racers.
            for ( int i = 0; i < List.Count; i++ ) {
                List[i].Hide();
            }

            if ( Revolt3.Library.Singleton<MultiMgr>.Instance.ModeType == MultiMgr.eMODETYPE.RankRace ) {

                for ( int i = 0; i < List.Count; ++i ) {
                    if ( i < Revolt3.Library.Singleton<MultiMgr>.Instance.UserList.Count ) {
                        List[i].Set( Revolt3.Library.Singleton<MultiMgr>.Instance.PlayerList[i], Revolt3.Library.Singleton<MultiMgr>.Instance.UserList[i].RCPoint );
                    } else {
                        // AI slots follow the users: with 2 users, slot 3 gives idx 1, the second
                        // AI entry.
                        int idx = i - Revolt3.Library.Singleton<MultiMgr>.Instance.UserList.Count;
                        if ( idx < Revolt3.Library.Singleton<MultiMgr>.Instance.AIList.Count ) {
                            int carid = Revolt3.Library.Singleton<MultiMgr>.Instance.AIList[idx].carPartsJointID;
                            MyData.Data.RV3_CarJointTable table2 = MyData.Data.DataManager.GetRV3_CarJointTable( carid );
                            Revolt3.Car.CarTableData carTableData = new Revolt3.Car.CarTableData( table2 );
                            // AI rows show their car's total score, including reinforcement, cast
                            // to int, where human rows show their RCPoint; PlayerList is read at
                            // the same slot index for both.
                            List[i].Set( Revolt3.Library.Singleton<MultiMgr>.Instance.PlayerList[i], (int)carTableData.MajorStatWithReinforce.TotalScore );
                        }
                    }
                }
            } else {
                // Outside rank races only PlayerList.Count bounds the loop, yet UserList is read
                // at the same index, so both lists must be at least that long here.
                for ( int i = 0; i < List.Count; ++i ) {
                    if ( i < Revolt3.Library.Singleton<MultiMgr>.Instance.PlayerList.Count ) {
                        List[i].Set( Revolt3.Library.Singleton<MultiMgr>.Instance.PlayerList[i], Revolt3.Library.Singleton<MultiMgr>.Instance.UserList[i].RCPoint );
                    }
                }
            }
        }
        void OnChangeLoadingInfo( int _Slot, float _Step )
        {
            // Reports for slots beyond the number of rows are ignored.
            if ( _Slot < List.Count ) {
                List[_Slot].UpdateGraph( _Step );
            }
        }
    }
}
