/*
 * Lays out a help entry as a title label with a vertical stack of value labels under it, each text
 * looked up from a string ID.
 */
using UnityEngine;
using static Revolt3.Constants;

namespace UISystem
{
    public class uHelpValueItem : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTitle_;
        [SerializeField]
        private UILabel[] labValue_;

        public void Set(int _title, int[] _value)
        {
            labTitle_.text = Revolt3.GameManager.GetString( _title );
            labTitle_.MakePixelPerfect();

            Vector3 tempPos = labValue_[0].cachedTransform.localPosition;
            // The first value line starts 34 units below the title's bottom, so a title at y 0
            // with height 40 gives y -74. Each following line sits 14 units below the one before.
            tempPos.y = labTitle_.cachedTransform.localPosition.y - labTitle_.height - 34;

            for (int i = 0; i < labValue_.Length; ++i)
            {
                if( i < _value.Length )
                {
                    labValue_[i].cachedGameObject.SetActive(true);
                    labValue_[i].cachedTransform.localPosition = tempPos;
                    labValue_[i].text = Revolt3.GameManager.GetString(_value[i]);
                    labValue_[i].MakePixelPerfect();

                    tempPos.y = labValue_[i].cachedTransform.localPosition.y - labValue_[i].height - 14;
                }
                else
                {
                    // Labels beyond the number of IDs are hidden, and IDs beyond the number of
                    // labels are ignored.
                    labValue_[i].cachedGameObject.SetActive(false);
                }
            }
        }
    }
}
