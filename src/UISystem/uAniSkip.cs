/*
 * Persists an on/off checkbox for skipping the upgrade animation. Awake loads the saved value,
 * where a missing key counts as on, into a static flag and shows the check mark to match. Each
 * click flips the flag, updates the mark and saves it as 1 or 0. Because the flag is static, other
 * code can read it without a reference.
 */
using UnityEngine;

namespace UISystem
{
    public class uAniSkip : MonoBehaviour
    {
        public static bool UpgradeAniSkip = false;

        [SerializeField]
        private GameObject objCheck_;

        private void Awake()
        {
            // Only a stored value of exactly 1 means skip, and the default of 1 turns skipping on
            // for a missing key.
            UpgradeAniSkip = PlayerPrefs.GetInt(Revolt3.Constants.PlayerPrefs.UpgradeAni_Skip, 1) == 1;
            objCheck_.SetActive(UpgradeAniSkip);
        }

        public void OnClick_Check()
        {
            UpgradeAniSkip = !UpgradeAniSkip;
            objCheck_.SetActive(UpgradeAniSkip);
            PlayerPrefs.SetInt(Revolt3.Constants.PlayerPrefs.UpgradeAni_Skip, UpgradeAniSkip ? 1 : 0);
        }
    }
}
