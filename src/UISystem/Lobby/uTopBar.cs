/*
 * Lobby top bar. Its set methods switch the mail, mission and inventory notice icons on or off
 * from GameManager user data, and its click handlers open the matching sub-UI popups through
 * UIManager. Awake turns on the free-watch object, if one is assigned, and the with_moregames
 * child.
 */
using UnityEngine;

using Revolt3;						// GameManager ...
using Revolt3.Effect;

namespace UISystem.Lobby
{
	public class uTopBar : MonoBehaviour
	{
		public uProfile			profile_;
		public uMoneyBar		moneyBar_;
		public uTicket			ticketSet_;
		public uFreeWatch 		freeWatch_;
		
		[SerializeField] GameObject iconInven_;
		[SerializeField] GameObject iconMail_;
		[SerializeField] GameObject iconChallenge_;
		[SerializeField] GameObject iconShop_;

		private static DelegateDefault alt;
		private void Awake()
		{
			// freeWatch_ may be left unassigned, so it is checked before use.
			if (freeWatch_ != null)
			{
				freeWatch_.gameObject.SetActive(true);
			}

		    //상점창가면 with_moregames 를 true를 해줘야 on/off 되는데,
		    //상점창 안가고 더보기 광고를 띄우는 일이 있어서 상점창에 있던거 여기다 박음.
		    transform.FindChild("with_moregames").gameObject.SetActive(true);
			
		}

		public void SetNewMail()
		{
			iconMail_.SetActive(GameManager.Instance.UserData.newMailCount_ > 0);
		}

		public void SetNewMission()
		{
			// The mission icon lights when either the daily count or the challenge count is
			// positive.
			iconChallenge_.SetActive(GameManager.Instance.UserData.newDailyCount_ > 0 || GameManager.Instance.UserData.newChallengeCount_ > 0);
		}
		
		public void SetNewInventory()
		{
			// Counts ready containers: any that hold items, or open ones whose RewardTime has
			// passed. For example, a single empty open container with a past RewardTime makes
			// count 1 and shows the icon.
			int count = 0;
			for (int i=0; i < GameManager.Instance.UserData.ContainerItem.Length; i++)
			{
				if (GameManager.Instance.UserData.ContainerItem[i].Count > 0)
				{
					count++;
				}
				else
				if (GameManager.Instance.UserData.ContainerItem[i].IsOpen)
				{
					if (DateClass.Now >= GameManager.Instance.UserData.ContainerItem[i].RewardTime)
					{
						count++;
					}
				}
			}

			iconInven_.SetActive(count > 0);
		}

		public void SetNewShop()
		{
		}

		public void OnClick_Shop()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN);
		}

		public void OnClick_Option()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_OPTION);
		}

		public void OnClick_Notice()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MAIL);
		}

		public void OnClick_Profile()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MYINFO);
		}

		public void OnClick_Challenge()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYMISSION);
		}

		public void OnClick_Inven()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVENTORY);
		}

		public void OnClick_MoreGames()
        {
            // The more-games popup opens only in the callback after RV3Tools.ReqMoreGamesInfo, not
            // straight away.
            RV3Tools.ReqMoreGamesInfo(()=>
            {
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MOREGAMES);
            });
            
		}
	}
}
