/*
 * Drops an oil slick on the track. Use spends one charge, then SetPosition casts a ray down onto
 * the track layer and takes a pooled butter projectile from the race's ProjectileManager. That
 * projectile is set up with a Slide effect and with duration and size from the item stat table.
 */
using System;

using UnityEngine;

using Revolt3.Effect;
using MyData.Data;
using Revolt3.Library;

using Revolt3.Projectile;

namespace Revolt3.Race.Item {
	public class Butter : Base {
		#region

		public struct TableData {
			public float Duration;
			public float EffectDuration;
			public float AppendedAngularDrag;
			public float Scale;
		}

		#endregion
		//카트가 이동하 며 아래로 기름을 떨어뜨려 다른 플레이어에게 회전력을 전달한다.
		// 소유 자식 투사체 게임오브젝트

		private TableData data_;
		private Revolt3.Projectile.Projectile butter; // 실제 충돌이벤트가 일어나는 오브젝트

		public Butter() {
			this.Type = TYPE.Butter;
			SetLevel(0);
		}

		public override void SetLevel(byte _Lv) {
			// The stored level is one above the argument, so the constructor's SetLevel(0) reads
			// table index 9 at level 1.
			Lv_ = (byte)(_Lv + 1);
			data_ = SetData(Lv_);
		}

		public static TableData SetData(byte _Lv) {
			int Index = 9;

			MyData.Data.RV3_ItemStatTable Data = MyData.Data.DataManager.GetRV3_ItemStatTable(Index, _Lv);

			TableData ret = new TableData();
			// On a failed lookup the error is only logged, and every field of the returned data
			// stays 0.
			if (Data == null) {
				Debug.LogError("!!! Star : Table Load failed(Lv = " + _Lv);
			}
			else {
				ret.Duration = Data.ItemStatValue1;
				ret.EffectDuration = Data.ItemStatValue2;
				ret.AppendedAngularDrag = Data.ItemStatValue3;
				ret.Scale = Data.ItemStatValue4;
			}
			return ret;
		}

		public override void Use() {
			if(!IsUsable) {
				return;
			}

			Count--;

			SetPosition(Owner.transform.position);
		}
		public void Use(Vector3 _Pos) {
			if(!IsUsable) {
				return;
			}

			Count--;

			SetPosition(_Pos);
		}

		private void SetPosition(Vector3 _Pos) {
			SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Butter, AudioRolloffMode.Linear);

			// 맵에 기름 정보 등록.
			Ray ray = new Ray(_Pos + Constants.Vec3.Up, Vector3.down);
			RaycastHit hit;
			// If the ray from above the position finds no track within 100 units, nothing is
			// placed, yet Use has already taken the charge.
			if(Physics.Raycast(ray, out hit, 100, Constants.LayerMask.Track)) {
				if(GameManager.Instance.RaceManager.ProjectileManager != null) {
					butter = GameManager.Instance.RaceManager.ProjectileManager.Get(TYPE.Butter);
					if(butter != null) {
						butter.Initialize(
							this.Type,
							Vector3.zero,
							data_.Duration,
							null,
							this.Owner.transform,
							null,
							EffectType.None,
							new Revolt3.Projectile.Slide(butter.gameObject, this.Lv_, data_.EffectDuration, data_.AppendedAngularDrag)
							);
						butter.transform.position = hit.point;
						butter.transform.up = hit.normal;

						butter.GetComponent<ManagedEffect>().SetDuration(data_.Duration);

						ParticleSystem particle = butter.GetComponentInChildren<ParticleSystem>();
						particle.Clear();
						particle.Play();
						// Scale sets both the particle size and the collider footprint: Scale 1.5
						// gives a startSize of 15 and a 9 by 2 by 9 box.
						particle.startSize = 10f * data_.Scale;

						// Scale을 조절
						butter.GetComponent<BoxCollider>().size = new Vector3(6f * data_.Scale, 2, 6f * data_.Scale);
					}
				}
			}
		}

		public override void Reset() {
			base.Reset();
		}

		public override void Restart() {
			Reset();
		}
	}
}
