/*
 * Displays one part-upgrade row for the selected car. Init picks the icon, title and "step/max"
 * level text by type_: Operation, Control, or Tire for any other value. It then shows the update
 * marker only when updateCheck_ is set and uUpgrade.CheckUpgradeParts reports this part as
 * upgradable. Clicking opens the parts upgrade popup with this row's type.
 */
using UnityEngine;

namespace UISystem.Upgrade
{
    public class uUpgradeItem : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTitle_;
        [SerializeField]
        private UILabel labLevel_;
        [SerializeField]
        private UISprite iconItem_;
        [SerializeField]
        private GameObject objUpdate_;
        /// <summary>
        /// When false, the update marker stays hidden whether or not an upgrade is available.
        /// </summary>
        [SerializeField]
        private bool updateCheck_;

        /// <summary>
        /// Public, so each row instance gets its own part type. Only Operation and Control have
        /// their own branch.
        /// </summary>
        public ePartsType type_;

        public void Init()
        {
            if (type_ == ePartsType.Operation)
            {
                iconItem_.spriteName = "img_operation";
                labTitle_.text = Revolt3.Constants.STR.OperationLvTitle;
                // If Step were 3 and PartsMaxLevel were 10, the label would read "3/10".
                labLevel_.text = Values.MakeString(Revolt3.GameManager.Instance.UserData.SelectedCarTableData.OperationStepData.Step.ToString(), "/", Revolt3.Constants.GlobalWeight_INT.PartsMaxLevel.ToString());
            }
            else if (type_ == ePartsType.Control)
            {
                iconItem_.spriteName = "img_control";
                labTitle_.text = Revolt3.Constants.STR.ControlLvTitle;
                labLevel_.text = Values.MakeString(Revolt3.GameManager.Instance.UserData.SelectedCarTableData.ControlStepData.Step.ToString(), "/", Revolt3.Constants.GlobalWeight_INT.PartsMaxLevel.ToString()); ;
            }
            else
            {
                iconItem_.spriteName = "img_tire";
                labTitle_.text = Revolt3.Constants.STR.TireLvTitle;
                labLevel_.text = Values.MakeString(Revolt3.GameManager.Instance.UserData.SelectedCarTableData.TireStepData.Step.ToString(), "/", Revolt3.Constants.GlobalWeight_INT.PartsMaxLevel.ToString()); ;
            }
            // Resizes the widget to the newly chosen sprite's native size, since the three icons
            // may differ.
            iconItem_.MakePixelPerfect();

            if (updateCheck_ == false)
            {
                objUpdate_.SetActive(false);
            }
            else
            {
                objUpdate_.SetActive(uUpgrade.CheckUpgradeParts(Revolt3.GameManager.Instance.UserData.SelectedCarTableData, type_));
            }
        }

        public void OnClick_Upgrade()
        {
            // The popup receives only the part type and not the car data.
            uPopupUpgrade_Parts.Value value = new uPopupUpgrade_Parts.Value(type_);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_UPGRADE_PARTS, value);
        }
    }
}
