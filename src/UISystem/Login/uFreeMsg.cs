/*
 * Sets the label to the account-creation bonus with a plus sign once on Start, e.g. a bonus of 500
 * shows "+500".
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Login
{
    public class uFreeMsg : MonoBehaviour
    {
        [SerializeField] private uWidgetWithLabel wwlFreeMsg_ = null;

        private void Start()
        {
            wwlFreeMsg_.text_ = string.Format("+{0}", Constants.GlobalWeight_INT.AccountCreateBonus);
        }

        public void SetActive(bool _active)
        {
            gameObject.SetActive(_active);
        }
    }
}
