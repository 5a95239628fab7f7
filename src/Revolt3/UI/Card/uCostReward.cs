/*
 * Shows one coin or gem amount. Set activates the object, picks the icon and title from the reward
 * type and prints the value, while Hide only deactivates it.
 */
namespace Revolt3.UI.Card
{
    using MyData;
    using UnityEngine;

    public class uCostReward : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTitle_;
        [SerializeField]
        private UILabel labValue_;
        [SerializeField]
        private UISprite icon_;

        public void Hide()
        {
            base.gameObject.SetActive(false);
        }

        public void Set(MyData.Data.eRewardType _Type, int _Value)
        {
            base.gameObject.SetActive(true);
            if (_Type == MyData.Data.eRewardType.Coin)
            {
                this.icon_.spriteName = "icon_big-coins";
                this.labTitle_.text = Constants.STR.Coin;
            }
            else if (_Type == MyData.Data.eRewardType.Gem)
            {
                this.icon_.spriteName = "icon_big-gems";
                this.labTitle_.text = Constants.STR.Gem;
            }
            // The "#,0" format groups thousands and drops decimals, so 12345 shows as "12,345".
            // For a type other than Coin or Gem, the icon and title keep whatever they showed
            // before.
            this.labValue_.text = _Value.ToString("#,0");
        }
    }
}
