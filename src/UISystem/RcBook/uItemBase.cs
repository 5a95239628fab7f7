using System.Collections.Generic;
using UnityEngine;
using Revolt3;
using Revolt3.Car;

namespace UISystem.RcBook
{
	public class uItemBase : MonoBehaviour
	{
		[SerializeField]
		protected UILabel labTitle_;
		//보유 비율
		[SerializeField]
		protected UILabel labRatio_;

		//리스트 프리팹
		[SerializeField]
		protected GameObject objList_;

		//자식 리스트
		[SerializeField]
		protected List<uCarListSet> listSet_;
		
		/// <summary>
		/// Spreads the cars across rows of list items and shows the owned-to-total ratio. Returns
		/// the number owned.
		/// </summary>
		public int MakeItem(List<CarTableData> _carList)
		{
			//차량 5대씩 한 줄 생성
			int count = (int)(_carList.Count / 5);
			if (_carList.Count % 5 > 0)
			{
				count++;
			}

			if (count > 1)
			{
				// Starts at 1 because row 0 is already in listSet_. Each new row sits 180 lower:
				// for i = 1, y = -287.
				for(int i = 1; i < count; ++i)
				{
					Transform trans = (Instantiate(objList_) as GameObject).transform;
					trans.parent = transform;
					trans.localScale = Values.vector3One_;
					trans.localPosition = new Vector3(-365, -107 + -180 * i, 0);
					listSet_.Add(trans.GetComponent<uCarListSet>());
				}
			}

			//진행
			int	setIdx = 0, carIdx = 0;
			// When a row refuses a car, its leftovers are hidden and the same car is tried on the
			// next row.
			while(carIdx < _carList.Count)
			{
				if (listSet_[setIdx].Set(_carList[carIdx]))
				{
					carIdx++;
				}
				else
				{
					listSet_[setIdx].SetEnd();
					setIdx++;
				}
			}
			//5개 이하로 들어가는 경우도 있으니
			listSet_[setIdx].SetEnd();

			//비율
			int totCount = 0, haveCount = 0;
			totCount = _carList.Count;
			for(int i = 0; i < _carList.Count; ++i)
			{
				if (GameManager.Instance.UserData.CheckHaveCar(_carList[i].CarJointID))
				{
					haveCount++;
				}
			}

			// For example, 4 owned out of 12 shows "4/12".
			labRatio_.text = Values.MakeString(haveCount.ToString(), "/", totCount.ToString());

			Vector3	v = listSet_[listSet_.Count - 1].transform.localPosition;
			v.y -= 53;

			return haveCount;
		}

		/// <summary>
		/// The last row's y, offset by this item's own y and another 130, gives where the next item
		/// should start.
		/// </summary>
		public float	GetNextPos()
		{
			return transform.localPosition.y +
				listSet_[listSet_.Count - 1].transform.localPosition.y - 130;
		}
	}
}
