/*
 * Drives the terms-agreement popup, which has two scrollable lists: terms and data collection.
 * CorSet is a coroutine: it puts the popup's panels above the parent panel, clears both check
 * marks, fills 20 labels per list, then rewinds the scrollbars. The check-mark objects themselves
 * hold the consent state. OK goes on to the SNS login popup only when both are on, and shows a
 * message otherwise. In view mode the agree, collect and cancel buttons are hidden and OK simply
 * closes the popup. Cancel asks for confirmation before quitting the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Login
{
    public class uAgreement : MonoBehaviour
    {
        /// <summary>
        /// When true, the popup is read-only: set by SetViewMode and checked first in OnClick_OK.
        /// </summary>
        private bool policyViewMode_ = false;

        // popup
        [SerializeField]
        private GameObject objBtnAgree_ = null;
        [SerializeField]
        private GameObject objBtnCollect_ = null;
        [SerializeField]
        private GameObject objBtnCancel_ = null;

        //process bar
        [SerializeField]
        private UIPanel[] Panel_List = new UIPanel[2];

        //UpArrow Panel Reference
        [SerializeField]
        private UIPanel[] Panel_TopArrow = new UIPanel[2];

        //BottomArrow Panel Reference
        [SerializeField]
        private UIPanel[] Panel_BottomArrow = new UIPanel[2];

        // 약관 상세 text grid
        [SerializeField]
        private UILabel[] Label_Desc1 = new UILabel[20];
        [SerializeField]
        private UILabel[] Label_Desc2 = new UILabel[20];

        // 체크 버튼
        [SerializeField]
        private GameObject[] goCheck = new GameObject[2];

        // 스크롤 바
        [SerializeField]
        private UIScrollBar[] ScrollBar = new UIScrollBar[2];

        //UiDragPanel Reference
        [SerializeField]
        private UIScrollView[] ScrollView = new UIScrollView[2];

        public IEnumerator CorSet()
        {
            // depth 설정.
            UIPanel l_Panel = GetComponentInParent<UIPanel>();
            // Fallback depth when there is no UIPanel above this object.
            int l_Depth = 201;
            if (l_Panel != null)
            {
                l_Depth = l_Panel.depth + 1;
            }
            for (int i = 0; i < 2; ++i)
            {
                goCheck[i].SetActive(false);

                // Depth layout for a parent depth of 10 (l_Depth 11): lists 11 and 12, top arrows
                // 13 and 14, bottom arrows 15 and 16, so arrows draw over both lists.
                Panel_List[i].depth = l_Depth + i;
                Panel_TopArrow[i].depth = l_Depth + i + 2;
                Panel_BottomArrow[i].depth = l_Depth + i + 4;
            }

            // 설명 셋팅 - 시간 분산 위해 텀을 좀 둠.
            for (int i = 0; i < 20; ++i)
            {
                // Index i is passed to both string getters, so 20 description entries are read per
                // list; each loop pass yields one frame, so filling takes 20 frames.
                Label_Desc1[i].text = Constants.STR.GetAgreeDesc(i);
                Label_Desc2[i].text = Constants.STR.GetCollectDesc(i);
                yield return null;
            }

            // 스크롤링
            for (int i = 0; i < 2; ++i)
            {
                // Runs after all labels are filled, so UpdateScrollbars measures the final content
                // with the bar at its start.
                ScrollBar[i].value = 0f;
                ScrollView[i].UpdateScrollbars();
            }
        }

        public void SetViewMode(bool _viewMode)
        {
            policyViewMode_ = _viewMode;

            // All three buttons share one visibility: shown only outside view mode.
            objBtnAgree_.SetActive(!policyViewMode_);
            objBtnCollect_.SetActive(!policyViewMode_);
            objBtnCancel_.SetActive(!policyViewMode_);
        }

        public void OnClick_Agree()
        {
            // The active state of goCheck[0] is the terms consent that OnClick_OK reads.
            goCheck[0].SetActive(!goCheck[0].activeSelf);
        }
        public void OnClick_Collect()
        {
            goCheck[1].SetActive(!goCheck[1].activeSelf);
        }
        public void OnClick_Cancel()
        {
            // Callback_Exit is the confirm action, so the game quits only if the user confirms the
            // exit message.
            uMsgBox_YesNo.Value box = new uMsgBox_YesNo.Value(string.Empty, eCautionButtonType.CONFIRM_CANCLE, Callback_Exit);
            box.SetMsg(Constants.STR.Msg_ExitGame);
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, box);
        }
        public void Callback_Exit()
        {
            Application.Quit();
        }
        public void OnClick_OK()
        {
            if (policyViewMode_)
            {
                // In view mode OK only closes the popup, whatever the check marks show.
                UIManager.Instance.CloseSubUI(1, null);
                return;
            }

            if (goCheck[0].activeSelf && goCheck[1].activeSelf)
            {
                OpenSubUIValue subval = new OpenSubUIValue(eSubUI.SU_POPUP_LOGIN_SNS, null);
                // Closing with this value asks UIManager for the SNS login popup as the next sub
                // UI.
                UIManager.Instance.CloseSubUI(1, subval);
            }
            else
            {
                // Either box unchecked shows the not-agreed message and leaves the popup open.
                uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(Constants.STR.ErrorMsg_DoNotAgree, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
            }
        }
    }
}
