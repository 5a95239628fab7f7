/*
 * Gem tab of the shop: enabling it turns the scroll arrows on, and Init hands setup to its
 * uShopGemList.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem.Shop
{
    public class uShopGem : MonoBehaviour
    {
        [SerializeField] private uShopGemList itemList_;
        private int buyIndex_;

        private void OnEnable()
        {
            uPopupShop_Main.SetScrollArrow(true);
        }

        public void Init()
        {
            itemList_.Init();
        }
    }
}
