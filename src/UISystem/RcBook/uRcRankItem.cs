/*
 * Shows the cars of one rank under a B, C or D title. They are sorted by grade and then body type
 * before the base class builds the entries.
 */
using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using static Revolt3.Constants;
using Revolt3.Car;

namespace UISystem.RcBook
{
	//Rank별 아이템 아이콘 갯수 표시
	public class uRcRankItem : uItemBase
	{
		public void Set(eCarRankType _myType, List<CarTableData> _list)
		{
			switch (_myType)
			{
				case eCarRankType.B:
					labTitle_.text = STR.RcBook_B_Rank;
					break;
				case eCarRankType.C:
					labTitle_.text = STR.RcBook_C_Rank;
					break;
				case eCarRankType.D:
					labTitle_.text = STR.RcBook_D_Rank;
					break;
				default:
					{
						// Any other rank hides this object, but the list is still sorted and
						// built.
						gameObject.SetActive(false);
						break;
					}
			}

			//정렬
			_list.Sort(this.CarListSort);

			MakeItem(_list);
		}

		/// <summary>
		/// Orders ascending by CarGrade, then by BodyType, so a grade 1 car comes before any grade
		/// 2 car. Sort reorders the caller's list in place.
		/// </summary>
		int CarListSort(CarTableData _table1, CarTableData _table2)
		{
			//레어도 ... 2018.03.08 변경
			if(_table1.BodyTable.CarGrade > _table2.BodyTable.CarGrade)
			{
				return 1;
			}
			else if(_table1.BodyTable.CarGrade < _table2.BodyTable.CarGrade)
			{
				return -1;
			}

			//차종
			if (_table1.BodyTable.BodyType > _table2.BodyTable.BodyType)
			{
				return 1;
			}
			else if (_table1.BodyTable.BodyType < _table2.BodyTable.BodyType)
			{
				return -1;
			}

			return 0;
		}
	}
}
