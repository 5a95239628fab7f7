/*
 * Shows a guide dialogue with a title, a message and the first line of a scenario, and on confirm
 * closes with the caller's callback.
 */
using System.Collections;
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem
{
	public class uScenario_Guide : SubUIBase
	{
        [SerializeField] UILabel labTitle_ = null;
		[SerializeField] UILabel labName_ = null;
		[SerializeField] UILabel labTalk_ = null;
		[SerializeField] UILabel labMsg_ = null;
		[SerializeField] UIPanel panelScrollTalk_ = null;
		[SerializeField] UIPanel panelArrow_ = null;

		public class Value : UIValueBase
		{
			public string title_;
            public string msg_;
            public int scenarioNum_;
            public DelegateDefault callback_;

            public Value(string _title, string _msg, int _scenarioNum, DelegateDefault _callback)
            {
				title_ = _title;
				msg_ = _msg;
				scenarioNum_ = _scenarioNum;
				callback_ = _callback;
            }

            /// <summary>
            /// With this constructor the title and message stay null, and OnOpen assigns those
            /// nulls to the labels.
            /// </summary>
            public Value(int _scenarioNum, DelegateDefault _callback)
            {
				title_ = null;
				msg_ = null;
				scenarioNum_ = _scenarioNum;
				callback_ = _callback;
			}
		}

		private Value myValue_ = null;
		private RV3_ScenarioTable scenarioData_ = null;

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_SCENARIO_GUIDE;
		}

		public override IEnumerator OnOpen( UIValueBase _value )
		{
			myValue_ = ( Value )_value;

			panelScrollTalk_.depth = GetComponentInParent< UIPanel >().depth + 1;
			// Stacks the talk panel one depth above the parent panel and the arrow panel one depth
			// above the talk panel.
			panelArrow_.depth = panelScrollTalk_.depth + 1;

			labTitle_.text = myValue_.title_;
			labMsg_.text = myValue_.msg_;
			// Reads row 1 of the given scenario number.
			scenarioData_ = DataManager.GetRV3_ScenarioTable( myValue_.scenarioNum_, 1 );
			labName_.text = GameManager.GetEnumString( scenarioData_.CharName.ToString() );
			// When the row's NickName field is 1, the talk text is a format string filled with the
			// user's nickname. Otherwise it is shown as stored.
			if( scenarioData_.NickName == 1 )
			{
				labTalk_.text = string.Format( scenarioData_.Talk, GameManager.Instance.UserData.Nickname );
			}
			else
			{
				labTalk_.text = scenarioData_.Talk;
			}

			return base.OnOpen( _value );
		}

        #region Button
		public void OnClick_Yes()
		{
			OnBtnClose();
		}

		/// <summary>
		/// Closing passes the caller's callback to CloseSubUI, and OnClick_Yes closes the same way.
		/// </summary>
		public override void OnBtnClose()
		{
			UIManager.Instance.CloseSubUI( myValue_.callback_, 1 );
        }
        #endregion
    }
}
