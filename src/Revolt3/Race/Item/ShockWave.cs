/*
 * A race item that loads its stats for the current level from the item stat table and, when used,
 * hands them to the projectile manager's shock wave object. SetLevel has to run before Use or
 * GetAIDelay, because it fills the stat struct that both read. The constructor does this by
 * setting level 0. Use spends one charge and plays the fire sound. GetAIDelay lets a car check
 * whether it is behind the local player and within the warning distance.
 */
using UnityEngine;
using MyData;
using Revolt3.Library;
using Revolt3.Effect;
using Revolt3.Projectile;

namespace Revolt3.Race.Item
{
	/// <summary>
	/// VbN[u
	/// </summary>
    public class ShockWave : Item.Base
    {
        /// <summary>
        /// Stats for the current level. SetLevel replaces them, and Use and GetAIDelay read them.
        /// </summary>
        private TableData data_;

        /// <summary>
        /// RXgN^
        /// </summary>
        public ShockWave()
            : base()
        {
            this.Type = TYPE.ShockWave;
            // Stores level 1, since SetLevel adds one to its argument.
            this.SetLevel(0);
        }

        /// <summary>
        /// x|C^Θ
        /// kΑΎΐ
        /// </summary>
        /// <param name="_Lv">Lv</param>
        public override void SetLevel(byte _Lv)
        {
            // The stored level is one higher than the argument, so 0 becomes 1. The stored value
            // is used both for the table lookup and as the level passed to the projectile. Because
            // of the byte cast, an argument of 255 wraps to 0.
            this.Lv_ = (byte)(_Lv+1);
			data_ = SetData(this.Lv_);			
        }

		/// <summary>
		/// Έ
		/// </summary>
		/// <param name="_Lv">Lv</param>
		/// <returns>½Θ΅³v</returns>
		public static TableData SetData(byte _Lv)
		{
			//static data load
			const int ItemID = 5;
			// Looks up the fixed item id together with the stored level.
			var ItemStat = MyData.Data.DataManager.GetRV3_ItemStatTable(ItemID, _Lv);
			var data = new TableData();

			//load where
			if (ItemStat == null)
			{
				// On a failed load the error is logged and the default struct is returned, so
				// every stat is zero.
				Debug.LogError("!!! ShockWave : Table Load failed(Lv = " + _Lv);
			}
			else
			{
				// Stat columns 1 to 9 map in order onto the struct fields.
				data.shotTime = ItemStat.ItemStatValue1;
				data.shotSpeed = ItemStat.ItemStatValue2;
				data.explosionPower = ItemStat.ItemStatValue3;
				data.explosionRange = ItemStat.ItemStatValue4;
				data.explosionUpward = ItemStat.ItemStatValue5;
				data.stopTime = ItemStat.ItemStatValue6;
				data.SlowTime = ItemStat.ItemStatValue7;
				data.SlowRate = ItemStat.ItemStatValue8;
				data.warningDistance = ItemStat.ItemStatValue9;
			}

			//return new data
			return data;
		}

		/// <summary>
		/// Αζ
		/// </summary>
        public override void Reset()
        {
            base.Reset();
        }

        /// <summary>
        /// ΔJnKόΜΏprΜ»Ζΐ
        /// </summary>
        public override void Restart()
        {
            this.Reset();
        }

        /// <summary>
        /// Θ΅passό2Υ
        /// </summary>
        public override void Use()
        {
            // A failed usability check returns before anything is consumed.
            if (IsUsable == false)
                return;

			// The charge and the sound are spent even when no projectile manager exists to launch
			// the wave.
			--this.Count;
			SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Shokeball_Fire);

            //new move
            if (GameManager.Instance.RaceManager.ProjectileManager != null)
            {
                // TableData is a struct, so the projectile receives a copy of the current stats.
                GameManager.Instance.RaceManager.ProjectileManager.GetShockWave().Use(this.Owner, data_, this.Lv_);
            }
        }

		/// <summary>
		/// logic move into car folder
		/// Dt@Ος[XΚ
		/// </summary>
		/// <returns>true = dt. flase = ok</returns>
		public bool GetAIDelay()
		{
			// Returns true only when the owner's ranking number is higher than the local player's
			// and the two cars are closer than warningDistance. For example, rank 3 against rank 1
			// at a distance of 20 with a warning distance of 30 gives true.
			Car.CarController car = this.Owner.GetComponent<Car.CarController>();

			if (car.RaceInfo.Ranking > Singleton<PlayerManager>.Instance.LocalPlayer.RaceInfo.Ranking)
			{
				//calculate both car from there positions
				Vector3 aiPos = car.Position;
				Vector3 localPlayerPos = Singleton<PlayerManager>.Instance.LocalPlayer.Position;
				if (Vector3.Distance(localPlayerPos, aiPos) < data_.warningDistance)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}


        /// <summary>
        /// V[hpf[^
        /// </summary>
        public struct TableData
        {
            /// <summary>
            /// Every field is zero when the table load fails.
            /// </summary>
            public float shotTime;			//<= Oϊ
            public float shotSpeed;         //<= Lvιl,  Έι xNgΜL³
            public float explosionPower;    //¬
            public float explosionRange;    //­NΆΝΝ
            public float explosionUpward;   //tΤ
            public float stopTime;          //~
            public float SlowTime;			//~
            public float SlowRate;			//¬
            public float warningDistance;	//Ος[XΚ
        }

    }

}
