/*
 * Rotates shop banners. After each 20-second wait, a coroutine picks the next atlas sprite and
 * banner object and slides the strip with a position tween. One second later it moves the previous
 * banner to the right of the current one so it can be reused. Tapping opens the shop popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Revolt3;						// GameManager ...

namespace UISystem.Lobby
{
	public class uShopBanner : MonoBehaviour
	{
		[SerializeField] private UISprite[] banner_;
		[SerializeField] private TweenPosition twPos_;
		
		List<UISpriteData> list_;

		int lastSpriteIndex = 1;
		int lastObjectIndex = 1;

		private void Start()
		{
			// Banner images come from every sprite in the first banner's atlas.
			list_ = banner_[0].atlas.spriteList;

			CoroutineMgr.StartCoroutine(CorBannerPlay(), true);
		}

		public void OnClick_Shop()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN);
		}

		IEnumerator CorBannerPlay ()
		{
			while(true)
			{
				yield return new WaitForSeconds(20f);

				lastSpriteIndex = Constants.GetIndex(lastSpriteIndex, list_.Count);
				lastObjectIndex = Constants.GetIndex(lastObjectIndex, banner_.Length);
				twPos_.from = twPos_.to;
				// Each tween starts where the last one ended and targets the negated local x of
				// the chosen banner.
				twPos_.to = new Vector3(banner_[lastObjectIndex].cachedTransform.localPosition.x * -1f, 0f, 0f);
				banner_[lastObjectIndex].spriteName = list_[lastSpriteIndex].name;
				twPos_.ResetToBeginning();
				twPos_.PlayForward();

				yield return new WaitForSeconds(1f);

				int _prevIndex = Constants.GetIndex(lastObjectIndex-1, banner_.Length);
				// The 360 offset places the earlier banner one slot to the right of the current
				// banner for a later turn.
				banner_[_prevIndex].cachedTransform.localPosition = new Vector3(banner_[lastObjectIndex].cachedTransform.localPosition.x + 360f, 0f, 0f);

				lastSpriteIndex++;
				lastObjectIndex++;
			}
		}
	}
}
