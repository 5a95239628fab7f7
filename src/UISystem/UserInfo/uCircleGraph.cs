/*
 * Draws a stacked ring chart: Set turns the first three fractions into running totals, so each
 * sprite fills from the ring's start to its segment's end, with a marker turned to that end; the
 * fourth value only toggles a marker.
 */
namespace UISystem.UserInfo
{
    using UnityEngine;

    public class uCircleGraph : MonoBehaviour
    {
        [SerializeField]
        private UISprite yellow_;
        [SerializeField]
        private Transform yellowEnd_;
        [SerializeField]
        private UISprite gray_;
        [SerializeField]
        private Transform grayEnd_;
        [SerializeField]
        private UISprite orange_;
        [SerializeField]
        private Transform orangeEnd_;
        [SerializeField]
        private GameObject greenEnd_;

        public void Set(float _yellow, float _gray, float _orange, float _green)
        {
            yellow_.fillAmount = _yellow;
            yellowEnd_.localEulerAngles = new Vector3(0, 0, -360 * _yellow);

            // With 0.2, 0.3 and 0.1 the fills become 0.2, 0.5 and 0.6 and the markers turn to -72,
            // -180 and -216 degrees.
            _gray = _gray + _yellow;
            gray_.fillAmount = _gray;
            grayEnd_.localEulerAngles = new Vector3(0, 0, -360 * _gray);

            _orange = _orange + _gray;
            orange_.fillAmount = _orange;
            orangeEnd_.localEulerAngles = new Vector3(0, 0, -360 * _orange);

            //항상 녹색 0일때 없애고..
            if(0 == _green)
            {
                greenEnd_.SetActive(false);
            }
            else
            {
                greenEnd_.SetActive(true);
            }
        }
    }
}
