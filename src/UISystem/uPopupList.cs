/*
 * Drop-down list built on NGUI. One label shows the current choice; a hidden list of
 * uPopupListItem rows opens on request. Rows are filled through Add, which reuses serialized items
 * or instantiates the prefab. Set fixes the selection and the callback. Hovering slides a
 * highlight to the row under the pointer, and clicking picks that row, closes the list and reports
 * the index. All live instances sit in a static list, so opening one toggle-enabled list can close
 * others in its toggle group.
 */
using UnityEngine;
using System.Collections.Generic;
using UISystem;

namespace UISystem
{
    public class uPopupList : MonoBehaviour
    {
        /// <summary>
        /// Shared by every instance. Start adds to it and OnDestroy removes, so it holds only live
        /// lists.
        /// </summary>
        static public List<uPopupList> popupList_ = new List<uPopupList>();

        [SerializeField] private List<uPopupListItem> item_ = new List<uPopupListItem>();
        [SerializeField] private UILabel labSelect_;
        [SerializeField] private GameObject objPrefab_;
        [SerializeField] private UIPanel panelScroll_;
        [SerializeField] private UIScrollView scrollView_;

        [SerializeField] private TweenPosition hover_;

        [SerializeField] private GameObject objList_;

        [SerializeField] private int itemHeight_;


        public bool toggle_;
        public int toggleGroup_;
        

        DelegateInt onSelect_;
        int selectIndex_;

        void Start()
        {
            popupList_.Add(this);
            // Puts the scroll panel one depth above the panel that contains this list, so the open
            // list draws over its surroundings.
            panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;
        }

        void OnDestroy()
        {
            popupList_.Remove(this);
        }

        public void Set(int _selectIndex, DelegateInt _onSelect)
        {
            // An index past the end falls back to the first item; for example, 5 with 3 items
            // selects 0. Items must already exist, because item_[0] is read.
            if (_selectIndex >= item_.Count)
            {
                _selectIndex = 0;
            }
            selectIndex_ = _selectIndex;
            onSelect_ = _onSelect;

            labSelect_.text = item_[selectIndex_].data_;

            objList_.SetActive(false);

        }

        public void Open()
        {
            // Each call flips the list between open and closed.
            SetActive(!objList_.activeSelf);
        }
        
        public void SetActive(bool _active)
        {
            if (_active)
            {
                objList_.SetActive(true);
                // Opening scrolls the chosen row to the centre and moves the hover marker onto it
                // before other lists are closed.
                CenterOn(item_[selectIndex_].transform);
                OnHover(selectIndex_);

                SetToggle();
            }
            else
            {
                objList_.SetActive(false);
            }
        }

        /// <summary>
        /// Closes every other registered list that has toggle_ set and the same toggleGroup_. Only
        /// the other list's flag is checked, not this list's.
        /// </summary>
        void SetToggle()
        {
            for (int i=0; i<popupList_.Count; ++i)
            {
                if (popupList_[i].toggle_ == false)
                    continue;

                if (popupList_[i] != this && popupList_[i].toggleGroup_ == toggleGroup_ )
                {
                    popupList_[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// An index already covered by item_ just relabels that row and rebinds its callbacks. A
        /// higher index makes a new row under the scroll panel.
        /// </summary>
        public void Add(int _index, string _data)
        {
            if (_index < item_.Count)
            {
                item_[_index].Set(_index, _data, OnClick, OnHover);
                return;
            }
            
            Transform trans = Instantiate(objPrefab_).transform;
            trans.parent = panelScroll_.cachedTransform;
            trans.name = "ListItem " + _index;
            trans.localScale = Values.vector3One_;
            // Rows stack downward by index; with itemHeight_ 40, index 3 sits at y = -120.
            trans.localPosition = new Vector3(0f, itemHeight_ * _index * -1f, 0f);
            trans.gameObject.SetActive(true);

            uPopupListItem itemObj = trans.GetComponent<uPopupListItem>();
            itemObj.Set(_index, _data, OnClick, OnHover);

            item_.Add(itemObj);
        }

        void OnClick(int _index)
        {
            objList_.SetActive(false);

            selectIndex_ = _index;
            labSelect_.text = item_[selectIndex_].data_;
            // The list is closed and the label updated before the callback runs, so the callback
            // sees the new selection.
            onSelect_(_index);
        }

        void OnHover(int _index)
        {
            hover_.from = hover_.transform.localPosition;
            hover_.to = item_[_index].transform.localPosition;
            hover_.PlayForward();
        }

        /// <summary>
        /// Scrolls the panel so the target lands at the centre of its clipped area, but only along
        /// the axes the scroll view can move.
        /// </summary>
        void CenterOn(Transform target)
        {
            Vector3[] corners = scrollView_.panel.worldCorners;
            Vector3 worldCenter = (corners[2] + corners[0]) * 0.5f;
            Transform tr = scrollView_.panel.cachedTransform;

            Vector3 offset = tr.InverseTransformPoint(target.position);
            Vector3 currentCenter = tr.InverseTransformPoint(worldCenter);
            Vector3 actualOffset = offset - currentCenter;
            if (!scrollView_.canMoveHorizontally) actualOffset.x = 0f;
            if (!scrollView_.canMoveVertically) actualOffset.y = 0f;
            actualOffset.z = 0f;

            // The panel transform is moved by the offset, and clipOffset is set to the opposite of
            // the new position. The clipped window therefore stays put on screen while the
            // contents shift under it.
            Vector3 pos = tr.localPosition - actualOffset;
            tr.localPosition = pos;
            scrollView_.panel.clipOffset = pos * -1f;
            scrollView_.UpdateScrollbars();
            // Releases the scroll view's pressed state after the position has been changed
            // directly.
            scrollView_.Press(false);
        }
    }
}
