/*
 * Shows one campaign reward slot as a coin, a material icon or a car piece thumbnail, and opens
 * the matching info popup when clicked. SetItem chooses the piece or the material path from the
 * item's material type. SetCoin and both of those paths first call SetIcon, which shows either the
 * sprite or the texture. The material and piece paths store a popup action in OpenInfo_, and
 * OnClick_PieceInfo runs it later.
 */
using MyData.Data;
using Revolt3;
using Revolt3.Car;
using STR = Revolt3.Constants.STR;
using UnityEngine;

namespace UISystem.Mode.Campaign
{
    public class uRewardItem : MonoBehaviour
	{
        #region Serialized Variables
        [SerializeField]
        private Btn_NGUIEvent btn_;
		[SerializeField]
		private UISprite	iconBox_;
		[SerializeField]
		private UISprite	iconMaterial_;
		[SerializeField]
		private MyUITexture texPiece_; // 조각 썸네일
		[SerializeField]
		private GameObject	objSpecial_;
		[SerializeField]
		private UILabel		labSpecial_;
        #endregion

        #region Local Variables
        /// <summary>
        /// Action run on click. It captures the table of the item last set, and it is null when the
        /// piece's car could not be found.
        /// </summary>
        private DelegateDefault OpenInfo_;
        #endregion

        #region Local Functions
        /// <summary>
        /// A coin slot shows the material sprite with the coin image, disables the button and hides
        /// the special label.
        /// </summary>
        public void SetCoin()
		{
			SetIcon (true);
			btn_.Disable ();
			objSpecial_.SetActive (false);
			iconMaterial_.spriteName = "icon-coin";
		}
		
        public void SetItem(RV3_ItemTable _itemTable)
        {
            // A piece is looked up by the car it connects to; every other material type is shown
            // from the item table itself.
            if (_itemTable.MaterialType == eMaterialType.Piece)
            {
                // 조각 조회...
                SetPiece(_itemTable.CarConnect);
            }
            else
            {
                // 재료 조회...
                SetMaterial(_itemTable);
            }
        }

        private void SetMaterial(RV3_ItemTable _itemTable)
		{
			SetIcon (true);
			btn_.Enable ();

			// The closure captures _itemTable, so the popup later opens for the item passed here.
			OpenInfo_ = delegate () {
                // 아이템 정보...
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVENTORY_INFO,
                    new uPopupInventory_Info.Value(_itemTable));
            };

			// 재료 이미지
			iconMaterial_.spriteName = _itemTable.MaterialIcon;
			// Resizes the sprite to the pixel size of the newly assigned image.
			iconMaterial_.MakePixelPerfect ();

			iconBox_.color = Values.white_;
			
			// The material-name label appears only while the limit main popup is the current sub
			// UI. A material type not listed below leaves the label text as it was.
			if(UIManager.Instance.GetCurSubUIType() == eSubUI.SU_POPUP_LIMIT_MAIN)
			{
				objSpecial_.SetActive(true);

				if(_itemTable.MaterialType == eMaterialType.Iron)
					labSpecial_.text = STR.IRON;
				else if(_itemTable.MaterialType == eMaterialType.Gum) // 러버
					labSpecial_.text = STR.RUBBER;
				else if(_itemTable.MaterialType == eMaterialType.Carbon) // 카본
					labSpecial_.text = STR.CARBON;
				else if(_itemTable.MaterialType == eMaterialType.Plastic) // 플라스틱
					labSpecial_.text = STR.PLASTIC;
				else if(_itemTable.MaterialType == eMaterialType.Titanium) // 티타늄
					labSpecial_.text = STR.TITANIUM;
			}
			else
			{
				objSpecial_.SetActive(false);
			}	 
		}

		private void SetPiece(int _jointID)
		{
			SetIcon (false);
			btn_.Enable ();
			objSpecial_.SetActive (false);

			CarTableData carTable = GameManager.Instance.UserData.GetCarTable (_jointID, false);
			// With no car data, the click action is cleared and the thumbnail hidden.
			// SetIcon(false) has already hidden the material sprite, so the slot then shows only
			// its box.
			if (carTable == null) {
                OpenInfo_ = null;
                texPiece_.cachedGameObject.SetActive(false);
				return;
			}

            OpenInfo_ = delegate () {
                // 기체 정보...
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO,
                    new uPopupCargo_Info.Value(carTable));
            };

            // 기체 썸네일
            iconBox_.color = Values.CarGradeBgColor[carTable.BodyTable.CarGrade];
			// The thumbnail loads through the bundle manager into texPiece_, after the box has
			// been tinted by the car's grade from CarGradeBgColor.
			BundleMgr.Ins.LoadCarIcon(texPiece_, carTable.BodyTable.CarBodyIcon, null, true);
		}

        public void OnClick_PieceInfo()
        {
            // Clicking a slot that has no action, such as a piece whose car is missing, does
            // nothing.
            if (OpenInfo_ == null)
                return;

            OpenInfo_();
        }

        /// <summary>
        /// Exactly one of the material sprite and the piece texture is active: true shows the
        /// sprite, false shows the texture.
        /// </summary>
        private void SetIcon(bool _isItem)
		{
			iconMaterial_.cachedGameObject.SetActive(_isItem);
			texPiece_.cachedGameObject.SetActive (!_isItem);
		}
        #endregion
    } // End of Class : uRewardItem
} // End of Namespace : UISystem.Mode.Campaign
