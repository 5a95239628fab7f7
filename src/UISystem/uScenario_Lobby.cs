/*
 * Shows a single scenario line in the lobby. OnOpen raises its scroll and arrow panels above the
 * parent panel, looks up the scenario row for the ID with a second key of 1 and fills the name and
 * talk text; closing passes the callback from ScenarioUIValue to CloseSubUI.
 */
using System.Collections;
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem
{
    public class uScenario_Lobby : SubUIBase
    {
        [SerializeField] UILabel labName_;
        [SerializeField] UILabel labTalk_;
        [SerializeField] UIPanel panelScrollTalk_;
        [SerializeField] UIPanel panelArrow_;

        ScenarioUIValue myValue_;
        RV3_ScenarioTable scenarioData_;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_SCENARIO_LOBBY;
        }

        public override IEnumerator OnOpen
        (
            UIValueBase _value
        )
        {
            myValue_ = _value as ScenarioUIValue;

            //! 순서 보정
            panelScrollTalk_.depth = this.GetComponentInParent<UIPanel>().depth + 1;
            // Each panel sits one depth above the one below it, so the arrow draws over the text,
            // which draws over the parent.
            panelArrow_.depth = panelScrollTalk_.depth + 1;

            scenarioData_ = DataManager.GetRV3_ScenarioTable(myValue_.scenarioID_, 1);

            labName_.text = GameManager.GetEnumString(scenarioData_.CharName.ToString());
            // A NickName of 1 formats Talk with the player's nickname as {0}.
            if (scenarioData_.NickName == 1)
            {
                labTalk_.text = string.Format(scenarioData_.Talk, GameManager.Instance.UserData.Nickname);
            }
            else
            {
                labTalk_.text = scenarioData_.Talk;
            }

            return base.OnOpen(_value);
        }

        //! MyScenario 가 예(OK) 버튼 눌렀을 때
        public void OnClick_Yes()
        {
            this.OnBtnClose();
        }


        public override void OnBtnClose()
        {
            UIManager.Instance.CloseSubUI(myValue_.Callback, 1);
        }
    }


    /// <summary>
    /// Carries the scenario ID and an optional callback, used by both scenario UIs.
    /// </summary>
    public class ScenarioUIValue : UIValueBase
    {
        public int scenarioID_;
        public DelegateDefault Callback = null;

        public ScenarioUIValue(int _scenarioID,
            DelegateDefault _Callback = null)
        {
            this.Callback = _Callback;
            this.scenarioID_ = _scenarioID;
        }
    }
}
