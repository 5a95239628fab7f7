/*
 * Builds the coin pack list. Init hides the ad object and draws the scroll panel one depth above
 * its parent panel. It then creates one prefab item per coin pack entry under the grid and gives
 * each item its pack data. Enabling this object turns off the shop's scroll arrows.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Shop
{
    public class uShopCoinPack : MonoBehaviour
    {
        [SerializeField] private UIPanel panelScroll_;
        [SerializeField] private GameObject objPrefab_;
        [SerializeField] private Transform grid_;
        [SerializeField] private GameObject m_ViewAds;

        private void OnEnable()
        {
			uPopupShop_Main.SetScrollArrow(false);
        }

        public void Init()
        {
            if (m_ViewAds != null)
            {
                m_ViewAds.SetActive(false);
            }

            // One above the enclosing panel, so the scrolled items draw over it.
            panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;
            for (var i = 0; i < GameManager.Instance.UserData.Shop.CoinPackList_.Length; i++)
            {
                Transform newItem = Instantiate(objPrefab_).transform;
                newItem.parent = grid_;
                // Items sit in a row 250 units apart: item 0 at x=0, item 2 at x=500.
                newItem.localPosition = new Vector3(i * 250, 0, 0);
                newItem.localScale = Values.vector3One_;
                uCoinPackItem newComponent = newItem.GetComponent<uCoinPackItem>();
                newComponent.Set(GameManager.Instance.UserData.Shop.CoinPackList_[i]);
            }
        }

        public void OnClick_ViewAD()
        {
			
        }
    }
}
