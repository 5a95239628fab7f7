/*
 * One row of a uPopupList. It holds its index, shows its title, and forwards hover-enter and click
 * events from its UIEventListener to the owner's callbacks as that index.
 */
using UnityEngine;

namespace UISystem
{
    public class uPopupListItem : MonoBehaviour
    {

        public int index_;
        [SerializeField] private UIEventListener eventListener_;
        [SerializeField] private UILabel labTitle_;
        [SerializeField] private GameObject objSelect_;
        

        DelegateInt onClick_;
        DelegateInt onHover_;

        /// <summary>
        /// The owner reads this label text as the selected value, so the label is the only place
        /// the row's data is stored.
        /// </summary>
        public string data_
        {
            get { return labTitle_.text; }
        }

        public void Set(int _index, string _title, DelegateInt _onClick, DelegateInt _onHover)
        {
            index_ = _index;
            labTitle_.text = _title;

            onClick_ = _onClick;
            onHover_ = _onHover;
            
            // Each Set replaces the listener delegates instead of adding to them, so a reused row
            // never fires twice.
            eventListener_.onHover = OnItemHover;
            eventListener_.onClick = OnItemClick;
        }

        public void Select(bool _select)
        {
            objSelect_.SetActive(_select);
        }

        void OnItemHover(GameObject go, bool isOver)
        {
            // Only pointer-enter is forwarded; leaving a row does nothing.
            if (isOver)
            {
                onHover_(index_);
            }
        }

        void OnItemClick(GameObject go)
        {
            onClick_(index_);
        }

    }
}
