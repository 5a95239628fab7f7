/*
 * Shows a popup listing rewards for either the WGP or multiplayer mode, split into a daily or
 * weekly period. OnOpen stores the passed Value and runs the matching tab handler. Each tab
 * handler sets which of the two buttons looks pressed and starts the Set coroutine. Set hides
 * every pooled row, reuses existing rows in order, and instantiates new rows from the prefab once
 * the pool runs out. New rows are kept in items_ for later use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UISystem.Mode;
using Revolt3.Library;
using Revolt3.Mode;

namespace UISystem
{
	/// <summary>
	/// 보상정보 보기 UI
	/// </summary>
	public class uPopupMode_Rewards : SubUIBase
	{
		[SerializeField] UIPanel panelScroll_;
		[SerializeField] Transform traParent_;
		[SerializeField] GameObject prefab_;
		
		private Value _myValue;
		
		public List<uRewardItem> items_ = new List<uRewardItem>();
		
		/// <summary>
		/// Index 0 is the daily tab and index 1 the weekly tab, as the two click handlers press
		/// them.
		/// </summary>
		[SerializeField] MyUIButton[] btn = new MyUIButton[2];
		
		
		
		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_MODE_REWARDS;
		}
		
		public override System.Collections.IEnumerator OnOpen( UIValueBase _value )	{

			// Both click handlers read mode_ from this field, so it must be assigned before either
			// runs.
			_myValue =(Value) _value;
			if(_myValue.type_ == MyData.Data.eRaceDayType.Weekly)
			{
				//매주 선택시
				OnClick_Weekly();
			}else
			{
				//매일 선택시
				OnClick_Daily();
			}
			return base.OnOpen ( _value );
		
		}

		// 모드별 보상 리스트 세팅
		// Daily / Weekly
		IEnumerator Set(MyData.Data.eRaceDayType _type, eGameMode _mode)
		{
			// Draws the scroll panel one step above its parent panel, so a parent at depth 5 gives
			// 6.
			this.panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;
			// Hiding every row first keeps rows left over from a longer earlier list out of view.
			foreach (var _item in items_) _item.gameObject.SetActive(false);
			if(_mode == eGameMode.WGP)
			{
				var _wgpReward = MyData.Data.DataManager.GetRV3_WGPRewardTables();
				int _itemIndex = 0;

				for(int i =0 ; i< _wgpReward.Length;i++)
				{
					// WGP rows must match the current GP car rank as well as the period.
					if(_wgpReward[i].RankType == Singleton<GPMgr>.Instance.curGpxCarRank && _wgpReward[i].RaceDayType == _type)
					{
					
						if (_itemIndex < items_.Count)
						{
							items_[_itemIndex].gameObject.SetActive(true);
							items_[_itemIndex++].Set(_wgpReward[i]);
						}
						else
						{
							GameObject _objItem = Instantiate(prefab_) as GameObject;
							_objItem.SetActive(true);
							_objItem.transform.parent = traParent_;
							// Rows stack 68 units apart, going downward, and the index is read
							// before it is incremented. The third row, at index 2, sits at y =
							// -136.
							_objItem.transform.localPosition = new Vector3(0.0f , -68.0f* _itemIndex++ , 0.0f);
							_objItem.transform.localScale = Revolt3.Constants.Vec3.One;
							
							uRewardItem l_Item =	_objItem.GetComponent<uRewardItem>();
							if( l_Item!=null)
							{
								l_Item.Set(_wgpReward[i]);
								items_.Add(l_Item);
							}
							
							// 생성한 아이템이 Render될 수 있도록 Frame을 기다린다.
							yield return new WaitForEndOfFrame();
						}
					}
				}
				
			}else if (_mode == eGameMode.MULTIPLAY)
			{
				var _multiplayReward = MyData.Data.DataManager.GetRV3_MultiPlayRewardTables();
				int _itemIndex = 0;
				
				
				for(int i =0 ; i< _multiplayReward.Length;i++)
				{
					// Multiplayer rows are filtered by period only.
					if(_multiplayReward[i].RaceDayType == _type)
					{
						
						if (_itemIndex < items_.Count)
						{
							items_[_itemIndex].gameObject.SetActive(true);
							items_[_itemIndex++].Set(_multiplayReward[i]);
						}
						else
						{
							GameObject _objItem = Instantiate(prefab_) as GameObject;
							_objItem.SetActive(true);
							_objItem.transform.parent = traParent_;
							_objItem.transform.localPosition = new Vector3(0.0f , -68.0f* _itemIndex++ , 0.0f);
							_objItem.transform.localScale = Revolt3.Constants.Vec3.One;
							
							uRewardItem l_Item =	_objItem.GetComponent<uRewardItem>();
							if( l_Item!=null)
							{
								l_Item.Set(_multiplayReward[i]);
								items_.Add(l_Item);
							}

							// 생성한 아이템이 Render될 수 있도록 Frame을 기다린다.
							yield return new WaitForEndOfFrame();
						}
					}
				}
				
				
				
			}
			
		}
		
		
		
		public void OnClick_Daily()
		{
			//이미지 표시
			if(btn[0]!=null)
			{
				btn[0].IsPressed = true;
			}
			if(btn[1]!=null)
			{
				btn[1].IsPressed = false;
			}
			//아이템 표시
			StartCoroutine(Set(MyData.Data.eRaceDayType.Daily,_myValue.mode_));
			
		}
		
		public void OnClick_Weekly()
		{
			//이미지 표시
			if(btn[0]!=null)
			{
				btn[0].IsPressed = false;
			}
			if(btn[1]!=null)
			{
				btn[1].IsPressed = true;
			}
			//아이템 표시
			StartCoroutine(Set(MyData.Data.eRaceDayType.Weekly,_myValue.mode_));
		}

		/// <summary>
		/// Carries the game mode and the starting period into OnOpen.
		/// </summary>
		public class Value : UIValueBase {
			public eGameMode mode_;
			public MyData.Data.eRaceDayType type_;
			
			public Value( MyData.Data.eRaceDayType _type , eGameMode _mode)
			{
				this.type_ = _type;
				this.mode_ = _mode;
			}

		}
	}
}
