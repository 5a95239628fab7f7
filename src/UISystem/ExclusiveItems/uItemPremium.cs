/*
 * Shows the premium drawing card and decides whether its single draw is free or paid, using a
 * daily free count and a cooldown kept in the user's exclusive item info. VIP discounts from the
 * user's VIP level are applied to both prices. Set asks CalcRemainTime, which may refill the count
 * and start CorTimer; a true result means a countdown is running and the draw is paid. When the
 * countdown passes, CorTimer calls ResetCount, which refills an empty count and calls Set again so
 * the card redraws itself.
 */
namespace UISystem.ExclusiveItems
{
    using MyData.Data;
    using Revolt3;
    using UnityEngine;
    using System;
    using System.Collections;

    public class uItemPremium : uItemBase
    {
        [SerializeField] private GameObject objFreeTimer_ = default;
        [SerializeField] private GameObject objFreeMsg_ = default;
        [SerializeField] private uTimer freeTimer_ = default;
        [SerializeField] private GameObject objFree_ = default;
        private DateTime refreshTime_ = default;
        private TimeSpan refreshCheckTimer_ = default;


        public override void Set()
        {
            myType_ = eDrawingType.Premium;
            base.Set();
            RV3_VIPTable _vipTable = DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level);
            if (CalcRemainTime())
            {
                freeGacha_ = false;
                objFreeTimer_.SetActive(true);
                objFreeMsg_.SetActive(false);
                BtnBuy1_.NormalImg = "BtnSet01_N";
                BtnBuy1_.PressImg = "BtnSet01_H";
                BtnBuy1_.DisableImg = "BtnSet01_H";
                BtnBuy1_.Enable();
                objFree_.SetActive(false);
                wwlPrice1_.gameObject.SetActive(true);
                // The VIP discount is a fraction of the price truncated to int, for example a
                // price of 300 with an off rate of 0.15 gives 45 off and 255 shown; it is written
                // back into basicPrice_ itself.
                int _basicOff = (int)(basicPrice_ * _vipTable.PremiumDrawingOff);
                basicPrice_ = basicPrice_ - _basicOff;
                SetPrice(wwlPrice1_, iconAsset1_, myTable_.BasicDrawingPriceType, basicPrice_);
            }
            else
            {
                freeGacha_ = true;
                objFreeTimer_.SetActive(false);
                objFreeMsg_.SetActive(true);
                BtnBuy1_.NormalImg = "BtnSet02_N";
                BtnBuy1_.PressImg = "BtnSet02_H";
                BtnBuy1_.DisableImg = "BtnSet02_H";
                BtnBuy1_.Enable();
                wwlPrice1_.gameObject.SetActive(false);
                objFree_.SetActive(true);
            }
            // The bundle gets the same truncated discount, whether or not the single draw is free.
            int _bundleOff = (int)(bundlePrice_ * _vipTable.PremiumBundleOff);
            bundlePrice_ = bundlePrice_ - _bundleOff;
            SetPrice(wwlPriceBundle_, iconAssetBundle_, myTable_.BundleDrawingPriceType, bundlePrice_);
        }

        /// <summary>
        /// Returns true when a countdown has been started and the draw must be paid, and false when
        /// a free draw is available. For example, a last refresh today at 10:00 with
        /// FreeDrawingTime 30 gives refreshTime_ 10:30, so at 10:10 with a count above zero the
        /// timer runs for 20 minutes.
        /// </summary>
        private bool CalcRemainTime()
        {
            global::Debug.Log(string.Concat("GachaTime(Premium) : ", GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_, ", NowTime : ", DateClass.Now));
            DateTime _now = DateClass.Now;
            DateTime _refreshDay = new DateTime(GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Year, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Month, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Day);
            DateTime _today = new DateTime(_now.Year, _now.Month, _now.Day);
            // Only calendar dates are compared, so a last refresh on any earlier day refills the
            // daily count and makes the draw free.
            if (DateTime.Compare(_refreshDay, _today) < 0)
            {
                GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ = myTable_.FreeDrawingDailyCount;
                return false;
            }

            refreshTime_ = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.AddMinutes(myTable_.FreeDrawingTime);
            if ((refreshTime_ - _now).TotalSeconds > 0 && GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ > 0)
            {
                CoroutineMgr.StartCoroutine(CorTimer());
                return true;
            }

            // With no free draws left, the countdown targets the start of the next day instead of
            // the cooldown end.
            if (GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ < 1)
            {
                refreshTime_ = _today.AddDays(1);
                CoroutineMgr.StartCoroutine(CorTimer());
                return true;
            }
            return false;
        }

        private void ResetCount()
        {
            if (GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ < 1)
            {
                GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ = myTable_.FreeDrawingDailyCount;
            }
            Set();
        }

        /// <summary>
        /// Stops once the timer object is destroyed, which Unity's null comparison reports;
        /// otherwise it refreshes the shown remainder four times a second.
        /// </summary>
        private IEnumerator CorTimer()
        {
            while (true)
            {
                if (objFreeTimer_ == null)
                    yield break;

                refreshCheckTimer_ = refreshTime_ - DateClass.Now;
                if (refreshCheckTimer_.TotalSeconds < 0)
                {
                    ResetCount();
                    yield break;
                }
                freeTimer_.Set(refreshCheckTimer_);
                yield return new WaitForSeconds(0.25f);
            }
        }
    }

}
