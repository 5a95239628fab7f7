/*
 * Shows a panel that compares the current car's stats with a newly obtained car, then returns to
 * the showroom's previous main screen. Set fills both stat panels and the message for the car
 * looked up by jointID_, then slides the panel in. Yes and No store the choice in the showroom's
 * NoticeCarChange flag, and No also opens the cargo popup.
 */
using UnityEngine;
using System;
using Revolt3;

namespace UISystem.Showroom
{
    public class uCarChange : MonoBehaviour
    {
		[SerializeField] UILabel labTitleMsg_;
		[SerializeField] UILabel labBottomMsg_;

		[SerializeField] uCarStatCompare mCurrentStat;
		[SerializeField] uCarStatCompare mNewStat;

		[SerializeField] TweenPosition twPos_;

		public void Set( NewCarValue _value)
        {
			Revolt3.Car.CarTableData _cartable = GameManager.Instance.UserData.GetHaveCarTable(_value.jointID_);

			mCurrentStat.SetCurrentCar();
			mNewStat.SetNewCar(_cartable);

			labBottomMsg_.text = String.Format(Constants.STR.CarChange, GameManager.GetString(_cartable.BodyTable.CarBodyName));

			// Falls back to a TweenPosition on the same object when none is assigned.
			if (twPos_ == null)
				twPos_ = GetComponent<TweenPosition>();

			twPos_.PlayForward();
		}

		public void OnClick_Yes()
        {
			// Assumes the current main UI is a uShowroom. The cast throws otherwise.
			uShowroom _showroom = (uShowroom)UIManager.Instance.GetCurMainUI();

			_showroom.NoticeCarChange = true;

			UIManager.Instance.OpenMainUI(_showroom.PrevMainUI, null, true);
		}

		public void OnClick_No()
		{
			uShowroom _showroom = (uShowroom)UIManager.Instance.GetCurMainUI();

			_showroom.NoticeCarChange = false;

			UIManager.Instance.OpenMainUI(_showroom.PrevMainUI, null, true, new OpenSubUIValue(eSubUI.SU_POPUP_CARGO, null));
		}
    }
}
