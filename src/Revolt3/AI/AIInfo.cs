/*
 * Holds one AI car's setting row and item-use value, and writes that row's three item group levels
 * into a caller-supplied level array. The public Set overloads resolve a setting id, from a group
 * table slot or directly, through DataManager, then all end in the first overload. It also builds
 * a fixed array of ten CarSettingInfo entries from the same row.
 */
using UnityEngine;

using MyData.Data;

namespace Revolt3.AI
{
    /// <summary>
    /// AI한명의 정보를 가짐
    /// </summary>
    public class AIInfo : MonoBehaviour
    {
        /// <summary>
        /// 아이템 사용 세팅값
        /// </summary>
        public int ItemUseSetting { get; private set; }

        /// <summary>
        /// Stays null until one of the Set overloads runs.
        /// </summary>
        public MyData.Data.RV3_AICarSettingTable CarSetting { get; private set; } = null;

        /// <summary>
        /// AI 세부 세팅 정보
        /// </summary>
        public readonly CarSettingInfo[] carSettings = new CarSettingInfo[10];

        /// <summary>
        /// AI값세팅
        /// </summary>
        public void Set(MyData.Data.RV3_AICarSettingTable _CarSetting, int _ItemUseSetting, ref byte[] _Lv)
        {
            CarSetting = _CarSetting;

            // Each entry receives its own index, so the per-index getters below can choose a value
            // per slot.
            for (int _iNum = 0; _iNum < carSettings.Length; ++_iNum)
            {
                carSettings[_iNum] = new CarSettingInfo(CarSetting, _iNum);
            }

            ItemUseSetting = _ItemUseSetting;

            // Table levels are stored one lower in the array: a group level of 1 is written as 0.
            // The array must have at least 12 elements, because indices up to 11 are written.
            // Index 0 is never touched.
            byte _Get = (byte)(CarSetting.AICarItem1GroupLevel - 1);
            // Group 1 fills slots 1, 4 and 7. Group 2 fills slots 2, 3 and 5. Group 3 fills slots
            // 6, 8, 9, 10 and 11.
            _Lv[1] = _Get;
            _Lv[4] = _Get;
            _Lv[7] = _Get;
            _Get = (byte)(CarSetting.AICarItem2GroupLevel - 1);
            _Lv[2] = _Get;
            _Lv[3] = _Get;
            _Lv[5] = _Get;
            _Get = (byte)(CarSetting.AICarItem3GroupLevel -1);
            _Lv[6] = _Get;
            _Lv[8] = _Get;
            _Lv[11] = _Get;
            _Lv[9] = _Get;
            _Lv[10] = _Get;
        }

        /// <summary>
        /// 셋팅값 적용
        /// </summary>
        public void Set(MyData.Data.RV3_AICarGroupTable carGroup, int index, ref byte[] _Lv)
        {
            // The same index selects both the car-setting id and the item setting from the group
            // row.
            int carSetting = GetCarSetting(carGroup, index);

            Set(MyData.Data.DataManager.GetRV3_AICarSettingTable(carSetting), GetItemSetting(carGroup, index), ref _Lv);
        }

        public void Set(int _carSettingValue, ref byte[] _Lv)
        {
            // A setting id given directly has no group row to read an item setting from, so the
            // item-use value is fixed at 1.
            Set(MyData.Data.DataManager.GetRV3_AICarSettingTable(_carSettingValue), 1, ref _Lv);
        }

        /// <summary>
        /// Player_Level1, 2, 3에 따른 패턴 값
        /// </summary>
        int GetCarSetting(MyData.Data.RV3_AICarGroupTable _carGroup, int _Index)
        {
            // Only indices 1 to 9 map to a group column. Any other index yields id 0, which is
            // then passed to DataManager like any other id.
            switch (_Index)
            {
                case 1:
                    return _carGroup.AICarSetting1;
                case 2:
                    return _carGroup.AICarSetting2;
                case 3:
                    return _carGroup.AICarSetting3;
                case 4:
                    return _carGroup.AICarSetting4;
                case 5:
                    return _carGroup.AICarSetting5;
                case 6:
                    return _carGroup.AICarSetting6;
                case 7:
                    return _carGroup.AICarSetting7;
                case 8:
                    return _carGroup.AICarSetting8;
                case 9:
                    return _carGroup.AICarSetting9;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// AIItemSetting1~9세팅에 따른 패턴 값
        /// </summary>
        public int GetItemSetting(MyData.Data.RV3_AICarGroupTable _carGroup, int _Index)
        {
            // Uses the same 1 to 9 mapping as GetCarSetting, with 0 for any other index.
            switch (_Index)
            {
                case 1:
                    return _carGroup.AIItemSetting1;
                case 2:
                    return _carGroup.AIItemSetting2;
                case 3:
                    return _carGroup.AIItemSetting3;
                case 4:
                    return _carGroup.AIItemSetting4;
                case 5:
                    return _carGroup.AIItemSetting5;
                case 6:
                    return _carGroup.AIItemSetting6;
                case 7:
                    return _carGroup.AIItemSetting7;
                case 8:
                    return _carGroup.AIItemSetting8;
                case 9:
                    return _carGroup.AIItemSetting9;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// AI의 세부적인 설정 조건
        /// 원하는 아이템 발사 할 때 사용되는 조건들
        /// </summary>
        public struct CarSettingInfo
        {
            /// <summary>
            /// 원하는 타겟의  최소 거리
            /// </summary>
            public float minDistance;
            /// <summary>
            /// 원하는 타겟의  최대 거리
            /// </summary>
            public float maxDistance;
            /// <summary>
            /// 원하는 타겟 뒤에서 파워 추가치
            /// </summary>
            public float appendTorque;
            /// <summary>
            /// 원하는 타겟으로부터 전개각 이하로 들어오면 아이템을 발사함
            /// </summary>
            public float angleFactor;

            /// <summary>
            /// 생성자
            /// </summary>
            public CarSettingInfo(MyData.Data.RV3_AICarSettingTable settingData, int index)
            {
                // Each field comes from a static getter that takes the row and the slot index.
                minDistance = GetMinDistance(settingData, index);
                maxDistance = GetMaxDistance(settingData, index);
                appendTorque = GetTorque(settingData, index);
                angleFactor = GetAngle(settingData, index);
            }

            public static float GetMinDistance(MyData.Data.RV3_AICarSettingTable _Table, int _index)
            {
                // Only this getter checks for a null row. It logs an error and returns 0.
                if(_Table == null)
                {
                    Debug.LogError("GetMinDistance : RV3_AICarSettingTable == NULL");
                    return 0;
                }

                switch (_index)
                {
                    default:
                        return 0;
                }
            }

            public static float GetMaxDistance(MyData.Data.RV3_AICarSettingTable _Table, int _index)
            {
                switch (_index)
                {
                    default:
                        return 0;
                }

            }

            public static float GetTorque(MyData.Data.RV3_AICarSettingTable _Table, int _index)
            {
                switch (_index)
                {
                    default:
                        return 0;
                }
            }

            public static float GetAngle(MyData.Data.RV3_AICarSettingTable _Table, int _index)
            {
                switch (_index)
                {
                    default:
                        return 0;
                }
            }
        }
    }
}
