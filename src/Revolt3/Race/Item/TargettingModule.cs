/*
 * Picks one car to aim an item at, using a box trigger in front of the owner. Init sizes that box
 * to the item's range, and TriggerHandling adds or removes other cars as their collider boxes
 * enter or leave it. After every change, the car closest to the owner's heading becomes Target and
 * the local player's targeting marker follows it. SetTargetInMulti sets Target directly without
 * running that choice, and Stop clears Target and the marker.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Revolt3.Race.Item
{
	/// <summary>
	/// TargettingV[hΗζ
	/// </summary>
	public class TargettingModule
	{
		private BoxCollider targettingCollider;
		private GameObject owner;
		private GameObject target;
		/// <summary>
		/// Holds the cars now inside the box; as a set, the repeated adds from stay events never
		/// count a car twice.
		/// </summary>
		private HashSet<GameObject> hashSet = new HashSet<GameObject>();

		/// <summary>
		/// W
		/// </summary>
		public GameObject Target
		{
			get
			{
				return target;
			}
		}

		/// <summary>
		/// ϊ»
		/// </summary>
		/// <param name="owner">ZbV</param>
		/// <param name="targettingRange">Τ</param>
		public void Init(GameObject owner, float targettingRange)
		{
			this.owner = owner;
			hashSet.Clear();

			//set collider
			var colliderArray = owner.GetComponentsInChildren<BoxCollider>();
			// Takes the first child BoxCollider on the ItemController layer and ignores any
			// others.
			for (int num = 0; num < colliderArray.Length; ++num)
			{
				if (colliderArray[num].gameObject.layer == Constants.Layer.ItemController)
				{
					targettingCollider = colliderArray[num];
					break;
				}
			}
			targettingCollider.enabled = true;
			// Reparenting to the owner makes the box move and turn with the car.
			targettingCollider.transform.parent = owner.transform;
			// The box is 50 units wide, 12 units high, and as deep as the range.
			targettingCollider.size = new Vector3(50, 12, targettingRange);
			// The box's near face sits 5 units ahead of the owner: with range 40, center z is 40/2
			// + 5 = 25, so the box spans z 5 to 45.
			targettingCollider.center = new Vector3(0, 2, targettingCollider.size.z / 2 + 5);
		}

		/// <summary>
		/// }`vCΝθΗζ
		/// </summary>
		public void SetTargetInMulti(GameObject _Target)
		{
			target = _Target;
		}

		public void Stop()
		{
			target = null;

			if(Library.Singleton<PlayerManager>.Instance.IsLocalPlayer(owner))
			{
				if(UISystem.uStage.UI)
				{
					UISystem.uStage.UI.ReleaseTargettingUI();
				}
			}
		}

		public void TriggerHandling(GameObject collisionObject, bool addTo)
		{
			#region ?
			if(collisionObject.layer != Constants.Layer.CarColliderBox)
			{
				return;
			}
			// Maps the hit collider box to its car's root object, so the set and Target hold cars
			// and not colliders.
			GameObject obj = collisionObject.GetComponent<Car.CarTriggerEvent>().CarControl.gameObject;
			if(obj == owner)
			{
				return;
			}
			#endregion

			if(addTo)
			{
				hashSet.Add(obj);
			}
			else
			{
				hashSet.Remove(obj);
			}

			//1 <= objο»ͺ1δΘ―ͺΞj
			Targetting();
		}

		private void Targetting()
		{
			//ͺ»θέγθ
			target = null;
			if (hashSet.Count != 0)
			{
				float min = float.MaxValue;
				foreach (GameObject targetObj in hashSet)
				{
					Vector3 delta = targetObj.transform.position - owner.transform.position;
					// Angle from the owner's forward to the car, from 0 to 180 degrees, so a car
					// straight ahead beats a nearer car off to the side.
					float angle = Vector3.Angle(owner.transform.forward, delta);
					if (angle < min)
					{
						min = angle;
						target = targetObj;
					}
				}
			}

			if(Library.Singleton<PlayerManager>.Instance.IsLocalPlayer(owner))
			{
				if(target == null)
				{
					if(UISystem.uStage.UI)
					{
						UISystem.uStage.UI.ReleaseTargettingUI();
					}
				}
				else
				{
					if (UISystem.uStage.UI)
					{
						UISystem.uStage.UI.SetTargettingUI(target);
					}
				}
			}
		}
	}
}
