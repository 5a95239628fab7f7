using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Race.Skill;
using UnityEngine;

namespace Revolt3.Race.Item
{
	/// <summary>
	/// “XΎΘ’
	/// </summary>
	public class Shield : Item.Base
	{
		private TableData data_;

		/// <summary>
		/// RXgN^
		/// </summary>
		public Shield()
			: base()
		{
			this.Type = TYPE.Shield;
			this.SetLevel(0);
		}

		/// <summary>
		/// x|C^Θ
		/// kΑΎΐ
		/// </summary>
		/// <param name="_Lv">Lv</param>
		public override void SetLevel(byte _Lv)
		{
			// The stored level is one above the argument, so SetLevel(0) reads table row 1, and
			// SetData gets this shifted value.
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
			const int ItemID = 10;
			var ItemStat = MyData.Data.DataManager.GetRV3_ItemStatTable(ItemID, _Lv);
			var data = new TableData();

			//load where
			if(ItemStat == null)
			{
				// If the row is missing, a zeroed TableData is still returned, so the shield gets
				// zero buffTime, count and torgue.
				Debug.LogError("!!! Shield : Table Load failed(Lv = " + _Lv);
			}
			else
			{
				data.buffTime = ItemStat.ItemStatValue1;
				data.count = (int)ItemStat.ItemStatValue2;
				data.torgue = ItemStat.ItemStatValue3;
			}

			//return new data
			return data;
		}

		/// <summary>
		/// Θ΅
		/// Num--
		/// </summary>
		public override void Use()
		{
			if(IsUsable == false)
				return;

			// Count drops before the sound and car lookup, so the item is spent first.
			--this.Count;
			SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Shield);
			CarController carCtrl = this.Owner.GetComponentInParent<CarController>();
			carCtrl.UseShieldItem(data_);
		}


		/// <summary>
		/// V[hpf[^
		/// </summary>
		public struct TableData
		{
			public float buffTime;			//<=VΤΤ
			public int count;				//<=όόͺΦΪΦ
			public float torgue;			//ͺΦΪΦθϊ
		}

	}



}
