/*
 * Holds a booster's tuning (boost value, duration and deceleration time) and spends one use when
 * Use is called; the boost itself is applied outside this class.
 */
using System;

using UnityEngine;

using MyData.Data;

namespace Revolt3.Race.Item {
	[System.Serializable]
	public class BoosterItem : Base {
		public float IncreaseTime = 0.0f;
		public float Value = 1.25f;
		public float DurationTime = 1.0f;
		public float DecelerationTime = 0.5f;

		public BoosterItem() {
			this.Type = Base.TYPE.Booster;
		}

		public BoosterItem(TYPE v_Type, int v_TableIndex = 0) {
			this.Type = v_Type;

			this.Value = 1.25f;
			this.DurationTime = 1.0f;
			this.DecelerationTime = 0.50f;
		}

		/// <summary>
		/// Copies Value, DurationTime and DecelerationTime, but not IncreaseTime.
		/// </summary>
		public void Set(BoosterItem v_b) {
			Value = v_b.Value;
			DurationTime = v_b.DurationTime;
			DecelerationTime = v_b.DecelerationTime;
		}

		public void Set(float v_Torgue, float v_DurationeTime) {
			Value = v_Torgue;
			DurationTime = v_DurationeTime;
		}

		public override void SetLevel(byte _Lv) {

		}

		public override void Use() {
			// Nothing. Effect를 Factory에서 불러옴
			if (!IsUsable) {
				return;
			}

			Count--;
		}
	}
}
