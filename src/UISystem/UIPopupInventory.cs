/*
 * Tabbed inventory popup. On open it initialises the material and container menus, binds each top
 * menu button to SelectMenu with its index, and shows tab 0. SelectMenu turns on the matching
 * button and content object and turns off the rest, so topMenu_ and menuObj_ must line up index
 * for index. The material menu is torn down when this object is destroyed, and the parent UI stays
 * hidden while it is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using UISystem.Inventory;
using MyData.Data;

namespace UISystem
{
    public class uPopupInventory : SubUIBase
    {
        [SerializeField]
        uTopMenuBase[] topMenu_;
        [SerializeField]
        GameObject[] menuObj_;

        [SerializeField]
        uMaterialMenu materialSet_;
        [SerializeField]
        uContainerMenu containerSet_;


        #region monoBehavior
        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_INVENTORY; 
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            materialSet_.Init();
			containerSet_.Init();

            for (int i = 0; i < topMenu_.Length; ++i)
            {
                topMenu_[i].Set(i, SelectMenu);
            }

            SelectMenu(0);

            return base.OnOpen(_value);
        }

        #endregion

        void SelectMenu(int _index)
        {
            for (int i = 0; i < topMenu_.Length; ++i)
            {
                // menuObj_ must have at least as many entries as topMenu_.
                topMenu_[i].SetActive(i == _index ? true : false);
                menuObj_[i].SetActive(i == _index ? true : false);
            }
        }

        void OnDestroy()
        {
            materialSet_.Destroy();
        }

        public override bool IsHideParentUI()
        {
            return true;
        }
    }
}
