using UnityEngine;

namespace UISystem
{
    /// <summary>
    /// Progress bar of the loading and download screens: a filled gauge, its percent and, when downloading, the file count.
    /// </summary>
    public class uLoadingBar : MonoBehaviour
    {
        [SerializeField]
        UISprite gauge_;
        [SerializeField]
        UILabel labPercent_;
        [SerializeField]
        UILabel labCount_;

        eLoadingBarType type_ = eLoadingBarType.LOAD;
        int totalCount_ = 0;
        int loadCount_ = 0;

        public void Init(eLoadingBarType _type)
        {
            type_ = _type;
            totalCount_ = 0;
            loadCount_ = 0;

            if (labCount_ != null)
            {
                labCount_.gameObject.SetActive(type_ == eLoadingBarType.DOWNLOAD);
            }
            SetPercent(0f);
            UpdateCount();
        }

        public void SetPercent(float _rate)
        {
            _rate = Mathf.Clamp01(_rate);
            if (gauge_ != null)
            {
                gauge_.fillAmount = _rate;
            }
            if (labPercent_ != null)
            {
                labPercent_.text = string.Format("{0}%", Mathf.FloorToInt(_rate * 100f));
            }
        }

        public void SetTotalCount(int _count)
        {
            totalCount_ = _count;
            UpdateCount();
        }

        public void SetLoadCount(int _count)
        {
            loadCount_ = _count;
            UpdateCount();
        }

        void UpdateCount()
        {
            if (labCount_ != null && type_ == eLoadingBarType.DOWNLOAD)
            {
                labCount_.text = string.Format("{0}/{1}", loadCount_, totalCount_);
            }
        }
    }
}
