/*
 * Social login popup that stores itself in the static Instance while alive. On open, the Setting
 * coroutine initialises both login views. If a Logout flag is stored or logined_.Init returns
 * true, it shows the selection view. Otherwise it shows the logged-in view and taps its login
 * button one fixed update later. SetSelectLogin and SetLogined switch the three child views.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using UISystem;
using UISystem.Login;

namespace UISystem
{
    public class uPopupLoginSNS : SubUIBase
    {
        [SerializeField] uFreeMsg freeMsg_;
        [SerializeField] uSelectLogin selectLogin_;
        [SerializeField] uLogined logined_;

        #region singleton
        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so it is null whenever this popup does not exist.
        /// </summary>
        public static uPopupLoginSNS Instance = null;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            Instance = null;
        }
        #endregion


        public override eSubUI GetUIType() 
        { 
            return eSubUI.SU_POPUP_LOGIN_SNS; 
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            StartCoroutine(Setting());
            return base.OnOpen(_value);
        }

		IEnumerator Setting()
		{
            selectLogin_.Init();
			var l_CheckSelectLogin = logined_.Init();

			// The Logout flag is used up here: setting it back to 0 sends the next open down the
			// automatic-login path unless Init returns true.
			if (PlayerPrefs.GetInt("Logout").Equals(1) || l_CheckSelectLogin)
			{
				PlayerPrefs.SetInt("Logout", 0);
				SetSelectLogin();
            }
			else
			{
				SetLogined();
				// Waits one fixed update after switching views before triggering the automatic
				// login.
				yield return new WaitForFixedUpdate();
				logined_.OnClick_Login();
			}

			yield return new WaitForFixedUpdate();
		}

        public override void OnKeyEscape()
        {
            // Escape is ignored while the waiting indicator is up; otherwise it triggers the exit
            // menu's cancel action.
            if (uWaiting.activeSelf)
                return;
            
            uExitMenu.Instance.Event_CancelBtn();
        }

        public void OnCloseBtn()
        {
            OnBtnClose();
        }

        public void SetSelectLogin()
        {
            logined_.gameObject.SetActive(false);
            selectLogin_.SetActive(true);
            freeMsg_.SetActive(true);
            selectLogin_.SetActive(true);
        }

        public void SetLogined()
        {
            logined_.gameObject.SetActive(true);
            selectLogin_.SetActive(false);
            freeMsg_.SetActive(false);
            logined_.SetActive(true);
        }
    }
}
