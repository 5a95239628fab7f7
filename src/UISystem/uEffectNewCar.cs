/*
 * Plays the new-car effect as a sub UI and closes it on its own after 2.5 seconds. How it closes
 * depends on whether a NewCarValue was passed in when it opened.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using UISystem;
using MyData.Data;

namespace UISystem
{
    public class uEffectNewCar : SubUIBase
    {        
        NewCarValue myValue_;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_EFFECT_NEWCAR;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {   
            if ( _value != null )
            {
                // A null value leaves myValue_ as it was, so OnBtnClose takes the path that resets
                // the auto flag.
                myValue_ = (NewCarValue)_value;
            }            
                 
            Invoke("OnBtnClose", 2.5f);

            return base.OnOpen(_value);
        }

        public override void OnBtnClose()
        {            
            // Without a value, the automatic new-car flag is cleared and the normal sub UI close
            // runs.
            if ( myValue_ == null )
            {
                GameManager.Instance.IsAutoNewCarOff = false;
                base.OnBtnClose();
            }
            else
            {                
                // With a value, the stored callback is passed to the UI manager's CloseSubUI.
                UIManager.Instance.CloseSubUI(myValue_.callback_, 1);
            }       
        }
    }
}
