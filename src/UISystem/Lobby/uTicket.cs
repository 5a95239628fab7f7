/*
 * Holds a row of uTicketSet entries and switches them between big and small display; SetBigType
 * shows the big view only for the entry whose array index equals the ticket type's numeric value,
 * so the array must follow that enum's order. Start refreshes every entry's count.
 */
using UnityEngine;

using MyData;
using Revolt3;				// GameManager ...
using static Revolt3.User.Data;	// User.Data

namespace UISystem.Lobby
{
	public class uTicket : MonoBehaviour
	{

		[SerializeField] private uTicketSet[]	ticketSet_;


		void Start()
		{
			Reset(true);
		}

		public void SetBigType(MyData.Data.eTicketType _type)
		{
			for (int i=0; i < ticketSet_.Length; i++)
			{
				if (i == (int)_type)
				{
					ticketSet_[i].SetActive_Big(true);
				}
				else
				{
					ticketSet_[i].SetActive_Big(false);
				}
			}

		}

		public void SetSmallType()
		{
			for (int i=0; i < ticketSet_.Length; i++)
			{
				ticketSet_[i].SetActive_Small(true);
			}
		}

		public void Reset(bool _IsInit = false)
		{
			for (int i=0; i < ticketSet_.Length; i++)
			{
				ticketSet_[i].SetCount();
			}
		}

		public void OnClick_ShopAP()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_AP);
		}
	}
}
