/*
 * Fills a showroom panel with car stats. SetCurrentCar shows the selected car alone, and SetNewCar
 * shows a candidate car against the selected one. Both first write the name, class icon, body type
 * and total score label through SetCommonValue. They then pass reinforced major stats and a
 * maximum to every stat row. In comparison mode the score label is recolored by which total is
 * higher.
 */
using System;
using UnityEngine;

using Revolt3;

namespace UISystem.Showroom
{
    public class uCarStatCompare : MonoBehaviour
    {
        [SerializeField] uCarChange mParentUI_;

        [SerializeField] UILabel labName_;
        [SerializeField] UISprite iconClass_;

        [SerializeField] uCarBodyType carBodyType_;
        [SerializeField] uCarStateItem_Compare[] stateItem_;

        [SerializeField] UILabel labRc_;

        public void SetCurrentCar()
        {
            Revolt3.Car.CarTableData carTable_ = GameManager.Instance.UserData.SelectedCarTableData;
            SetCommonValue(carTable_);
            
            Revolt3.Car.UIState _major_stat = carTable_.MajorStatWithReinforce;
            Revolt3.Car.UIState _max_stat = carTable_.GetMaxStat();

			for (int i = 0; i < stateItem_.Length; i++)
			{
                stateItem_[i].Set(_major_stat, _max_stat);
            }
        }
        
        public void SetNewCar(Revolt3.Car.CarTableData carTableNew)
        {
            SetCommonValue(carTableNew);

            Revolt3.Car.CarTableData carTableCur = GameManager.Instance.UserData.SelectedCarTableData;

            Revolt3.Car.UIState _curr_major_stat = carTableCur.MajorStatWithReinforce;
            Revolt3.Car.UIState _new_major_stat = carTableNew.MajorStatWithReinforce;

            // The maximum passed to every row comes from the new car, not from the currently
            // selected car.
            Revolt3.Car.UIState _maxstat = carTableNew.GetMaxStat();
            for (int i = 0; i < stateItem_.Length; i++)
            {
                stateItem_[i].Set(_curr_major_stat, _new_major_stat, _maxstat, false);
            }

            // When the totals are equal, neither branch runs, so the label keeps the color it
            // already had from an earlier call.
            if (_new_major_stat.TotalScore > _curr_major_stat.TotalScore)
                labRc_.color = Values.statHighColor_;
            else if (_new_major_stat.TotalScore < _curr_major_stat.TotalScore)
                labRc_.color = Values.statLowColor_;
        }

        private void SetCommonValue(Revolt3.Car.CarTableData carTable_)
        {
            labName_.text = GameManager.GetString(carTable_.BodyTable.CarBodyName);
            iconClass_.spriteName = Constants.GetCarClassIcon(carTable_, false);

            carBodyType_.Init(carTable_.BodyTable.BodyType);

            // The cast to int drops the fraction, so a total of 412.9 is shown as "412".
            labRc_.text = String.Format("{0}", (int)carTable_.MajorStatWithReinforce.TotalScore);

        }
    }


}
