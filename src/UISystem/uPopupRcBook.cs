/*
 * Shows the RC collection book as tabbed lists. When it opens, it sets panel depths above the
 * parent, wires the tabs and starts a coroutine that builds the items for the first two tabs from
 * the RCCollect table. It then selects tab 0 and, after 0.5 s, opens the book's scenario once per
 * user. The third tab's grade lists are built on its first selection by a second coroutine that
 * splits the list from SetCargoList by body start grade. Both coroutines instantiate across frames
 * and hide the list until they finish.
 */
namespace UISystem
{
	public class uPopupRcBook : SubUIBase
	{
		/// <summary>
		/// Static, so it is shared by every instance; OnClose clears it.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, UnityEngine.Texture> carTexList = new System.Collections.Generic.Dictionary<string, UnityEngine.Texture>();
		[UnityEngine.SerializeField]	private UIScrollView scrollView_;
		[UnityEngine.SerializeField]	private UIPanel scrollPanel_;
		[UnityEngine.SerializeField]	private UIPanel arrowPanel_;
		[UnityEngine.SerializeField]	private UnityEngine.GameObject[] objTab_;
		[UnityEngine.SerializeField]	private uTopMenuBase[] topMenu_;
		[UnityEngine.SerializeField]	private UnityEngine.GameObject objList_;
		[UnityEngine.SerializeField]	private UnityEngine.GameObject objItemPrefab_;
		[UnityEngine.SerializeField]	private UnityEngine.GameObject objItemRankPrefab_;
		[UnityEngine.SerializeField]	private UnityEngine.Transform[] traItemParent_;
		private UISystem.RcBook.uRcRankItem[] rankItem_;
		
		/// <summary>
		/// Set as soon as the grade build starts, so selecting tab 2 again does not build a second
		/// time.
		/// </summary>
		private bool makeRankItem_;
		
		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_RCBOOK;
		}
		
		public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
		{
			int depth = base.GetComponentInParent<UIPanel>().depth;
			scrollPanel_.depth = depth + 1;
			// The scroll list gets depth + 1 and the arrows depth + 2, so the arrows draw over the
			// list.
			arrowPanel_.depth = depth + 2;
			for(int i=0; i<topMenu_.Length; ++i)
			{
				topMenu_[i].Set(i, SelectMenu);
			}
			CoroutineMgr.StartCoroutine(CorMakeItem(), false);
			SelectMenu(0);
			// Invoke finds the method by its name string, so renaming OpenScenario stops this call
			// without a compile error.
			Invoke("OpenScenario",0.5f);
			return base.OnOpen(_value);
		}
		
		private void OpenScenario()
		{
			// The guide is marked as progressed before the scenario opens, so it appears only
			// once.
			if(!Revolt3.GameManager.Instance.UserData.IsProgressedGuide(Revolt3.Constants.ScenarioID_RcBook))
			{
				Revolt3.GameManager.Instance.UserData.AddToProgressGuide(Revolt3.Constants.ScenarioID_RcBook);
				UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_CHAPTER, new ScenarioUIValue(Revolt3.Constants.ScenarioID_RcBook,null));
			}
		}
		
		public override System.Collections.IEnumerator OnClose()
		{
			carTexList.Clear();
			return base.OnClose();
		}
		
		private void SelectMenu(int _index)
		{
			// Loops over objTab_ but also indexes topMenu_, so topMenu_ needs at least as many
			// entries.
			for(int i=0; i<objTab_.Length; ++i)
			{
				bool flag = i == _index;
				topMenu_[i].SetActive(flag);
				objTab_[i].SetActive(flag);
			}
			if(_index == 2 && !makeRankItem_)
			{
				CoroutineMgr.StartCoroutine(CorMakeRankItem(), false);
			}
			scrollView_.ResetPosition();
		}
		
		private System.Collections.IEnumerator CorMakeItem()
		{
			uWaiting.Show(true, GetUIType());
			objList_.SetActive(false);
			// Polls once per frame until the completion list exists; there is no time limit.
			while(Revolt3.GameManager.Instance.UserData.RcBook_CompleteList == null)
			{
				yield return new UnityEngine.WaitForEndOfFrame();
			}
			MyData.Data.RV3_RCCollectTable[] _tables = MyData.Data.DataManager.GetRV3_RCCollectTables();
			// Holds the last item placed in each tab, so CollectTab must be 1 or 2; for example,
			// CollectTab 2 uses slot 1 and parent 1.
			UISystem.RcBook.uRcBookItem[] _prevItem = new UISystem.RcBook.uRcBookItem[2];
			for(int i=0; i<_tables.Length; ++i)
			{
				int _tabIndex = _tables[i].CollectTab - 1;
				UnityEngine.Transform _obj = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(objItemPrefab_).transform;
				_obj.parent = traItemParent_[_tabIndex];
				_obj.localScale = Values.vector3One_;
				// The first item in a tab sits at y 0, and each later one sits at the previous
				// item's GetNextPos.
				float _nextPos = (_prevItem[_tabIndex] == null) ? 0f : _prevItem[_tabIndex].GetNextPos();
				_obj.localPosition = new UnityEngine.Vector3(0f, _nextPos, 0f);
				UISystem.RcBook.uRcBookItem _item = _obj.GetComponent<UISystem.RcBook.uRcBookItem>();
				_item.Set(_tables[i]);
				_prevItem[_tabIndex] = _item;
				// Builds one item per frame.
				yield return new UnityEngine.WaitForEndOfFrame();
			}
			objList_.SetActive(true);
			uWaiting.Show(false, GetUIType());
		}
		
		private System.Collections.IEnumerator CorMakeRankItem()
		{
			makeRankItem_ = true;
			// Tabs are disabled during the build and enabled again at its end.
			for(int j=0; j<topMenu_.Length; ++j)
			{
				topMenu_[j].Disable();
			}
			uWaiting.Show(true);
			objList_.SetActive(false);
			System.Collections.Generic.List<Revolt3.Car.CarTableData> _totalList = Revolt3.GameManager.Instance.UserData.SetCargoList(true);
			System.Collections.Generic.List<Revolt3.Car.CarTableData> _rankD = new System.Collections.Generic.List<Revolt3.Car.CarTableData>();
			System.Collections.Generic.List<Revolt3.Car.CarTableData> _rankC = new System.Collections.Generic.List<Revolt3.Car.CarTableData>();
			System.Collections.Generic.List<Revolt3.Car.CarTableData> _rankB = new System.Collections.Generic.List<Revolt3.Car.CarTableData>();
			for(int i=0; i<_totalList.Count; ++i)
			{
				// Grade 1 goes to D and grade 2 to C; any other grade goes to B.
				if(_totalList[i].BodyTable.BodyStartGrade == 1)
				{
					_rankD.Add(_totalList[i]);
				}
				else if(_totalList[i].BodyTable.BodyStartGrade == 2)
				{
					_rankC.Add(_totalList[i]);
				}
				else
				{
					_rankB.Add(_totalList[i]);
				}
			}
			yield return new UnityEngine.WaitForEndOfFrame();
			// Exactly three grade items are created, all under the third tab's parent.
			rankItem_ = new UISystem.RcBook.uRcRankItem[3];
			for(int k=0; k<3; ++k)
			{
				UnityEngine.Transform _obj = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(objItemRankPrefab_).transform;
				_obj.parent = traItemParent_[2];
				_obj.localScale = Values.vector3One_;
				UISystem.RcBook.uRcRankItem _item = _obj.GetComponent<UISystem.RcBook.uRcRankItem>();
				rankItem_[k] = _item;
				yield return new UnityEngine.WaitForEndOfFrame();
			}
			rankItem_[0].Set(MyData.Data.eCarRankType.D, _rankD);
			yield return new UnityEngine.WaitForEndOfFrame();
			rankItem_[1].Set(MyData.Data.eCarRankType.C, _rankC);
			yield return new UnityEngine.WaitForEndOfFrame();
			rankItem_[2].Set(MyData.Data.eCarRankType.B, _rankB);
			yield return new UnityEngine.WaitForEndOfFrame();
			float _nextPos = 0f;
			// Items are stacked only after Set has filled them, so GetNextPos reflects their
			// content; each item sits at the previous one's next position, starting from 0.
			for(int l=0; l<rankItem_.Length; ++l)
			{
				rankItem_[l].transform.localPosition = new UnityEngine.Vector3(0f, _nextPos, 0f);
				_nextPos = rankItem_[l].GetNextPos();
			}
			yield return new UnityEngine.WaitForEndOfFrame();
			objList_.SetActive(true);
			uWaiting.Show(false);
			for(int i=0; i<topMenu_.Length; ++i)
			{
				topMenu_[i].Enable();
			}
		}
	}
}
