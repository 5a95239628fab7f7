/*
 * Popup listing the cars allowed to enter a limit-mode group. OnOpen takes the group table from
 * the Value it is passed and scans ten consecutive campaign stages from StartID. From them it
 * collects each car whose first-clear reward item is a car piece, then fills either the four-slot
 * or the six-slot layout, flagging each entry car by whether it is in that collected list.
 * OnClick_Ok closes this popup. If the group is open it then opens stage select for the same
 * group; otherwise it only closes.
 */
namespace UISystem
{
	using System.Collections;
	using System.Collections.Generic;
	using Revolt3.UI.Limit;
	using UnityEngine;

	public class uLimit_GroupCar : SubUIBase
	{
		public class Value : UIValueBase
		{
			public MyData.Data.RV3_LimitGroupTable Table_;		// 선택한 노드
			public bool IsOpen_ = false;		// 현재 그룹 오픈 됬는지에 따라 결과 버튼 갯수가 다름

			public Value(MyData.Data.RV3_LimitGroupTable _Table, bool _isOpen)
			{
				Table_ = _Table;
				IsOpen_ = _isOpen;
			}
		}

		[SerializeField] UILabel Lable_Title;

		[SerializeField] GameObject go4Parent;
		[SerializeField] GameObject go6Parent;
		[SerializeField] List<GroupCarItem> List4 = new List<GroupCarItem>();
		[SerializeField] List<GroupCarItem> List6 = new List<GroupCarItem>();

		/// <summary>
		/// Assigned in OnOpen; OnClick_Ok checks it for null in case the button is pressed before
		/// that.
		/// </summary>
		Value Value_;

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_LIMIT_GROUP_CAR;
		}

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			Value_ = (Value)_value;
			var t = Value_.Table_;

			this.Lable_Title.text = Revolt3.GameManager.GetString(t.GroupString);

			List<int> ownCarList = new List<int>();

			int nStageStart = t.StartID;
			// Stage IDs StartID through StartID+9, so StartID 100 scans 100 to 109; IDs with no
			// campaign table are skipped.
			for(int i = 0; i < 10; ++i)
			{
				MyData.Data.RV3_CampaignModeTable ct = MyData.Data.DataManager.GetRV3_CampaignModeTable(nStageStart++);
				if (ct == null)
				{
					continue;
				}

				var itemTable = MyData.Data.DataManager.GetRV3_ItemTable(ct.ClearRewardFirstIcon1);
				// Only Piece items whose CarConnect is at least 1 count, and each car is added
				// once however many stages reward it.
				if(itemTable == null || itemTable.MaterialType != MyData.Data.eMaterialType.Piece || itemTable.CarConnect < 1)
				{
					continue;
				}

				if(ownCarList.Contains(itemTable.CarConnect) == false)
				{
					ownCarList.Add(itemTable.CarConnect);
				}
			}

			// An EnterCar5 of -1 selects the four-slot layout, which ignores EnterCar5 and
			// EnterCar6.
			if(t.EnterCar5 == -1)
			{
				this.go4Parent.SetActive(true);
				this.go6Parent.SetActive(false);

				this.List4[0].Set(t.EnterCar1, ownCarList.Contains(t.EnterCar1));
				this.List4[1].Set(t.EnterCar2, ownCarList.Contains(t.EnterCar2));
				this.List4[2].Set(t.EnterCar3, ownCarList.Contains(t.EnterCar3));
				this.List4[3].Set(t.EnterCar4, ownCarList.Contains(t.EnterCar4));
			}
			else
			{
				this.go4Parent.SetActive(false);
				this.go6Parent.SetActive(true);

				this.List6[0].Set(t.EnterCar1, ownCarList.Contains(t.EnterCar1));
				this.List6[1].Set(t.EnterCar2, ownCarList.Contains(t.EnterCar2));
				this.List6[2].Set(t.EnterCar3, ownCarList.Contains(t.EnterCar3));
				this.List6[3].Set(t.EnterCar4, ownCarList.Contains(t.EnterCar4));
				this.List6[4].Set(t.EnterCar5, ownCarList.Contains(t.EnterCar5));
				this.List6[5].Set(t.EnterCar6, ownCarList.Contains(t.EnterCar6));
			}

			return base.OnOpen(_value);
		}

		public override bool IsHideParentUI()
		{
			return false;
		}

		public void OnClick_Ok()
		{
			if(Value_ != null && Value_.IsOpen_)
			{
				// Stage select is opened inside the close callback, so it appears only after this
				// popup has closed.
				UIManager.Instance.CloseSubUI(() =>
				{
					uLimit_StageSelect.Value _Value = new uLimit_StageSelect.Value(Value_.Table_);
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_STAGE_SELECT, _Value);
				}, 1);
			}
			else
			{
				OnBtnClose();
			}
		}
	}
}
