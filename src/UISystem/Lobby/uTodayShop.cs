/*
 * Shows the today-shop badge with a count and replays its fade tween, or hides the badge when the
 * count is below one.
 */
using UnityEngine;

using Revolt3;						// GameManager ...

using Revolt3.UI;

namespace UISystem.Lobby
{
	public class uTodayShop : MonoBehaviour
	{
		[SerializeField] GameObject objTodayShop_;
		[SerializeField] uIconNumberBox iconCount_;

		[SerializeField] TweenAlpha twnEffect_;

		public void Init(int _count)
		{
			if (_count < 1)
			{
				objTodayShop_.SetActive(false);
				return;
			}

			iconCount_.Set(_count);
			objTodayShop_.SetActive(true);

			// Resetting first makes every Init replay the fade from its start.
			twnEffect_.ResetToBeginning();
			twnEffect_.PlayForward();
		}

	}
}
