/*
 * Shows how many upgrade pieces the player holds for the selected car and switches the panel
 * between normal, ready-to-upgrade and fully upgraded states. Awake subscribes Set to the user
 * data's OnChangeInventoryMaterials, and OnDestroy removes it. Set checks the car's upgrade level
 * first, and only below the cap does SetCollectedMsg compare the inventory count of the car's kit
 * ID with the required value. The button opens the cargo info popup for the selected car.
 */
using UnityEngine;

namespace UISystem.Upgrade
{
    public class uCollectedPieces : MonoBehaviour
    {
        [SerializeField]
        private Btn_NGUIEvent btn_;

        [SerializeField]
        private UILabel labPieceCount_;
        [SerializeField]
        private UILabel labMsg_;
        [SerializeField]
        private UISprite iconPiece_;

        [SerializeField]
        private GameObject objNormal_;
        [SerializeField]
        private GameObject objUpgrade_;
        // 업그레이드 완료 되었을 때 나오는 오브젝트
        [SerializeField]
        private GameObject objFullUpMsg_;

        private void Awake()
        {
            // Nothing in this class calls Set directly, so the panel refreshes only when this
            // event fires or Set is called from outside.
            Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials += Set;
        }

        private void OnDestroy()
        {
            // Skips unsubscribing when the manager is already gone, since reading UserData on a
            // null instance would throw.
            if (Revolt3.GameManager.Instance != null)
            {
                Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials -= Set;
            }
        }

        public void Set()
        {
            var level = Revolt3.GameManager.Instance.UserData.GetUpgradeLevel(Revolt3.GameManager.Instance.UserData.SelectedCarTableData, false);
            // A level of 2 or higher counts as fully upgraded. At level 2 the icon is hidden, the
            // full-up message is shown and the button is disabled. At level 1 the button is
            // enabled and the piece count is filled in.
            bool IsMaxLevel = (level >= 2);
            iconPiece_.cachedGameObject.SetActive(!IsMaxLevel);
            objFullUpMsg_.SetActive(IsMaxLevel);
            if (IsMaxLevel)
            {
                // SetCollectedMsg, which otherwise toggles these two objects, is skipped at max
                // level, so they are set here.
                objNormal_.SetActive(true);
                objUpgrade_.SetActive(false);
                btn_.Disable();
            }
            else
            {
                btn_.Enable();
                SetCollectedMsg();
            }
        }

        private void SetCollectedMsg()
        {
            var id = Revolt3.GameManager.Instance.UserData.SelectedCarTableData.BodyTable.CarKitID;
            int count = Revolt3.GameManager.Instance.UserData.GetInvenCount(id);

            int max = Revolt3.GameManager.Instance.UserData.SelectedCarTableData.UpgradeTable.CarUpgradeValue;

            // Shows owned/required, so 3 pieces of 5 reads "3/5".
            labPieceCount_.text = Values.MakeString(count.ToString(), "/", max.ToString());
            // Reaching the required count is enough. With 5 of 5 the upgrade object and complete
            // message show, and with 4 of 5 the lack message shows.
            if (count >= max)
            {
                labMsg_.text = Revolt3.Constants.STR.Upgrade_Piece_Complete;
                objUpgrade_.SetActive(true);
                objNormal_.SetActive(false);
            }
            else
            {
                labMsg_.text = Revolt3.Constants.STR.Upgrade_Piece_Lack;
                objUpgrade_.SetActive(false);
                objNormal_.SetActive(true);
            }
        }

        public void OnClick_Upgrade()
        {
            uPopupCargo_Info.Value value = new uPopupCargo_Info.Value(Revolt3.GameManager.Instance.UserData.SelectedCarTableData);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO, value);
        }
    }
}
