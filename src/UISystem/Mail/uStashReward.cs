/*
 * Shows one reward entry in the mail stash. Set picks the label widget that matches the reward
 * type, turns it on and writes the amount. For items it looks up the item table to choose between
 * the piece entry and a material entry with its own icon. Set only switches widgets on, so widgets
 * turned on by an earlier call stay visible.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.Mail
{
    public class uStashReward : MonoBehaviour
    {

        // Gold
        [SerializeField]
        private uWidgetWithLabel wwlCoin_;
        // Gem
        [SerializeField]
        private uWidgetWithLabel wwlGem_;
        // Bp
        [SerializeField]
        private uWidgetWithLabel wwlBp_;
        // material
        [SerializeField]
        private uWidgetWithLabel wwlMaterial_;
        [SerializeField]
        private UISprite iconMaterial_;
        // Piece
        [SerializeField]
        private uWidgetWithLabel wwlPiece_;

        // Lp
        [SerializeField]
        private uWidgetWithLabel wwlLp_;
        // XP
        [SerializeField]
        private uWidgetWithLabel wwlXp_;


        /// <summary>
        /// _itemIndex is read only for Item rewards. Amounts use the "#,#" format, which groups
        /// digits, so 12345 becomes "12,345" with a comma separator, and 0 becomes an empty string.
        /// </summary>
        public void Set( eRewardType _type, int _value, int _itemIndex = 0)
        {
            if (_type == eRewardType.Coin)
            {
                wwlCoin_.gameObject.SetActive(true);
                wwlCoin_.text_ = _value.ToString("#,#");
            }
            else if (_type == eRewardType.Gem)
            {
                wwlGem_.gameObject.SetActive(true);
                wwlGem_.text_ = _value.ToString("#,#");
            }
            else if (_type == eRewardType.BP)
            {
                wwlBp_.gameObject.SetActive(true);
                wwlBp_.text_ = _value.ToString("#,#");
            }
            else if (_type == eRewardType.LP)
            {
                wwlLp_.gameObject.SetActive(true);
                wwlLp_.text_ = _value.ToString("#,#");
            }
            else if (_type == eRewardType.XP)
            {
                wwlXp_.gameObject.SetActive(true);
                wwlXp_.text_ = _value.ToString("#,#");
            }
            else if ( _type == eRewardType.Item)
            {
                RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable(_itemIndex);
                // When the index has no table row, the piece entry is shown with the text ERROR
                // and its widget_ object is switched off.
                if ( itemTable == null)
                {
                    wwlPiece_.gameObject.SetActive(true);
                    wwlPiece_.text_ = "ERROR";
                    wwlPiece_.widget_.cachedGameObject.SetActive(false);
                    return;
                }
                if ( itemTable.MaterialType == eMaterialType.Piece)
                {
                    wwlPiece_.gameObject.SetActive(true);
                    wwlPiece_.text_ = _value.ToString("#,#");
                }
                else
                {
                    iconMaterial_.spriteName = itemTable.MaterialIcon;
                    // MakePixelPerfect first resets the sprite to its native size, so scaling
                    // doesn't compound over repeated calls. A 100x80 sprite ends at 35x28, and the
                    // int cast drops any fraction.
                    iconMaterial_.MakePixelPerfect();
                    iconMaterial_.width = (int)(iconMaterial_.width * 0.35);
                    iconMaterial_.height = (int)(iconMaterial_.height * 0.35);
                    wwlMaterial_.gameObject.SetActive(true);
                    wwlMaterial_.text_ = _value.ToString("#,#");
                }
            }
            else
            {
                // Any other reward type hides this whole entry.
                gameObject.SetActive(false);
            }
        }
    }
}
