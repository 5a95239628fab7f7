/*
 * Shows the user's level as a two-digit label and a ring filled by experience toward the level's
 * NextEXP, looking the level row up through DataManager and caching it until a different level is
 * passed.
 */
namespace UISystem.UserInfo
{
    using UnityEngine;

    using MyData.Data;
    using Revolt3;

    public class uLevelRing : MonoBehaviour
    {
        [SerializeField]
        private UISprite levelRing_;
        [SerializeField]
        private UILabel labLevel_;

        RV3_UserLevelUpTable levelTable_ = null;

        public void Set(int _level, int _nowExp)
        {
            if (levelTable_ == null || levelTable_.Level != _level)
            {
                levelTable_ = DataManager.GetRV3_UserLevelUpTable(_level);
            }

            // With no row for the level, the ring and label keep their earlier state.
            if (levelTable_ == null)
                return;

            int nextExp = levelTable_.NextEXP;

            if (_nowExp < 1)
            {
                levelRing_.fillAmount = 0.0f;
            }
            else
            {
                // InverseLerp clamps to 0..1: NextEXP 200 and 50 experience give 0.25, and a
                // NextEXP of 0 gives 0.
                levelRing_.fillAmount = Mathf.InverseLerp(0, nextExp, _nowExp);
            }

            labLevel_.text = _level.ToString("00");
        }

        public void Set()
        {
            int totalExp = GameManager.Instance.UserData.Exp;
            int _nowExp = totalExp;
            int _level = GameManager.Instance.UserData.Level;

            Set(_level, _nowExp);
        }
    }
}
