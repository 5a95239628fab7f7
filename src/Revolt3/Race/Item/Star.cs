using Revolt3.Library;
using Revolt3.Car;
using Revolt3.Effect;
using UnityEngine;

namespace Revolt3.Race.Item
{
	/// <summary>
	/// Xg[
	/// </summary>
	public class Star : Revolt3.Race.Item.Base
	{
		private TableData data_;

		/// <summary>
		/// RXgN^
		/// </summary>
		public Star()
			: base()
		{
			this.Type = Revolt3.Race.Item.Base.TYPE.Star;
			this.SetLevel(0);
		}

		/// <summary>
		/// x|C^Θ
		/// kΑΎΐ
		/// </summary>
		/// <param name="_Lv">Lv</param>
		public override void SetLevel(byte _Lv)
		{
			// The stored level is one above the argument, so SetLevel(0) reads table row 1.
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
			const int ItemID = 3;
			var ItemStat = MyData.Data.DataManager.GetRV3_ItemStatTable(ItemID, _Lv);
			var data = new TableData();

			//load where
			if (ItemStat == null)
			{
				Debug.LogError("!!! Star : Table Load failed(Lv = " + _Lv);
			}
			else
			{
				// Level is set only when the row loads. On failure it stays 0, while Lv_ is at
				// least 1.
				data.Level = _Lv;
				data.debuffTime = ItemStat.ItemStatValue1;
				data.IsAllPlayer = (int)ItemStat.ItemStatValue2;//1 == AllPlayer. 0 == OtherPlayer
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
			if (IsUsable == false)
				return;

			// Count drops before the Owner and CarController null checks, so an early return still
			// spends the item.
			--this.Count;

			if(this.Owner == null)
			{
				return;
			}
			CarController parentCarCtrl = this.Owner.GetComponentInParent<CarController>();
			if(parentCarCtrl == null)
			{
				return;
			}
			CarEvent_Star star = parentCarCtrl.GetComponentInChildren<CarEvent_Star>();
			// The user's current race ranking is passed along with the level data.
			star.Use(data_, parentCarCtrl.RaceInfo.Ranking);
			SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Star_Fire);
		}

		/// <summary>
		/// V[hpf[^
		/// </summary>
		public struct TableData
		{
			public int Level;			//<= Lv
			public float debuffTime;	//<=πΤΤ Έι±Μlπ΅½η±κπ΅α¦Θ’¬ΜT
			public int IsAllPlayer;		//<= 1 == SΜΤςAΙκ Disable 0 ΙκΨ©θ
		}

		/// <summary>
		/// Centralized logical attack AI
		/// Dt@Ος[XΚ
		/// </summary>
		/// <returns>true = dt. flase = ok</returns>
		public bool GetAIDelay()
		{
			CarController car = this.Owner.GetComponentInParent<CarController>();

			// Any control type other than the enum's zero value counts as a delay.
			if((int)car.ControlType != 0)
			{
				return true;
			}		
			
			return false;
		}
	}
}
