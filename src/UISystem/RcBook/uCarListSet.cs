/*
 * Fills one row of car list items through a slot cursor. Reset puts the cursor back to zero. Set
 * returns false once every item is used, which tells the caller to start the next row. SetEnd
 * hides the items left unused.
 */
using UnityEngine;
using Revolt3.Car;

namespace UISystem.RcBook
{
	public class uCarListSet : MonoBehaviour
	{
		[SerializeField]
		private uCarListItem[] listItem_;

		private int	slot_;

		private void Awake()
		{
			Reset();
		}

		public void Reset()
		{
			slot_ = 0;
		}
		public bool Set(CarTableData _carTable)
		{
			//이미 값을 다 넣은 상태
			if(slot_ >= listItem_.Length)
			{
				return false;
			}

			listItem_[slot_++].Set(_carTable);
			return true;
		}
		//남은 슬롯 숨김
		public void SetEnd()
		{
			for(int i = slot_; i < listItem_.Length; ++i)
			{
				listItem_[i].Hide();
			}
		}

		public void SetEffect()
		{
			for (int i = 0; i < listItem_.Length; ++i )
			{
				listItem_[i].SetEffect();
			}
		}
	}
}
