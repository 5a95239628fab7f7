/*
 * Turns the attached BoxCollider into a forward trigger zone and forwards cars entering or staying
 * in it to the parent AIUnityVer as avoidance input. Setting must run before any trigger event,
 * because it is the only place aIUnityVer is assigned.
 */
using UnityEngine;

using Revolt3.Car;

namespace Revolt3.AI
{
    /// <summary>
    /// 자동차보다 huristic하게 찍어놓은 특정 AI 지점들을 먼저 트리거로 검출하여 회피하는 방식을 추구!
    /// </summary>
    public class AICollision : MonoBehaviour
    {
        BoxCollider col;

        AIUnityVer aIUnityVer = null;

        public CarController CarControl { get; private set; } = null;

        private void Start()
        {
            // The CarController may sit on this object or on a parent, so both are searched.
            CarControl = GetComponent<CarController>();
            if(CarControl == null)
            {
                CarControl = GetComponentInParent<CarController>();
            }
        }

        public void Setting(MyData.Data.RV3_AICarSettingTable v_CarSetting)
        {
            if (aIUnityVer == null)
            {
                aIUnityVer = GetComponentInParent<AIUnityVer>();
            }

            aIUnityVer.Setting(v_CarSetting);

            if(col == null)
            {
                col = GetComponent<BoxCollider>();
            }

            col.isTrigger = true;

            // The box is stretched along local z and its center shifted by half that length, so it
            // starts at the local origin and reaches forward. For example, an area of 6 gives
            // size.z 6 and center.z 3, spanning z 0 to 6.
            Vector3 size = col.size;
            Vector3 position = col.center;
            size.z = v_CarSetting.AICarFrontCrashArea;
            position.z = v_CarSetting.AICarFrontCrashArea / 2f;

            col.size = size;
            col.center = position;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Entering refreshes the avoidance timer and picks a side away from the other object.
            // Staying only keeps the timer alive.
            aIUnityVer.EvasionSteering(other.transform.position);
        }

        private void OnTriggerStay(Collider other)
        {
            aIUnityVer.EvasionSteeringUpdateTime();
        }
    }
}
