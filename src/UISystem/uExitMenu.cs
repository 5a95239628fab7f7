/*
 * Runs the exit confirmation menu, choosing between a normal panel and a panel that offers a link
 * to another game. Awake registers the static Instance, selects and hides the normal panel, and
 * attaches a MoreGamesManager. Event_CancelBtn closes an open menu; otherwise it shows the normal
 * panel during a tutorial or outside the lobby. In the lobby, it first makes sure the more-games
 * info and MoreGamesManager are ready, and TryShowRandomLink then shows the link panel unless
 * every game is rewarded. curObjMenu_ records which panel SetActive, activeSelf and
 * ToggleActivation act on.
 */
using Revolt3;
using UnityEngine;
using static Revolt3.Constants;
using Revolt3.Library; // Singleton

namespace UISystem
{
    public class uExitMenu: MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last awakened menu wins.
        /// </summary>
        public static uExitMenu Instance = null;

        [SerializeField] private GameObject objMenuNormal_ = null;
        [SerializeField] private GameObject objMenuMoreGames_ = null;

        /// <summary>
        /// Starts as the normal panel and is switched by PopupNormalExitMenu and TryShowRandomLink
        /// before they show it.
        /// </summary>
        private GameObject curObjMenu_ = null;

        /// <summary>
        /// Set true in Awake. It is cleared when the more-games info request fails, so later
        /// cancels go straight to the normal menu.
        /// </summary>
        private bool _MOREGAMES_ENABLED = false;

        public bool activeSelf
        {
            // Reads curObjMenu_ without a null check, so it relies on Awake having run.
            get { return curObjMenu_.activeSelf; }
        }

        //--------------------------------------------------------------------------------------------------------------
        void Awake()
        {
            Instance = this;

            curObjMenu_ = objMenuNormal_;

            SetActive(false);

            _MOREGAMES_ENABLED = true;
            // The manager lives on this object, and later calls reach it through
            // MoreGamesManager.Instance.
            if(_MOREGAMES_ENABLED)
                gameObject.AddComponent<MoreGamesManager>();
        }

        //--------------------------------------------------------------------------------------------------------------
        public void OnClick_Continue()
        {
            SetActive(false);
        }

        //--------------------------------------------------------------------------------------------------------------
        public void OnClick_Exit()
        {
            GameManager.Instance.Exit();
        }

        //--------------------------------------------------------------------------------------------------------------
        public void SetActive(bool _active)
        {
            if (curObjMenu_)
                curObjMenu_.SetActive(_active);
        }

        //--------------------------------------------------------------------------------------------------------------
        public void ToggleActivation()
        {
            curObjMenu_.SetActive(!curObjMenu_.activeSelf);
        }

        //--------------------------------------------------------------------------------------------------------------
        public void Event_CancelBtn()
        {
            // A cancel while the menu is showing just closes it.
            if(curObjMenu_.activeSelf)
            {
                SetActive(false);
            }
            else
            {
                // During a tutorial the link panel is never offered.
                if(Singleton<uTutorialMgr>.Instance.OnGoingTutorial())
                {
                    PopupNormalExitMenu();
                }
                else
                {
                    if(_MOREGAMES_ENABLED && RV3Tools.IsInLobby())
                    {
                        if(GameManager.Instance.UserData.MoreGamesRewardedList.Count == 0) // 획득할 보상이 업는 경우, 서버에 정보를 다시 요청
                        {
                            // On success the list set-up continues; on failure the feature is
                            // turned off for later cancels and the normal menu opens now.
                            RV3Tools.ReqMoreGamesInfo(
                                () => { TryInitMoregamesList(); },
                                () => { _MOREGAMES_ENABLED = false; PopupNormalExitMenu(); }
                                );
                        }
                        else
                        {
                            TryInitMoregamesList();
                        }
                    }
                    else
                    {
                        PopupNormalExitMenu();
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------------------------------------
        private void PopupNormalExitMenu()
        {
            // Switches back to the normal panel, because an earlier pass may have left the link
            // panel selected.
            curObjMenu_ = objMenuNormal_;

            SetActive(true);

            UILabel[] labels = curObjMenu_.GetComponentsInChildren<UILabel>();

            foreach(var label in labels)
            {
                // Only labels whose StringTableID is longer than one character get ResetText; null
                // or shorter IDs are skipped.
                if(label.StringTableID != null && label.StringTableID.Length > 1)
                    label.ResetText();
            }            
        }

        //--------------------------------------------------------------------------------------------------------------
        private void TryInitMoregamesList()
        {
            // Initializes the manager lazily and continues in its completion callback.
            if(!MoreGamesManager.Instance.bInitialized)
            {
                MoreGamesManager.Instance.Init(() =>
                {
                    TryShowRandomLink();
                });
            }
            else
            {
                TryShowRandomLink();
            }
        }

        //--------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// need to check MoreGamesManager was initialized, before calling this function
        /// </summary>
        private void TryShowRandomLink()
        {
            if(MoreGamesManager.Instance.IsAllRewarded())
            {
                PopupNormalExitMenu();
            }
            else
            {
                // The panel is switched before SetActive so the link panel, not the normal one,
                // becomes visible. Its uMoreGamesItem_Base is then filled with the chosen game ID.
                int gameID = MoreGamesManager.Instance.GetRandomGameID(false);
                curObjMenu_ = objMenuMoreGames_;
                SetActive(true);

                objMenuMoreGames_.GetComponent<uMoreGamesItem_Base>().Set(gameID);
            }
        }

        //--------------------------------------------------------------------------------------------------------------
        public void OnClickMoreGamesLink()
        {
            // Forwards the click to the shown item, then hides the menu.
            objMenuMoreGames_.GetComponent<uMoreGamesItem_Base>().OnClick();
            SetActive(false);
        }
    }
}
