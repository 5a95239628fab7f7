/*
 * Backs a popup that shows and changes the chat region and manages server notices through
 * ChattingMgr. On open, Init fills the region list from the enum, selects the current region,
 * fetches the notice list and only then hooks the change handler. A region change sends a request;
 * on success it updates the label and fetches notices again. Each add or delete asks for
 * confirmation in a yes/no box and refetches the list once the server answers, while an instant
 * notice is sent without refetching. Three labels show the first three notices by position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Multi;
using Revolt3;

namespace UISystem
{
    public class uPopupGMMenu : SubUIBase
    {
        [HideInInspector]
        public Dictionary<int, NoticeMsg> mNotice = new Dictionary<int, NoticeMsg>();

        [SerializeField]
        UIPopupList uiSelectRegion;
        [SerializeField]
        UILabel labelSelectedRegion;

        [SerializeField]
        UIInput inputNewFixedNotice;
        [SerializeField]
        UIInput inputInstantNotice;

        /// <summary>
        /// One label per fixed notice slot; RefreshNoticeLabels and the three remove handlers index
        /// slots 0 to 2.
        /// </summary>
        [SerializeField]
        UILabel[] fixedNotice = new UILabel[3];

        [SerializeField]
        UISprite btnConfirmInstantNotice;

        /// <summary>
        /// Enum names double as list item text and label text, and the values are the region codes
        /// sent by ReqChangeRegion; REGION_MAX bounds the loop that fills the list.
        /// </summary>
        public enum eRegionListText
        {
            Not_Selected = 0,
            USA = 1,
            EU = 2,
            ASIA = 3,

            REGION_MAX,
        }

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_GM_MENU;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Init is started on CoroutineMgr and not awaited; the base OnOpen enumerator is what
            // gets returned.
            CoroutineMgr.StartCoroutine(Init(), false);

            return base.OnOpen(_value);
        }

        IEnumerator Init()
        {
            // Clearing onChange first means setting the value below cannot fire
            // OnChangeSelectedRegion; the handler is added back at the end of Init.
            uiSelectRegion.onChange.Clear();
            labelSelectedRegion.text = eRegionListText.Not_Selected.ToString();
            for (int i = (int)eRegionListText.USA; i < (int)eRegionListText.REGION_MAX; i++)
            {
                uiSelectRegion.AddItem(((eRegionListText)i).ToString());
            }

            int iCurRegion = (int)ChattingMgr.Instance.mCurRegion;
            eRegionListText _newRegionTxt;
            try
            {
                _newRegionTxt = (eRegionListText)iCurRegion;
            }
            catch
            {
                _newRegionTxt = eRegionListText.Not_Selected;
            }

            // Selecting the current region's name and copying it to the label makes the label hold
            // the region the server last confirmed.
            uiSelectRegion.value = _newRegionTxt.ToString();
            labelSelectedRegion.text = uiSelectRegion.value;
            

            ReqGetNoticeList();
            
            EventDelegate.Add(uiSelectRegion.onChange, OnChangeSelectedRegion);
            yield return null;
        }

        void OnChangeSelectedRegion()
        {
            string _curVal = uiSelectRegion.value;

            // Only a value that differs from the confirmed label sends a request, so picking the
            // current region again does nothing.
            if (!_curVal.Equals(labelSelectedRegion.text))
            {
                ReqChangeRegion(_curVal);
            }
        }
        

        void ReqChangeRegion(string _region)
        {
            RV3Tools.ShowLoading(true, this, true, 7f);
            // Maps the item text back to its enum value; any other text, such as Not_Selected,
            // just hides the loading overlay again.
            if (_region == eRegionListText.USA.ToString())
            {
                ChattingMgr.Instance.ReqChangeRegion((int)eRegionListText.USA, new DelegateDefault(OnOKChangeRegion));
            }
            else if (_region == eRegionListText.EU.ToString())
            {
                ChattingMgr.Instance.ReqChangeRegion((int)eRegionListText.EU, new DelegateDefault(OnOKChangeRegion));
            }
            else if (_region == eRegionListText.ASIA.ToString())
            {
                ChattingMgr.Instance.ReqChangeRegion((int)eRegionListText.ASIA, new DelegateDefault(OnOKChangeRegion));
            }
            else
            {
                RV3Tools.ShowLoading(false, this);
            }
        }
        void OnOKChangeRegion()
        {
            // Runs as the success callback, so the label changes only here and later selections
            // are compared against the last confirmed region.
            RV3Tools.ShowLoading(false, this);

            labelSelectedRegion.text = uiSelectRegion.value;
            ReqGetNoticeList();
        }

        void ReqGetNoticeList()
        {
            RV3Tools.ShowLoading(true, this);

            // The callback copies ChattingMgr.notices into mNotice with sequential keys, redraws
            // the labels and hides the loading overlay shown above.
            ChattingMgr.Instance.ReqGetNoticeList(new DelegateDefault(() =>
            {
                mNotice.Clear();
                int _idx = 0;
                foreach (NoticeMsg msg in ChattingMgr.Instance.notices)
                {
                    mNotice.Add(_idx, msg);
                    _idx++;
                }

                RefreshNoticeLabels();

                RV3Tools.ShowLoading(false, this);
            }));
        }

        void RefreshNoticeLabels()
        {
            // Slots past the fetched count are blanked; with one notice only label 0 shows text.
            for (int i = 0; i < 3; ++i)
            {
                if (mNotice.ContainsKey(i))
                {
                    fixedNotice[i].text = mNotice[i].notice;
                }
                else
                {
                    fixedNotice[i].text = string.Empty;
                }
            }
        }

        public void OnClickConfirmFixedNotices()
        {
            // Empty input is ignored before any dialog opens.
            if (string.IsNullOrEmpty(inputNewFixedNotice.value))
            {
                return;
            }

            uMsgBox_YesNo.Value _val = new uMsgBox_YesNo.Value("AddNotice", "Are you sure?", eCautionButtonType.CONFIRM_CANCLE,
                () =>
                {
                    // The input is read inside the confirm callback, so the text at confirm time
                    // is sent, and the field is cleared right after the request.
                    string _newNotice = inputNewFixedNotice.value;

                    ChattingMgr.Instance.ReqAddNotice(_newNotice,
                        new DelegateDefault(ReqGetNoticeList));
                    inputNewFixedNotice.value = string.Empty;
                });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, _val);
        }

        public void OnClickConfirmInstantNotice()
        {
            if (string.IsNullOrEmpty(inputInstantNotice.value))
            {
                return;
            }

            uMsgBox_YesNo.Value _val = new uMsgBox_YesNo.Value("OnceNotice", "Are you sure?", eCautionButtonType.CONFIRM_CANCLE,
                () =>
                {
                    string _newInstantNotice = inputInstantNotice.value;

                    // No callback is passed, so the fixed notice list is not fetched again.
                    ChattingMgr.Instance.ReqOnceNotice(_newInstantNotice, null);
                    inputInstantNotice.value = string.Empty;
                });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, _val);
        }

        public void OnClickRemoveFixedNoticeLine01()
        {
            // A blank label means this slot holds no notice; otherwise mNotice[0] exists and its
            // idx is what ReqDelNotice receives.
            if (string.IsNullOrEmpty(fixedNotice[0].text))
            {
                return;
            }

            uMsgBox_YesNo.Value _val = new uMsgBox_YesNo.Value("DelNotice", "Delete line 01?", eCautionButtonType.CONFIRM_CANCLE,
                () =>
                {
                    ChattingMgr.Instance.ReqDelNotice(mNotice[0].idx, new DelegateDefault(ReqGetNoticeList));
                });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, _val);
        }
        public void OnClickRemoveFixedNoticeLine02()
        {
            // Same checks as OnClickRemoveFixedNoticeLine01, applied to slot 1.
            if (string.IsNullOrEmpty(fixedNotice[1].text))
            {
                return;
            }

            uMsgBox_YesNo.Value _val = new uMsgBox_YesNo.Value("DelNotice", "Delete line 02?", eCautionButtonType.CONFIRM_CANCLE,
                () =>
                {
                    ChattingMgr.Instance.ReqDelNotice(mNotice[1].idx, new DelegateDefault(ReqGetNoticeList));
                });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, _val);
        }
        public void OnClickRemoveFixedNoticeLine03()
        {
            // Same checks as OnClickRemoveFixedNoticeLine01, applied to slot 2.
            if (string.IsNullOrEmpty(fixedNotice[2].text))
            {
                return;
            }

            uMsgBox_YesNo.Value _val = new uMsgBox_YesNo.Value("DelNotice", "Delete line 03?", eCautionButtonType.CONFIRM_CANCLE,
                () =>
                {
                    ChattingMgr.Instance.ReqDelNotice(mNotice[2].idx, new DelegateDefault(ReqGetNoticeList));
                });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, _val);
        }

    }
}
