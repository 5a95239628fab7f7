/*
 * Stores a color swatch's index and selection callback, tints its background sprite, and toggles a
 * selection marker. A click reports the stored index back through the callback given to Set.
 */
using UnityEngine;
using Revolt3;

namespace UISystem
{
    namespace Customize
    {
        public class uColorItem : MonoBehaviour
        {
            [SerializeField] private UISprite bgColor_;
            [SerializeField] private GameObject objSelect_;

            public int index_;

            DelegateInt selectCallback_;

            public void Set(int _index, Color _color, DelegateInt _selectCallback)
            {
                index_ = _index;
                selectCallback_ = _selectCallback;
                
                bgColor_.color = _color;             
            }

            public void SetSelect(bool _select)
            {
                objSelect_.SetActive(_select);
            }

            public void OnClick_Item()
            {
                // Set must run before a click, because selectCallback_ is only assigned there.
                selectCallback_(index_);
            }
        }
    }
}
