/*
 * Fills a car card from car table data. The info widget shows the car, and every stat row gets the
 * car's reinforced stats and max stats, either alone or as an old-versus-new comparison that also
 * tints the score label.
 */
using Revolt3.Car;
using UISystem.Cargo;
using UnityEngine;

namespace UISystem.Cargo
{
    public class uCarChangeItem : MonoBehaviour
    {
        [SerializeField] uItemCarInfo_Mode carInfo_;
        [SerializeField] uCarStateItem_Compare[] carState_;

        [SerializeField] UILabel labRc_;

        public void Set(CarTableData _carTable)
        {
            carInfo_.SetCar(_carTable);
            Revolt3.Car.UIState carStat = _carTable.MajorStatWithReinforce;
            Revolt3.Car.UIState maxStat = _carTable.GetMaxStat();
            // Every row receives the same stat pair.
            for (int i = 0; i < carState_.Length; i++)
            {
                carState_[i].Set(carStat, maxStat);
            }
        }

        public void Set(CarTableData _oldCarTable, CarTableData _newCarTable)
        {
            // When comparing, the card shows the new car, and the max stats come from the new car.
            carInfo_.SetCar(_newCarTable);
            Revolt3.Car.UIState oldState = _oldCarTable.MajorStatWithReinforce;
            Revolt3.Car.UIState newState = _newCarTable.MajorStatWithReinforce;
            Revolt3.Car.UIState maxState = _newCarTable.GetMaxStat();
            for (int i = 0; i < carState_.Length; i++)
            {
                carState_[i].Set(oldState, newState, maxState, false);
            }

            // A higher new total switches the label to the high color and a lower one to the low
            // color. An equal total leaves the color as it was.
            if (newState.TotalScore > oldState.TotalScore)
            {
                labRc_.color = Values.statHighColor_;
            }
            else if(oldState.TotalScore > newState.TotalScore)
            {
                labRc_.color = Values.statLowColor_;
            }
        }
    }
}
