/*
 * Lobby button handlers that pass achievement and leaderboard taps to the NativeServiceMgr
 * singleton; Start shows the Google object and hides the Apple one.
 */
using UnityEngine;

using Revolt3;				// GameManager ...

namespace UISystem.Lobby
{
	public class uNativeService : MonoBehaviour
	{
		[SerializeField] private GameObject		objGoogle_;
		[SerializeField] private GameObject		objApple_;
		
		private void Start()
		{
			objGoogle_.SetActive(true);
			objApple_.SetActive(false);
		}

		public void OnClick_Achievement()
		{
			NativeServiceMgr.Instance.ShowAchievement();
		}

		public void OnClick_Leaderboard()
		{
			NativeServiceMgr.Instance.ShowLeaderboard();
		}

	}
}
