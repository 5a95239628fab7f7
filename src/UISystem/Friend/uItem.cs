/*
 * Renders one row of the friend popup for a given tab and runs that row's friend actions:
 * accepting or rejecting a pending request, deleting a friend, or sending a friend request. Set
 * picks the source list by tab and keeps a reference to the chosen Friend. Every later click sends
 * that Friend's token, and the success callbacks remove it from or add it to the user's lists.
 * After a successful change the callbacks ask uPopupFriend to reset its tab so the rows reflect
 * the updated lists, and failures open an error popup.
 */
using Boomlagoon.JSON;
using static Revolt3.User.Data;
using UnityEngine;
using Revolt3;
using Revolt3.UI;

namespace UISystem.Friend
{
    public class uItem : MonoBehaviour
    {
        [SerializeField] private UISprite Sprite_BG;
        [SerializeField] private uFriendName Info;
        [SerializeField] private UILabel Level;

        private eTAB Tab;
        public int Slot;
        int GameFriendCount;

        private Revolt3.User.Data.Friend Data;

        [SerializeField] private GameObject[] goBG = new GameObject[2];
        /// <summary>
        /// There is one button group per tab, indexed by the eTAB value cast to int, and Set shows
        /// only the group for the current tab.
        /// </summary>
        [SerializeField] private GameObject[] goBtn = new GameObject[3];

        /// <summary>
        /// Reads from Data, so it only has a meaning after Set has bound a row.
        /// </summary>
        private bool IsFBFriend { get { return Data.IsFBFriend; } }

        public void Set(eTAB _Tab, int _Slot)
        {
            Tab = _Tab;
            Slot = _Slot;
            gameObject.SetActive(true);
            goBG[0].SetActive(true);
            goBG[1].SetActive(false);

            // 처음에 초기화 추가
            for(int i =0; i < goBtn.Length; ++i)
            {
                if(i == (int)_Tab)
                    goBtn[i].SetActive(true);
                else
                    goBtn[i].SetActive(false);
            }

            if (Tab == eTAB.Friend_Ingame)
            {
                Data = GameManager.Instance.UserData.FriendList[Slot];
                
            }
            else if (Tab == eTAB.Search)
            {
                Data = GameManager.Instance.UserData.SearchFriendList[Slot];

                MyUIButton invite_btn_ = goBtn[(int)Tab].GetComponent<MyUIButton>();
                invite_btn_.isEnabled = true;

                // 초대중인지? 먼저 요청하면 중복체크
                for (int i = 0; i < GameManager.Instance.UserData.InviteFriendList.Count; ++i)
                {
                    // Matching is by id, so a friend already in InviteFriendList leaves the invite
                    // button disabled and the same request is not offered twice.
                    if(GameManager.Instance.UserData.InviteFriendList[i].id == Data.id)
                    {
                        invite_btn_.isEnabled = false;
                    }
                }
            }
            else
            {
                // Any tab other than Friend_Ingame and Search reads from the pending-request list.
                Data = GameManager.Instance.UserData.WaitInvateFriendList[Slot];
            }

            // Rows alternate colours: even slots use BlueSlotBG and odd slots use BlueSlot2BG, so
            // slot 3 gets the second colour.
            if (Sprite_BG)
                Sprite_BG.color = (Slot % 2 == 0) ? Constants.Col.BlueSlotBG : Constants.Col.BlueSlot2BG;

            if (Data != null)
            {
                Info.Set(Data.DescInfo_.pic_url, Data.DescInfo_.country, Data.DescInfo_.nickname, Data.RemainTime);
                // The level is zero-padded to two digits, so 7 shows as 07.
                Level.text = Data.Level.ToString("00");
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void OnClick_CancelAccept()
        {
            ChattingMgr.Instance.RejectFriend(Data.token, Callback_CancelAccept);
        }

        void Callback_CancelAccept( ErrorResult _err)
        {
            Debug.Log("!!! Callback_CancelAccept = " +_err );
            if( _err == ErrorResult.SUCCESS)
            {
                // A rejected request only leaves the pending list, and FriendList is not touched.
                GameManager.Instance.UserData.WaitInvateFriendList.Remove(Data);
                if (uPopupFriend.Ins != null) uPopupFriend.Ins.OnResetTab();
            }
            else
                UIManager.OpenErrorPopup(_err);
        }

        public void OnClick_AcceptFriend()
        {
            ChattingMgr.Instance.AcceptFriend(Data.token, Callback_AcceptFriend);
        }

        void Callback_AcceptFriend(ErrorResult _err)
        {
            if (_err == ErrorResult.SUCCESS)
            {
                GameManager.Instance.UserData.WaitInvateFriendList.Remove(Data);
                // On accept, the same Friend object moves from the pending list into FriendList
                // and the in-game friend maximum rises by one; Callback_DeleteFriend lowers that
                // maximum again.
                GameManager.Instance.UserData.FriendList.Add(Data);
                GameManager.Instance.UserData.MaxInGameFriendCount++;

                if (uPopupFriend.Ins != null) uPopupFriend.Ins.OnResetTab();
            }
            else
                UIManager.OpenErrorPopup(_err);
        }

        public void OnClick_DeletFriend()
        {
            if(IsFBFriend == false)
            {
                // Deletion asks for confirmation first, and the server request is sent only from
                // the yes callback.
                uMsgBox_YesNo.Value info_ = new uMsgBox_YesNo.Value(Constants.STR.Title_DeleteFriend, eCautionButtonType.YES_NO, Callback_PopupDeleteFriend);
                info_.msg_ = Constants.STR.Desc_DeleteFriend;
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, info_);
            }
            else
            {
                UIManager.OpenPopup(Constants.STR.Error, Constants.STR.NotDeleteFaceBookFriend);
            }
        }

        void Callback_PopupDeleteFriend()
        {
            // Deletion goes through NetworkManager over HTTP, so its callback receives an
            // HttpResult rather than the ErrorResult used by the ChattingMgr calls.
            NetworkManager.Instance.SendFriendDelete(Data.token, Callback_DeleteFriend);
        }

        void Callback_DeleteFriend(NetworkManager.HttpResult _err, JSONObject _json)
        {
            if (_err == NetworkManager.HttpResult.SUCCESS)
            {
                GameManager.Instance.UserData.FriendList.Remove(Data);
                GameManager.Instance.UserData.MaxInGameFriendCount--;

                if (uPopupFriend.Ins != null) uPopupFriend.Ins.OnResetTab();
            }
            else
                UIManager.OpenErrorPopup(_err);
        }

        public void OnClick_AddRequestFriend()
        {
            // Two checks run before sending: an id already in FriendList gets an error popup,
            // while an id already in InviteFriendList returns without any message.
            for(int i =0; i < GameManager.Instance.UserData.FriendList.Count; ++i)
            {
                if (GameManager.Instance.UserData.FriendList[i].id == Data.id)
                {
                    UIManager.OpenPopup(Constants.STR.Error, Constants.STR.Desc_Already_Friend);
                    return;
                }
            }

            for(int i =0; i < GameManager.Instance.UserData.InviteFriendList.Count; ++i)
            {
                if (GameManager.Instance.UserData.InviteFriendList[i].id == Data.id)
                {
                    return;
                }
            }

			ChattingMgr.Instance.InviteFriend(Data.token, Callback_AddRequestFriend);
        }

        void Callback_AddRequestFriend( ErrorResult _err)
        {
			if (_err == ErrorResult.SUCCESS)
			{
				// After a successful request the entry leaves the search results, and the tab
				// reset then redraws the rows.
				GameManager.Instance.UserData.SearchFriendList.Remove(Data);
                if (uPopupFriend.Ins != null) uPopupFriend.Ins.OnResetTab();
			}
			else
				UIManager.OpenErrorPopup(_err);
        }

        public void OnClick_Select()
        {
            goBG[0].SetActive(false);
            goBG[1].SetActive(true);

            // Only the popup is told the slot index; NoneSelect is what restores the normal
            // background on a row.
            if (uPopupFriend.Ins != null) uPopupFriend.Ins.OnSelectedItem(Slot);
        }

        public void NoneSelect()
        {
            goBG[0].SetActive(true);
            goBG[1].SetActive(false);
        }
    }
}
