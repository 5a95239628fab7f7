/*
 * Runs the main shop popup, which holds five shop components behind tabs, and keeps a static
 * Instance pointing at the live component. OnOpen stores the opening Value, registers each tab and
 * requests the goods list. Every response starts CorInitShop, which waits for IABMgr, initializes
 * all five shops and selects the requested tab or tab 0. Selecting a tab also updates the ad
 * button, and closing calls LobbyManager's SetNewShop before the base close.
 */
using System.Collections;
using UnityEngine;
using UISystem.Shop;
using Revolt3;

namespace UISystem
{
    public class uPopupShop_Main : SubUIBase
    {
        public class Value : UIValueBase
        {
            public eShopMainType openType_;
            public Value(eShopMainType _openType)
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
        private uSpecialShop specialShop_ = null;
        [SerializeField]
        private uPackageShop packageShop_ = null;
        [SerializeField]
        private uShopCoinPack coinPackShop_ = null;
        [SerializeField]
        private uShopCoin coinShop_ = null;
        [SerializeField]
        private uShopGem crystalShop_ = null;

        [SerializeField]
        private GameObject objNewPackage_ = null;

        [SerializeField]
        private uShopAdBtn adBtn_ = null;

        private Value myValue_ = null;

        public static uPopupShop_Main Instance;

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            Instance = null;
        }

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SHOP_MAIN; }
        public override bool IsHideParentUI() { return true; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            panelArrow_.depth = GetComponentInParent<UIPanel>().depth + 2;

            // A null value clears myValue_ so the shop opens on tab 0, while a value of another
            // UIValueBase type throws an InvalidCastException here.
            myValue_ = (Value)_value;

            for (int i = 0; i < menu_.Length; ++i)
            {
                menu_[i].Set(i, SetButton);
            }

            GetShopList(false);

            return base.OnOpen(_value);
        }

        public override IEnumerator OnClose()
        {
            LobbyManager.Instance.SetNewShop();

            return base.OnClose();
        }

        public void GetShopList(bool _refresh)
        {
            // Each response starts CorInitShop, so every call re-initializes all five shops and
            // reselects the stored tab.
            NetworkManager.Instance.GetShopList_Goods(() =>
            {
                StartCoroutine(CorInitShop());
                scrollBar_.value = 0f;
            });
        }

        private IEnumerator CorInitShop()
        {
            uWaiting.Show(true, GetUIType());

            // The waiting indicator, tagged with this UI type, stays shown until IABMgr reports
            // Initialized_, which is checked once per frame.
            while (!IABMgr.Instance.Initialized_)
            {
                yield return new WaitForEndOfFrame();
            }

            specialShop_.Init();
            packageShop_.Init();
            coinPackShop_.Init();
            coinShop_.Init();
            crystalShop_.Init();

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

        public void SetButton(eShopMainType _type)
        {
            SetButton((int)_type);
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

            for (int i = 0; i < menu_.Length; ++i)
            {
                // Every page is hidden before the selected one is shown again, so exactly one page
                // stays active for an index within menu_, and none for an index outside it.
                objMenu_[i].SetActive(false);

                if (i == _onButtonIndex)
                {
                    menu_[i].SetActive(true);
                    objMenu_[i].SetActive(true);
                    scrollBar_.value = 0f;
                }
                else
                {
                    menu_[i].SetActive(false);
                }
            }

            // The index is cast back to eShopMainType, so tab order must match the enum's values.
            adBtn_.SetBtn((eShopMainType)_onButtonIndex);
        }

        /// <summary>
        /// Lets other code toggle the arrow, and with no live instance it does nothing, while the
        /// next SetButton call overrides it.
        /// </summary>
        public static void SetScrollArrow(bool _active)
        {
            if (null == Instance)
            {
                return;
            }

            Instance.panelArrow_.cachedGameObject.SetActive(_active);
        }
    }
}
