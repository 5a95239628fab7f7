/*
 * Coin tab of the shop: enabling it turns the scroll arrows on, and Init hands setup to its
 * uShopCoinList.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem.Shop
{
    public class uShopCoin : MonoBehaviour
    {
        [SerializeField] private uShopCoinList listItem_;
        private void Start()
        {
            
        }

        private void OnEnable() 
		{
			uPopupShop_Main.SetScrollArrow(true);
		}

        public void Init()
        {
            listItem_.Init();
        }
    }
}
