/*
 * Plays the level-up effect sub UI shown after a race. OnOpen reports the new level as an
 * achievement, fills up to four reward message slots from the user level-up table and the mode
 * tables, and starts SetEffect, which reveals the level label, the rewards and the buttons over
 * several seconds. Continuing closes this sub UI and hands the race result value received in
 * OnOpen on to the race result finish screen. Sharing uploads a screenshot with a formatted
 * message and reports success or failure in a popup.
 */
#define NO_DEBUG

using Revolt3;
using Revolt3.UI;
using UnityEngine;

namespace UISystem.Effect
{
    public class uLevelUp : SubUIBase
    {
        public override eSubUI GetUIType() { return eSubUI.SU_EFFECT_LEVELUP; }

        [SerializeField] private UILabel labLevel_;
        [SerializeField] private uLevelUpRewardMsg[] rewardMsg_;
        [SerializeField] private GameObject btn_;
        [SerializeField] private GameObject m_ShareBtn;

        private UIRaceRsultValue Value_;
        public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
        {
            NativeServiceMgr.Instance.SetAchieve_Level(GameManager.Instance.UserData.Level);

            // The value is kept so OnClick_Continue can pass it on to the race result finish
            // screen.
            Value_ = (UIRaceRsultValue)_value;


            btn_.SetActive(false);
            // The "00" format pads to two digits, so level 7 shows as "07"; the label starts
            // hidden and SetEffect turns it on later.
            labLevel_.text = GameManager.Instance.UserData.Level.ToString("00");
            labLevel_.alpha = 0f;
            labLevel_.cachedGameObject.SetActive(false);

            var rewardTable_ = MyData.Data.DataManager.GetRV3_UserLevelUpTable(GameManager.Instance.UserData.Level);

            // idx counts the reward slots used so far; each section below fills the next free
            // slot.
            int idx = 0;

			// 소모삼각대
			if (0 != rewardTable_.RewardType)
            {
                rewardMsg_[idx++].Set(rewardTable_.RewardType, rewardTable_.RewardValue);
            }

            // 오픈시스템
            if (0 != rewardTable_.OpenSystem)
            {
                rewardMsg_[idx++].Set(GameManager.GetEnumString(rewardTable_.OpenSystem.ToString()));
            }
            
            // 오픈모드(여부)
            var modeString_ = GetOpenMode();
            // GetOpenMode returns null when no mode opens at this level, and then no slot is used.
            if (null != modeString_) rewardMsg_[idx++].Set(modeString_);

            // 배터리
            if (0 != rewardTable_.RewardType)
            {
                rewardMsg_[idx++].Set(Constants.STR.BATTERY_REFILL);
            }

            // 의미없는 공간
            for (; idx < 4; ++idx) rewardMsg_[idx].Hide();

            // The effect coroutine runs on its own while the base OnOpen continues.
            StartCoroutine(SetEffect());

            return base.OnOpen(_value);
        }

        /// <summary>
        /// Finds the mode whose ModeOpenLevel equals the current level and maps mode IDs 4, 2 and 3
        /// to the Limit, GrandPrix and Multiplay open-system strings. If several tables match, the
        /// last one in the array wins; other IDs leave the result unchanged.
        /// </summary>
        private string GetOpenMode()
        {
            string result_ = null;
            int userLv_ = GameManager.Instance.UserData.Level;

            var modeTables_ = MyData.Data.DataManager.GetRV3_ModeTables();
            for (int i = 0; i < modeTables_.Length; ++i)
            {
                if (userLv_ == modeTables_[i].ModeOpenLevel)
                {
                    if (modeTables_[i].ID == 4) result_ = GetEnumString(MyData.Data.eOpenSystemType.Limit.ToString());
                    else if (modeTables_[i].ID == 2) result_ = GetEnumString(MyData.Data.eOpenSystemType.GrandPrix.ToString());
                    else if (modeTables_[i].ID == 3) result_ = GetEnumString(MyData.Data.eOpenSystemType.Multiplay.ToString());
                }
            }

            return result_;
        }

        /// <summary>
        /// Returns the Desc text of the string enum table for the given type, or null when no table
        /// exists, which GetOpenMode passes on unchanged.
        /// </summary>
        private string GetEnumString(string _type)
        {
            var Table = MyData.Data.DataManager.GetRV3_StringEnumTable(_type);

            if (Table == null) return null;

            return Table.Desc;
        }


        /// <summary>
        /// Closing the sub UI goes through the same path as Continue, so the race result screen
        /// still opens afterward.
        /// </summary>
        public override void OnBtnClose()
        {
            OnClick_Continue();
        }

        public void OnClick_Share()
        {
            var s = string.Format(Constants.STR.FBShare_RaceReport_Desc, GameManager.Instance.UserData.Nickname, GameManager.Instance.UserData.Level);
            // The share button stays hidden while the upload runs and CallbackUpload shows it
            // again, whatever the result.
            m_ShareBtn.SetActive(false);
            FaceBookMgr.Ins.UploadScreenShot(s, CallbackUpload);
        }
        void CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg = "")
        {
            m_ShareBtn.SetActive(true);
            // On success, a share event is sent to analytics and a confirmation box opens;
            // otherwise a non-empty error message gets a popup under the platform-bind title, and
            // an empty one falls back to the generic error popup for the result code.
            if (_err == NetworkManager.HttpResult.SUCCESS)
            {
                AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.SHARE.ToString(), eANAL_LABEL.LEVELUP.ToString(), 1f);
                var param = new uMsgBox_Ok.Value(Constants.STR.FBShare_Success);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, param);
            }
            else if (_ErrorMsg.Length > 0)
            {
                UIManager.OpenPopup(Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg);
            }
            else
            {
                UIManager.OpenErrorPopup(_err);
            }
        }
        public void OnClick_Continue()
        {
            UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
        }

        /// <summary>
        /// Timing: wait for the end of the first frame, play the sound, show the level label after
        /// 2.5 s, then after another 0.5 s play the first reward message and show the continue
        /// button.
        /// </summary>
        private System.Collections.IEnumerator SetEffect()
        {
            yield return new WaitForEndOfFrame();

            SoundMgr.PlayUISound(SoundMgr.eUISound.Bonus_Mission);
            yield return new WaitForSeconds(2.5f);

            labLevel_.cachedGameObject.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            rewardMsg_[0].Play();
            btn_.SetActive(true);
            // During the race result tutorial steps, the share button is hidden.
            if (Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.RACE_RESULT_OK || Revolt3.Library.Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.RACE_RESULT_OK2nd)
            {
                m_ShareBtn.SetActive(false);
            }

            // Each remaining reward message plays 0.5 s after the previous one.
            for(int i=1; i<rewardMsg_.Length; ++i)
            {
				yield return new WaitForSeconds(0.5f);
				rewardMsg_[i].Play();
            }
        }
    }
}
