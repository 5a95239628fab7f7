/*
 * Popup listing the user's friends in two scroll views, game friends and Facebook friends, split
 * by the IsFBFriend flag. Opening hides every existing row, starts filling the game list after a
 * short delay, shows a waiting indicator and requests the Facebook friend list. The Facebook list
 * is filled from the request's callback, or straight away when the request call returns false.
 * Rows beyond those placed in the scene are cloned from the first row and stacked 60 units apart,
 * and a list's scroll view and arrow are enabled only when such clones were needed.
 */
using UnityEngine;
using System.Collections;
using System;
using Multi;
using static Revolt3.NetworkManager;
using Revolt3;
using System.Collections.Generic;

namespace UISystem
{
    public class uPopupMulti_FriendRaceHostInvite : SubUIBase
    {
        public class Value : UIValueBase
        {
            public bool IsHost;
            public Value( bool _IsHost ) { IsHost = _IsHost; }
        }

        [SerializeField]
        private UIPanel PanelArrow;

        [SerializeField]
        private GameObject ArrowDorsaren;
        [SerializeField]
        private GameObject ArrowFacebook;

        [SerializeField]
        private UIScrollView ScrollDorsaren;
        [SerializeField]
        private UIScrollView ScrollFacebook;
        [SerializeField]
        private Transform ParentDorsarenItem;
        [SerializeField]
        private Transform ParentFacebookItem;
        [SerializeField]
        private List<uFriendInviteItem> DorsarenList = new List<uFriendInviteItem>();
        [SerializeField]
        private List<uFriendInviteItem> FacebookList = new List<uFriendInviteItem>();


        /// <summary>
        /// Real-time moment two seconds after opening; with more than six Facebook friends the
        /// Facebook list waits until then before filling.
        /// </summary>
        float clickTime = 0.0f;

        public override void OnBtnClose()
        {
            base.OnBtnClose();
        }
        /// <summary>
        /// Close-all here runs only the base single close.
        /// </summary>
        public override void OnBtnCloseAll()
        {
            base.OnBtnClose();
        }
        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_MULTI_FRIEND_RACE_HOST_INVITE;
        }
        public override IEnumerator OnOpen( UIValueBase _value )
        {
            // 팝업 depth를 맞추어 준다
            int depth = gameObject.GetComponentInParent<UIPanel>().depth;
            // Both scroll panels go one depth above the popup, and the arrow panel two above, so
            // the arrows draw over the lists.
            ScrollFacebook.GetComponent<UIPanel>().depth = depth + 1;
            ScrollDorsaren.GetComponent<UIPanel>().depth = depth + 1;
            PanelArrow.depth = depth + 2;

            for ( int i = 0; i < DorsarenList.Count; i++ ) {
                DorsarenList[i].Hide();
            }
            for ( int i = 0; i < FacebookList.Count; i++ ) {
                FacebookList[i].Hide();
            }

            CoroutineMgr.StartCoroutine( Invoke_SetDorsarenList(), false );

            // 최소 2초는 기다려준다
            uWaiting.Show(true);
            clickTime = Time.realtimeSinceStartup + 2;
            // When the request call returns false, the callback path is not used and the list is
            // filled from the friend data already held.
            if ( FaceBookMgr.Ins.GetAllFriendList( CallBack ) == false ) {
                CoroutineMgr.StartCoroutine( Invoke_SetFacebookList(), false );
            }


            return base.OnOpen( _value );
        }

        IEnumerator Invoke_SetDorsarenList()
        {
            yield return new WaitForSeconds( 0.1f );

            // Scrolling starts disabled and is turned on only if the friends outnumber the
            // existing rows.
            ScrollDorsaren.enabled = false;
            uWaiting.Show( false );

            // j counts rows placed in this list, while i walks the whole friend list, including
            // the skipped Facebook friends.
            int j = 0;

            for ( int i = 0; i < GameManager.Instance.UserData.FriendList.Count; i++ ) {
                if ( GameManager.Instance.UserData.FriendList[i].IsFBFriend == true ) {
                    continue;
                }

                if ( j < DorsarenList.Count ) {
                    DorsarenList[j].Set( GameManager.Instance.UserData.FriendList[i] );
                    DorsarenList[j].SetBgColor( j );
                    j++;
                } else {
                    ScrollDorsaren.enabled = true;
                    // 새로 만든다
                    Transform _itemObj = (Instantiate( DorsarenList[0] ) as uFriendInviteItem).transform;
                    _itemObj.parent = ParentDorsarenItem;
                    // Rows are stacked downward: the fifth row, j = 4, goes to y = -240.
                    _itemObj.localPosition = new Vector3( 0, -60 * j, 0 );
                    _itemObj.localScale = Values.vector3One_;

                    uFriendInviteItem _item = _itemObj.GetComponent<uFriendInviteItem>();
                    _item.Set( GameManager.Instance.UserData.FriendList[i] );
                    _item.SetBgColor( j );
                    // The clone is kept in the list, so the next open reuses it through the first
                    // branch instead of cloning again.
                    DorsarenList.Add( _item );
                    j++;
                    // 랙을 방지하기 위해서
                    if ( ( i % 10 ) == 0 ) {

                        yield return new WaitForEndOfFrame();
                    }
                }
            }
            ArrowDorsaren.SetActive( ScrollDorsaren.enabled );
        }

        /// <summary>
        /// Result of the Facebook friend request: success fills the Facebook list; failure hides
        /// the waiting indicator and shows the returned message if there is one, otherwise a
        /// generic error popup for the result code.
        /// </summary>
        private void CallBack( HttpResult _err, string _ErrorMsg = "" )
        {
            if ( _err == HttpResult.Success ) {
                CoroutineMgr.StartCoroutine( Invoke_SetFacebookList(), false );
            } else {
                uWaiting.Show( false );
                if ( _ErrorMsg.Length > 0 ) {
                    UIManager.OpenPopup( Revolt3.Constants.STR.Error, _ErrorMsg, null );
                } else {
                    UIManager.OpenErrorPopup( _err, null );
                }
            }
        }

        IEnumerator Invoke_SetFacebookList()
        {
            // If opened at 10.0, clickTime is 12.0, so a coroutine starting at 10.7 waits 1.3
            // seconds when there are more than six Facebook friends.
            float l_Time = clickTime - Time.realtimeSinceStartup;
            if ( FaceBookMgr.Ins.FriendCount > 6 ) {
                if ( l_Time > 0 ) {
                    yield return new WaitForSeconds( l_Time );
                }
            } else {
                yield return new WaitForSeconds( 0.1f );
            }

            ScrollFacebook.enabled = false;
            uWaiting.Show( false );

            int j = 0;

            for ( int i = 0; i < GameManager.Instance.UserData.FriendList.Count; i++ ) {
                // Mirrors the game list with the filter reversed, and cloned rows yield a frame
                // when the friend index is a multiple of 5.
                if ( GameManager.Instance.UserData.FriendList[i].IsFBFriend == false ) {
                    continue;
                }

                if ( j < FacebookList.Count ) {
                    FacebookList[j].Set( GameManager.Instance.UserData.FriendList[i] );
                    FacebookList[j].SetBgColor( j );
                    j++;
                } else {
                    ScrollFacebook.enabled = true;
                    // 새로 만든다
                    Transform _itemObj = (Instantiate( FacebookList[0] ) as uFriendInviteItem).transform;
                    _itemObj.parent = ParentFacebookItem;
                    _itemObj.localPosition = new Vector3( 0, -60 * j, 0 );
                    _itemObj.localScale = Values.vector3One_;

                    uFriendInviteItem _item = _itemObj.GetComponent<uFriendInviteItem>();
                    _item.Set( GameManager.Instance.UserData.FriendList[i] );
                    _item.SetBgColor( j );
                    FacebookList.Add( _item );
                    j++;
                    // 랙을 방지하기 위해서
                    if ( ( i % 5 ) == 0 ) {

                        yield return new WaitForEndOfFrame();
                    }
                }
            }
            // The arrow appears only when scrolling was enabled, meaning rows had to be cloned.
            ArrowFacebook.SetActive( ScrollFacebook.enabled );
        }

    }
}
