/*
 * Fills a material-item panel from an item table row: the icon, the material type name, the grade
 * label and how many the current user holds, read from the user's inventory. Both public Set
 * overloads first call SetItemInfo for the shared icon, type and grade fields, then write the
 * count label. The two-argument overload also compares the held count against a required count and
 * colors the label. A null row hides the icon, blanks the type and count labels and shows grade
 * "0".
 */
namespace UISystem.Inventory
{
    using MyData.Data;
    using Revolt3;
    using UnityEngine;


    public class uMaterialInfo : MonoBehaviour
    {
        [SerializeField] private UISprite iconMaterial_ = default;
        [SerializeField] private UILabel labValue_MaterialType_ = default;
        [SerializeField] private UILabel labValue_AvailableCount_ = default;
        [SerializeField] private UILabel labClass_ = default;

        public void Set(RV3_ItemTable _itemTable)
        {
            SetItemInfo(_itemTable);
            

            if (_itemTable != null)
            {
                int _haveNum = GameManager.Instance.UserData.GetInvenCount(_itemTable.ID);
                // "#,0" adds group separators and keeps at least one digit, so 1234 becomes
                // "1,234" and 0 stays "0".
                labValue_AvailableCount_.text = _haveNum.ToString("#,0");
            }
            else
            {
                labValue_AvailableCount_.text = string.Empty;
            }
        }

        public void Set(RV3_ItemTable _itemTable, int _upgradeCount)
        {
            SetItemInfo(_itemTable);
            if (_itemTable != null)
            {
                int _haveNum = GameManager.Instance.UserData.GetInvenCount(_itemTable.ID);
                // The held and required counts go into the CompareValue format string, in that
                // order.
                labValue_AvailableCount_.text = string.Format(Constants.STR.CompareValue, _haveNum.ToString("#,0"), _upgradeCount.ToString("#,0"));
                // Red only when the requirement is larger than the holding: with 3 held, a need of
                // 5 is red and a need of 3 is white.
                if (_upgradeCount > _haveNum)
                {
                    labValue_AvailableCount_.color = Color.red;
                }
                else
                {
                    labValue_AvailableCount_.color = Color.white;
                }
            }
            else
            {
                labValue_AvailableCount_.text = string.Empty;
            }
        }

        private void SetItemInfo(RV3_ItemTable _itemTable)
        {
            if (_itemTable == null)
            {
                iconMaterial_.cachedGameObject.SetActive(false);
                labValue_MaterialType_.text = string.Empty;
                labClass_.text = string.Format(Constants.STR.Lv,"0");
            }
            else
            {
                iconMaterial_.cachedGameObject.SetActive(true);
                iconMaterial_.spriteName = _itemTable.MaterialIcon;
                // Runs after spriteName is set, so the widget is resized to the newly assigned
                // sprite.
                iconMaterial_.MakePixelPerfect();
                // A material type with no case here leaves the label's previous text in place.
                switch (_itemTable.MaterialType)
                {
                    case eMaterialType.Iron:
                        labValue_MaterialType_.text = Constants.STR.IRON;
                        break;
                    case eMaterialType.Gum:
                        labValue_MaterialType_.text = Constants.STR.RUBBER;
                        break;
                    case eMaterialType.Carbon:
                        labValue_MaterialType_.text = Constants.STR.CARBON;
                        break;
                    case eMaterialType.Plastic:
                        labValue_MaterialType_.text = Constants.STR.PLASTIC;
                        break;
                    case eMaterialType.Titanium:
                        labValue_MaterialType_.text = Constants.STR.TITANIUM;
                        break;
                }
                labClass_.text = string.Format(Constants.STR.Lv, _itemTable.MaterialGrade);
            }
        }
    }

}
