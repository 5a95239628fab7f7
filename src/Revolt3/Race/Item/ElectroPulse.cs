/*
 * Defines the EMP item. Its level selects the stat entry at table index 6, which holds radius,
 * duration, decrease rate and decrease time. Use spends a charge, plays the fire sound and hands
 * that data to the owner's car controller to apply.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using MyData.Data;

namespace Revolt3.Race.Item {
	public class ElectroPulse : Base {
		public struct TableData {
			public float Radius;
			public float Duration;
			public float DecreaseRate;
			public float DecreaseTime;
		}

		private TableData data_;
		private GameObject EMPEffect;
		private List<Revolt3.Car.CarController> carList;

		public ElectroPulse() {
			this.Type = TYPE.ElectroPulse;
			SetLevel(0);
		}

		public override void SetLevel(byte _Lv) {
			// The stored level is the argument plus one, so SetLevel(0) from the constructor reads
			// level 1.
			Lv_ = (byte)(_Lv + 1);
			data_ = SetData(Lv_);
		}
		public static TableData SetData(byte _Lv) {
			int Index = 6;

			MyData.Data.RV3_ItemStatTable Data = MyData.Data.DataManager.GetRV3_ItemStatTable(Index, _Lv);
			TableData ret = new TableData();

			// A failed lookup only logs, leaving every field 0 in the returned data.
			if (Data == null) {
				Debug.LogError("!!! ElectroPulse : Table Load failed(Lv = " + _Lv);
			}
			else {
				ret.Radius = Data.ItemStatValue1;
				ret.Duration = Data.ItemStatValue2;
				ret.DecreaseRate = Data.ItemStatValue3;
				ret.DecreaseTime = Data.ItemStatValue4;
			}
			return ret;
		}

		public override void Use() {
			if(!IsUsable) {
				return;
			}

			Count--;

			SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.EMP_Fire, AudioRolloffMode.Linear);

            // GetComponentInParent searches the owner itself first, then its ancestors.
            Revolt3.Car.CarController carController = Owner.GetComponentInParent<Revolt3.Car.CarController>();
            carController.UseElectroPulse(data_, Lv_);
        }
    }
}
