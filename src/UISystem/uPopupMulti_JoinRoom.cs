/*
 * Waiting popup shown while room members accept a race. It marks each of up to four player slots
 * on or off and counts down 30 seconds. A handler registered on the manager toggles the slot
 * indicators when accept states change, and a coroutine refreshes the timer every 0.1 seconds.
 * When the count reaches zero the manager moves back to the multiplayer UI, and the loop also
 * stops if the manager reports the race cancelled.
 */
using UnityEngine;
using System.Collections;
using Multi;
using Revolt3.Mode;
using Revolt3;

namespace UISystem
{
    public class uPopupMulti_JoinRoom : SubUIBase
    {
        [SerializeField]
        private UILabel labTimer;
        [SerializeField]
        private Revolt3.CustomizedNGUI.UISpriteRotationAnimation Ani;
        [SerializeField]
        private uOnOff[] goPlayer = new uOnOff[4];

        private bool IsUpdate = false;
        private float EndTime;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_MULTI_JOIN_ROOM;
        }
        public override void OnKeyEscape()
        {
            // The empty override keeps the escape key from closing the popup while it waits.
            return;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            Revolt3.Library.Singleton<MultiMgr>.Instance.onChangeJoinRoom = delegate( int _Slot, bool _IsOn ) {
                // Reports for slot 4 and above, or for slots with no indicator, are ignored.
                if ( _Slot < 4 && goPlayer[_Slot] != null ) {
                    goPlayer[_Slot].Set( _IsOn );
                }
            };
            // Every slot is reset to on before the current accept states are applied.
            for ( int i = 0; i < goPlayer.Length; i++ ) {
                if ( goPlayer[i] ) {
                    goPlayer[i].On();
                }
            }
            for ( int i = 0; i < Revolt3.Library.Singleton<MultiMgr>.Instance.UserList.Count; i++ ) {
                if ( i < goPlayer.Length ) {
                    // A slot stays on if that user has accepted or is the local player.
                    if ( Revolt3.Library.Singleton<MultiMgr>.Instance.UserList[i].IsAccept == Multi.UserInfo.eAcceptState.Accept ||
                            Revolt3.Library.Singleton<MultiMgr>.Instance.UserList[i].Desc.uuid == GameManager.Instance.UserData.UUID ) {
                        goPlayer[i].On();
                    } else {
                        goPlayer[i].Off();
                    }
                }
            }

            // The countdown uses Time.time, which follows time scale, unlike the real-time clocks
            // used by the other popups.
            EndTime = Time.time + 30;
            labTimer.text = "30";
            
            StartCoroutine(UpdateTime());

            return base.OnOpen(_value);
        }
        IEnumerator UpdateTime()
        {
            IsUpdate = true;
            Ani.enabled = true;
            Ani.Play();
            while ( IsUpdate ) {
                yield return new WaitForSeconds( 0.1f );
                int l_Count = (int)(EndTime - Time.time);
                labTimer.text = l_Count.ToString( "00" );
                // Truncation reads 0 for anything under one second left, and the 0.1-second ticks
                // make sure that reading is seen; 24.6 seconds left shows "24".
                if ( l_Count == 0 ) {
                    IsUpdate = false;
                    Revolt3.Library.Singleton<MultiMgr>.Instance.MoveModeMultiUI();
                } else if ( l_Count % 10 == 5 && Revolt3.Library.Singleton<MultiMgr>.Instance.CheckCancelPvPRace() ) {
                    IsUpdate = false;
                }
            }
        }

        void OnDestroy()
        {
            // Clearing the flag ends the countdown loop at its next check.
            IsUpdate = false;
            StopCoroutine( UpdateTime() );
        }
    }
}
