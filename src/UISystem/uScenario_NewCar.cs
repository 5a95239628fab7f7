/*
 * Shows a scenario dialogue announcing a newly obtained car. On close it opens the new-car effect,
 * and the value's callback leads to the showroom.
 */
using System.Collections;
using UnityEngine;
using Revolt3;

namespace UISystem
{
	public class uScenario_NewCar : SubUIBase
	{
        [SerializeField] UILabel name_ = null;
		[SerializeField] UILabel talk_ = null;

		private MyData.Data.RV3_ScenarioTable scenarioData_ = null;
		private NewCarValue myValue_ = null;

        #region SUBUI OVERRIDE
		public override eSubUI GetUIType()
		{
			return eSubUI.SU_SCENARIO_NEWCAR;
		}
		public override IEnumerator OnOpen( UIValueBase _value )
		{
			myValue_ = ( NewCarValue )_value;
			GameManager.Instance.IsAutoNewCarOff = true;
			// Looks up the owned car by joint ID. The talk text is a format string that takes the
			// car's localized body name and its upper-cased body type.
			Revolt3.Car.CarTableData carTD = GameManager.Instance.UserData.GetHaveCarTable( myValue_.jointID_ );

			scenarioData_ = MyData.Data.DataManager.GetRV3_ScenarioTable( Constants.ScenarioID_NewCar, 1 );
			name_.text = GameManager.GetEnumString( scenarioData_.CharName.ToString() );
			talk_.text = string.Format( scenarioData_.Talk, GameManager.GetString( carTD.BodyTable.CarBodyName ), carTD.BodyTable.BodyType.ToString().ToUpper() );

            // Passes the number of owned cars to SetAchieve_Car.
            NativeServiceMgr.Instance.SetAchieve_Car(GameManager.Instance.UserData.CarTableDataList.Count);
			return base.OnOpen( _value );
		}

        #endregion

        #region Button
		public void OnClick_Yes()
		{
			OnBtnClose();
		}

		public override void OnBtnClose()
		{
			// Replaces any callback given at construction, so invoking it opens the showroom main
			// UI with this same value.
			myValue_.callback_ = ( () => UIManager.Instance.OpenMainUI( eMainUI.MU_SHOWROOM, myValue_ ) );
            OpenSubUIValue value = new OpenSubUIValue(eSubUI.SU_EFFECT_NEWCAR, myValue_);
            // Closes this sub UI and opens the new-car effect with the same value.
            UIManager.Instance.CloseSubUI(1, value);
		}
        #endregion
    }

	/// <summary>
	/// Carries the showroom mode, the car joint ID and a callback. The constructor also records the
	/// main UI type that is current when it is created.
	/// </summary>
	public class NewCarValue : UIValueBase
	{
		public uShowroom.eMode mode_;
		public eMainUI curMainUI_;
		public int jointID_;
		public DelegateDefault callback_;

		public NewCarValue( uShowroom.eMode _showroomMode, int _jointID, DelegateDefault _callback = null )
		{
			mode_ = _showroomMode;
			jointID_ = _jointID;
			callback_ = _callback;
			curMainUI_ = UIManager.Instance.GetCurMainUIType();
		}
	}
}
