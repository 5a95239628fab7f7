/*
 * Button inside an NGUI scroll view that skips its release action when the press turned into
 * scrolling.
 */
using UnityEngine;

namespace UISystem
{
	public class Btn_NGUIEvent_ScrollView : Btn_NGUIEvent 
	{
		private UIScrollView scrollView_;

		private bool isDragging_ = false;

		private void FindScrollView()
		{
			scrollView_ = NGUITools.FindInParents<UIScrollView>(transform);
		}

		public UIScrollView ScrollView { get { return scrollView_; } set { scrollView_ = value; } }

		void OnDrag(Vector2 _drag)
		{
			if(scrollView_ == null)
				FindScrollView();

			// The scroll view is looked up among the parents on the first drag. isDragging_ stays
			// set until the next PressDown clears it.
			if(scrollView_ != null && scrollView_.isDragging)
			{
				isDragging_ = true;
			}
		}

		public override void PressDown()
		{
			base.PressDown();

			isDragging_ = false;
		}

		public override void PressUp()
		{
			if(isDragging_)
				return;

			base.PressUp();
		}
	}
}
