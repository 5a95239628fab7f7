/*
 * Shows a body type badge. Init colors the background and picks the name sprite for the given
 * eBodyType. Disable greys the background only and leaves the sprite as it is.
 */
namespace UISystem
{
    using UnityEngine;

    using MyData.Data;

    using static Revolt3.Constants;

    public class uCarBodyType : MonoBehaviour
    {
        [SerializeField]
        private UISprite iconBg_;
        [SerializeField]
        private UISprite iconValue_;

        private Color colorBuggy_;
        private Color colorMonster_;
        private Color colorOnroad_;
        private Color colorOff_;

        /// <summary>
        /// Each instance builds its own colors; each Color32 is converted to a Color when it is
        /// stored.
        /// </summary>
        public uCarBodyType()
        {
            colorBuggy_		= new Color32(203, 143, 0, 255);
            colorMonster_	= new Color32(9, 227, 78, 255);
            colorOnroad_	= new Color32(171, 234, 1, 255);
            colorOff_		= new Color32(96, 96, 96, 255);
        }

        /// <summary>
        /// Init
        /// </summary>
        public void Init(eBodyType _type)
        {
            // Any type other than Buggy or Monster falls through to on-road. The sprite name is
            // the prefix plus the type, for example "name_buggy".
            string strType = "name_";
            if (eBodyType.Buggy == _type)
            {
                iconBg_.color = colorBuggy_;
                iconValue_.spriteName = Values.MakeString(strType, @"buggy");
            }
            else if (eBodyType.Monster == _type)
            {
                iconBg_.color = colorMonster_;
                iconValue_.spriteName = Values.MakeString(strType, @"Monster");
            }
            else
            {
                iconBg_.color = colorOnroad_;
                iconValue_.spriteName = Values.MakeString(strType, @"on-road");
            }
        }

        public void Disable()
        {
            iconBg_.color = colorOff_;
        }
    }
}
