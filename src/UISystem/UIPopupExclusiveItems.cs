/*
 * Popup holding the standard, premium and VIP item offers. Every open and reopen refreshes all
 * three offers through Reset. On first open during FREE_STANDARD, a tutorial guide goes on the
 * standard buy button; on reopen during FREE_PREMIUM, it goes on the premium one. The parent UI
 * stays hidden while this is shown.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using UISystem.ExclusiveItems;


namespace UISystem
{
    public class uPopupExclusiveItems : SubUIBase
    {
        #region serializeField
        [SerializeField]
        uItemStandard itemStandard_;
        [SerializeField]
        uItemPremium itemPremium_;
        [SerializeField]
        uItemVip itemVip_;
        #endregion

        #region mono
        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_EXCLUSIVE_ITEMS; 
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            Reset();
            if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.FREE_STANDARD)
                uTutorialMgr.Instance.SetGuide(itemStandard_.BtnBuy1_, uTutorialBlockTouch.eAnchor.TOP, uTutorialBlockTouch.eCoordinateType.CENTER);

            return base.OnOpen(_value);
        }

        public override IEnumerator OnReopen()
        {
            // Reopen runs Reset again, so all three offers are re-read each time the popup returns
            // to the front.
            Reset();

            if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.FREE_PREMIUM)
                uTutorialMgr.Instance.SetGuide(itemPremium_.BtnBuy1_, uTutorialBlockTouch.eAnchor.TOP, uTutorialBlockTouch.eCoordinateType.CENTER);

            return base.OnReopen();
        }

        public override bool IsHideParentUI()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Public so other code can refresh the three offers without reopening the popup.
        /// </summary>
        public void Reset()
        {
            itemStandard_.Set();
            itemPremium_.Set();
            itemVip_.Set();
        }

        #region innerclass
        /// <summary>
        /// Plain data holder for one reward's type, amount and index.
        /// </summary>
        public class Result
        {
            public eRewardType Type;
            public int Value;
            public int Index;
        }
        #endregion
    }
}
