/*
 * Runs a two-part tabbed shop popup, one part for uShopBp and one for uShopAftermarket, and keeps
 * a static Instance pointing at the live component. OnOpen hides every tab page and requests the
 * shop list from the server. A first-time response starts CorInitShop, which waits for IABMgr to
 * initialize, initializes both shops and selects the tab from the opening Value or tab 0. Later
 * calls with _refresh true only reset the items of both shops.
 */
using System.Collections;
using UnityEngine;
using UISystem.Shop;
using Revolt3;

namespace UISystem
{
    public class uPopupShop_BPAM : SubUIBase
    {
        public class Value : UIValueBase
        {
            public eShopBPAMType openType_;
            public Value(eShopBPAMType _openType)
            {
                openType_ = _openType;
            }
        }

        [SerializeField]
        private UIPanel panelArrow_ = null;
        [SerializeField]
        private UIScrollBar scrollBar_ = null;
        [SerializeField]
        private uTopMenuBase[] menu_ = null;
        [SerializeField]
        private GameObject[] objMenu_ = null;

        [SerializeField]
        private uShopBp bpShop_ = null;
        [SerializeField]
        private uShopAftermarket afterShop_ = null;

        private Value myValue_ = null;

        public static uPopupShop_BPAM Instance;

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            Instance = null;
        }

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SHOP_BPAM; }
        public override bool IsHideParentUI() { return true; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // The arrow panel is set two above the parent panel's depth so it draws over the
            // popup's own content.
            panelArrow_.depth = GetComponentInParent<UIPanel>().depth + 2;

            // A null value keeps whatever myValue_ held from an earlier open, so the previous tab
            // is reselected.
            if (null != _value)
            {
                myValue_ = (Value)_value;
            }

            for (int i = 0; i < menu_.Length; ++i)
            {
                menu_[i].Set(i, SetButton);
                objMenu_[i].SetActive(false);
            }

            GetShopList(false);

            return base.OnOpen(_value);
        }

        public void GetShopList(bool _refresh)
        {
            NetworkManager.Instance.GetShopList_BPAM(() =>
            {
                if (_refresh)
                {
                    bpShop_.ResetItem();
                    afterShop_.ResetItem();
                }
                else
                {
                    StartCoroutine(CorInitShop());
                }

                scrollBar_.value = 0f;
            });
        }

        private IEnumerator CorInitShop()
        {
            uWaiting.Show(true, GetUIType());

            // Polls once per frame, and if IABMgr never initializes, the waiting indicator stays
            // up and the shops are never built.
            while (!IABMgr.Instance.Initialized_)
            {
                yield return new WaitForEndOfFrame();
            }

            bpShop_.Init();
            afterShop_.Init();

            if (null != myValue_)
            {
                SetButton(myValue_.openType_);
            }
            else
            {
                SetButton(0);
            }

            uWaiting.Show(false, GetUIType());
        }

        private void SetButton(int _onButtonIndex)
        {
            if (0 == _onButtonIndex)
            {
                panelArrow_.cachedGameObject.SetActive(false);
            }
            else
            {
                panelArrow_.cachedGameObject.SetActive(true);
            }

            // An index outside the menu range deactivates every tab and page while still showing
            // the arrow, and objMenu_ must be at least as long as menu_.
            for(int i = 0; i < menu_.Length; ++i)
            {
                if (i == _onButtonIndex)
                {
                    menu_[i].SetActive(true);
                    objMenu_[i].SetActive(true);
                    scrollBar_.value = 0f;
                }
                else
                {
                    menu_[i].SetActive(false);
                    objMenu_[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// The enum is cast straight to an index, so its values must match the order of menu_.
        /// </summary>
        public void SetButton(eShopBPAMType _type)
        {
            SetButton((int)_type);
        }
    }
}
