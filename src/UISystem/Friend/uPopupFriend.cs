/*
 * Shows a friends popup with three tabs: the friend list, search results and pending friend
 * requests, all read from lists in GameManager.Instance.UserData. SelectTab highlights a tab and
 * calls Set, which fills a pool of uItem rows cloned from the first row and hides any rows left
 * over. Button handlers start network or Facebook requests, show a waiting spinner and set
 * clickTime half a second ahead so that repeat clicks are ignored. Callbacks then either redraw
 * the current tab through a delayed Invoke_SetFriendList or report the error. nowSelect holds the
 * tab drawn last, and every later redraw reuses it.
 */
namespace UISystem.Friend
{
    using Boomlagoon.JSON;
    using Revolt3;
    using Revolt3.Library;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UISystem;
    using UISystem.Lobby;
    using UnityEngine;
    using HttpResult = Revolt3.NetworkManager.HttpResult;

    public class uPopupFriend : SubUIBase
    {
        /// <summary>
        /// Search source sent with friend searches. The search-ready buttons switch it, and its
        /// enum name is the string passed to SendFriendSearch2.
        /// </summary>
        private SearchType type = SearchType.dorsaren;
        /// <summary>
        /// Time, in realtimeSinceStartup, until which repeat requests are ignored. Each request
        /// sets it 0.5 s ahead, and zero means no request has been made yet.
        /// </summary>
        private float clickTime;
        [SerializeField]
        private UIScrollView ScrollView;
        [SerializeField]
        private UIPanel Panel_ScrollView;
        [SerializeField]
        private UIPanel Panel_ArrowBar;
        [SerializeField]
        private UILabel TotalCount;
        [SerializeField]
        private GameObject SearchReady;
        [SerializeField]
        private GameObject SearchBar;
        [SerializeField]
        private GameObject AllAcceptBtn;
        [SerializeField]
        private GameObject FaceBookBtn;
        [SerializeField]
        private UIInput NewSearchFirend;
        [SerializeField]
        private GameObject NewFriendNotice;
        /// <summary>
        /// The open popup, set in Awake and cleared in OnDestroy.
        /// </summary>
        public static uPopupFriend Ins;
        /// <summary>
        /// Error from the last failed search or request-list fetch, held until
        /// Invoke_OpenErrorPopup shows it.
        /// </summary>
        private HttpResult FriendSearch_Err;
        [SerializeField]
        private uTopMenuWidget[] topMenu = new uTopMenuWidget[3];
        /// <summary>
        /// Row pool. Element 0 is the template cloned for extra rows, so it must be assigned before
        /// Set draws a non-empty list.
        /// </summary>
        [SerializeField]
        private List<uItem> list = new List<uItem>();
        /// <summary>
        /// Tab drawn last: 0 friends, 1 search, 2 requests. It starts at -1 so that the first
        /// SelectTab counts as a tab change.
        /// </summary>
        private int nowSelect = -1;

        /// <summary>
        /// Registers OnResetTab with GameManager's invite-friend notification so the popup redraws
        /// when requests change. OnDestroy removes it with a new delegate, which matches because
        /// delegates compare by target and method.
        /// </summary>
        private void Awake()
        {
            Ins = this;
            if (GameManager.Instance != null)
            {
                GameManager.Instance.ChangeNotifyInviteFriend += new DelegateDefault(this.OnResetTab);
            }
        }

        /// <summary>
        /// Handles the accept-all reply. On success, each waiting request whose id is not already
        /// in FriendList is appended and MaxInGameFriendCount rises by one, so duplicates are not
        /// counted twice. The waiting list is then emptied and a redraw is scheduled. On failure
        /// the spinner closes and the error popup opens. OnResetTab runs in both cases and redraws
        /// at once.
        /// </summary>
        private void Callback_AllAcceptFriend(ErrorResult _err)
        {
            if (_err == ErrorResult.SUCCESS)
            {
                for (int i = 0; i < GameManager.Instance.UserData.WaitInvateFriendList.Count; i++)
                {
                    bool rv = true;
                    for (int j = 0; j < GameManager.Instance.UserData.FriendList.Count; j++)
                    {
                        if (GameManager.Instance.UserData.WaitInvateFriendList[i].id == GameManager.Instance.UserData.FriendList[j].id)
                        {
                            rv = false;
                            break;
                        }
                    }
                    if (rv)
                    {
                        GameManager.Instance.UserData.MaxInGameFriendCount++;
                        GameManager.Instance.UserData.FriendList.Add(GameManager.Instance.UserData.WaitInvateFriendList[i]);
                    }
                }
                GameManager.Instance.UserData.WaitInvateFriendList.Clear();
                this.NewFriendNotice.SetActive(false);
                // The delay is whatever remains of the 0.5 s click window, but at least 0.1 s.
                // Clicking at 10.0 sets clickTime to 10.5. A reply at 10.2 then waits 0.3 s, while
                // a reply at 10.7 gets -0.2, which is raised to 0.1 s.
                float _time = this.clickTime - Time.realtimeSinceStartup;
                if (_time < 0.1f)
                {
                    _time = 0.1f;
                }
                // Invoke_SetFriendList also closes the spinner, so on success the spinner stays up
                // until this redraw.
                base.Invoke("Invoke_SetFriendList", _time);
            }
            else
            {
                uWaiting.Show(false, this);
                UIManager.OpenErrorPopup(_err, null);
            }
            this.OnResetTab();
        }

        /// <summary>
        /// Closes the spinner. On failure it shows the server message if there is one, otherwise
        /// the generic popup for the result code. Success needs no further action.
        /// </summary>
        private void Callback_AppInvite(HttpResult _err, string _ErrorMsg = "")
        {
            uWaiting.Show(false, this);
            if (_err == HttpResult.SUCCESS)
            {
            }
            else if (_ErrorMsg.Length > 0)
            {
                UIManager.OpenPopup(Revolt3.Constants.STR.Error, _ErrorMsg, null);
            }
            else
            {
                UIManager.OpenErrorPopup(_err, null);
            }
        }

        /// <summary>
        /// Reply to the Facebook friend-list request from ChangeScroll. Success redraws after the
        /// same clamped delay. Failure closes the spinner and shows the message or the code.
        /// </summary>
        private void Callback_FBFriendList(HttpResult _err, string _ErrorMsg = "")
        {
            if (_err == HttpResult.SUCCESS)
            {
                float _time = this.clickTime - Time.realtimeSinceStartup;
                if (_time < 0.1f)
                {
                    _time = 0.1f;
                }
                base.Invoke("Invoke_SetFriendList", _time);
            }
            else
            {
                uWaiting.Show(false, this);
                if (_ErrorMsg.Length > 0)
                {
                    UIManager.OpenPopup(Revolt3.Constants.STR.Error, _ErrorMsg, null);
                }
                else
                {
                    UIManager.OpenErrorPopup(_err, null);
                }
            }
        }

        /// <summary>
        /// Reply to the request-list fetch started in SelectTab. Success stores the requests in
        /// UserData and schedules a redraw. Failure stores the code in FriendSearch_Err and shows
        /// it after the delay. The new-request notice is refreshed either way.
        /// </summary>
        private void Callback_FriendInviteList(HttpResult _err, JSONObject _json)
        {
            if (_err == HttpResult.SUCCESS)
            {
                GameManager.Instance.UserData.FromJsonObjectWaitInvateFriendList(_json);
                float _time = this.clickTime - Time.realtimeSinceStartup;
                if (_time < 0.1f)
                {
                    _time = 0.1f;
                }
                base.Invoke("Invoke_SetFriendList", _time);
            }
            else
            {
                float _time = this.clickTime - Time.realtimeSinceStartup;
                if (_time < 0.1f)
                {
                    _time = 0.1f;
                }
                this.FriendSearch_Err = _err;
                base.Invoke("Invoke_OpenErrorPopup", _time);
            }
            this.NewFriendNotice.SetActive(GameManager.Instance.IsNewWaitInvateFriend);
        }

        /// <summary>
        /// Reply to OnClick_SearchFriend. Success loads the results into UserData's search list and
        /// redraws. Failure shows the error after the delay through FriendSearch_Err.
        /// </summary>
        private void Callback_FriendSearch(HttpResult _err, JSONObject _json)
        {
            if (_err == HttpResult.SUCCESS)
            {
                GameManager.Instance.UserData.FromJsonObjectFriendSearch(_json);
                float _time = this.clickTime - Time.realtimeSinceStartup;
                if (_time < 0.1f)
                {
                    _time = 0.1f;
                }
                base.Invoke("Invoke_SetFriendList", _time);
            }
            else
            {
                float _time = this.clickTime - Time.realtimeSinceStartup;
                if (_time < 0.1f)
                {
                    _time = 0.1f;
                }
                this.FriendSearch_Err = _err;
                base.Invoke("Invoke_OpenErrorPopup", _time);
            }
        }

        /// <summary>
        /// Opens the Facebook invite popup once the invite list has been sent. Errors show the
        /// message or the code.
        /// </summary>
        private void Callback_InviteFBFriendList(HttpResult _err, string _ErrorMsg = "")
        {
            uWaiting.Show(false, this);
            if (_err == HttpResult.SUCCESS)
            {
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVITE_FB_FRIEND, null);
            }
            else if (_ErrorMsg.Length > 0)
            {
                UIManager.OpenPopup(Revolt3.Constants.STR.Error, _ErrorMsg, null);
            }
            else
            {
                UIManager.OpenErrorPopup(_err, null);
            }
        }

        /// <summary>
        /// On the friends tab, pulling the scrollbar past 0.9 asks FaceBookMgr for its friend list.
        /// The spinner and the 0.5 s lock are set only when GetFriendList returns true.
        /// </summary>
        public void ChangeScroll()
        {
            if ((this.ScrollView.verticalScrollBar.value > 0.9) && (this.nowSelect == 0))
            {
                if ((this.clickTime != 0f) && (this.clickTime > Time.realtimeSinceStartup))
                {
                    return;
                }
                if (FaceBookMgr.Ins != null)
                {
                    if (FaceBookMgr.Ins.GetFriendList(new NetworkManager.CallbackResult(this.Callback_FBFriendList)))
                    {
                        uWaiting.Show(true, this);
                        this.clickTime = Time.realtimeSinceStartup + 0.5f;
                    }
                }
            }
        }

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_FRIEND;
        }

        /// <summary>
        /// Puts the scroll panel one depth above the parent panel and the arrow bar two above, so
        /// both draw over it. Each top tab is bound to SelectTab with its index, and the popup
        /// opens on the friends tab.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            int _depth = base.GetComponentInParent<UIPanel>().depth;
            this.Panel_ScrollView.depth = _depth + 1;
            this.Panel_ArrowBar.depth = _depth + 2;
            for (int i = 0; i < this.topMenu.Length; i++)
            {
                this.topMenu[i].Set(i, new DelegateCallback<int>(this.SelectTab));
            }
            this.NewFriendNotice.SetActive(GameManager.Instance.IsNewWaitInvateFriend);
            this.SelectTab(0);
            return base.OnOpen(_value);
        }

        private void OnDestroy()
        {
            Ins = null;
            if ((GameManager.Instance != null))
            {
                GameManager.Instance.ChangeNotifyInviteFriend -= new DelegateDefault(this.OnResetTab);
            }
        }

        /// <summary>
        /// Reopens the leaderboard, if one exists, before this popup closes.
        /// </summary>
        public override void OnBtnClose()
        {
            if (uLeaderboard.Ins != null)
            {
                uLeaderboard.Ins.OnClick_Open();
            }
            base.OnBtnClose();
        }

        /// <summary>
        /// Does nothing when there are no pending requests or while the click window is open. The
        /// result arrives in Callback_AllAcceptFriend.
        /// </summary>
        public void OnClick_AllAcceptFriend()
        {
            if ((this.clickTime != 0f) && (this.clickTime > Time.realtimeSinceStartup))
            {
                return;
            }
            if (GameManager.Instance.UserData.WaitInvateFriendList.Count >= 1)
            {
                uWaiting.Show(true, this);
                this.clickTime = Time.realtimeSinceStartup + 0.5f;
                Singleton<ChattingMgr>.Instance.AcceptAllFriend(new DelegateErrorResult(this.Callback_AllAcceptFriend));
            }
        }

        /// <summary>
        /// When FaceBookMgr exists and SendInviteFriendList returns false, the invite popup opens
        /// directly. When it returns true, the callback opens it instead. With no FaceBookMgr
        /// nothing happens.
        /// </summary>
        public void OnClick_InviteFaceBookList()
        {
            if ((FaceBookMgr.Ins != null) && !FaceBookMgr.Ins.SendInviteFriendList(new NetworkManager.CallbackResult(this.Callback_InviteFBFriendList)))
            {
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVITE_FB_FRIEND, null);
            }
        }

        /// <summary>
        /// Empty input clears previous results and redraws the search tab. Input failing
        /// Constants.CheckEmail gets an invalid-email box. Otherwise a search is sent with the
        /// current type, unless the click window is still open.
        /// </summary>
        public void OnClick_SearchFriend()
        {
            string id = this.NewSearchFirend.value;
            if (id.Length <= 0)
            {
                GameManager.Instance.UserData.SearchFriendList.Clear();
                this.SelectTab(1);
            }
            else if (!Revolt3.Constants.CheckEmail(id))
            {
                uMsgBox_Ok.Value value2 = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error, Revolt3.Constants.STR.Invalid_Email, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value2);
            }
            else if ((this.clickTime == 0f) || (this.clickTime <= Time.realtimeSinceStartup))
            {
                uWaiting.Show(true, this);
                this.clickTime = Time.realtimeSinceStartup + 0.5f;
                NetworkManager.Instance.SendFriendSearch2(this.type.ToString(), id, new NetworkManager.onCallBack(this.Callback_FriendSearch));
            }
        }

        /// <summary>
        /// Swaps the search prompt for the input bar. Which of the two buttons is pressed chooses
        /// the search type.
        /// </summary>
        public void OnClick_SearchReadyFacebook()
        {
            this.SearchBar.SetActive(true);
            this.SearchReady.SetActive(false);
            this.type = SearchType.facebook;
        }

        public void OnClick_SearchReadyDorsaren()
        {
            this.SearchBar.SetActive(true);
            this.SearchReady.SetActive(false);
            this.type = SearchType.dorsaren;
        }

        /// <summary>
        /// Returns to the prompt and hides the input bar. The search type is left unchanged.
        /// </summary>
        public void OnClick_SearchRefresh()
        {
            this.SearchBar.SetActive(false);
            this.SearchReady.SetActive(true);
        }

        /// <summary>
        /// Redraws the current tab and refreshes the new-request notice, both here and on the
        /// leaderboard.
        /// </summary>
        public void OnResetTab()
        {
            this.Set(this.nowSelect);
            this.NewFriendNotice.SetActive(GameManager.Instance.IsNewWaitInvateFriend);
            if (uLeaderboard.Ins != null)
            {
                uLeaderboard.Ins.SetNewFriendIcon();
            }
        }

        /// <summary>
        /// Deselects every row except the one with the given slot, which is left as it is.
        /// </summary>
        public void OnSelectedItem(int _Slot)
        {
            for (int i = 0; i < this.list.Count; i++)
            {
                if (this.list[i].Slot != _Slot)
                {
                    this.list[i].NoneSelect();
                }
            }
        }

        /// <summary>
        /// Draws a tab into the row pool. Each branch chooses which controls show, writes the count
        /// label and calls Set on row i for each entry. When the pool is short it clones list[0]
        /// under the scroll view at y = -55 * i, so row i = 4 goes to -220. Rows past Count are
        /// hidden. nowSelect is updated only at the end, so comparisons with it here see the
        /// previous tab.
        /// </summary>
        private void Set(int _Slot)
        {
            int Count = 0;
            if (_Slot == 0)
            {
                int totalCount = GameManager.Instance.UserData.MaxInGameFriendCount;
                Count = GameManager.Instance.UserData.FriendList.Count;
                this.SearchReady.SetActive(false);
                this.SearchBar.SetActive(false);
                this.AllAcceptBtn.SetActive(false);
                this.SetFacebookBtn(false);
                // The friends tab shows MaxInGameFriendCount, not FriendList.Count, against
                // Constants.Total_Friends_Count.
                this.TotalCount.text = string.Format(Revolt3.Constants.STR.Friends_Total, totalCount.ToString("0"), Revolt3.Constants.Total_Friends_Count.ToString());
                for (int i = 0; i < Count; i++)
                {
                    if (i < this.list.Count)
                    {
                        this.list[i].Set((eTAB) _Slot, i);
                        continue;
                    }
                    Transform tr = Instantiate(this.list[0]).transform;
                    tr.parent = this.ScrollView.transform;
                    tr.localPosition = new Vector3(0f, (float) (-55 * i), 0f);
                    tr.localScale = Values.vector3One_;
                    uItem _item = tr.GetComponent<uItem>();
                    _item.Set((eTAB) _Slot, i);
                    this.list.Add(_item);
                }
            }
            else if (_Slot == 1)
            {
                Count = GameManager.Instance.UserData.SearchFriendList.Count;
                // The prompt is reset only when entering the search tab, so redraws during a
                // search keep the input bar open.
                if (this.nowSelect != _Slot)
                {
                    this.SearchReady.SetActive(true);
                    this.SearchBar.SetActive(false);
                }
                this.AllAcceptBtn.SetActive(false);
                // The Facebook button appears only when there are no search results.
                if (Count == 0)
                {
                    this.SetFacebookBtn(true);
                }
                else
                {
                    this.SetFacebookBtn(false);
                }
                this.TotalCount.text = string.Format(Revolt3.Constants.STR.Friends_Total, GameManager.Instance.UserData.MaxInGameFriendCount.ToString("0"), Revolt3.Constants.Total_Friends_Count.ToString());
                for (int i = 0; i < Count; i++)
                {
                    if (i < this.list.Count)
                    {
                        this.list[i].Set((eTAB) _Slot, i);
                        continue;
                    }
                    Transform tr = Instantiate(this.list[0]).transform;
                    tr.parent = this.ScrollView.transform;
                    tr.localPosition = new Vector3(0f, (float) (-55 * i), 0f);
                    tr.localScale = Values.vector3One_;
                    uItem _item = tr.GetComponent<uItem>();
                    _item.Set((eTAB) _Slot, i);
                    this.list.Add(_item);
                }
            }
            else
            {
                // Any other slot is the request tab, which shows accept-all and counts pending
                // requests with its own format string.
                Count = GameManager.Instance.UserData.WaitInvateFriendList.Count;
                this.SearchReady.SetActive(false);
                this.SearchBar.SetActive(false);
                this.AllAcceptBtn.SetActive(true);
                this.SetFacebookBtn(false);
                this.TotalCount.text = string.Format(Revolt3.Constants.STR.Friends_TotalAcceptRequest, Count.ToString("0"), Revolt3.Constants.Total_Friends_Count.ToString());
                for (int i = 0; i < Count; i++)
                {
                    if (i < this.list.Count)
                    {
                        this.list[i].Set((eTAB) _Slot, i);
                        continue;
                    }
                    Transform tr = Instantiate(this.list[0]).transform;
                    tr.parent = this.ScrollView.transform;
                    tr.localPosition = new Vector3(0f, (float) (-55 * i), 0f);
                    tr.localScale = Values.vector3One_;
                    uItem _item = tr.GetComponent<uItem>();
                    _item.Set((eTAB) _Slot, i);
                    this.list.Add(_item);
                }
            }
            for (int i = Count; i < this.list.Count; i++)
            {
                this.list[i].Hide();
            }
            // With fewer than five rows, scrolling, the scrollbar and the arrow bar are turned
            // off, and the bar is reset to the top.
            if (Count < 5)
            {
                this.ScrollView.verticalScrollBar.value = 0f;
                this.ScrollView.enabled = false;
                this.Panel_ArrowBar.cachedGameObject.SetActive(false);
                this.ScrollView.verticalScrollBar.gameObject.SetActive(false);
            }
            else
            {
                this.ScrollView.enabled = true;
                this.Panel_ArrowBar.cachedGameObject.SetActive(true);
                this.ScrollView.verticalScrollBar.gameObject.SetActive(true);
                // A tab change resets the scroll position. A redraw of the same tab only pulls the
                // view back within bounds, keeping the user's place.
                if (this.nowSelect != _Slot)
                {
                    this.ScrollView.ResetPosition();
                    this.ScrollView.UpdatePosition();
                    this.ScrollView.RestrictWithinBounds(true);
                }
                else
                {
                    this.ScrollView.RestrictWithinBounds(true);
                }
            }
            this.nowSelect = _Slot;
        }

        /// <summary>
        /// Fetches the request list only when switching to tab 2. It then highlights and draws the
        /// chosen tab at once from cached data, and the callback redraws when the reply arrives.
        /// </summary>
        private void SelectTab(int _index)
        {
            if ((this.nowSelect != _index) && (_index == 2))
            {
                uWaiting.Show(true, this);
                this.clickTime = Time.realtimeSinceStartup + 0.5f;
                NetworkManager.Instance.SendFriendInviteList(new NetworkManager.onCallBack(this.Callback_FriendInviteList));
            }
            for (int i = 0; i < this.topMenu.Length; i++)
            {
                if (i == _index)
                {
                    this.topMenu[i].SetActive(true);
                    this.Set(i);
                    continue;
                }
                this.topMenu[i].SetActive(false);
            }
        }

        private void SetFacebookBtn(bool _active)
        {
            this.FaceBookBtn.SetActive(_active);
        }

        /// <summary>
        /// Closes the spinner and shows the stored error once a callback's delay has passed.
        /// </summary>
        private void Invoke_OpenErrorPopup()
        {
            uWaiting.Show(false, this);
            UIManager.OpenErrorPopup(this.FriendSearch_Err, null);
        }

        /// <summary>
        /// Redraws the tab drawn last and closes the spinner.
        /// </summary>
        private void Invoke_SetFriendList()
        {
            this.Set(this.nowSelect);
            uWaiting.Show(false, this);
        }

        public enum SearchType
        {
            facebook,
            dorsaren
        }
    }
}
