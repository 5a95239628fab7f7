/*
 * Shows one RC book collection: its title, the cars it needs, its reward and an accept button. Set
 * reads the collection table and turns its reward set into package entries for the reward popup.
 * It then builds the car entries through the base class and sets the button from how many are
 * counted. Accepting asks the server for the reward. When the collection then appears in the
 * user's complete list, the button hides, each car entry flashes and the complete mark appears
 * with a particle effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Revolt3;
using Revolt3.User;
using MyData.Data;
using static Revolt3.Constants;
using Revolt3.Car;
using Revolt3.Effect;

namespace UISystem.RcBook
{

	public class uRcBookItem : uItemBase
	{
		[SerializeField]
		private MyUIButton	btnAccept_;

		//보상 받기가 가능 한 상태면 활성화, 받았으면 비활성화
		[SerializeField]
		private UnityEngine.GameObject objBtnAccept_;

		[SerializeField]
		private UnityEngine.GameObject objComplete_;		
		[SerializeField]
		private Ani_Particles completeEffect_;

		/// <summary>
		/// The collection being shown; its ID is checked against RcBook_CompleteList and sent with
		/// the reward request.
		/// </summary>
		private RV3_RCCollectTable		myTable_;

		//보상 패키지 아이템 정보
		private List<UISystem.Shop.Package.PackageItemInfo> packageItem_ =
			new List<UISystem.Shop.Package.PackageItemInfo>();

		public void Set(RV3_RCCollectTable _table)
		{
			myTable_ = _table;

			labTitle_.text = GameManager.GetString(_table.CollectName);
			SetPackageItemList(MyData.Data.DataManager.GetRV3_ItemSET(_table.Reward));
			List<CarTableData> carList = GetList(_table);
			int haveCount = MakeItem(carList);
			// The count returned by MakeItem is passed as the completed count and compared against
			// the number of cars in the collection.
			SetButton(haveCount, carList.Count);
		}
		/// <summary>
		/// Reads myTable_, so Set must run first. A rewarded collection shows only the complete
		/// mark. Otherwise the button shows and is clickable only when the completed count equals
		/// the total, so 4 of 5 leaves it disabled.
		/// </summary>
		public void SetButton(int _completeCount, int _totalCount)
		{
			//보상 완료인지 체크
			if (GameManager.Instance.UserData.RcBook_CompleteList.Contains(myTable_.ID))
			{
				//이미 다 지급 된 상황이면 버튼 자체가 사라지도록 ...
				objBtnAccept_.SetActive(false);
				objComplete_.SetActive(true);
			}
			else
			{
				objBtnAccept_.SetActive(true);
				objComplete_.SetActive(false);
				if (_completeCount == _totalCount)
				{
					btnAccept_.isEnabled = true;
				}
				else
				{
					btnAccept_.isEnabled = false;
				}
			}
		}
		//테이블 순서로 ... List<CarTableData> 를 리턴
		public static List<CarTableData>	GetList(RV3_RCCollectTable _table)
		{
			// Reads slots 1 to 15 in order and skips any ID of zero or below without stopping. So
			// slots 101, 0, 205 give two cars, 101 then 205. It is static and uses only the table
			// and user data.
			List<CarTableData>	list = new List<CarTableData>();

			if(_table.CollectRC1 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC1));
			}
			if (_table.CollectRC2 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC2));
			}
			if (_table.CollectRC3 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC3));
			}
			if (_table.CollectRC4 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC4));
			}
			if (_table.CollectRC5 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC5));
			}
			if (_table.CollectRC6 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC6));
			}
			if (_table.CollectRC7 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC7));
			}
			if (_table.CollectRC8 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC8));
			}
			if (_table.CollectRC9 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC9));
			}
			if (_table.CollectRC10 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC10));
			}
			if (_table.CollectRC11 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC11));
			}
			if (_table.CollectRC12 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC12));
			}
			if (_table.CollectRC13 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC13));
			}
			if (_table.CollectRC14 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC14));
			}
			if (_table.CollectRC15 > 0)
			{
				list.Add(GameManager.Instance.UserData.GetCarTable(_table.CollectRC15));
			}

			return list;
		}

		//아이템 패키지에 넣을 아이템 데이터
		private void SetPackageItemList(RV3_ItemSET _itemSet)
		{
			//Coin
			if(_itemSet.Coin > 0)
			{
				// Each currency with an amount above zero gets its own entry holding just that
				// count, in the order coin, gem, battery, ticket, token. These come before the
				// item entries.
				UISystem.Shop.Package.PackageItemInfo package = new UISystem.Shop.Package.PackageItemInfo();
				package.coinCount = _itemSet.Coin;
				packageItem_.Add(package);
			}
			//Gem
			if(_itemSet.Gem > 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = new UISystem.Shop.Package.PackageItemInfo();
				package.gemCount = _itemSet.Gem;
				packageItem_.Add(package);
			}
			//Battery
			if(_itemSet.Battery > 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = new UISystem.Shop.Package.PackageItemInfo();
				package.batteryCount = _itemSet.Battery;
				packageItem_.Add(package);
			}
			//Ticket
			if(_itemSet.Ticket > 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = new UISystem.Shop.Package.PackageItemInfo();
				package.ticketCount = _itemSet.Ticket;
				packageItem_.Add(package);
			}
			//Token
			if(_itemSet.Token > 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = new UISystem.Shop.Package.PackageItemInfo();
				package.tokenCount = _itemSet.Token;
				packageItem_.Add(package);
			}

			//ItemID1
			if(_itemSet.ItemID1 != 0)
			{
				// Item slots 1 to 10 with any nonzero ID are handed to GetPackageItemInfo, which
				// can still reject them; a rejected slot adds nothing.
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID1, _itemSet.ItemCount1);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
			//ItemID2
			if(_itemSet.ItemID2 != 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID2, _itemSet.ItemCount2);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
			//ItemID3
			if(_itemSet.ItemID3 != 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID3, _itemSet.ItemCount3);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
			//ItemID4
			if(_itemSet.ItemID4 != 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID4, _itemSet.ItemCount4);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
			//ItemID5
			if(_itemSet.ItemID5 != 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID5, _itemSet.ItemCount5);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
			//ItemID6
			if(_itemSet.ItemID6 != 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID6, _itemSet.ItemCount6);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
			//ItemID7
			if(_itemSet.ItemID7 != 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID7, _itemSet.ItemCount7);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
			//ItemID8
			if(_itemSet.ItemID8 != 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID8, _itemSet.ItemCount8);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
			//ItemID9
			if(_itemSet.ItemID9 != 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID9, _itemSet.ItemCount9);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
			//ItemID10
			if(_itemSet.ItemID10 != 0)
			{
				UISystem.Shop.Package.PackageItemInfo package = GetPackageItemInfo(_itemSet.ItemID10, _itemSet.ItemCount10);
				if(package != null)
				{
					packageItem_.Add(package);
				}
			}
		}
		private UISystem.Shop.Package.PackageItemInfo GetPackageItemInfo(int _itemID, int _count)
		{
			RV3_ItemTable	itemTable = DataManager.GetRV3_ItemTable(_itemID);
			// Returns null when the item ID has no table entry or the count is below one, so an
			// item with count 0 is left out of the reward popup.
			if(itemTable == null || _count < 1)
			{
				return null;
			}

			return (new UISystem.Shop.Package.PackageItemInfo() { itemTable = itemTable, itemCount = _count });
		}

		public void OnClick_Accept()
		{
			// The effect runs in the server callback, and only if the complete list now holds this
			// collection. A response that leaves it out changes nothing on screen.
			NetworkManager.Instance.GetRcBookReward(myTable_.ID, () =>
			{
				if (GameManager.Instance.UserData.RcBook_CompleteList.Contains(myTable_.ID))
				{
					CoroutineMgr.StartCoroutine(CorAcceptEffect()) ;
				}
			});
		}
		System.Collections.IEnumerator CorAcceptEffect()
		{
			// Hides the accept button first so it is gone while the effect plays.
			objBtnAccept_.SetActive(false);

			//연출 시작
			yield return new WaitForEndOfFrame(); //UIGrid 에서 이미 0.002 초의 딜레이를 주기 때문에 이래도 0.002 딜레이..
			SoundMgr.PlayUISound(SoundMgr.eUISound.End_Card);

			// Every entry in listSet_ gets SetEffect at the same time, right after the sound
			// starts.
			for (int i = 0; i < listSet_.Count; ++i)
			{
				listSet_[i].SetEffect();
			}

			// The complete mark and particles appear half a second after the entries start
			// flashing.
			yield return new WaitForSeconds(0.5f);
			//다음 스텝 액션
			objComplete_.SetActive(true);
			completeEffect_.Play();
		}

		public void OnClick_Reward()
		{
			// The popup gets an array copy of the reward entries built in Set.
			uPopupShopPackageInfo.Value value = new uPopupShopPackageInfo.Value(packageItem_.ToArray());
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_PACKAGE_INFO, value);
		}
	}
}
