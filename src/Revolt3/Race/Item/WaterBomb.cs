using Revolt3.Car;
using Revolt3.Effect;
using Revolt3.Library;
using Revolt3.Mode;
using Revolt3.Projectile;
using UnityEngine;
using MyData;

namespace Revolt3.Race.Item
{
	/// <summary>
	/// EH[^[LbN
	/// </summary>
	public class WaterBomb : Item.Base
	{
		private TableData data_;
		private TargettingModule targettingModule;

		private CarController ownerCarCtrl_;
		/// <summary>
		/// Keeps the trigger handlers from being subscribed or removed twice.
		/// </summary>
		private bool IsLinkedDelegate;

		/// <summary>
		/// RXgN^
		/// </summary>
		public WaterBomb()
			: base()
		{
			this.Type = TYPE.WaterBomb;
			this.SetLevel(0);
			targettingModule = new TargettingModule();
			IsLinkedDelegate = false;
			// Set after SetLevel, so a new WaterBomb always starts with one charge.
			this.Count = 1;//<= lv4ό€Λ2N
		}

		/// <summary>
		/// x|C^Θ
		/// kΑΎΐ
		/// </summary>
		/// <param name="_Lv">Lv</param>
		public override void SetLevel(byte _Lv)
		{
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
			const int ItemID = 2;
			var ItemStat = MyData.Data.DataManager.GetRV3_ItemStatTable(ItemID, _Lv);
			var data = new TableData();

			//load where
			if (ItemStat == null)
			{
				Debug.LogError("!!! WaterBomb : Table Load failed(Lv = " + _Lv);
			}
			else
			{
				data.TargetRange = ItemStat.ItemStatValue1;
				data.ShootAngle = ItemStat.ItemStatValue2;
				data.ShootSpeed = ItemStat.ItemStatValue3;
				data.Duration = ItemStat.ItemStatValue4;
				data.ExplosionRange = ItemStat.ItemStatValue5;
				data.StopTime = ItemStat.ItemStatValue6;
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

			--this.Count;
			// Handlers are removed before firing, so later trigger events can't change the target
			// after use.
			ReleaseDelegate();
			SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.WaterBomb_Fire);

			// The car is read from Owner itself, while the other items search its parents.
			ownerCarCtrl_ = Owner.GetComponent<Car.CarController>();
			if(GameManager.Instance.RaceManager.ProjectileManager != null)
			{
				// projectile
				Projectile.Projectile projectile = GameManager.Instance.RaceManager.ProjectileManager.Get(Item.Base.TYPE.WaterBomb);
				GameObject target = null;
				// In replay, the target comes from the recorded ranking index. In live play, the
				// target's ranking is recorded, or -1 when there is no target.
				if (ReplayMgr.Ins.State == ReplayMgr.STATE.Replay)
				{
					target = Library.Singleton<PlayerManager>.Instance.GetPlayerObj(ownerCarCtrl_.GetReplayItemTarget());
				}
				else
				{
					if (targettingModule.Target != null)
					{
						target = targettingModule.Target;
					}

					if (target != null)
					{
						// The ranking is narrowed to sbyte for the replay record.
						sbyte index = (sbyte)target.GetComponent<CarController>().RaceInfo.Ranking;
						ownerCarCtrl_.SetReplayItemEvent(index);
					}
					else
					{
						ownerCarCtrl_.SetReplayItemEvent(-1);
					}
				}

				MoveStrategy moveStrategy;
				Transform targetTransform = null;
				if (target == null)
				{
					// With no target, the bomb is thrown in a parabola at full ShootSpeed.
					moveStrategy = new Parabola(data_.ShootAngle, data_.ShootSpeed, 0);
				}
				else
				{
					// Homing uses a tenth of the table speed. Example: ShootSpeed 30 gives 3.
					moveStrategy = new FollowTarget(data_.ShootAngle, data_.ShootSpeed / 10);
					targetTransform = target.transform;
				}
				// The WaterPrison effect gets the shifted level Lv_ and this level's explosion
				// range and stop time.
				projectile.Initialize(
					this.Type,
					Projectile.Projectile.ShootPos.Forward,
					data_.Duration,
					moveStrategy,
					this.Owner.transform,
					targetTransform,
					EffectType.WaterBombExplosion,
					new WaterPrison(projectile.gameObject, Lv_, data_.ExplosionRange, data_.StopTime)
				);
			}

			// This runs even when no ProjectileManager exists. In that case the charge is spent
			// and no projectile is fired.
			targettingModule.Stop();
		}

		/// <summary>
		/// logic move into car folder
		/// Dt@Ος[XΚ
		/// </summary>
		/// <returns>true = dt. flase = ok</returns>
		public bool GetAIDelay()
		{
			if(this.GetTarget() == null)
			{
				return false;
			}

			CarController car = this.GetTarget().GetComponent<CarController>();

			// True only when the target's control type is the enum's zero value, the opposite of
			// Star's test.
			if((int)car.ControlType == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Αζ
		/// </summary>
		public override void Reset()
		{
			// Clears the target and UI, then unhooks the triggers, so a reset item stops
			// retargeting.
			base.Reset();
			targettingModule.Stop();
			ReleaseDelegate();
		}

		/// <summary>
		/// ΔJnKόΜΏprΜ»Ζΐ
		/// </summary>
		public override void Restart()
		{
			// Restarting is the same as a full Reset.
			Reset();
		}


		/// <summary>
		/// V[hpf[^
		/// </summary>
		public struct TableData
		{
			public float TargetRange;	//Τ
			public float ShootAngle;	//ΛIpx
			public float ShootSpeed;	//ΛIΩ³
			public float Duration;		//<=Τt @lv0,10 | lv1,20 | lv2,30 | lv3,40 | lv4,50
			public float ExplosionRange;//ΰt
			public float StopTime;		//<=t		lv0,2.5| lv1,3.0 | lv2,3.5 | lv3,4.0 | lv4 4.5
		}


		//=== βΤπΗζ ===//
		public GameObject GetTarget()
		{
			return targettingModule.Target;
		}

		/// <summary>
		/// }`vCΝθΗζ
		/// </summary>
		public void SetTargetInMulti(GameObject _Target)
		{
			targettingModule.SetTargetInMulti(_Target);
		}



		//=== flag LeveΟ ===//

		/// <summary>
		/// itemΜAPΜϊ»
		/// </summary>
		/// <param name="ItemController">ItemController</param>
		public override void Activate(ItemController ItemController)
		{
			#region ?
			base.Activate(ItemController);
			// The box size comes from the level loaded now. A later SetLevel does not resize it.
			targettingModule.Init(Owner, data_.TargetRange);
			// itemController must be set before RegistDelegate subscribes to it.
			itemController = ItemController;
			RegistDelegate();
			#endregion
		}

		/// <summary>
		/// ͺbh
		/// </summary>
		private void RegistDelegate()
		{
			if (IsLinkedDelegate == true)
				return;

			IsLinkedDelegate = true;
			itemController.onTriggerEnterDelegate += OnTriggerEnter;
			itemController.onTriggerStayDelegate += OnTriggerStay;
			itemController.onTriggerExitDelegate += OnTriggerExit;
		}

		/// <summary>
		/// ͺbh
		/// </summary>
		private void ReleaseDelegate()
		{
			if (IsLinkedDelegate == false)
				return;

			IsLinkedDelegate = false;
			itemController.onTriggerEnterDelegate -= OnTriggerEnter;
			itemController.onTriggerStayDelegate -= OnTriggerStay;
			itemController.onTriggerExitDelegate -= OnTriggerExit;
		}

		/// <summary>
		/// Τ©ηoι
		/// </summary>
		/// <param name="other">Next my enter the collision body's collider..</param>
		public void OnTriggerEnter(Collider other)
		{
			// Trigger events are ignored once the item is not usable.
			if (IsUsable == false)
				return;

			targettingModule.TriggerHandling(other.gameObject, true);
		}

		/// <summary>
		/// Τ𜣫οι
		/// </summary>
		/// <param name="other">Other's collider that stays in my collision.</param>
		public void OnTriggerStay(Collider other)
		{
			if (IsUsable == false)
				return;

			targettingModule.TriggerHandling(other.gameObject, true);
		}

		/// <summary>
		/// Τ©ηoιοι
		/// </summary>
		/// <param name="other">Other's collider which went out of my collision.</param>
		public void OnTriggerExit(Collider other)
		{
			if (IsUsable == false)
				return;

			// An exit removes the car, and a target is picked again from those left.
			targettingModule.TriggerHandling(other.gameObject, false);
		}
	}
}
