using UnityEngine;
using System.Collections;
using Revolt3;
using Boomlagoon.JSON;

namespace UISystem.Option
{
    // SU_POPUP_COUPON (uAboutMenu.OnClick_Coupon): a coupon code sent with NetworkManager.SendEventCoupon; its reward comes as a mail
    public class uPopupCoupon : SubUIBase
    {
        [SerializeField]
        private UIInput inputCode_;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_COUPON;
        }

        public void OnClick_Ok()
        {
            if (inputCode_.value.Length < 1)
            {
                return;
            }

            NetworkManager.Instance.SendEventCoupon(inputCode_.value, (NetworkManager.HttpResult _err, JSONObject _json) =>
            {
                if (_err == NetworkManager.HttpResult.OK)
                {
                    NetworkManager.Instance.MsgCheck();
                    OnBtnClose();
                }
                else
                {
                    UIManager.OpenErrorPopup(_err);
                }
            });
        }
    }
}
