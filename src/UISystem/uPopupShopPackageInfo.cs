/*
 * Fills a popup listing the contents of either a purchasable package or an RC book, laying entries
 * out two per row. The caller's Value picks the mode. Package mode shows the title, VIP points,
 * price and a buy button wired to the given callback, while book mode shows a fixed title and its
 * own button. OnOpen reuses the serialized rows and clones the last one when more are needed. It
 * then hides unused slots and rows, and the divider under the final row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UISystem.Shop.Package;
using MyData.Data;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem
{
    public class uPopupShopPackageInfo : SubUIBase
    {
        public class Value : UIValueBase
        {
            public enum Type
            {
                Package,
                RcBook,
            }

            public PackageItemInfo[] itemList_;
            public RV3_PackageSET packageSet_;
            public Type myType_;
            public DelegateDefault buyCallback_;

            public Value(PackageItemInfo[] _itemList, RV3_PackageSET _packageSet, DelegateDefault _buyCallback)
            {
                itemList_ = _itemList;
                packageSet_ = _packageSet;
                buyCallback_ = _buyCallback;
                myType_ = Type.Package;
            }

            /// <summary>
            /// Book mode leaves packageSet_ and buyCallback_ null, so OnClick_Buy does nothing for
            /// it.
            /// </summary>
            public Value(PackageItemInfo[] _itemList)
            {
                itemList_ = _itemList;
                myType_ = Type.RcBook;
            }
        }

        [SerializeField]
        private UIPanel panelScroll_ = null;
        [SerializeField]
        private UIPanel panelArrow_ = null;

        [SerializeField]
        private UILabel labTitle_Pack_ = null;
        [SerializeField]
        private UILabel labVipExp_ = null;
        [SerializeField]
        private UILabel labPackPrice_ = null;
        [SerializeField]
        private UILabel labTitle_RcBook_ = null;

        [SerializeField]
        private GameObject objBtnPack_ = null;
        [SerializeField]
        private GameObject objBtnRcBook_ = null;
        /// <summary>
        /// Each row holds two entries. The list must contain at least one row, because the last row
        /// is cloned and indexed even for an empty list.
        /// </summary>
        [SerializeField]
        private List<uPackageDetailListItem> listItem_ = null;

        [SerializeField]
        private Transform itemParent_ = null;

        private Value myValue_ = null;

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SHOP_PACKAGE_INFO; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            var depth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = panelScroll_.depth + 1;

            myValue_ = (Value)_value;

            bool isPackage = myValue_.myType_ == Value.Type.Package;
            if (isPackage)
            {
                labTitle_Pack_.text = GameManager.GetString(myValue_.packageSet_.String);
                labVipExp_.text = string.Format(STR.GetVipExp, myValue_.packageSet_.VIPPoint.ToString("#,0"));
                labPackPrice_.text = IABMgr.Instance.GetPackageItemPrice(myValue_.packageSet_);
            }
            else
            {
                labTitle_RcBook_.text = STR.RcBookInfomation;
            }

            labTitle_Pack_.cachedGameObject.SetActive(isPackage);
            labTitle_RcBook_.cachedGameObject.SetActive(!isPackage);
            objBtnPack_.SetActive(isPackage);
            objBtnRcBook_.SetActive(!isPackage);

            // posX is the slot (0 or 1) within row posY.
            int posX = 0;
            int posY = 0;

            // Last Item hide line
            for (int i = 0; i < myValue_.itemList_.Length; ++i)
            {
                if (posY < listItem_.Count)
                {
                    listItem_[posY].Set(posX++, myValue_.itemList_[i]);
                    if (posX > 1)
                    {
                        posY++;
                        posX = 0;
                    }
                }
                else
                {
                    // get last item
                    uPackageDetailListItem baseItem = listItem_[listItem_.Count - 1];

                    // An extra row copies the last row, sits 98 units below it and is appended.
                    // The next pass reaches the new row through the posY branch to fill slot 1.
                    // With 3 rows and 7 entries, entries 1 to 6 fill rows 0 to 2, and entry 7
                    // creates row 3 in slot 0.
                    Transform item = Instantiate(baseItem).transform;
                    Vector3 pos = baseItem.transform.localPosition;
                    pos.y -= 98.0f;

                    item.parent = itemParent_;
                    item.localPosition = pos;
                    item.localScale = Values.vector3One_;

                    uPackageDetailListItem newItem = item.GetComponent<uPackageDetailListItem>();
                    newItem.Set(posX++, myValue_.itemList_[i]);
                    listItem_.Add(newItem);
                }
            }

            // An odd count leaves slot 1 of the last row empty, so that slot is hidden and the row
            // is counted as used.
            if (posX > 0)
            {
                listItem_[posY].Hide_Item();
                posY++;
            }

            // Rows past the last used one, whether from the prefab or appended on an earlier open,
            // are hidden completely.
            if (posY <= listItem_.Count - 1)
            {
                for (int i = posY; i < listItem_.Count; ++i)
                {
                    listItem_[i].Hide_All();
                }
            }

            // posY now points one past the last used row. Stepping back hides the divider under
            // that row, and an empty list uses row 0.
            posY = (posY > 0) ? posY - 1 : posY;
            listItem_[posY].HideLine();

            return base.OnOpen(_value);
        }

        public void OnClick_Buy()
        {
            if (myValue_.buyCallback_ != null)
            {
                myValue_.buyCallback_();
            }
        }
    }
}
