/*
 * Shows a tutorial scenario one line at a time. InitScenario loads the rows for the scenario ID
 * and shows the first one. Each later UpdateTalk call shows the next row's character image, name
 * and text. After the last row, UpdateTalk hides the object.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem
{
	public class Tutorial_Scenario : MonoBehaviour
	{
		/**
		 * Private variables
		 */
		[SerializeField] private UITexture img_ = null;
		[SerializeField] private UILabel name_ = null;
		[SerializeField] private UILabel talk_ = null;

		private GameObject go_ = null;
		ScenarioRaceUIValue value_ = null;

		RV3_TutorialScenarioTable[] scenarioDatas = null;
		/// <summary>
		/// Index of the next row to show. InitScenario does not reset it.
		/// </summary>
		int curTalkID_ = 0;
		/**
		 * Public methods
		 */
		private void Awake()
		{
			go_ = gameObject;
		}

		public void SetEnable()
		{
			go_.SetActive(true);
		}

		public void SetDisable()
		{
			go_.SetActive(false);
		}

		public void InitScenario(UIValueBase _value)
		{
			value_ = _value as ScenarioRaceUIValue;
			scenarioDatas = DataManager.GetRV3_TutorialScenarioTable_ScenarioID(value_.scenarioID_);
			
			UpdateTalk();
		}

		public void UpdateTalk()
		{
			// With 3 rows, calls one to three show rows 0 to 2, and the fourth call disables the
			// object.
			if(curTalkID_ >= scenarioDatas.Length)
			{
				SetDisable();
				return;
			}
			
			img_.mainTexture = ResourceManager.Instance.LoadCharImg(scenarioDatas[curTalkID_].CharName);
			name_.text = Revolt3.GameManager.GetEnumString(scenarioDatas[curTalkID_].CharName.ToString());
			
			// A value of 1 marks Talk as a format string whose {0} is filled with the user's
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
	}
}
