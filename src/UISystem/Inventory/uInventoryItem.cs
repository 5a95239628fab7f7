/*
 * Shows one material entry with its grade, its icon and the user's held count, and opens the
 * inventory info popup for that material when clicked.
 */
namespace UISystem.Inventory
{
    using MyData.Data;
    using Revolt3;
    using UnityEngine;

    public class uInventoryItem : MonoBehaviour
    {
        [SerializeField] private UILabel labLv_ = default;
        [SerializeField] private UISprite iconMaterial_ = default;
        [SerializeField] private UILabel labValueCount_ = default;
        private RV3_ItemTable itemTable_ = null;


        public void Set(RV3_ItemTable _table)
        {
            itemTable_ = _table;
            labLv_.text = string.Format(Constants.STR.Lv, itemTable_.MaterialGrade);
            iconMaterial_.spriteName = itemTable_.MaterialIcon;
            // Resizes the sprite to the native size of whichever icon was just assigned.
            iconMaterial_.MakePixelPerfect();
            int _num = GameManager.Instance.UserData.GetInvenCount(itemTable_.ID);
            labValueCount_.text = _num.ToString("#,0");
        }

        /// <summary>
        /// Uses the table from the last Set, so Set must run before a click.
        /// </summary>
        public void OnClick_Item()
        {
            uPopupInventory_Info.Value _value = new uPopupInventory_Info.Value(itemTable_);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVENTORY_INFO, _value);
        }
    }
}
