/*
 * Runs the credits main screen, opening with the base behavior. The close button and the escape
 * key both go through OnBtnClose, which switches the main UI back to the lobby.
 */
using System.Collections;

using UnityEngine;

using AssetBundles;

using Revolt3;

//using Revolt3.Engine;

namespace UISystem
{
    public class uCredit : MainUIBase
    {
        public override eMainUI GetUIType()
        {
            return eMainUI.MU_CREDIT;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            return base.OnOpen(_value);
        }

        public void OnClick_Close()
        {
            OnBtnClose();
        }
        public override void OnKeyEscape()
        {
            OnBtnClose();
        }
        public override void OnBtnClose()
        {
            // Passes no value to the lobby screen.
            UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY, null);
        }
    }

}
