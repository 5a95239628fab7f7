/*
 * Drives one row in the Facebook friend invite popup by binding to an entry of the user's
 * InviteFBFriendList through a slot index, showing its name and picture, and toggling its
 * IsSelected flag. The selection lives on the FBFriend object, so the checkmark always mirrors
 * data.IsSelected. The popup instance keeps the running selected count, which each click adjusts
 * by one. Hide clears the binding, and both IsActive and the picture callback check it.
 */
using UnityEngine;
using UISystem.UserInfo;
using static Revolt3.User.Data;
using Revolt3;

namespace UISystem.Friend
{
    public class uInviteItem : MonoBehaviour
    {
        [SerializeField] private UILabel Label_Name;
        [SerializeField] private uUserPhoto Photo;

        [SerializeField] private GameObject goCheck;
        public int Slot;
        private FBFriend data;

        [SerializeField] private GameObject[] goBG = new GameObject[2];

        public void Set(int _Slot)
        {
            gameObject.SetActive(true);

            Slot = _Slot;
            data = GameManager.Instance.UserData.InviteFBFriendList[Slot];

            Label_Name.text = data.nickname;

            // The picture coroutine is handed CallBackLoadPicture, which returns early if Hide has
            // cleared data by the time it runs.
            CoroutineMgr.StartCoroutine( data.ResetPicture( CallBackLoadPicture), false);

            goCheck.SetActive(data.IsSelected);
        }

        void CallBackLoadPicture()
        {
            if (data == null) return;
            Photo.Set(data.tex_pic);
        }

        public bool IsActive()
        {
            if (data == null || gameObject.activeSelf == false) return false;

            return true;
        }

        public void Hide()
        {
            if (data != null)
            {
                data = null;
            }
            gameObject.SetActive(false);
        }

        public void OnClick_Select()
        {
            if (data.IsSelected == false)
            {
                // A row can be selected only while the popup's CheckCount passes; otherwise the
                // max-count popup opens and nothing changes.
                if(uPopupInviteFBFriend.Ins.CheckCount())
                {
                    data.IsSelected = true;
                    goCheck.SetActive(true);

                    uPopupInviteFBFriend.Ins.SetAddCount(1);
                }
                else
                {
                    UIManager.OpenPopup(Constants.STR.MaxCount_InviteFBFriend_Title, Constants.STR.MaxCount_InviteFBFriend_Desc);
                }
            }
            else
            {
                data.IsSelected = false;
                goCheck.SetActive(false);
                // Unchecking a single row also calls NoneAllCheck on the popup before the count
                // drops by one.
                uPopupInviteFBFriend.Ins.NoneAllCheck();

                uPopupInviteFBFriend.Ins.SetAddCount(-1);
            }
        }

        public void AllCheck(bool _IsCheck)
        {
            if(data != null)
            {
                // AllCheck only sets the flag and the checkmark; it does not call SetAddCount on
                // the popup.
                data.IsSelected = _IsCheck;
                goCheck.SetActive(data.IsSelected);
            }
        }

        public void OnHoverOverEvent()
        {
            goBG[0].SetActive(false);
            goBG[1].SetActive(true);
        }

        public void OnHoverOutEvent()
        {
            goBG[0].SetActive(true);
            goBG[1].SetActive(false);
        }
    }
}
