/*
 * Builds and maintains the mail stash list. Set requests the mail list from the network, and its
 * callback instantiates one uPostItem row per mail, keyed by the mail's index_. Rows are removed
 * through DestroyMail, which runs when the server confirms an accept, when a gift reply reports
 * read mails, or when a row's own expiry timer ends. After removals the grid is repositioned on a
 * short delay, and the user's new-mail count is set to the number of rows left.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3;
using static Revolt3.Constants;
using static Revolt3.User.Data;
using MyData.Data;
using Boomlagoon.JSON;

namespace UISystem.Mail
{
    public class uStashMenu : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTopMsg_;
        [SerializeField]
        private UIScrollView scrollView_;
        [SerializeField]
        private UIGrid grid_;
        [SerializeField]
        private UIPanel panelArrow_;
        [SerializeField]
        private UIPanel panelScroll_;

        [SerializeField]
        private GameObject objPrefab_;

        /// <summary>
        /// Maps each mail's index_ to its row. This is the only record used to find rows for
        /// removal, and it is also the value copied into newMailCount_.
        /// </summary>
        Dictionary<int, uPostItem> item_ = new Dictionary<int, uPostItem>();

        /// <summary>
        /// Set in Awake and cleared in OnDestroy; uPostItem checks it for null before every call.
        /// </summary>
        public static uStashMenu Instance;
        
        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            Instance = null;
        }

        public void Set()
        {
            labTopMsg_.text = string.Format(STR.Mail_SaveTime, Revolt3.Constants.GlobalWeight_INT.MailSaveMax);
            Revolt3.NetworkManager.Instance.GetMailList(MakeItem);
        }

        /// <summary>
        /// Runs as the GetMailList callback and reads the list that request has filled. Rows are
        /// placed one cell apart going down; with a cellHeight of 100, the third row (i = 2) sits
        /// at y = -200. Dictionary.Add throws if two mails share an index_.
        /// </summary>
        void MakeItem()
        {
			List<MailItem> mailList = Revolt3.GameManager.Instance.UserData.mailList_;

			for (int i = 0; i < mailList.Count; i++)
            {
                Transform tf = GameObject.Instantiate(objPrefab_).transform;
                tf.parent = grid_.transform;
                tf.localScale = Values.vector3One_;
                tf.localPosition = new Vector3(0, -i * grid_.cellHeight, 0);
                tf.name = "PostItem " + i;
                tf.gameObject.SetActive(true);
				uPostItem _item = tf.GetComponent<uPostItem>();
				_item.Set( mailList[i] );
				item_.Add( mailList[i].index_ , _item );
            }
        }

        void ResetGrid()
        {
            grid_.Reposition();
        }
        /// <summary>
        /// Sends index 0 to the same accept request, and only when the mail list is not empty. The
        /// index array the server returns decides which rows are removed.
        /// </summary>
        public void OnClick_AcceptAll()
        {
			if (GameManager.Instance.UserData.mailList_.Count > 0)
            {
				AcceptMail(0);
            }
        }

        public void AcceptMail(int _index)
        {
            // The callback removes every index the server reports, not only the one that was
            // clicked.
            NetworkManager.Instance.AcceptMail(_index, (int[] _indexArray) => {
            Debug.Log("AcceptMail Count : " + _indexArray.Length);
                for (int i = 0; i < _indexArray.Length; i++)
                {
                    DestroyMail(_indexArray[i]);
                }
                // Invoke finds ResetGrid by name, so renaming that method breaks the
                // repositioning.
                Invoke("ResetGrid", 0.1f);
				GameManager.Instance.UserData.newMailCount_ = item_.Count;
		    });
        }

        public void AcceptMail_Gift(int _index, eRewardType _rewardType)
        {
            // The reward array goes to the result popup as JSON text. Mails listed under
            // "message_read" are removed first, and that key may be absent.
            NetworkManager.Instance.GetExclusiveItem_Gift(_index, (JSONObject _result) =>
            {
                JSONArray arr = _result.GetArray("reward");
                if ( _result.ContainsKey("message_read") )
                {
                    JSONArray deleteMail = _result.GetArray("message_read");
                    for (int i = 0; i < deleteMail.Length; i++)
                    {
                        DestroyMail((int)deleteMail[i].Obj.GetNumber("index"));
                    }
                }
                Invoke("ResetGrid", 0.1f);
                GameManager.Instance.UserData.newMailCount_ = item_.Count;

                // Maps the card tier to a drawing type: VipCard1 gives Normal, VipCard2 gives
                // Premium, and any other value gives VIP.
                eDrawingType type;
                if (_rewardType == eRewardType.VipCard1)
                {
                    type = eDrawingType.Normal;
                }
                else if (_rewardType == eRewardType.VipCard2)
                {
                    type = eDrawingType.Premium;
                }
                else
                {
                    type = eDrawingType.VIP;
                }
                uPopupExclusiveItems_Result.Value value = new uPopupExclusiveItems_Result.Value(arr.ToString(), type);
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, value);
            } );
        }

        /// <summary>
        /// An index with no row is only logged, so a row that is accepted and also expires is
        /// removed once. The row is deactivated before Destroy because Unity destroys the object at
        /// the end of the frame, and deactivating hides it immediately.
        /// </summary>
        public void DestroyMail(int _index)
        {
            if (!item_.ContainsKey(_index))
            {
                Debug.Log( "ERROR : Key not found " + _index );
                return;
            }
            uPostItem _item = item_[_index];
            _item.gameObject.SetActive(false);
            item_.Remove(_index);
            grid_.RemoveChild(_item.transform);
            GameObject.Destroy(_item.gameObject);
        }
        /// <summary>
        /// Maps the three VIP card types to a drawing type and an analytics label. Other reward
        /// types keep None and an empty label, so no analytics event is sent. The list is requested
        /// again through Set before the popup opens.
        /// </summary>
        void OpenResult(string _jsonString, eRewardType _type)
        {
            eDrawingType type = eDrawingType.None;
            switch (_type)
            {
                case eRewardType.VipCard1: type = eDrawingType.Normal; break;
                case eRewardType.VipCard2: type = eDrawingType.Premium; break;
                case eRewardType.VipCard3: type = eDrawingType.VIP; break;
            }

            string analLabel = string.Empty;
            switch (_type)
            {
                case eRewardType.VipCard1: analLabel = eANAL_LABEL.RANDBOX_S1.ToString(); break;
                case eRewardType.VipCard2: analLabel = eANAL_LABEL.RANDBOX_P1.ToString(); break;
                case eRewardType.VipCard3: analLabel = eANAL_LABEL.RANDBOX_V1.ToString(); break;
            }

            if (!string.IsNullOrEmpty(analLabel))
            {
                AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.FREE.ToString(), eANAL_ACTION.ITEM.ToString(), analLabel, 1.0f);
            }

            Set();
            uPopupExclusiveItems_Result.Value value = new uPopupExclusiveItems_Result.Value(_jsonString, type);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, value);
        }
    }
}
