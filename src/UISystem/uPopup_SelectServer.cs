/*
 * Lets the player pick a server from a list. OnOpen fills ServerList with ServerUrl names, hides
 * the ChattineServerIP input and hands the names to List, with Click_List as the click handler.
 * Click_List sets the chosen server type and closes the newest sub UI, passing on the callback
 * given at open.
 */
using UnityEngine;
using System.Collections;
using Revolt3;

namespace UISystem
{
	public class uPopup_SelectServer : SubUIBase
	{
		public class cValue : UIValueBase
		{
			public	DelegateDefault	Callback;

			public cValue(DelegateDefault _callback)
			{
				Callback	= _callback;
			}
		}
		
		[SerializeField]
		uList			List;
		
		[SerializeField]
		UIInput			ChattineServerIP;
		
		cValue			value;
		
		string[]		ServerList	= new string[3];

		public override eSubUI	GetUIType()
		{
			return eSubUI.SU_POPUP_SELECT_SERVER;
		}
		
		public override IEnumerator	OnOpen(UIValueBase _value)
		{
			value		= (cValue)_value;
			int			j		= 0;
			// Steps through ServerUrl values 0 to 4, leaving out LIVE_SERVER and CHINA_SERVER.
			for (NetworkManager.ServerUrl i=0; (int)i<5; ++i)
			{
				if (i==NetworkManager.ServerUrl.LIVE_SERVER || i==NetworkManager.ServerUrl.CHINA_SERVER)
				{
					continue;
				}
				ServerList[j++]	= i.ToString();
			}
			
			if (ChattineServerIP)
			{
				ChattineServerIP.gameObject.SetActive(false);
			}
			
			List.Set(ServerList, Click_List);
			
			return base.OnOpen(_value);
		}

		/// <summary>
		/// 서버 리스트 클릭(서버 선택)
		/// </summary>
		/// <param name="_Slot"></param>
		public void	Click_List(int _Slot)
		{
			// The slot number indexes ServerList, and Enum.Parse turns the stored name back into
			// its ServerUrl value.
			NetworkManager.Instance.SetServerType( (NetworkManager.ServerUrl)System.Enum.Parse(typeof(NetworkManager.ServerUrl), ServerList[_Slot]) );

			// 맨 최근에 열린 SubUI를 닫음.
			UIManager.Instance.CloseSubUI(value.Callback, 1);
		}
	}
}
