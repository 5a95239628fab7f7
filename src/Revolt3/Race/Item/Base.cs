/*
 * Base state for race items: type, count, level and owner, with subclasses providing Use and
 * SetLevel. Activate binds the item to a controller and its owner and makes it usable; Reset and
 * Restart clear the owner and count. ConvertItemIndex maps a type to its zero-based slot.
 */
using System;

using UnityEngine;

namespace Revolt3.Race.Item {
	public abstract class Base {
		public enum TYPE {
			None = -1,
			Booster = 0,
			FireWork,
			WaterBomb,
			Star,
			PowerRocket,
			ShockWave,
			ElectroPulse,
			IceBullet,
			SmokeShell,
			Butter,
			Shield,
			SuperBooster,
			NitroFuel,
			Max
		}

		// 아이템 개수
		public const int ItemCount = 13;
		/// <summary>
		/// ItemCount matches the 13 members from Booster to NitroFuel.
		/// </summary>
		public const int ItemStartIndex = 0;
		public const TYPE FirstItem = TYPE.Booster;
		public const TYPE LastItem = TYPE.NitroFuel;

		public TYPE Type { get; protected set; }
		public int Count { get; protected set; }
		public byte Lv_ { get; protected set; }
		public GameObject Owner { get; protected set; }

		public bool IsUsable {
			get {
				return Count > 0;
			}
		}

		protected Revolt3.Car.ItemController itemController;

		public virtual void Activate(Revolt3.Car.ItemController _itemController) {
			// Activation grants exactly one use, so IsUsable becomes true.
			Count = 1;

			this.itemController = _itemController;

			this.Owner = _itemController.Owner;
		}
		public virtual void Reset() {
			this.Owner = null;
			Count = 0;
		}
		public virtual void Restart() {
			Reset();
		}
		public static int ConvertItemIndex(TYPE type) {
			// None and Max fall outside the range and yield -1; IceBullet (7) maps to 7 - 0 + 0 =
			// 7.
			if (type < TYPE.Booster || type > TYPE.NitroFuel) {
				return -1;
			}
			return (int)type - (int)FirstItem + ItemStartIndex;
		}

		public abstract void Use();
		public abstract void SetLevel(byte _Lv);
	}
}
