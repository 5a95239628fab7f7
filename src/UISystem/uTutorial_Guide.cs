/*
 * Plays a tutorial dialogue one character line at a time. Opening loads the scenario rows for the
 * given id, shows the first row and pauses game time. Each UpdateTalk call shows the next row's
 * character image, name and text. After the last row it closes the sub UI instead, and closing
 * restores the saved time scale and asks the stage to open its tutorial.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using MyData;

namespace UISystem
{
	public class uTutorial_Guide : SubUIBase
	{
		/**
		 * Private variables
		 */
		[SerializeField] private UITexture	img_ = null;
		[SerializeField] private UILabel	name_ = null;
		[SerializeField] private UILabel	talk_ = null;

		TutorialGuideUIValue value_ = null;

		RV3_TutorialScenarioTable[] scenarioDatas = null;
		int curTalkID_ = 0;

		private float oldTimeScale = 1.0f;
		/**
		 * Public methods
		 */
		public override eSubUI GetUIType(){	return eSubUI.SU_TUTORIAL_GUIDE; }
		
		public override IEnumerator OnOpen(UIValueBase _value) 
		{
			value_ = _value as TutorialGuideUIValue;
			scenarioDatas = DataManager.GetRV3_TutorialScenarioTable_ScenarioID(value_.scenarioID_);
			
			UpdateTalk();

			oldTimeScale = Time.timeScale;
			Time.timeScale = 0.0f;

			return base.OnOpen(_value);
		}

		public override void OnKeyEscape(){}

		public void UpdateTalk()
		{
			// Once past the last row the UI closes; with an empty table the first call from OnOpen
			// already closes it.
			if(curTalkID_ >= scenarioDatas.Length)
			{
				UISystem.UIManager.Instance.CloseSubUI(1, null);
				return;
			}


			img_.mainTexture = ResourceManager.Instance.LoadCharImg(scenarioDatas[curTalkID_].CharName);
			name_.text = Revolt3.GameManager.GetEnumString(scenarioDatas[curTalkID_].CharName.ToString());

			// A NickName of 1 marks Talk as a format string whose {0} receives the player's
			// nickname.
			if(scenarioDatas[curTalkID_].NickName == 1)
			{
				talk_.text = string.Format(scenarioDatas[curTalkID_].Talk, Revolt3.GameManager.Instance.UserData.Nickname);
			}
			else
			{
				talk_.text = scenarioDatas[curTalkID_].Talk;
			}
			
			curTalkID_++;
		}

		public override IEnumerator OnClose()
		{
			Time.timeScale = oldTimeScale;
			if(uStage.Instance != null)
			{
				uStage.Instance.OpenTutorial();
			}
			return base.OnClose();
		}
	}

	public class TutorialGuideUIValue : UIValueBase
	{
		public int scenarioID_;

		public TutorialGuideUIValue(int _scenarioID)
		{
			scenarioID_ = _scenarioID;
		}
	}
}
