/*
 * Shows the rewards from opening a container as a row of cards that flip open one at a time.
 * OnOpen sets the title from the container item and parses the JSON result array. CorMakeItem
 * fills the cards and lays them out, centring when there are few and scrolling when there are
 * many, then opens each card in turn.
 */
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;

namespace UISystem
{
	using ExclusiveItems;

    public class uPopupCubeboxResult : SubUIBase
    {
		public class Value : UIValueBase
		{
			public string jsonString_;
            /// <summary>
            /// Index into UserData.ContainerItem, used only to find the container's name for the
            /// title.
            /// </summary>
            public int index_;

			public Value(int _index, string _jsonString)
			{
                index_ = _index;
				jsonString_ = _jsonString;
			}
		}

		#region Member Variables
		#region SerializeField
		[SerializeField]
		private UILabel		labTitle_;
		[SerializeField]
		private UIPanel		panelScroll_;
		[SerializeField]
		private UIPanel		panelArrow_;
		[SerializeField]
		private UIScrollView scrollView_;
		[SerializeField]
		private UIScrollBar scrollBar_;
		[SerializeField]
		private UIGrid		grid_;
		[SerializeField]
		private GameObject	objPrefab_;

		[SerializeField]
		private List<uCard>	cardBundle_ = new List<uCard>();
		#endregion SerializeField

		private JSONArray	result_;
		private GameObject	objGrid_;
		#endregion Member Variables

		public override eSubUI GetUIType() { return eSubUI.SU_POPUP_CUBEBOX_RESULT; }
		public override bool IsHideParentUI() { return true; }

		public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
		{
            Value value = (Value)_value;

			objGrid_ = grid_.gameObject;
			// The grid stays hidden until the coroutine has laid out the cards.
			objGrid_.SetActive(false);

            MyData.Data.RV3_ItemTable cubebox = MyData.Data.DataManager.GetRV3_ItemTable(Revolt3.GameManager.Instance.UserData.ContainerItem[value.index_].ItemID);
			labTitle_.text = string.Format(Revolt3.Constants.STR.Mail_ContainerTitle, Revolt3.GameManager.GetString(cubebox.MaterialName));

			Set(value.jsonString_);

			return base.OnOpen(_value);
		}

		public void Set(string _jsonString)
		{
			result_ = JSONArray.Parse(_jsonString);
			SetItem();
		}

		private void SetItem()
		{
			// Places the scroll and arrow panels just above the parent panel's depth so that they
			// draw over it.
			int depth = GetComponentInParent<UIPanel>().depth;
			panelScroll_.depth = depth + 1;
			panelArrow_.depth = depth + 2;

			CoroutineMgr.StartCoroutine(CorMakeItem());

			// The arrow shows only when there are more than three results.
			panelArrow_.cachedGameObject.SetActive(result_.Length > 3);
		}

		private System.Collections.IEnumerator CorMakeItem()
		{
			float _cellSize = grid_.cellWidth;
			yield return new WaitForEndOfFrame();

			for (int i = 0; i < result_.Length; ++i)
			{
				// Each entry needs itemType, which must name an eRewardType (otherwise Enum.Parse
				// throws), plus itemQty and itemID.
				string typeString = result_[i].Obj.GetString("itemType");
				MyData.Data.eRewardType type = (MyData.Data.eRewardType)System.Enum.Parse(typeof(MyData.Data.eRewardType), typeString);
				int value = (int)result_[i].Obj.GetNumber("itemQty");
				int index = (int)result_[i].Obj.GetNumber("itemID");

				// Existing cards are reused. Extra cards are instantiated at i × cellSize and
				// added to cardBundle_, which keeps them for later opens.
				if (i < cardBundle_.Count)
				{
					cardBundle_[i].VisibleBack();
					cardBundle_[i].Set(type, index, value);
					cardBundle_[i].SetCardType(MyData.Data.eDrawingType.Normal);
				}
				else
				{
					Transform _traItem = GameObject.Instantiate(objPrefab_).transform;
					_traItem.parent = grid_.transform;
					_traItem.localScale = Values.vector3One_;
					_traItem.localPosition = new Vector3(i * _cellSize, 0f, 0f);
					_traItem.gameObject.SetActive(true);

					uCard _cardItem = _traItem.GetComponent<uCard>();
					_cardItem.VisibleBack();
					_cardItem.Set(type, index, value);
					_cardItem.SetCardType(MyData.Data.eDrawingType.Normal);
					cardBundle_.Add(_cardItem);

					yield return new WaitForEndOfFrame();
				}
			}

			yield return new WaitForEndOfFrame();

			// Fewer than four cards are centred with scrolling off. For example, a view 600 wide
			// with two 150-wide cells gives an offset of (600 − 300) × 0.5 = 150.
			if (cardBundle_.Count < 4)
			{
				scrollView_.enabled = false;
				float _viewSize = panelScroll_.GetViewSize().x;
				float _pos = (_viewSize - (cardBundle_.Count * _cellSize)) * 0.5f;
				grid_.transform.localPosition = new Vector3(_pos, 0f, 0f);
			}
			else
			{
				scrollView_.enabled = true;
				scrollBar_.value = 0f;
			}

			yield return new WaitForEndOfFrame();
			objGrid_.SetActive(true);

			for (int i = 0; i < result_.Length; ++i)
			{
				// When the fourth card is reached, auto-scrolling starts alongside the 0.6 s
				// flips.
				if (i == 3)
					CoroutineMgr.StartCoroutine(CorItemScroll());

				yield return new WaitForSeconds(0.6f);
				cardBundle_[i].Open(false);
			}
		}

		private System.Collections.IEnumerator CorItemScroll()
		{
			if (!scrollView_.enabled)
				yield break;

			// 33 steps of 0.03 reach 0.99 one frame at a time, and the value is then snapped to 1.
			for(int i = 0; i < 33; ++i)
			{
				scrollBar_.value += 0.03f;
				yield return null;
			}

			scrollBar_.value = 1f;
		}
	}
}
