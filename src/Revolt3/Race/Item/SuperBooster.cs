using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Race.Skill;
using UnityEngine;

namespace Revolt3.Race.Item
{
	/// <summary>
	/// St[ubV[g
	/// </summary>
	public class SuperBooster : Item.Base
	{
		private TableData data_;
		
		/// <summary>
		/// RXgN^
		/// </summary>
		public SuperBooster()
			: base()
		{
			this.Type = TYPE.SuperBooster;
			this.SetLevel(0);
		}

		/// <summary>
		/// x|C^Θ
		/// kΑΎΐ
		/// </summary>
		/// <param name="_Lv">Lv</param>
		public override void SetLevel(byte _Lv)
		{
			// The stored level is one above the argument, so SetLevel(0) reads table row 1 of item
			// 11.
			this.Lv_ = (byte)(_Lv + 1);
			data_ = SetData(this.Lv_);
		}

		/// <summary>
		/// Έ
		/// √ΗGapYE
		/// </summary>
		/// <param name="_Lv">Lv</param>
		/// <returns>½Θ΅³v</returns>
		public static TableData SetData(byte _Lv)
		{
			//static data load
			const int ItemID = 11;
			var ItemStat = MyData.Data.DataManager.GetRV3_ItemStatTable(ItemID, _Lv);
			var data = new TableData();

			//load where
			if (ItemStat == null)
			{
				Debug.LogError("!!! SuperBooster : Table Load failed(Lv = " + _Lv);
			}
			else
			{
				// This table's columns are torque, boost time and duration. Shield's are in a
				// different order: buff time, count, torque.
				data.Torgue = ItemStat.ItemStatValue1;
				data.boosterTime = ItemStat.ItemStatValue2;
				data.durationTime = ItemStat.ItemStatValue3;
			}

			//return new data
			return data;
		}
		
		/// <summary>
		/// AC
		/// </summary>
		public override void Use()
		{
			if (IsUsable == false)
				return;

			// The count is spent before the car is looked up or the boost applied.
			--this.Count;

			CarController carCtrl = this.Owner.GetComponentInParent<CarController>();
			carCtrl.UseSuperBooster(data_);
		}

		/// <summary>
		/// V[hpf[^
		/// </summary>
		public struct TableData
		{
			public float Torgue;		//ΕΫΏ
			public float boosterTime;	//<=Fζ¬
			public float durationTime;	//<=x
		}
	}
}
