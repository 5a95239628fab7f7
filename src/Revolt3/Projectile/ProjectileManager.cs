/*
 * Keeps the race's projectile objects under one persistent parent object and hands them out for
 * reuse. Firework, water bomb and butter objects come from three game-object pools and go back
 * through Release. Of these, only butter is tracked in activatedProjectiles, so Update can return
 * it once it reports inactive. Shock waves, power rockets, ice bullets and ice zones are cloned
 * from prototype components loaded in the constructor and kept in lists, where an idle entry is
 * reused before a new clone is made. Restart stops everything for a new race, and ReleaseAll and
 * OnDestroy tear it all down.
 */
using System.Collections.Generic;

using UnityEngine;

using Revolt3.Library;
using Revolt3.Race.Item;

namespace Revolt3.Projectile {
	public class ProjectileManager {
		#region SerializeField variable

		private const string Path = "Projectiles.dat";
		private const string fireworkPath = "Firework";
		private const string waterBombPath = "WaterBomb";
		private const string butterPath = "Oil";

		#endregion

		#region non-SerializeField variable

		/// <summary>
		/// Holds only butter projectiles, added in GetAndRegistProjectile; Update polls them and
		/// returns the inactive ones to their pool.
		/// </summary>
		private List<Projectile> activatedProjectiles; // 충돌이벤트를 갖는 전체리스트
		/// <summary>
		/// Scratch list filled and emptied within each Update pass, so inactive entries are
		/// released after the scan instead of being removed from activatedProjectiles while it is
		/// being walked.
		/// </summary>
		private List<Projectile> removeList; // 검토해서 삭제할 리스트

		/// <summary>
		/// Parent of every pooled and cloned projectile. It is found by name or created in the
		/// constructor and kept across scene loads, so later managers reuse the same object until
		/// OnDestroy destroys it.
		/// </summary>
		private GameObject projectiles; // 오브젝트들의 부모

		private GameObject waterBombOriginal;
		private GameObject butterOriginal;
		private GameObject fireworkOriginal;

		private MemoryPoolForGameObject fireworkPool;
		private MemoryPoolForGameObject waterBombPool;
		private MemoryPoolForGameObject butterPool;

		private bool isUpdate;
		/// <summary>
		/// Earliest Time.time at which Update does its next sweep; each sweep pushes it 0.5 seconds
		/// ahead.
		/// </summary>
		private float updateTime;

		private P_ShockWave originalShockWave;
		private P_PowerRocket originalPowerRocket;
		private P_IceBullet originalIceBullet;
		/// <summary>
		/// Static, like the shock wave, ice bullet and ice zone lists below, so it is shared by all
		/// managers, and each constructor overwrites it with its own loaded prototype.
		/// </summary>
		private static Revolt3.Race.Item.IceZone originalIceZone;

		/// <summary>
		/// Unlike the other three clone lists, this one belongs to the instance, so a new manager
		/// starts with no rockets.
		/// </summary>
		private List<P_PowerRocket> PowerRocketList = new List<P_PowerRocket>();

		#endregion

		#region constructor

		public ProjectileManager() {
			projectiles = GameObject.Find(Constants.StrProejctileParentObject);
			
			if(projectiles == null) {
				projectiles = new GameObject(Constants.StrProejctileParentObject);
			
				GameObject.DontDestroyOnLoad(projectiles);
			}

			activatedProjectiles = new List<Projectile>();
			removeList = new List<Projectile>();

			fireworkOriginal = BundleMgr.Ins.LoadAsset(Path, fireworkPath) as GameObject;
			waterBombOriginal = BundleMgr.Ins.LoadAsset(Path, waterBombPath) as GameObject;
			butterOriginal = BundleMgr.Ins.LoadAsset(Path, butterPath) as GameObject;

			fireworkPool = new MemoryPoolForGameObject(fireworkOriginal, Constants.EffectCount, projectiles, 2, true);
			waterBombPool = new MemoryPoolForGameObject(waterBombOriginal, Constants.EffectCount, projectiles, 2, true);
			butterPool = new MemoryPoolForGameObject(butterOriginal, Constants.EffectCount, projectiles, 2, true);


			GameObject shockWave = BundleMgr.Ins.LoadAsset(Path, "ShockWave") as GameObject;
			// If the loaded prefab lacks the component, it is added to the asset itself so that
			// every clone made from it carries one. The same fallback repeats for the other three
			// prototypes.
			originalShockWave = shockWave.GetComponent<P_ShockWave>(); // Prefabdl GetComponent함수 쓰면 현재 내 자식중에 있는지 체크하는 거라 경고뜸...
			if(originalShockWave == null) {
				originalShockWave = shockWave.AddComponent<P_ShockWave>();
			}

			GameObject powerRocekt = BundleMgr.Ins.LoadAsset(Path, "PowerRocket") as GameObject;
			originalPowerRocket = powerRocekt.GetComponent<P_PowerRocket>(); // Prefabdl GetComponent함수 쓰면 현재 내 자식중에 있는지 체크하는 거라 경고뜸...
			if (originalPowerRocket == null) {
				originalPowerRocket = powerRocekt.AddComponent<P_PowerRocket>();
			}

			GameObject iceBullet = BundleMgr.Ins.LoadAsset(Path, "IceBullet") as GameObject;
			originalIceBullet = iceBullet.GetComponent<P_IceBullet>(); // Prefabdl GetComponent함수 쓰면 현재 내 자식중에 있는지 체크하는 거라 경고뜸...
			if (originalIceBullet == null) {
				originalIceBullet = iceBullet.AddComponent<P_IceBullet>();
			}

			GameObject iceZone = BundleMgr.Ins.LoadAsset(Path, "IceZone") as GameObject;
			originalIceZone = iceZone.GetComponent<Revolt3.Race.Item.IceZone>(); // Prefabdl GetComponent함수 쓰면 현재 내 자식중에 있는지 체크하는 거라 경고뜸...
			if (originalIceZone == null) {
				originalIceZone = iceZone.AddComponent<Revolt3.Race.Item.IceZone>();
			}

			if(ShockWaveList == null) {
				ShockWaveList = new List<P_ShockWave>();
			}
			if (PowerRocketList == null) {
				PowerRocketList= new List<P_PowerRocket>();
			}
			if (IceBulletList == null) {
				IceBulletList = new List<P_IceBullet>();
			}
			if (IceZoneList == null) {
				IceZoneList = new List<Revolt3.Race.Item.IceZone>();
			}

			isUpdate = true;
			updateTime = Time.time;
		}

		private static List<P_ShockWave> ShockWaveList = new List<P_ShockWave>();
		private static List<P_IceBullet> IceBulletList = new List<P_IceBullet>();
		private static List<Revolt3.Race.Item.IceZone> IceZoneList = new List<Revolt3.Race.Item.IceZone>();
		#endregion

		#region public function

		/// <summary>
		/// Sweeps at most twice a second. At Time.time 10.0 with updateTime 10.0 it scans and sets
		/// updateTime to 10.5, and calls at 10.2 or 10.4 return at the check below.
		/// </summary>
		public void Update() {
			if(!isUpdate) {
				return;
			}

			if(updateTime > Time.time) {
				return;
			}
			updateTime = Time.time + 0.5f;
			for(int cnt = 0; cnt < activatedProjectiles.Count; cnt++) {
				if(!activatedProjectiles[cnt].IsActived) {
					removeList.Add(activatedProjectiles[cnt]);
				}
			}

			// 삭제함
			for(int cnt = 0; cnt < removeList.Count; cnt++) {
				// Releasing while walking removeList, not activatedProjectiles, keeps the scan
				// above from skipping entries as that list shrinks.
				Release(removeList[cnt]);
				activatedProjectiles.Remove(removeList[cnt]);
			}

			// removeList 정리
			removeList.Clear();
		}

		/// <summary>
		/// Only the three pooled types map to a pool; any other type, including those handed out by
		/// the clone methods, yields null.
		/// </summary>
		private MemoryPoolForGameObject GetMemoryPool(Base.TYPE type) {
			switch(type) {
				case Base.TYPE.FireWork:
					return fireworkPool;

				case Base.TYPE.WaterBomb:
					return waterBombPool;

				case Base.TYPE.Butter:
					return butterPool;

			}

			return null;
		}
		/// <summary>
		/// Stops the body's motion and puts it to sleep before pooling, so a reused object does not
		/// resume with old velocity; GetAndRegistProjectile clears velocity and wakes it again.
		/// </summary>
		public void Release(Projectile projectile) {
			projectile.attachedRigidbody.velocity = Vector3.zero;
			projectile.attachedRigidbody.Sleep();

			MemoryPoolForGameObject memPool = GetMemoryPool(projectile.ItemType);

			memPool.Release(projectile.gameObject);

			// 삭제하는 오브젝트가 기름일 경우 리스트에서 아이템객체 제거
			if(projectile.ItemType == Base.TYPE.Butter) {
				activatedProjectiles.Remove(projectile);
			}
		}

		// 게임오브젝트 반환
		public Projectile Get(Base.TYPE type) {
			return GetAndRegistProjectile(type);
		}
		/// <summary>
		/// Reuses the first shock wave whose IsMove is false. When all are moving, a new clone is
		/// parented under the shared object and added to the list, so the list only grows until
		/// ReleaseAll. GetPowerRocket and GetIceBullet follow the same pattern.
		/// </summary>
		public P_ShockWave GetShockWave() {
			P_ShockWave attack = null;
			for(int i = 0; i < ShockWaveList.Count; i++) {
				if (ShockWaveList[i].IsMove == false) {
					attack = ShockWaveList[i];
					break;
				}
			}

			if(attack == null) {
				attack = GameObject.Instantiate<P_ShockWave>(originalShockWave);
				attack.transform.parent = projectiles.transform;
				ShockWaveList.Add(attack);
			}
			return attack;
		}

		public P_PowerRocket GetPowerRocket() {
			P_PowerRocket attack = null;
			for (int i = 0; i < PowerRocketList.Count; i++) {
				if (PowerRocketList[i].IsMove == false) {
					attack = PowerRocketList[i];
					break;
				}
			}

			if (attack == null) {
				attack = GameObject.Instantiate<P_PowerRocket>(originalPowerRocket);
				attack.transform.parent = projectiles.transform;
				PowerRocketList.Add(attack);
			}
			return attack;
		}
		public P_IceBullet GetIceBullet() {
			P_IceBullet attack = null;
			for (int i = 0; i < IceBulletList.Count; i++) {
				if (IceBulletList[i].IsMove == false) {
					attack = IceBulletList[i];
					break;
				}
			}

			if (attack == null) {
				attack = GameObject.Instantiate<P_IceBullet>(originalIceBullet);
				attack.transform.parent = projectiles.transform;
				IceBulletList.Add(attack);
			}
			return attack;
		}
		/// <summary>
		/// Same reuse scheme as GetShockWave, but an entry counts as idle by IsActived instead of
		/// IsMove.
		/// </summary>
		public Revolt3.Race.Item.IceZone GetIceZone() {
			Revolt3.Race.Item.IceZone attack = null;
			for (int i = 0; i < IceZoneList.Count; i++) {
				if (IceZoneList[i].IsActived == false) {
					attack = IceZoneList[i];
					break;
				}
			}

			if (attack == null) {
				attack = GameObject.Instantiate<Revolt3.Race.Item.IceZone>(originalIceZone);
				attack.transform.parent = projectiles.transform;
				IceZoneList.Add(attack);
			}
			return attack;
		}
		#endregion

		#region private function

		private Projectile GetAndRegistProjectile(Base.TYPE type) {
			Projectile projectile = null;

			MemoryPoolForGameObject memPool = GetMemoryPool(type);
			GameObject gameObj = memPool.Get();

			if (gameObj != null) {
				projectile = gameObj.GetComponent<Projectile>();

				if (projectile != null) {
					projectile.attachedRigidbody.velocity = Vector3.zero;
					projectile.attachedRigidbody.WakeUp();

					// 기름인 경우만 리스트에 등록하여 자체 체크로 삭제해주는 형태를 취하고 있다.
					if(type == Base.TYPE.Butter) {
						// Other pooled types are not tracked, so Update never returns them; they
						// go back to the pool only through a direct Release call.
						activatedProjectiles.Add(projectile);
					}
				}
			}

			return projectile;
		}
		#endregion

		/// <summary>
		/// Tracked butter objects are destroyed outright instead of being returned to their pool.
		/// Every cloned shock wave, rocket, ice bullet and ice zone is told to Finish but stays in
		/// its list for reuse.
		/// </summary>
		public void Restart() {
			// 기름
			for(int i = 0; i < activatedProjectiles.Count; i++) {
				if(activatedProjectiles[i] != null) {
					GameObject.Destroy(activatedProjectiles[i].gameObject);
				}
			}
			activatedProjectiles.Clear();

			// ShockWave
			for (int i = 0; i < ShockWaveList.Count; i++) {
				ShockWaveList[i].Finish();
			}

			// PowerRocket
			for (int i = 0; i < PowerRocketList.Count; i++) {
				PowerRocketList[i].Finish();
			}

			// IceBullet
			for (int i = 0; i < IceBulletList.Count; i++) {
				IceBulletList[i].Finish();
			}
			for (int i = 0; i < IceZoneList.Count; i++) {
				IceZoneList[i].Finish();
			}
		}

		/// <summary>
		/// Empties the three pools and forgets tracked butter, then passes every cloned entry to
		/// Destroy and clears the four clone lists. Three of those lists are static, so this also
		/// affects any other manager.
		/// </summary>
		public void ReleaseAll() {
			if(fireworkPool != null) {
				fireworkPool.ReleaseAll();
			}

			if(waterBombPool != null) {
				waterBombPool.ReleaseAll();
			}

			if(butterPool != null) {
				butterPool.ReleaseAll();
			}

			if(activatedProjectiles != null) {
				activatedProjectiles.Clear();
			}

			if(ShockWaveList != null) {
				for(int i = 0; i < ShockWaveList.Count; i++) {
					GameObject.Destroy(ShockWaveList[i]);
				}
				ShockWaveList.Clear();
			}
			if(PowerRocketList != null) {
				for(int i = 0; i < PowerRocketList.Count; i++) {
					GameObject.Destroy(PowerRocketList[i]);
				}
				PowerRocketList.Clear();
			}
			if(IceBulletList != null) {
				for(int i = 0; i < IceBulletList.Count; i++) {
					GameObject.Destroy(IceBulletList[i]);
				}
				IceBulletList.Clear();
			}
			if (IceZoneList != null) {
				for (int i = 0; i < IceZoneList.Count; i++) {
					GameObject.Destroy(IceZoneList[i]);
				}
				IceZoneList.Clear();
			}
		}

		public void OnDestroy() {
			ReleaseAll();

			// Destroying the parent last removes the persistent object made in the constructor,
			// along with any children still under it.
			GameObject.Destroy(projectiles);
		}
	}
}
