/*
 * Help list entry that stores its position and a click callback, and reports that position to the
 * owner when clicked.
 */
using UnityEngine;

namespace UISystem.Option
{
    public class uHelpItem : MonoBehaviour
    {
        public int index_;
        public int titleID_;
        public int[] valueIDs_;

        public DelegateCallback<int> onClick_;

        [HideInInspector]
        public Transform transform_;

        public void Init(int _index, DelegateCallback<int> _onClick)
        {
            index_ = _index;
            onClick_ = _onClick;
            transform_ = transform;
        }

        public void OnClick_Item()
        {
            // Init must run first, since onClick_ is invoked directly; an item initialized with
            // index 2 passes 2.
            onClick_(index_);
        }
    }

}
