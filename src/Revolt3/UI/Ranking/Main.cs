/*
 * Builds the ranking list from GameManager's RankList. The first three entries fill fixed slots,
 * and the rest go into rows cloned from ItemPrefab under a UIGrid. InitList builds the rows once
 * at Start and then sets bInitialized. Later refreshes, requested through ManualUpdate, wait for
 * that flag; MakeList then reuses the existing rows and clones more only when the list is longer.
 * Both builders yield one frame per list row, and MakeList ends by scrolling to the local user's
 * row.
 */
namespace Revolt3.UI.Ranking
{
	using System.Collections;
	using System.Collections.Generic;
	using MyData.Data;
	using UnityEngine;
	using UnityEngine.UI;

	public class Main : MonoBehaviour
	{
		public eTAB_TYPE Type_ = eTAB_TYPE.None;
		public eRANK_TYPE SubType_ = eRANK_TYPE.Today;
		[SerializeField] public UILabel Label_Title_Pos;
		[SerializeField] public UILabel Label_Title_Player;
		[SerializeField] public UILabel Label_Title_Level;
		[SerializeField] public UILabel Label_Title_leaderPoint;

		[SerializeField] public UIPanel Panel_List;
		[SerializeField] public UIPanel Panel_DownArrow;
		[SerializeField] public GameObject ItemPrefab;

		Transform List_Parent;
		
		bool bInitialized;
		[SerializeField] private Item[] FixedItem = new Item[3];			// 1, 2, 3등
		List<Item> List = new List<Item>();
		Coroutine makeListRoutine;

		void Start()
		{
			StartCoroutine(InitList());
			SetTitle();

			// The list panel and the down arrow sit one and two depths above the enclosing panel
			// so they draw over it.
			int _depth = this.GetComponentInParent<UIPanel>().depth;

			if (Panel_List)
			{
				Panel_List.depth = _depth + 1;
			}
			if (Panel_DownArrow)
			{
				Panel_DownArrow.depth = _depth + 2;
			}
			if (List_Parent == null)
			{
				List_Parent = Panel_List.GetComponentInChildren<UIGrid>().transform;
			}
		}

		void SetTitle()
		{
			SetTitleLabel((SubType_ == eRANK_TYPE.Season) ? eUI_Mode.WGP_SEASON : eUI_Mode.WGP_TODAY);
		}

		public void ManualUpdate(bool bForceUpdate)
		{
			// A rebuild runs only when Top's tab or subtype differs from the one last shown, or
			// when it is forced.
			if(Type_ != Top.Type || SubType_ != Top.SubType || bForceUpdate)
			{
				StartCoroutine(TryRefreshList());
			}
		}

		IEnumerator TryRefreshList()
		{
			// Polls every 0.1 s until InitList has finished, so a refresh never works on a
			// half-built list.
			while(!bInitialized)
			{
				yield return new WaitForSeconds(0.1f);
			}
			RefreshList();
		}

		void RefreshList()
		{
			Type_ = Top.Type;
			SubType_ = Top.SubType;
			SetTitleLabel((SubType_ == eRANK_TYPE.Season) ? eUI_Mode.WGP_SEASON : eUI_Mode.WGP_TODAY);
			// A rebuild still in progress is stopped first, so two MakeList coroutines never fill
			// the same rows.
			if (makeListRoutine != null)
			{
				StopCoroutine(makeListRoutine);
			}
			makeListRoutine = StartCoroutine(MakeList());
		}

		IEnumerator MakeList()
		{
			// 모두 Reset
			for (int i = 0; i < 3; ++i)
			{
				FixedItem[i].Hide();
			}
			// Every row is hidden first. Rows beyond the new list's length stay hidden and are
			// kept for reuse.
			foreach (Item _item in List)
			{
				_item.Hide();
			}
			UIGrid _uiGrid = List_Parent.GetComponent<UIGrid>();
			Panel_List.depth = this.GetComponentInParent<UIPanel>().depth + 1;

			int l_MySlot = -1;

			for (int i = 0; i < GameManager.Instance.UserData.RankList.Count; ++i)
			{
				if (GameManager.Instance.UserData.RankList[i].IsMe)
				{
					l_MySlot = i;
				}
				if (i >= 0 && i <= 2)			// 1, 2, 3등
				{
					FixedItem[i].Set(Type_, SubType_, GameManager.Instance.UserData.RankList[i]);
				}
				else
				{
					int listIdx = i - 3;
					if (listIdx < List.Count)
					{
						List[listIdx].Set(Type_, SubType_, GameManager.Instance.UserData.RankList[i]);
						// Rows are placed by hand at listIdx cell heights below the grid origin:
						// the 4th entry (listIdx 0) sits at 0 and the 5th at -cellHeight.
						List[listIdx].transform.localPosition = new Vector3(0, _uiGrid.cellHeight * -listIdx, 0);
					}
					else
					{
						GameObject l_go = Instantiate(ItemPrefab);
						l_go.name = string.Format("Slot{0:00}", i + 1);
						l_go.SetActive(true);
						l_go.transform.parent = List_Parent;
						l_go.transform.localPosition = new Vector3(0, _uiGrid.cellHeight * -listIdx, 0);
						l_go.transform.localScale = Constants.Vec3.One;

						Item l_Item = l_go.GetComponent<Item>();
						if (l_Item != null)
						{
							l_Item.Set(Type_, SubType_, GameManager.Instance.UserData.RankList[i]);
							List.Add(l_Item);
						}
					}
					yield return null;
				}
			}

			// l_MySlot holds the last IsMe index found, or -1 when the user is not listed; in that
			// case no scroll happens.
			if (l_MySlot >= 0)
			{
				ScrollToMySlot(l_MySlot);
			}
		}

		void SetTitleLabel(eUI_Mode mode)
		{
			if ((mode == eUI_Mode.WGP_SEASON))
			{
				this.transform.FindChild("Sprite_BG/group_today").gameObject.SetActive(false);
				this.transform.FindChild("Sprite_BG/group_season").gameObject.SetActive(true);
			}
			else if ((mode == eUI_Mode.WGP_TODAY))
			{
				this.transform.FindChild("Sprite_BG/group_today").gameObject.SetActive(true);
				this.transform.FindChild("Sprite_BG/group_season").gameObject.SetActive(false);
			}
		}

		IEnumerator InitList()
		{
			if (List_Parent == null)
			{
				List_Parent = Panel_List.GetComponentInChildren<UIGrid>().transform;
			}
			UIGrid _uiGrid = List_Parent.GetComponent<UIGrid>();

			// The template is moved 10000 units up before cloning and deactivated after the loop.
			// Each clone gets its own position right after it is created.
			ItemPrefab.transform.localPosition = Vector3.up * 10000.0f;
			List.Clear();
			for (int i = 0; i < 3; ++i)
			{
				FixedItem[i].Hide();
			}

			for (int i = 0; i < GameManager.Instance.UserData.RankList.Count; ++i)
			{
				if (i >= 0 && i <= 2)			// 1, 2, 3등
				{
					FixedItem[i].Set(Type_, SubType_, GameManager.Instance.UserData.RankList[i]);
				}
				else
				{
					int listIdx = i - 3;
					GameObject l_go = Instantiate(ItemPrefab);
					l_go.SetActive(true);
					l_go.name = string.Format("Slot{0:00}", i + 1);
					l_go.transform.parent = List_Parent;
					l_go.transform.localPosition = new Vector3(0, _uiGrid.cellHeight * -listIdx, 0);
					l_go.transform.localScale = Constants.Vec3.One;

					Item l_Item = l_go.GetComponent<Item>();
					if (l_Item != null)
					{
						l_Item.Set(Type_, SubType_, GameManager.Instance.UserData.RankList[i]);
						List.Add(l_Item);
					}

					yield return null;
				}
			}
			ItemPrefab.SetActive(false);

			_uiGrid.Reposition();
			bInitialized = true;
		}

		void ScrollToMySlot(int mySlot)
		{
			UIGrid uiGrid = List_Parent.GetComponent<UIGrid>();
			// With cellHeight 100 and the user at index 10, the panel springs to 100 * 6 = 600.
			// Indices up to 3 give a negative value, which is clamped to 0.
			float positionY = uiGrid.cellHeight*((mySlot - 3) - 1);
			if (positionY < 0)
			{
				positionY = 0;
			}
			SpringPanel.Begin(Panel_List.gameObject, new Vector3(0, positionY, 0), 20.0f);
		}
	}
}
