/*
 * Sorts the item table by material type into one list per tab, then shows the selected tab's
 * materials in the item widgets. Init subscribes Reset to the user's inventory-change event so the
 * current tab redraws when materials change. Destroy removes that subscription.
 */
namespace UISystem.Inventory
{
    using MyData.Data;
    using Revolt3;
    using UnityEngine;
    using System.Collections.Generic;

    public class uMaterialMenu : MonoBehaviour
    {
        [SerializeField]
        private uTopMenuWidget[] topMenu_ = null;
        [SerializeField]
        private uInventoryItem[] items_ = null;

        private List<RV3_ItemTable>[] materialList_ = null;
        private int nowIndex_ = 0;

        public void Init()
        {            
            var table = DataManager.GetRV3_ItemTables();
            // There is one list per item widget; a type value of 1 goes into list 0, and None or
            // values from MAX upward are skipped.
            materialList_ = new List<RV3_ItemTable>[items_.Length];
            for (int i = 0; i < table.Length; i++)
            {
                if (table[i].MaterialType == eMaterialType.None || table[i].MaterialType >= eMaterialType.MAX)
                    continue;

                int _index = (int)(table[i].MaterialType - 1);
                if (materialList_[_index] == null)
                    materialList_[_index] = new List<RV3_ItemTable>();
                materialList_[_index].Add(table[i]);
            }

            // Each tab is registered with its index and titled with the name of the first material
            // in its list, so every tab needs at least one matching item.
            for (int i = 0; i < topMenu_.Length; i++)
            {
                topMenu_[i].Set(i, SelectMenu);
            ((UILabel)topMenu_[i].Widget).text = GameManager.GetString(materialList_[i][0].MaterialName);
            }
            GameManager.Instance.UserData.OnChangeInventoryMaterials += Reset;

            SelectMenu(0);
        }

        void Reset()
        {
            SelectMenu(nowIndex_);
        }

        private void SelectMenu(int _index)
        {
            nowIndex_ = _index;
            for (int i = 0; i < topMenu_.Length; i++)
            {
                if(i == _index)
                {
                    topMenu_[i].SetActive(true);
                    Set(materialList_[i]);
                }
                else
                {
                    topMenu_[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Only the first Count widgets are updated; widgets beyond the list keep what they showed
        /// before.
        /// </summary>
        public void Set(List<RV3_ItemTable> _tables)
        {
            for (int i = 0; i < _tables.Count; i++)
            {
                items_[i].Set(_tables[i]);
            }
        }

        public void Destroy()
        {
            GameManager.Instance.UserData.OnChangeInventoryMaterials -= Reset;
            global::Debug.Log("Destroy : " + (GameManager.Instance.UserData.OnChangeInventoryMaterials == null));
        }
    }

}
