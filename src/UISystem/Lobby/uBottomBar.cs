using UnityEngine;

using Revolt3;						// GameManager ...

namespace UISystem.Lobby
{
	// The lobby's bottom menu (lobby, upgrade screens): upgrade, customize, garage and race buttons.
	public class uBottomBar : MonoBehaviour
	{
		// "New" mark on the race button (its parent); the tutorial points at that button.
		public GameObject		objNewRace_;

		// LobbyManager calls this whenever the lobby UI is set up.
		public void Init()
		{
			objNewRace_.SetActive(IsModeOpenedNow());
		}

		// A race mode opens at the user's level (as uLevelUp announces it).
		bool IsModeOpenedNow()
		{
			int level = GameManager.Instance.UserData.Level;

			var modeTables = MyData.Data.DataManager.GetRV3_ModeTables();
			for (int i = 0; i < modeTables.Length; ++i)
			{
				if (level == modeTables[i].ModeOpenLevel)
					return true;
			}
			return false;
		}

		public void OnClick_Lobby()
		{
			if (UIManager.Instance.GetCurMainUIType() != eMainUI.MU_LOBBY)
				LobbyManager.Instance.GoTo_Lobby();
		}

		public void OnClick_Upgrade()
		{
			if (UIManager.Instance.GetCurMainUIType() != eMainUI.MU_UPGRADE)
				LobbyManager.Instance.GoTo_Upgrade();
		}

		public void OnClick_Customize()
		{
			LobbyManager.Instance.GoTo_Customize();
		}

		public void OnClick_Garage()
		{
			LobbyManager.Instance.GoTo_Garage();
		}

		public void OnClick_Race()
		{
			LobbyManager.Instance.GoTo_GameStart();
		}
	}
}
