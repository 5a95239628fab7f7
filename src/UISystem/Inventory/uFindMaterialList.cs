/*
 * Fills four condition rows that describe how to obtain a material, reading the four condition and
 * detail pairs from an item table row.
 */
namespace UISystem.Inventory
{
    using MyData.Data;
    using Revolt3;
    using UnityEngine;


    public class uFindMaterialList : MonoBehaviour
    {
        [SerializeField] private UIPanel panelScroll_ = default;
        [SerializeField] private UIPanel panelArrow_ = default;
        [SerializeField] private uConditionItem[] item_ = default;

        public void Set(RV3_ItemTable _itemTable)
        {
            int myDepth = GetComponentInParent<UIPanel>().depth;
            // Places the scroll panel and then the arrow panel just above the parent panel, so the
            // arrows draw over the list.
            panelScroll_.depth = myDepth + 1;
            panelArrow_.depth = myDepth + 2;
            // A null table clears all four rows to the None condition with a detail of zero.
            if (_itemTable == null)
            {
                item_[0].Set(eGetConditionType.None, 0);
                item_[1].Set(eGetConditionType.None, 0);
                item_[2].Set(eGetConditionType.None, 0);
                item_[3].Set(eGetConditionType.None, 0);
            }
            else
            {
                item_[0].Set(_itemTable.GetCondition1, _itemTable.DetailCondition1);
                item_[1].Set(_itemTable.GetCondition2, _itemTable.DetailCondition2);
                item_[2].Set(_itemTable.GetCondition3, _itemTable.DetailCondition3);
                item_[3].Set(_itemTable.GetCondition4, _itemTable.DetailCondition4);
            }
        }
    }

}
