/*
 * Keeps the chosen car rank in a static field shared by all instances and mirrors it in a
 * three-entry popup. On selection it opens the matching class tab on topUI, then calls ListSort_
 * if one is set.
 */
using UnityEngine;
using MyData.Data;
using UISystem;
using Revolt3;

namespace Revolt3.UI.Ranking
{
	public class uSelectCarRank : MonoBehaviour 
	{
        public static eCarRankType selectType_ = 0;

		[SerializeField] MyUIPopupList popupList_;
		[SerializeField] Top topUI;
		public DelegateDefault ListSort_;

		void Awake()
		{
			popupList_.AddItem(GameManager.GetString( 10774 ));
			popupList_.AddItem(GameManager.GetString( 10887 ));
			popupList_.AddItem(GameManager.GetString( 10890 ));

			SetSelectedLabel(selectType_);
		}

        void SetType(eCarRankType _type)
        {
			selectType_ = _type;

			if (_type == eCarRankType.B )
			{
				topUI.OnClick_B_ClassTab();
			}
			else if (_type == eCarRankType.C)
			{
	            topUI.OnClick_C_ClassTab();
			}
			else
			{
	            topUI.OnClick_D_ClassTab();
			}	

			if (ListSort_ != null)
			{
				ListSort_();
			}
        }

		public void SetType()
		{
			SetType(selectType_);
		}

        public void SetButton()
        {
			// Popup index 0 maps to rank value 1; SetSelectedLabel does the reverse by subtracting
			// one.
			SetType((eCarRankType)(popupList_.SelectedItemIndex + 1));

	    }

		public void SetSelectedLabel(eCarRankType _type)
		{ 
			popupList_.SelectedItemIndex = (int)_type - 1;
		}
	}
}
