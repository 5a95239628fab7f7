/*
 * Plays the class-up effect as a sub UI, then opens the showroom main UI in class-up mode for the
 * joint ID given on open. The switch happens 2.5 seconds after opening, or at once when escape is
 * pressed.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using UISystem;

namespace UISystem
{
    public class uEffectClassUp : SubUIBase
    {
        public class Value : UIValueBase
        {
            public int jointID_ = 0;
            public Value(int _jointID)
            {
                jointID_ = _jointID;

        
            }
        }


        private Value myValue_ = null;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_EFFECT_CLASSUP;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {            
            // The cast assumes the caller always passes this class's own Value type.
            myValue_ = (Value)_value;

            // Invoke calls by method name, so renaming SetEffect breaks the delayed switch without
            // a compile error.
            Invoke("SetEffect", 2.5f);

            return base.OnOpen(_value);
        }

        public override void OnKeyEscape()
        {
            // Escape skips the rest of the 2.5 second wait and opens the showroom straight away.
            SetEffect();
        }

        void SetEffect()
        {           
            NewCarValue callback = new NewCarValue(uShowroom.eMode.CLASS_UP, myValue_.jointID_);
            UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM, callback);
        }        
    }
}
