/*
 * Holds the shop entries in a scrolling grid. It picks, highlights and scrolls to the entry whose
 * amount best covers a requested amount. SelectMorePrice scans GetValue on every entry, and
 * CenterOn moves the scroll panel so the chosen entry sits at the panel center.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UISystem.Shop
{
	public class uShopItemList : MonoBehaviour
	{
		[SerializeField]
		protected UIScrollView scrollView_;
		[SerializeField]
		protected UIGrid grid_;
		[SerializeField]
		protected List<uShopItem> item_ = new List<uShopItem>();

		public virtual void Init()
		{
			// Draws the list one depth above the enclosing panel.
			scrollView_.GetComponent<UIPanel>().depth = GetComponentInParent<UIPanel>().depth + 1;
		}

		/// <summary>
		/// Picks an entry whose amount is at least the request and less than double it, and the
		/// last such entry wins. With a request of 1000 and values 500, 1500 and 3000, only 1500
		/// qualifies.
		/// </summary>
		public int SelectMorePrice(int _morePrice)
		{
			int index_ = -1;
			int max_ = 0;
			int minIndex_ = 0;
			int maxIndex_ = 0;

			// Seeded from the first entry, so the list must not be empty.
			int min2_ = item_[0].GetValue();
			int min2Index_ = 0;

			for(int i_ = 0; i_ < item_.Count; i_++)
			{
				int div_ = item_[i_].GetValue() - _morePrice;

				if(min2_ > item_[i_].GetValue())
				{
					min2_ = item_[i_].GetValue();
					min2Index_ = i_;
				}
				else if(item_[i_].GetValue() > max_)
				{
					max_ = item_[i_].GetValue();
					maxIndex_ = i_;
				}

				if(div_ < 0)
					continue;

				if(_morePrice <= div_)
					continue;

				index_ = i_;
			}

			if(index_ > -1)
			{
				item_[index_].SetSelect(true);
				CenterOn(item_[index_].GetTransform());
				return item_[index_].GetValue();
			}
			else
			{
				int resultIndex_;

				// If nothing qualifies, the smallest entry is chosen when it already exceeds the
				// request; otherwise the largest is chosen. A request of 100 picks 500, and a
				// request of 5000 picks 3000.
				if(min2_ > _morePrice)
					resultIndex_ = min2Index_;
				else
					resultIndex_ = maxIndex_;

				item_[resultIndex_].SetSelect(true);
				CenterOn(item_[resultIndex_].GetTransform());

				return item_[resultIndex_].GetValue();
			}
		}

		protected void CenterOn(Transform target)
		{
			// Corners 0 and 2 are opposite corners, so their midpoint is the panel center.
			Vector3[] v = scrollView_.panel.worldCorners;
			Vector3 panelCenter = (v[2] + v[0]) * 0.5f;

			Transform trans = scrollView_.panel.cachedTransform;

			Vector3 a = trans.InverseTransformPoint(target.position);
			Vector3 b = trans.InverseTransformPoint(panelCenter);
			Vector3 c = a - b;

			// Axes the scroll view cannot move along are zeroed, so centering never scrolls
			// sideways on a vertical list.
			if(!scrollView_.canMoveHorizontally)
				c.x = 0f;

			if(!scrollView_.canMoveVertically)
				c.y = 0f;

			c.z = 0f;

			Vector3 panelPosition_ = trans.localPosition;
			panelPosition_ = panelPosition_ - c;
			trans.localPosition = panelPosition_;

			// The clip offset is set opposite to the new position so the visible window stays put
			// while the content shifts. The grid then pulls back any overscroll.
			scrollView_.panel.clipOffset = panelPosition_ * -1f;
			grid_.ConstrainWithinPanel();
		}
	}
}
