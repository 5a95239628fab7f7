/*
 * Displays one friend-room invitation row and counts down the time left on it. Set fills the
 * labels from a FriendRoomInfo, turns the remaining seconds into a deadline on the real-time clock
 * and starts a coroutine that refreshes the label every half second. Either button removes the
 * stored info from the multiplayer manager's friend room list and asks the invite popup to rebuild
 * its list.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.Mode;
using static Revolt3.Constants;

namespace Multi
{
    public class uFriendRoomInviteItem : MonoBehaviour
    {
        [SerializeField]
        private UISprite Sprite_BG;
        [SerializeField]
        private UILabel labRoomNum;
        [SerializeField]
        private UILabel labNickName;
        [SerializeField]
        private UILabel labTime;

        private float EndTime;
        private FriendRoomInfo Info;

        void OnDestroy()
        {
            StopCoroutine( UpdateEndTime() );
        }

        public void Hide()
        {
            gameObject.SetActive( false );
        }
        public void Set( int _Slot, FriendRoomInfo _Info )
        {
            gameObject.SetActive( true );

            Info = _Info;
            // The slot is shown with two digits, so 3 becomes "03".
            labRoomNum.text = _Slot.ToString( "00" );
            labNickName.text = _Info.nickname;
            long sec = DateClass.GetRemainTimeSecond(_Info.endtime);
            labTime.text = sec.ToString("00");

            if ( Sprite_BG ) {
                // Even slots get one blue background and odd slots the other, so neighbouring rows
                // alternate.
                Sprite_BG.color = (_Slot % 2 == 0 ) ? Col.BlueSlotBG : Col.BlueSlot2BG;
            }

            // The deadline is measured on realtimeSinceStartup, which ignores time scale; 20
            // seconds left at 100.0 gives 120.0.
            EndTime = sec + Time.realtimeSinceStartup;
            StartCoroutine( UpdateEndTime() );
        }

        IEnumerator UpdateEndTime()
        {
            while ( true ) {
                // The cast truncates toward zero, so anything between -1 and 1 reads 0; the loop
                // ends only once the deadline is a full second past, and shows "00" until then.
                int l_EndTime = (int)(EndTime - Time.realtimeSinceStartup);
                if ( l_EndTime < 0 ) {
                    labTime.text = "00";
                    break;
                }
                labTime.text = l_EndTime.ToString( "00" );
                yield return new WaitForSeconds(0.5f);
            }
        }

        public void OnClick_OK()
        {
            // The entry is dropped from the shared list before the popup rebuilds, so the rebuilt
            // list no longer shows it.
            Revolt3.Library.Singleton<MultiMgr>.Instance.FriendRoomList.Remove( Info );
            UISystem.uPopupMulti_RoomInvite.Ins.SetList();
        }
        public void OnClick_Cancel()
        {
            Revolt3.Library.Singleton<MultiMgr>.Instance.FriendRoomList.Remove( Info );
            UISystem.uPopupMulti_RoomInvite.Ins.SetList();
        }
    }
}
