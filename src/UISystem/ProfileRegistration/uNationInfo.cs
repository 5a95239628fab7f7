using UnityEngine;
using Revolt3;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem.ProfileRegistration
{
	public class uNationInfo : MonoBehaviour
	{
		[SerializeField]
		private MyUIPopupList	listNation_;
		[SerializeField]
		private UILabel			labNation_;

		private MyData.Data.RV3_NationTable[]	nation_;
		public int			selectIndex_ { get; private set; }
		public eNationType	MyNation { get { return nation_[selectIndex_].ID; } }
		public void Init()
		{
			//지원하는 국가 테이블
			nation_ = MyData.Data.DataManager.GetRV3_NationTables();

			//내 국가
			eNationType	myNation = GameManager.Instance.myNation;

			//나의 국가 인덱스, 리스트
			int	myIndex = 0;	//지원하는 나라셋 중 내 국가는 몇번
			for (int i = 0; i < nation_.Length; i++)
			{
				listNation_.AddItem(nation_[i].NationName);

				//내 국가면 index
				if (nation_[i].ID == myNation)
				{
					myIndex = i;
				}
			}

			//내 국가로 Select
			OnSelect(myIndex);
		}
		private void OnSelect(int _index)
		{
			//index
			selectIndex_ = _index;
			//UI
			listNation_.value = nation_[selectIndex_].NationName;
		}

		public void Select()
		{
			OnSelect(listNation_.SelectedItemIndex);
		}
	}
}
