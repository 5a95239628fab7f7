/*
 * Fills the package shop from the package table: rows with Slot above zero are kept, put in
 * ascending Slot order and bound one-to-one to pooled uPackageItem views. Views are reused by
 * index. The pool grows by cloning its last view when there are more rows than views, and surplus
 * views are hidden rather than destroyed, so Init can be called again on the same pool.
 */
using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem.Shop
{
    public class uPackageShop : MonoBehaviour
    {
        [SerializeField] private UIScrollView scrollView_;
        [SerializeField] private Transform itemParent_;
        [SerializeField] private List<Package.uPackageItem> items_ = new List<Package.uPackageItem>();
        [SerializeField] private GameObject m_ViewAds;

        private void OnEnable()
        {
            uPopupShop_Main.SetScrollArrow(scrollView_.enabled);
        }

        public void Init()
        {
            if (m_ViewAds != null)
            {
                m_ViewAds.SetActive(false);
            }

            // Sets the scroll panel's depth one above the enclosing panel so the items draw on top
            // of the popup.
            scrollView_.GetComponent<UIPanel>().depth = GetComponentInParent<UIPanel>().depth + 1;
            var packageList = DataManager.GetRV3_PackageSETs();
            var list = new List<RV3_PackageSET>();

            for (var i = 0; i < packageList.Length; i++)
            {
                // Rows with Slot 0 or below are left out of the shop.
                if (packageList[i].Slot > 0)
                {
                    list.Add(packageList[i]);
                }
            }

            list.Sort(PackageSort);
            for (var i = 0; i < list.Count; i++)
            {
                if (i < items_.Count)
                {
                    items_[i].Set(list[i]);
                }
                else
                {
                    // Each clone copies the current last view and sits 510 units to its right;
                    // e.g. with 3 views, row 3 goes 510 right of view 2 and row 4 goes 510 right
                    // of that.
                    var origin = items_[items_.Count - 1];

                    var newItem = Instantiate(origin).transform;
                    newItem.parent = itemParent_;
                    var _pos = origin.transform.localPosition;
                    _pos.x += 510;
                    newItem.localPosition = _pos;
                    newItem.localScale = Values.vector3One_;

                    var newComponent = newItem.GetComponent<Package.uPackageItem>();
                    if (newComponent != null)
                    {
                        newComponent.Set(list[i]);
                    }

                    items_.Add(newComponent);
                }
            }

            if (items_.Count > list.Count)
            {
                for (var i = list.Count; i < items_.Count; i++)
                {
                    items_[i].Hide();
                }
            }
        }

        private int PackageSort(RV3_PackageSET _item1, RV3_PackageSET _item2)
        {
            if (_item1.Slot < _item2.Slot)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        public void OnClick_ViewAD()
        {
			
        }
    }
}
