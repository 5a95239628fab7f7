/*
 * Shows VIP level pages in a wrapped, centring scroll list that starts at the user's current VIP
 * level, with arrows to step to neighbouring levels. Centring an item sets nowIndex_ from that
 * item, and SetPage then updates the arrows and detail views.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3;

namespace UISystem
{
	public class uPopupVip : SubUIBase
	{
		[SerializeField] uVipSet vipSet_ = null;
		[SerializeField] UISystem.VIP.uVipExp vipExp_ = null;
		[SerializeField] UIPanel panelScroll_ = null;
		[SerializeField] MyUICenterOnChild centerOn_ = null;
		[SerializeField] MyUIWrapContent wrapContent_ = null;
		[SerializeField] UISystem.VIP.uVipItem[] vipItem_ = null;
		[SerializeField] GameObject objLeft_ = null;
		[SerializeField] GameObject objRight_ = null;
		
		private RV3_VIPTable[] vipTable_ = null;
		/// <summary>
		/// Table index of the centred page, set only through OnCenterCallback.
		/// </summary>
		private int nowIndex_ = 0;
		private int startIndex_ = -1;
		
		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_VIP;
		}

		public override bool IsHideParentUI()
		{
			return true;
		}

		public override IEnumerator OnOpen( UIValueBase _value )
		{
			// The scroll panel draws one depth above its parent panel.
			panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;
			
			vipTable_ = DataManager.GetRV3_VIPTables();
			// Real index 0 maps to the current level. At VIP level 3, startIndex_ is 2, so the
			// wrap range runs from -2 to VipMaxLevel - 3, and real index -2 reaches table index 0.
			startIndex_ = GameManager.Instance.UserData.Vip_level - 1;

			wrapContent_.minIndex = 0 - startIndex_;
			wrapContent_.maxIndex = Constants.GlobalWeight_INT.VipMaxLevel - 1 - startIndex_;
			wrapContent_.onInitializeItem = new UIWrapContent.OnInitializeItem( OnInitWrapContent );
			centerOn_.onCenter = new UICenterOnChild.OnCenterCallback( OnCenterCallback );

			return base.OnOpen( _value );
		}
		
		private void SetPage()
		{
			objLeft_.SetActive( nowIndex_ != 0 );
			objRight_.SetActive( nowIndex_ < ( Constants.GlobalWeight_INT.VipMaxLevel - 1 ) );

			RV3_VIPTable vipInfo = vipTable_[ nowIndex_ ];

			vipExp_.Set( vipInfo );
			vipSet_.Set( vipInfo.VIPLevel );
		}

        #region Button
		public void OnClick_Left()
		{
			ChangeItem( nowIndex_ - 1 );
		}
		public void OnClick_Right()
		{
			ChangeItem( nowIndex_ + 1 );
		}
        #endregion

		private void OnCenterCallback( GameObject _object )
		{
			UISystem.VIP.uVipItem item = _object.GetComponent< UISystem.VIP.uVipItem >();
			nowIndex_ = item.index_;
			SetPage();
		}

		private void OnInitWrapContent( GameObject _obj, int _wrapIndex, int _realIndex )
		{
			int index = _realIndex;
			index += startIndex_;
			// Indices past the end of the table leave the wrapped item unchanged.
			if( index < vipTable_.Length )
			{
				vipItem_[ _wrapIndex ].Set( index, vipTable_[ index ] );
			}
		}

		/// <summary>
		/// Centres the wrapped item whose index matches. If no wrapped item carries that index,
		/// nothing moves; otherwise SetPage runs later through OnCenterCallback.
		/// </summary>
		private void ChangeItem(int _index)
		{
			for (int i = 0; i < vipItem_.Length; ++i)
			{
				if (_index == vipItem_[i].index_)
				{
					centerOn_.CenterOn(vipItem_[i].transform);
				}
			}
		}
	}
}
