/*
 * Top-menu buttons that share one base. The base stores an index and a click callback and swaps
 * the button sprite between on and off colors. Each subclass changes what SetActive shows: one
 * only toggles a selection-effect object, one also tints a widget, and one also tints a
 * widget-with-label title.
 */
using UnityEngine;

namespace UISystem
{
    public class uTopMenuBase : MonoBehaviour
    {
        [SerializeField] protected UISprite btn_;

        DelegateCallback<int> onClick_;
        int index_;

        public void Set(int _index, DelegateCallback<int> _onClick)
        {
            index_ = _index;
            onClick_ = _onClick;
        }

        public virtual void SetActive(bool _active)
        {
            if ( _active ) {
                btn_.color = Values.menuBgOnColor_;
            }
            else {
                btn_.color = Values.menuBgOffColor_;
            }
        }

        public void OnClick_Menu()
        {            
            // A button clicked before Set has run does nothing.
            if (null != onClick_) {
                onClick_(index_);
            }
        }

        /// <summary>
        /// Enable and Disable turn the BoxCollider on or off, but only if one is present on this
        /// object.
        /// </summary>
        public void Enable()
        {
            BoxCollider box = GetComponent<BoxCollider>();            
            if (box != null) box.enabled = true;
        }

        public void Disable()
        {
            BoxCollider box = GetComponent<BoxCollider>();
            if (box != null) box.enabled = false;
        }

    }


    public class uTopMenuSelectEff : uTopMenuBase
    {
        [SerializeField] GameObject objSelectEff_;

        /// <summary>
        /// Does not call the base version, so the button sprite color stays unchanged for this
        /// variant.
        /// </summary>
        public override void SetActive(bool _active)
        {
            objSelectEff_.SetActive(_active);
        }
    }

    public class uTopMenuWidget : uTopMenuBase
    {
        [SerializeField]
        protected UIWidget widget_;
        public UIWidget Widget { get { return widget_; } }

        public override void SetActive(bool _active)
        {
            // Runs the base sprite tint first, then adds the inner widget tint.
            base.SetActive(_active);

            if ( _active )
            {
                widget_.color = Values.menuInOnColor_;
            }
            else
            {
                widget_.color = Values.menuInOffColor_;
            }
        }

    }

    public class uTopMenuWwl : uTopMenuBase
    {
        [SerializeField]
        protected uWidgetWithLabel wwlTitle_;
        

        void Start()
        {
            // Lays out the title's label and widget once at start, before any SetActive tint.
            wwlTitle_.Set();
        }

        public override void SetActive(bool _active)
        {
            base.SetActive(_active);

            if (_active)
            {
                wwlTitle_.labLabel_.color = Values.menuInOnColor_;
                wwlTitle_.widget_.color = Values.menuInOnColor_;
            }
            else
            {
                wwlTitle_.labLabel_.color = Values.menuInOffColor_;
                wwlTitle_.widget_.color = Values.menuInOffColor_;
            }
        }
        
    }
}
