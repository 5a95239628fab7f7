/*
 * Shows the reward for a campaign chapter, with a message that depends on whether the chapter is
 * cleared. OnOpen looks up the reward item; piece items show the connected car's name, body type,
 * class icon and icon texture, and all other items show a material sprite and name. The two
 * SetIcon helpers each switch on their own panel and hide the other one.
 */
using UnityEngine;

namespace UISystem
{
	public class uPopupChapterReward : SubUIBase
	{
		public class Value : UIValueBase
		{
			/// <summary>
			/// Campaign mode row whose ClearRewardFirstIcon2 field gives the reward item ID.
			/// </summary>
			public MyData.Data.RV3_CampaignModeTable modeTable_;
			public bool IsClear_;

			public Value(MyData.Data.RV3_CampaignModeTable _modeTable, bool _IsClear)
			{
				modeTable_ = _modeTable;
				IsClear_ = _IsClear;
			}
		}

		#region Member Variables

		#region SerializeField
		[SerializeField]
		private GameObject			objCar_;
		[SerializeField]
		private GameObject			objEtc_;
		[SerializeField]
		private UILabel				labMsg_;

		[SerializeField]
		private UITexture			texCar_;
		[SerializeField]
		private UILabel				labCarName_;
		[SerializeField]
		private UISprite			sprClass_;
		[SerializeField]
		private uCarBodyType		carBodyType_;
		[SerializeField]
		private UISprite			sprItemIcon_;
		[SerializeField]
		private uWidgetWithLabel	labItemName_;
		#endregion SerializeField

		private Value				myValue_;
		#endregion Member Variables

		#region Member Function

		public override eSubUI GetUIType(){ return eSubUI.SU_POPUP_CHAPTER_REWARD;  }

		/// <summary>
		/// An iterator, so none of this body runs until the caller enumerates the result.
		/// </summary>
		public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
		{
			myValue_ = (Value)_value;
			MyData.Data.RV3_ItemTable _item = MyData.Data.DataManager.GetRV3_ItemTable(myValue_.modeTable_.ClearRewardFirstIcon2);
			// With no matching item, both panels are hidden and nothing else is filled in,
			// including the message.
			if (_item == null)
			{
				objCar_.SetActive(false);
				objEtc_.SetActive(false);
				yield break;
			}

			labMsg_.text = myValue_.IsClear_ ? Revolt3.Constants.STR.ChapterReward_Clear : Revolt3.Constants.STR.ChapterReward_NotClear;
			if (_item.MaterialType == MyData.Data.eMaterialType.Piece)
			{
				// CarConnect on a piece item gives the car whose table supplies the name, body
				// type and class icon.
				Revolt3.Car.CarTableData _carTable = Revolt3.GameManager.Instance.UserData.GetCarTable(_item.CarConnect);

				labCarName_.text = Revolt3.GameManager.GetString(_carTable.BodyTable.CarBodyName);
				carBodyType_.Init(_carTable.BodyTable.BodyType);
				sprClass_.spriteName = Revolt3.Constants.GetCarClassIcon(_carTable, false);

				SetIcon_Texture(_carTable.BodyTable.CarBodyIcon);
			}
			else
			{
				SetIcon_Material(_item.MaterialIcon);
				labItemName_.text_ = Revolt3.GameManager.GetString(_item.MaterialName);
			}
		}

		private void SetIcon_Material(string _name)
		{
			sprItemIcon_.spriteName = _name;
			sprItemIcon_.MakePixelPerfect();

			objEtc_.SetActive(true);
			objCar_.SetActive(false);
		}

		private void SetIcon_Texture(string _name)
		{
            // Hidden until the bundle load calls back, so the texture is not shown before the icon
            // has loaded; the panels are switched at once.
            texCar_.cachedGameObject.SetActive(false);
			Revolt3.BundleMgr.Ins.LoadCarIcon(texCar_, _name, () =>
                {
                    texCar_.cachedGameObject.SetActive(true);
                });

			objEtc_.SetActive(false);
			objCar_.SetActive(true);
		}

		#endregion Member Function
	}
}
