/*
 * Fills a scrolling list of monthly shop items from the user's monthly goods table and shows how
 * many days remain until the user's monthly date. Init hides the ad view, lays out the items and
 * refreshes the label. Any row beyond the existing items gets a clone of the last item, placed to
 * its right, and items left over are hidden. A static reference is set in Awake and cleared in
 * OnDestroy, so UpdateRemainDay can refresh the label from elsewhere and does nothing when no
 * instance exists.
 */
using UnityEngine;
using System.Collections.Generic;
using UISystem.Shop.Package;

namespace UISystem.Shop
{
	public class uSpecialShop : MonoBehaviour
	{
		[SerializeField]
		private UIScrollView scrollView_;
		[SerializeField]
		private Transform itemParent_;
		[SerializeField]
		private UILabel labRemainDay_;

		[SerializeField]
		private List<Package.uMonthlyItem> items_ = new List<Package.uMonthlyItem>();

		[SerializeField]
		private GameObject m_ViewAds; 

		private static uSpecialShop Ins = null;

		public static void UpdateRemainDay()
		{
			if(Ins == null)
				return;

			Ins.CalcRemainDay();
		}

		private void Awake()
		{
			Ins = this;
		}

		private void OnDestroy()
		{
			Ins = null;
		}

		public void Init()
		{
			if (m_ViewAds != null) 
			{
				m_ViewAds.SetActive (false);
			}

			CalcRemainDay();

			// Sets the scroll view's panel one depth above the enclosing panel so the list draws
			// over it.
			scrollView_.GetComponent<UIPanel>().depth = GetComponentInParent<UIPanel>().depth + 1;

			MyData.Data.RV3_ShopGoodsTable[] table_ = Revolt3.GameManager.Instance.UserData.Shop.MonthlyList_;

			for(int i_ = 0; i_ < table_.Length; i_++)
			{
				if(i_ < items_.Count)
				{
					items_[i_].Set(table_[i_]);
				}
				else
				{
					// Clones the last item in the list, which after the first clone is the
					// previous clone, so each new item sits 510 units right of the one before. For
					// example, 2 items and 4 rows put rows 3 and 4 at +510 and +1020 from item 2.
					// items_ must hold at least one entry.
					Package.uMonthlyItem copy_ = items_[items_.Count-1];

					Transform obj_ = (Instantiate(copy_) as Package.uMonthlyItem).transform;
					obj_.parent = itemParent_;

					Vector3 pos_ = copy_.transform.localPosition;
					pos_.x += 510.0f;

					obj_.localPosition = pos_;
					obj_.localScale = Values.vector3One_;

					Package.uMonthlyItem xx_ = obj_.GetComponent<Package.uMonthlyItem>();
					xx_.Set(table_[i_]);

					items_.Add(xx_);
				}
			}

			// Extra items stay in the list, hidden, so a later Init with more rows reuses them
			// instead of cloning.
			if(items_.Count > table_.Length)
			{
				for(int i_ = table_.Length; i_ < items_.Count; i_++)
					items_[i_].Hide();
			}
		}

		private void CalcRemainDay()
		{
			System.TimeSpan time_ = Revolt3.GameManager.Instance.UserData.MyInfo.monthlyDate - DateClass.Now;

			// A negative span means the monthly date has passed, so the label is hidden. Otherwise
			// the cast truncates: 2.9 days shows as 2.
			if(time_.TotalDays < 0)
			{
				labRemainDay_.gameObject.SetActive(false);
				return;
			}

			labRemainDay_.gameObject.SetActive(true);
			labRemainDay_.text = string.Format(Revolt3.Constants.STR.RemainDay, (int)(time_.TotalDays));
		}

		private void OnEnable()
		{
			uPopupShop_Main.SetScrollArrow(scrollView_.enabled);
			CalcRemainDay();
		}

		public void OnClick_ViewAD()
		{
		}
	}
}
