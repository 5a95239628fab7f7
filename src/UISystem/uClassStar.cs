/*
 * Shows a star rating by enabling the first _count star widgets, hiding the rest and recentring
 * the row on the last visible star through uAlignCenter. A count outside 1 to star_.Length hides
 * the whole object.
 */
namespace UISystem
{
    using UnityEngine;

    public class uClassStar : MonoBehaviour
    {
        [SerializeField]
        private UIWidget[] star_;
        [SerializeField]
        private uAlignCenter center_;

        public void Set(int _count)
        {
            int index = _count - 1;
            // Activate first so an item hidden by an earlier out-of-range count shows again.
            base.gameObject.SetActive(true);
            // With 4 stars, _count 0 gives index -1 and _count 5 gives index 4, and both hide the
            // object.
            if ((index < 0) || (index >= this.star_.Length))
            {
                base.gameObject.SetActive(false);
            }
            else
            {
                for (int i = 0; i < this.star_.Length; i++)
                {
                    if (i > index)
                    {
                        this.star_[i].cachedGameObject.SetActive(false);
                    }
                    else
                    {
                        this.star_[i].cachedGameObject.SetActive(true);
                    }
                }
                this.center_.lastWidget_ = this.star_[index];
                this.center_.Set();
            }
        }

        public void SetColor(Color _color)
        {
            for (int i = 0; i < this.star_.Length; i++)
            {
                this.star_[i].color = _color;
            }
        }
    }
}
