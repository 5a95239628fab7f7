/*
 * Plays a scenario as a sequence of dialogue lines, each shown on the left or right side. OnOpen
 * hides both sides, fetches every table row for the scenario ID and shows the first one. Each
 * later UpdateTalk call shows the row at curTalkID_ and advances it, and the call after the last
 * row closes the sub UI with the stored callback. ShowWindow marks the speaking side by shifting
 * widget depths and scaling the portraits.
 */
using System.Collections;
using UnityEngine;
using Revolt3;

namespace UISystem
{
    public class uScenario_Chapter : SubUIBase
    {
        [SerializeField] private GameObject leftObj_;
        [SerializeField] private UITexture left_Img_;
        [SerializeField] private UILabel left_Name_;
        [SerializeField] private UILabel left_Talk_;
        [SerializeField] private UIWidget[] leftUIs_;

        [SerializeField] private GameObject rightObj_;
        [SerializeField] private UITexture right_Img_;
        [SerializeField] private UILabel right_Name_;
        [SerializeField] private UILabel right_Talk_;
        [SerializeField] private UIWidget[] rightUIs_;

        ScenarioUIValue value_;

        MyData.Data.RV3_ScenarioTable[] scenarioDatas;
        int curTalkID_ = 0;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_SCENARIO_CHAPTER;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            leftObj_.SetActive(false);
            rightObj_.SetActive(false);

            value_ = _value as ScenarioUIValue;
            Debug.Log("ID : " + value_.scenarioID_);
            scenarioDatas = MyData.Data.DataManager.GetRV3_ScenarioTable_ScenarioID(value_.scenarioID_);
            UpdateTalk();

            return base.OnOpen(_value);
        }

        public override void OnKeyEscape()
        {
        }

        public void UpdateTalk()
        {
            Debug.Log("Update : " + curTalkID_ + ", " + scenarioDatas.Length);
            // Example with three rows: calls one to three show rows 0 to 2, and the fourth call
            // closes the UI instead of indexing past the end.
            if (curTalkID_ >= scenarioDatas.Length)
            {
                UIManager.Instance.CloseSubUI(value_.Callback, 1);
                return;
            }

            ShowWindow(scenarioDatas[curTalkID_].TalkPosition);
            if (scenarioDatas[curTalkID_].TalkPosition == MyData.Data.eTalkPosition.LEFT)
            {
                left_Img_.mainTexture = ResourceManager.Instance.LoadBigCharImg(scenarioDatas[curTalkID_].CharName);
                left_Name_.text = GameManager.GetEnumString(scenarioDatas[curTalkID_].CharName.ToString());
                // A NickName of 1 treats Talk as a format string with the player's nickname as its
                // {0} argument; any other value shows Talk as written.
                if (scenarioDatas[curTalkID_].NickName == 1)
                {
                    left_Talk_.text = string.Format(scenarioDatas[curTalkID_].Talk, GameManager.Instance.UserData.Nickname);
                }
                else
                {
                    left_Talk_.text = scenarioDatas[curTalkID_].Talk;
                }
            }
            else
            {
                right_Img_.mainTexture = ResourceManager.Instance.LoadBigCharImg(scenarioDatas[curTalkID_].CharName);
                right_Name_.text = GameManager.GetEnumString(scenarioDatas[curTalkID_].CharName.ToString());
                if (scenarioDatas[curTalkID_].NickName == 1)
                {
                    right_Talk_.text = string.Format(scenarioDatas[curTalkID_].Talk, GameManager.Instance.UserData.Nickname);
                }
                else
                {
                    right_Talk_.text = scenarioDatas[curTalkID_].Talk;
                }
            }

            // Advancing after display means the next call shows the following row or, past the
            // end, closes.
            curTalkID_++;
        }

        public void ShowWindow(MyData.Data.eTalkPosition _pos)
        {
            // The loop runs over leftUIs_ and indexes rightUIs_ with the same index, so rightUIs_
            // must be at least as long; with an empty leftUIs_ neither side object is activated.
            for (int i = 0; i < leftUIs_.Length; ++i)
            {
                if (_pos == MyData.Data.eTalkPosition.LEFT)
                {
                    leftObj_.SetActive(true);

                    // The sign checks keep the shift from stacking: the speaking side's negative
                    // depths rise by 10 and the silent side's positive depths drop by 10, so a
                    // widget at -3 toggles between -3 and 7, and a depth of 0 never moves.
                    if (leftUIs_[i].depth < 0)
                        leftUIs_[i].depth += 10;

                    if (rightUIs_[i].depth > 0)
                        rightUIs_[i].depth -= 10;
                }
                else if (_pos == MyData.Data.eTalkPosition.RIGHT)
                {
                    // Neither side object is deactivated here, so once both sides have spoken both
                    // stay visible and only depth and scale mark the speaker.
                    rightObj_.SetActive(true);

                    if (leftUIs_[i].depth > 0)
                        leftUIs_[i].depth -= 10;

                    if (rightUIs_[i].depth < 0)
                        rightUIs_[i].depth += 10;
                }
            }

            if (_pos == MyData.Data.eTalkPosition.LEFT)
            {
                // The silent speaker's portrait is shrunk to 90 percent to set it back.
                right_Img_.transform.localScale = Vector3.one * 0.9f;
                left_Img_.transform.localScale = Vector3.one;

            }
            else if (_pos == MyData.Data.eTalkPosition.RIGHT)
            {
                right_Img_.transform.localScale = Vector3.one;
                left_Img_.transform.localScale = Vector3.one * 0.9f;
            }
        }
        
    }
}
