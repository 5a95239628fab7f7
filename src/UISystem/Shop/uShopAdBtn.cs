/*
 * Shows a watch-an-ad button for the coin or gem shop, with the remaining number of free ad views.
 * The button starts hidden. SetBtn picks the icons and the reward amount for the shop type, places
 * the reward icon beside the label, and then refreshes the count. A click goes to AdsManager, with
 * the matching refresh method passed along as a callback. Each refresh recomputes remainCount_,
 * which decides whether clicks are accepted and whether the button is visible.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem.Shop
{
    public class uShopAdBtn : MonoBehaviour
    {
        [SerializeField] private UISprite shopIcon_;
        [SerializeField] private UISprite rewardIcon_;
        [SerializeField] private UILabel labReward_;
        [SerializeField] private UILabel labRewardCount_;
        private GameObject myObj_;
        private eShopMainType shopType_;
        /// <summary>
        /// Blocks OnClick_Ad once a refresh finds no views left. It only changes in UpdateFreeCoin
        /// or UpdateFreeGem.
        /// </summary>
        private bool remainCount_ = true;

        void Awake()
        {
            myObj_ = gameObject;
            // Hidden from the start. Only a refresh that finds a positive remaining count makes it
            // visible.
            myObj_.SetActive(false);
        }

        public void SetBtn(eShopMainType _type)
        {
            shopType_ = _type;
            // Hidden first, so a shop type other than coin or gem leaves the button hidden.
            myObj_.SetActive(false);
            if (shopType_ == eShopMainType.CoinShop)
            {
                shopIcon_.spriteName = "icon_freevideo_01";
                rewardIcon_.spriteName = "icon_coins";
                labReward_.text = GlobalWeight_INT.FreeCoinReward.ToString("#,0");

                // Resizes the widgets to their new sprite or text, so labReward_.width below
                // matches the new reward amount.
                shopIcon_.MakePixelPerfect();
                rewardIcon_.MakePixelPerfect();
                labReward_.MakePixelPerfect();

                var localPos = labReward_.cachedTransform.localPosition;
                // Moves the icon left of the label's position by the label width plus a 7-unit
                // gap. For example, a label at x=100 with width 60 puts the icon at x=33.
                localPos.x -= (7 + labReward_.width);
                rewardIcon_.cachedTransform.localPosition = localPos;

                UpdateFreeCoin();
            }
            else if (shopType_ == eShopMainType.GemShop)
            {
                shopIcon_.spriteName = "icon_freevideo_02";
                rewardIcon_.spriteName = "icon_Dia";
                labReward_.text = GlobalWeight_INT.FreeGemReward.ToString("#,0");

                shopIcon_.MakePixelPerfect();
                rewardIcon_.MakePixelPerfect();
                labReward_.MakePixelPerfect();

                var localPos = labReward_.cachedTransform.localPosition;
                localPos.x -= (7 + labReward_.width);
                rewardIcon_.cachedTransform.localPosition = localPos;

                UpdateFreeGem();
            }
        }

        public void OnClick_Ad()
        {
            if (remainCount_ == false)
            {
                return;
            }

            if (shopType_ == eShopMainType.CoinShop)
            {
                ViewCoinAD();
            }
            else if (shopType_ == eShopMainType.GemShop)
            {
                ViewGemAD();
            }
        }

        private void ViewCoinAD()
        {
            // Passes UpdateFreeCoin so the remaining count and the button's visibility can be
            // refreshed after the ad.
            AdsManager.Instance.Show(eRewardType.Coin, UpdateFreeCoin);
        }

        private void ViewGemAD()
        {
            AdsManager.Instance.Show(eRewardType.Gem, UpdateFreeGem);
        }

        private void UpdateFreeCoin()
        {
            if (labRewardCount_ != null)
            {
                var count = 0;
                if (GameManager.Instance.UserData.AdsInfo_ != null)
                {
                    // Remaining views are the maximum minus those already used, clamped to [0,
                    // max]. For example, with a maximum of 5, 2 used gives 3 and 7 used gives 0.
                    // With no AdsInfo_, count stays 0 and the button hides.
                    count = Mathf.Clamp(GlobalWeight_INT.FreeCoinAD_Max - GameManager.Instance.UserData.AdsInfo_.rewardCoinCount, 0, GlobalWeight_INT.FreeCoinAD_Max);
                }
						
                // If labRewardCount_ is null, neither remainCount_ nor visibility is updated.
                remainCount_ = (count > 0);
                labRewardCount_.text = Values.MakeString("X ", count.ToString());
                myObj_.SetActive(remainCount_);
            }
        }

        private void UpdateFreeGem()
        {
            if (labRewardCount_ != null)
            {
                var count = 0;
                if (GameManager.Instance.UserData.AdsInfo_ != null)
                {
                    // Same clamp as the coin path, but using the gem maximum and the gem reward
                    // count.
                    count = Mathf.Clamp(GlobalWeight_INT.FreeGemAD_Max - GameManager.Instance.UserData.AdsInfo_.rewardGemCount, 0, GlobalWeight_INT.FreeGemAD_Max);
                }

                remainCount_ = (count > 0);
                labRewardCount_.text = Values.MakeString("X ", count.ToString());
                myObj_.SetActive(remainCount_);
            }
        }
    }
}
