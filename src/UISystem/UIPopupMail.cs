/*
 * Mail popup; on open it only refreshes the stash menu, then runs the base open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using UISystem.Mail;

namespace UISystem
{
    public class uPopupMail : SubUIBase
    {
        [SerializeField] uStashMenu stashMenu_;


        #region monoBehavior
        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_MAIL; 
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            stashMenu_.Set();
            return base.OnOpen(_value);
        }
        #endregion
    }
}
