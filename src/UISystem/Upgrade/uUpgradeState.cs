/*
 * Pushes car stats to every compare row in carState_. Set with a table shows current stats with
 * reinforcement against the maximum. When a preview is asked for and a next level exists, it also
 * shows the stats at the next upgrade level, with part levels and steps kept as they are. The
 * three-stat methods forward caller-computed stats to each row.
 */
using UnityEngine;

namespace UISystem.Upgrade
{
	public class uUpgradeState : MonoBehaviour
	{
		[SerializeField]
		private uCarStateItem_Compare[] carState_;

		public void Set(Revolt3.Car.CarTableData _table, bool _upgrade)
		{
			Revolt3.Car.UIState nowStat = _table.MajorStatWithReinforce;
			Revolt3.Car.UIState max = _table.GetMaxStat();

			// A NextLv of zero or less means no further level, so only current against max is
			// shown.
			if(_upgrade && _table.UpgradeTable.NextLv > 0)
			{
				Revolt3.Car.UIState nextStat 
					= _table.GetStat(_table.OperationLV, _table.operationStep,
						_table.ControlLV, _table.controlStep, _table.TireLV, _table.tireStep, _table.UpgradeTable.NextLv);

				for(int i_ = 0; i_ < carState_.Length; i_++)
					carState_[i_].Set(nowStat, nextStat, max, true);
			}
			else
			{
				for(int i_ = 0; i_ < carState_.Length; i_++)
					carState_[i_].Set(nowStat, max);
			}
		}

		public void SetUpgradePartStat(Revolt3.Car.UIState _nowStat, Revolt3.Car.UIState _nextStat, Revolt3.Car.UIState _maxStat)
		{
			for(int i_ = 0; i_ < carState_.Length; i_++)
				carState_[i_].SetUpgradePartStat(_nowStat, _nextStat, _maxStat);
		}

		public void Set(Revolt3.Car.UIState _nowStat, Revolt3.Car.UIState _nextStat, Revolt3.Car.UIState _maxStat)
		{
			for(int i_ = 0; i_ < carState_.Length; i_++)
				carState_[i_].Set(_nowStat, _nextStat, _maxStat, true);
		}
	}
}
