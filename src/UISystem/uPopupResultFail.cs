/*
 * Wires the three buttons of a popup, and each handler opens the MU_RACE_TO_LOBBY main UI with a
 * uRaceToLobby.Value that names where to go next. That destination is a sub UI for the shop and
 * exclusive-items popups, or the MU_UPGRADE main UI for the upgrade button.
 */
using UnityEngine;
using UISystem;

namespace UISystem
{
    public class uPopupResultFail : SubUIBase
    {
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_RESULT_FAIL; }
        public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
        {
            return base.OnOpen(_value);
        }

        public void OnClick_PackageShop()
        {
            // The shop sub UI is wrapped in an OpenSubUIValue and handed to the lobby transition
            // rather than opened here.
            OpenSubUIValue subUIValue = new OpenSubUIValue(eSubUI.SU_POPUP_SHOP_MAIN);
            uRaceToLobby.Value value = new uRaceToLobby.Value(subUIValue);
            UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, value);
        }

        public void OnClick_Upgrade()
        {
            uRaceToLobby.Value value = new uRaceToLobby.Value(eMainUI.MU_UPGRADE);
            UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, value);
        }

        public void OnClick_RandomBox()
        {
            OpenSubUIValue subUIValue = new OpenSubUIValue(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS);
            uRaceToLobby.Value value = new uRaceToLobby.Value(subUIValue);
            UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, value);
        }
    }
}
