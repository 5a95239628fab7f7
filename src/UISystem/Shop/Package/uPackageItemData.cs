/*
 * Shows one package reward in a slot, either a table item or a currency amount taken from a
 * PackageItemInfo. With an item table, car pieces show the car's icon and name while other
 * materials show their sprite, name and, for most types, a level suffix, with the count from
 * itemCount. Without one, the first currency field above zero picks the icon, name and count, and
 * if all are zero the slot is hidden. Set reactivates the slot first, so a slot hidden earlier can
 * be reused.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Shop.Package
{
	public class uPackageItemData : MonoBehaviour
	{
		[SerializeField]
		private UISprite item_ = null;
		[SerializeField]
		private MyUITexture car_ = null;
		[SerializeField]
		private UILabel labCount_ = null;
		[SerializeField]
		private UILabel labItemName_ = null;

		/// <summary>
		/// Cached on the first Set or Hide and reused for activation.
		/// </summary>
		private GameObject myObj_ = null;

		public void Set(PackageItemInfo _info)
		{
			if (myObj_ == null)	myObj_ = gameObject;
			myObj_.SetActive(true);

			if (null != _info.itemTable)
			{
				// Exactly one of the sprite and the car texture is shown, depending on whether the
				// material is a car piece.
				item_.cachedGameObject.SetActive(_info.itemTable.MaterialType != eMaterialType.Piece);
				car_.cachedGameObject.SetActive(_info.itemTable.MaterialType == eMaterialType.Piece);
				if (_info.itemTable.MaterialType == eMaterialType.Piece)
				{
					Revolt3.Car.CarTableData carTableData = GameManager.Instance.UserData.GetCarTable(_info.itemTable.CarConnect, false);
					// If no car table is found for the piece, the icon and name keep their
					// previous content.
					if (carTableData != null)
					{
						BundleMgr.Ins.LoadCarIcon(car_, carTableData.BodyTable.CarBodyIcon, null, true);
						if (labItemName_ != null)
							labItemName_.text = GameManager.GetString(carTableData.BodyTable.CarBodyName);
					}
				}
				else
				{
					item_.spriteName = _info.itemTable.MaterialIcon;
					if (labItemName_ != null)
					{
						labItemName_.text = GameManager.GetString(_info.itemTable.MaterialName);
						// Monthly, Container and Coin materials get no level suffix.
						if (_info.itemTable.MaterialType != eMaterialType.Monthly
							&& _info.itemTable.MaterialType != eMaterialType.Container
							&& _info.itemTable.MaterialType != eMaterialType.Coin)
						{
							labItemName_.text += " " + string.Format(Revolt3.Constants.STR.Lv, _info.itemTable.MaterialGrade);
						}
					}
				}
				labCount_.text = _info.itemCount.ToString("#,0");
			}
			else
			{
				item_.cachedGameObject.SetActive(true);
				car_.cachedGameObject.SetActive(false);
				// Only the first positive count is shown, in the order coin, gem, battery, ticket,
				// token; e.g. coin 0 and gem 50 shows the gem icon with "50".
				if (_info.coinCount > 0)
				{
					item_.spriteName = Revolt3.Constants.GetRewardIconName(eRewardType.Coin);
					if (labItemName_ != null)
					{
						labItemName_.text = Revolt3.Constants.STR.Coin;
					}
					labCount_.text = _info.coinCount.ToString("#,0");
				}
				else if (_info.gemCount > 0)
				{
					item_.spriteName = Revolt3.Constants.GetRewardIconName(eRewardType.Gem);
					if (labItemName_ != null)
					{
						labItemName_.text = Revolt3.Constants.STR.Gem;
					}
					labCount_.text = _info.gemCount.ToString("#,0");
				}
				else if (_info.batteryCount > 0)
				{
					item_.spriteName = Revolt3.Constants.GetRewardIconName(eRewardType.Battery);
					if (labItemName_ != null)
					{
						labItemName_.text = Revolt3.Constants.STR.Battery;
					}
					labCount_.text = _info.batteryCount.ToString("#,0");
				}
				else if (_info.ticketCount > 0)
				{
					item_.spriteName = Revolt3.Constants.GetRewardIconName(eRewardType.Ticket);
					if (labItemName_ != null)
					{
						labItemName_.text = Revolt3.Constants.STR.Ticket;
					}
					labCount_.text = _info.ticketCount.ToString("#,0");
				}
				else if (_info.tokenCount > 0)
				{
					item_.spriteName = Revolt3.Constants.GetRewardIconName(eRewardType.Token);
					if (labItemName_ != null)
					{
						labItemName_.text = Revolt3.Constants.STR.Token;
					}
					labCount_.text = _info.tokenCount.ToString("#,0");
				}
				else
					Hide();
			}
		}

		public void Hide()
		{
			if (myObj_ == null)	myObj_ = gameObject;
			myObj_.SetActive(false);
		}
	}
}
