/*
 * Shows the standard drawing card and decides whether its single draw is free, using a daily free
 * count and a cooldown from the user's exclusive item info; prices are shown without any discount.
 * When the draw is free, a label shows the remaining count out of the daily total. Set calls
 * CalcRemainTime, which may refill the count and start CorTimer. When the countdown ends,
 * ResetCount refills an empty count and calls Set again, redrawing the card.
 */
namespace UISystem.ExclusiveItems
{
    using MyData.Data;
    using Revolt3;
    using UnityEngine;
    using System;
    using System.Collections;

    public class uItemStandard : uItemBase
    {
        [SerializeField] private GameObject objFreeCount_ = default;
        [SerializeField] private UILabel labRemainCount_ = default;
        [SerializeField] private uWidgetWithLabel wwlFreeCount_ = default;
        [SerializeField] private GameObject objFreeTimer_ = default;
        [SerializeField] private uTimer freeTimer_ = default;
        [SerializeField] private GameObject objFree_ = default;
        private DateTime refreshTime_ = default;
        private TimeSpan refreshCheckTimer_ = default;


        public override void Set()
        {
            myType_ = eDrawingType.Normal;
            base.Set();
            if (CalcRemainTime())
            {
                freeGacha_ = false;
                objFreeCount_.SetActive(false);
                objFreeTimer_.SetActive(true);
                BtnBuy1_.NormalImg = "BtnSet01_N";
                BtnBuy1_.PressImg = "BtnSet01_H";
                BtnBuy1_.DisableImg = "BtnSet01_H";
                BtnBuy1_.Enable();
                objFree_.SetActive(false);
                wwlPrice1_.gameObject.SetActive(true);
                SetPrice(wwlPrice1_, iconAsset1_, myTable_.BasicDrawingPriceType, basicPrice_);
            }
            else
            {
                freeGacha_ = true;
                objFreeTimer_.SetActive(false);
                objFreeCount_.SetActive(true);
                // Shows the remaining free draws over the daily total, for example "2/5" with two
                // of five left.
                labRemainCount_.text = string.Concat(GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_.ToString(), "/", myTable_.FreeDrawingDailyCount.ToString());
                wwlFreeCount_.Set();
                BtnBuy1_.NormalImg = "BtnSet02_N";
                BtnBuy1_.PressImg = "BtnSet02_H";
                BtnBuy1_.DisableImg = "BtnSet02_H";
                BtnBuy1_.Enable();
                wwlPrice1_.gameObject.SetActive(false);
                objFree_.SetActive(true);
            }
            SetPrice(wwlPriceBundle_, iconAssetBundle_, myTable_.BundleDrawingPriceType, bundlePrice_);
        }

        /// <summary>
        /// A true result means a countdown has started and the draw is paid; false means a free
        /// draw is available.
        /// </summary>
        private bool CalcRemainTime()
        {
            global::Debug.Log(string.Concat("GachaTime(Standard) : ", GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_, ", NowTime : ", DateClass.Now));
            DateTime _now = DateClass.Now;
            DateTime _refreshDay = new DateTime(GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Year, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Month, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Day);
            DateTime _today = new DateTime(_now.Year, _now.Month, _now.Day);
            // Because only dates are compared, the first check on a later calendar day refills the
            // count and frees the draw, whatever the cooldown.
            if (DateTime.Compare(_refreshDay, _today) < 0)
            {
                GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ = myTable_.FreeDrawingDailyCount;
                return false;
            }

            // The cooldown ends FreeDrawingTime minutes after the stored refresh time. For
            // example, a refresh at 09:00 with 60 minutes ends at 10:00, so at 09:45 a positive
            // count yields a 15 minute paid countdown.
            refreshTime_ = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.AddMinutes(myTable_.FreeDrawingTime);
            TimeSpan _remain = refreshTime_ - _now;
            if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ > 0 && _remain.TotalSeconds > 0)
            {
                CoroutineMgr.StartCoroutine(CorTimer());
                return true;
            }

            // An empty count waits until midnight at the start of the next day, built from
            // tomorrow's date with the time zeroed.
            if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ < 1)
            {
                DateTime _tomorrow = _now.AddDays(1);
                refreshTime_ = new DateTime(_tomorrow.Year, _tomorrow.Month, _tomorrow.Day, 0, 0, 0);
                CoroutineMgr.StartCoroutine(CorTimer());
                return true;
            }
            // Reached when free draws remain and the cooldown has already passed.
            return false;
        }

        private void ResetCount()
        {
            if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ < 1)
            {
                GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ = myTable_.FreeDrawingDailyCount;
            }
            Set();
        }

        /// <summary>
        /// Ends once objFreeCount_ has been destroyed; otherwise it updates freeTimer_ four times a
        /// second and hands over to ResetCount once refreshTime_ has passed.
        /// </summary>
        private IEnumerator CorTimer()
        {
            while (true)
            {
                if (objFreeCount_ == null)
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
