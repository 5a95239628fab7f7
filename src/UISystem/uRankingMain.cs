/*
 * Ranking popup that hides its parent UI while open and otherwise opens with the base behavior.
 * The OpenTab coroutine waits until Top.Ins exists, then triggers the B, C or D class tab click
 * that matches the given type.
 */
using UnityEngine;
using System.Collections;
using UISystem;
using Revolt3.UI.Ranking;
using Revolt3;
using Revolt3.Mode;

namespace UISystem
{
    public class uRankingMain : SubUIBase
    {
        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_RANKING;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            return base.OnOpen(_value);
        }

        public override bool IsHideParentUI()
        {
            return true;
        }

        IEnumerator OpenTab(eTAB_TYPE _type)
        {
            // Polls at the end of each frame, so the tab click happens only once Top.Ins is set;
            // until then, the coroutine keeps waiting.
            while(Top.Ins == null)
            {
                yield return new WaitForEndOfFrame();
            }

            Debug.Log("uRankingMain::OpenTab() _type: " + _type);

            // Any tab type other than B, C or D only logs and clicks nothing.
            if(_type == eTAB_TYPE.B_CLASS)
            {
                Top.Ins.OnClick_B_ClassTab();
            }
            else if(_type == eTAB_TYPE.C_CLASS)
            {
                Top.Ins.OnClick_C_ClassTab();
            }
            else if(_type == eTAB_TYPE.D_CLASS)
            {
                Top.Ins.OnClick_D_ClassTab();
            }
        }
    }
}
