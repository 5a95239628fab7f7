/*
 * Fills the player profile card from the game manager's user data. The card shows the photo, level
 * ring, VIP badge and level text, country, and an ID line built from the stored email. Set runs on
 * Start. The two click handlers open the VIP popup and log the user out.
 */
using static Revolt3.Constants;
using Revolt3.UI;
using UISystem.UserInfo;
using UnityEngine;

namespace UISystem.MyInfo
{
    public class uUserInfo : MonoBehaviour
    {
        [SerializeField]
        private uUserPhoto userPhoto_;
        [SerializeField]
        private UILabel labUID_;
        [SerializeField]
        private uLevel levelRing_;
        [SerializeField]
        private uVipSet vipSet_;
        [SerializeField]
        private UILabel labVipLevel_;
        [SerializeField]
        private uCountry countryInfo_;
        [SerializeField]
        private GameObject goLogOutBtn;

        private void Start()
        {
            Set();
        }

        public void Set()
        {
            // The picture comes back through a callback, so the photo may appear after the rest of
            // the card is filled.
            Revolt3.GameManager.Instance.UserData.GetTex_Pic(delegate (Texture2D _tex_Pic)
            {
                userPhoto_.Set(_tex_Pic);
            });
            levelRing_.Set(Revolt3.GameManager.Instance.UserData.Level, Revolt3.GameManager.Instance.UserData.Exp);
            vipSet_.Set(Revolt3.GameManager.Instance.UserData.Vip_level);
            labVipLevel_.text = string.Format(STR.LevelMsg, Revolt3.GameManager.Instance.UserData.Vip_level);
            countryInfo_.Set(Revolt3.GameManager.Instance.UserData.Country);

            string myMail = Revolt3.GameManager.Instance.UserData.MyEmail;
            // The ID label shows the player-ID string followed by the user's email, not a numeric
            // ID.
            labUID_.text = Values.MakeString(STR.PlayerID, " ", myMail);
        }

        public void OnClick_Vip()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_VIP, null);
            // Sends an analytics event for a VIP view from the my-info screen, with value 1.
            AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.VIEW.ToString(), eANAL_LABEL.VIP_MYINFO.ToString(), 1);
        }

        public void OnClick_Logout()
        {
            // The preference is written first, so it is already set when the logout call runs.
            UnityEngine.PlayerPrefs.SetInt("Logout", 1);
            Revolt3.GameManager.Instance.UserLogout();
        }
    }
}
