/*
 * Shows the VIP drawing card, which opens only when the VIP table row for the user's VIP level has
 * a nonzero VIPDrawingOpen. Set records this in vipOpen_ and switches between the card and lock
 * visuals. Both buy handlers pass through to the base class only when the drawing is open, and
 * otherwise show a closed message box.
 */
namespace UISystem.ExclusiveItems
{
    using MyData.Data;
    using Revolt3;
    using UnityEngine;

    public class uItemVip : uItemBase
    {
        [SerializeField] private GameObject objCard_ = default;
        [SerializeField] private GameObject objLock_ = default;
        private bool vipOpen_ = false;


        public override void Set()
        {
            myType_ = eDrawingType.VIP;
            base.Set();
            int _open = DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level).VIPDrawingOpen;
            if (_open == 0)
            {
                vipOpen_ = false;
                objCard_.SetActive(false);
                objLock_.SetActive(true);
            }
            else
            {
                vipOpen_ = true;
                objCard_.SetActive(true);
                objLock_.SetActive(false);
            }
            // Unlike the other cards, the free flag is always cleared here, so the single draw is
            // always priced.
            freeGacha_ = false;
            wwlPrice1_.SetActive(true);
            SetPrice(wwlPrice1_, iconAsset1_, myTable_.BasicDrawingPriceType, basicPrice_);
            SetPrice(wwlPriceBundle_, iconAssetBundle_, myTable_.BundleDrawingPriceType, bundlePrice_);
        }

        /// <summary>
        /// Depends on Set having run first, since vipOpen_ starts false and only Set changes it.
        /// </summary>
        public override void OnClick_Buy1()
        {
            if (vipOpen_)
            {
                base.OnClick_Buy1();
            }
            else
            {
                uMsgBox_Ok.Value _value = new uMsgBox_Ok.Value(Constants.STR.GachaVipClose_Title, Constants.STR.GachaVipClose_Msg, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _value);
            }
        }

        public override void OnClick_Buy10()
        {
            if (vipOpen_)
            {
                base.OnClick_Buy10();
            }
            else
            {
                uMsgBox_Ok.Value _value = new uMsgBox_Ok.Value(Constants.STR.GachaVipClose_Title, Constants.STR.GachaVipClose_Msg, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _value);
            }
        }
    }

}
