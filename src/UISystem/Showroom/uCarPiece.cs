/*
 * Shows a panel for a newly received car. Set looks up the car by jointID_ and fills the name,
 * class icon and body type. It gives every stat item the reinforced major stats along with the
 * maximum stats, shows the kit piece progress and slides the panel in. OK clears the showroom's
 * NoticeCarChange flag and returns to its previous main screen with the cargo popup open.
 */
using System;
using UnityEngine;

using Revolt3;

namespace UISystem.Showroom
{
    public class uCarPiece : MonoBehaviour
    {
        [SerializeField] TweenPosition twPos_;

        [SerializeField] UILabel labName_;
        [SerializeField] UISprite iconClass_;

        [SerializeField] uCarBodyType carBodyType_;
        [SerializeField] uCarStateItem[] stateItem_;

        [SerializeField] UILabel labKitState_;

        /// <summary>
        /// Set assigns this field, and SetKit reads it, so SetKit must run after the assignment.
        /// </summary>
        private Revolt3.Car.CarTableData carTable_;

        public void Set(NewCarValue _value)
        {
            carTable_ = GameManager.Instance.UserData.GetCarTable(_value.jointID_, false);

            labName_.text = GameManager.GetString(carTable_.BodyTable.CarBodyName);
            iconClass_.spriteName = Constants.GetCarClassIcon(carTable_, false);

            carBodyType_.Init(carTable_.BodyTable.BodyType);

            Revolt3.Car.UIState _major_stat = carTable_.MajorStatWithReinforce;
            Revolt3.Car.UIState _max_stat = carTable_.GetMaxStat();

			for( int i=0; i<stateItem_.Length; i++)
			{
                stateItem_[i].Set(_major_stat, _max_stat);
            }

            SetKit();

            if (twPos_ == null)
                twPos_ = GetComponent<TweenPosition>();

            twPos_.PlayForward();
        }

        /// <summary>
        /// Shows owned kit pieces against the count needed for the next step, formatted with
        /// CompareValue. When GetNextPieceCount reports the maximum, the Max text is shown instead.
        /// </summary>
        private void SetKit()
        {
            int _piece_count = GameManager.Instance.UserData.GetInvenCount(carTable_.BodyTable.CarKitID);
            bool _ismax;
            int _req_piece_count = GameManager.Instance.UserData.GetNextPieceCount(carTable_, out _ismax);

            if (_ismax == true)
            {
                labKitState_.text = Constants.STR.Max;
			}
			else
			{
				labKitState_.text = String.Format(Constants.STR.CompareValue, _piece_count, _req_piece_count);
			}
		}

        public void OnClick_OK()
        {
            // Assumes the current main UI is a uShowroom. The cast throws otherwise.
            uShowroom _showroom = (uShowroom)UIManager.Instance.GetCurMainUI();

            _showroom.NoticeCarChange = false;

            UIManager.Instance.OpenMainUI(_showroom.PrevMainUI, null, true, new OpenSubUIValue(eSubUI.SU_POPUP_CARGO, null));
        }
    }
}
