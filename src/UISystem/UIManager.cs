/*
 * Keeps the game's screens as two stacks: main UIs and sub UIs (popups). The last entry of each
 * list is the one on top. Opening and closing run as coroutines behind two lock flags, and the
 * public entry points refuse to act while their lock is set. A main UI change does these steps in
 * order: shows uBlind, closes every sub UI, destroys the preloaded sub UIs, closes the current
 * main UI, then finds or loads the next one, opens it and opens any queued sub UIs. Each sub UI is
 * parented to a root panel taken from a growing pool, and each new root sits 100 depth above the
 * one below it. Static helpers turn error codes into message-box sub UIs.
 */
using DecalSystem;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static Protocol;
using Revolt3;
//using Revolt3.UISystem;


namespace UISystem
{
	public class UIManager : MonoBehaviour
	{
		/// <summary>
		/// Added to the depth of the current sub UI's root panel when the pool has to grow, so a
		/// new root draws above the root it stacks on.
		/// </summary>
		readonly int			ROOT_INC_DEPTH				= 100;

		/// <summary>
		/// Screen height last applied by ResetWidthHeight. It starts at 0, so the first call
		/// applies the UI size unless the screen height is also 0.
		/// </summary>
		private float			Height;			
		/// <summary>
		/// Set in Awake. The static popup helpers reach the manager through this.
		/// </summary>
		private static			UIManager instance_ = null;
		public static UIManager	Instance					{ get { return instance_; } }

		/// <summary>
		/// Fetched lazily from this GameObject by ResetWidthHeight.
		/// </summary>
		private UIRoot			uiRoot_ = null;
		
		[SerializeField]
		private UICamera		uiCamera_ = null;

		[SerializeField]
		private OutputText		outputText_ = null;


		[SerializeField]
		private MultiDebugPanel	MultiDebugPanel = null;
		
		[SerializeField]
		private Transform		mainUIRoot_ = null;

		//SubUI 는 Root를 별도로 둠
		[SerializeField]
		private List<Transform> m_SubUIRootList = null;

		[SerializeField]
		private Transform		toolTipUIRoot_ = null;
		[SerializeField]
		private Transform		screenOutPanel_ = null;

		
		/// <summary>
		/// Sub U/I 들의 배경을 어둡게 할지 선택.
		/// 팝업(어드벤처 은행, 무한궤도 미니게임 등은 True)
		/// </summary>
		[SerializeField]
		private UISprite		subUIBg_ = null;

		/// <summary>
		/// Set for the whole run of a main UI open or close coroutine. While it is set, OpenMainUI
		/// returns false and CloseMainUI does nothing.
		/// </summary>
		private bool			m_IsMainUILock		= false;
		/// <summary>
		/// Set while a sub UI opens or closes. While it is set, the public sub UI open and close
		/// calls return false or do nothing.
		/// </summary>
		private bool			m_IsSubUILock		= false;

		//Value 231에 추가됨.
		[SerializeField]
		public MyData.Data.eLanguageType langaugeType_ = MyData.Data.eLanguageType.EN;


		/// <summary>
		/// Stack of main UIs, with the current one last. UIs that are not destroyed at close stay
		/// here disabled, and FindMainUI can reuse them.
		/// </summary>
		private List<MainUIBase>			m_MainUIList			= new List<MainUIBase>();
		private List<SubUIBase>				m_SubUIList				= new List<SubUIBase>();
		/// <summary>
		/// Sub UIs loaded ahead of time and kept disabled. OpenSubUI_Coroutine takes one out when
		/// it is opened, and any left are destroyed whenever a main UI is opened.
		/// </summary>
		private Dictionary<eSubUI, SubUIBase>	m_PreLoadSubUIDic		= new Dictionary<eSubUI, SubUIBase>();

		private static DelegateDefault act;
		private static DelegateDefault acu;

		
		void Awake()
		{
			// DontDestroyOnLoad keeps this manager, and the UI stacks it owns, alive across scene
			// loads.
			instance_ = this;
			DontDestroyOnLoad(this.gameObject);

			ResetWidthHeight();
		}


		void Start()
		{
			SetResolution();
		}

		/// <summary>
		/// Returns false and changes nothing when the screen height is unchanged. Otherwise it
		/// copies the size from Values into the UIRoot's manual width and height.
		/// </summary>
		private bool ResetWidthHeight()
		{
			if (Height == Screen.height)
				return false;

			Height = Screen.height;

			if (uiRoot_ == null)
			{
				uiRoot_ = GetComponent<UIRoot>();
			}
			
			uiRoot_.manualWidth = Values.GetUIWidth();
			uiRoot_.manualHeight = Values.GetUIHeight();

			return true;
		}

		/// <summary>
		/// Runs full screen at the UIRoot's manual size, which ResetWidthHeight has already filled
		/// in from Awake even when this call makes no change.
		/// </summary>
		public void SetResolution()
		{
			ResetWidthHeight();
			Screen.SetResolution(uiRoot_.manualWidth, uiRoot_.manualHeight , true);
		}

		public Camera GetMainUICamera()
		{
			if (uiCamera_ == null)
				return null;
			
			return uiCamera_.cachedCamera;
		}

		public void SetAllowMultiTouch(bool _set)
		{
			uiCamera_.allowMultiTouch = _set;
		}

        public void SetDbgCode(int id)
		{
            //Debug
			if (outputText_)
			{
				outputText_.SetText(id.ToString());
			}
		}

		public void SetDbgCode(string msg)
		{
			Debug.Log(msg);
			//Debug
			if (outputText_)
			{
				outputText_.SetText(msg);
			}
		}

		public void SetActiveMultiDebugPanel(bool isActive)
		{
			if(this.MultiDebugPanel != null)
				this.MultiDebugPanel.gameObject.SetActive(isActive);
		}

		public Transform	GetMainUIRoot()								{ return mainUIRoot_; }

		/// <summary>
		/// Depth of the root panel that holds the top sub UI, or 200 when no sub UI is open.
		/// </summary>
		public int			GetCurSubUIPanelDepth
		{
			get
			{
				SubUIBase sub = GetCurSubUI();

				if (sub != null)
				{
					return m_SubUIRootList[sub.SubUIIndex_].GetComponent<UIPanel>().depth;
				}
				else
				{
					return 200;
				}
			}
		}

		/// <summary>
		/// 서브 UI가 쓰는 Root(Panel)을 가져온다.
		/// </summary>
		/// <returns>가져오는 방식</returns>
		private int GetCurSubUIRootIndex()
		{
			int index = 0;

			SubUIBase cUIBase = GetCurSubUI();

			if (cUIBase != null)
			{
				index = cUIBase.SubUIIndex_ + 1;
			}
			
			//현재 Pool보다 많은 Root가 필요하다. 추가시킨다.
			if (m_SubUIRootList.Count <= index)
			{
				Transform sProto_Panel = ResourceManager.Instance.LoadSubUIRoot();
				// Resets the local transform after parenting so the new root lines up with the
				// existing roots.
				sProto_Panel.parent = m_SubUIRootList[0].parent;
				sProto_Panel.localPosition = Values.vector3Zero_;
				sProto_Panel.localScale = Values.vector3One_;
				sProto_Panel.localRotation = Values.rotateZero_;
				UIPanel sTempPanel = sProto_Panel.GetComponent<UIPanel>();
				sTempPanel.depth = m_SubUIRootList[cUIBase.SubUIIndex_].GetComponent<UIPanel>().depth + ROOT_INC_DEPTH;
				m_SubUIRootList.Add(sProto_Panel);
				index = m_SubUIRootList.Count - 1;
			}

			return index;
		}


		public Transform	GetToolTipUIRoot()							{ return toolTipUIRoot_; }

		public Transform	GetScreenOutPanel()							{ return screenOutPanel_; }

		/// <summary>
		/// Moves the shared dim background back under the tooltip root's parent and hides it. This
		/// is used when the last sub UI closes and the main UI reopens.
		/// </summary>
		public void ResetSubUIBg()
		{
			subUIBg_.cachedTransform.parent = toolTipUIRoot_.parent;
			subUIBg_.cachedGameObject.SetActive(false);
		}

		/// <summary>
		/// Sub U/I 들의 배경을 어둡게 할지 선택.
		/// 팝업(어드벤처 은행, 무한궤도 미니게임 등은 True)
		/// </summary>
		/// <param name="_active"></param>
		public void			SetActive_SubUIBg(bool _active)
		{
			subUIBg_.cachedGameObject.SetActive(_active);
		}

		/// <summary>
		/// 현재 MainUI가 Lock이 되어 있는지, 확인할 때 사용합니다.
		/// 상점 구매 팝업처럼 팝업을 통해 MainUI 이동, SubUI 이동이 필요한 경우에 사용됩니다.
		/// </summary>
		public bool		IsMainUILockWithSubUI				{ get; private set; }

		public bool		IsMainUILock						{ get { return m_IsMainUILock; } }

		/// <summary>
		/// Returns false only when the main lock is held. True means the coroutine started, not
		/// that the UI loaded.
		/// </summary>
		public bool OpenMainUI(eMainUI _mainUI, UIValueBase _uiValue = null, bool _useFade = true, params OpenSubUIValue[] subUIs_)
		{
			if (m_IsMainUILock)
			{
				return false;
			}

			this.StartCoroutine(OpenMainUI_Coroutine(_mainUI, _uiValue, _useFade, subUIs_));
			return true;
		}

		private IEnumerator OpenMainUI_Coroutine(eMainUI eUI, UIValueBase cValue, bool IsFade, params OpenSubUIValue[] cOpenSubUI)
		{
			m_IsMainUILock = true;

			// Raised only when sub UIs are queued to open after the main UI.
			if (cOpenSubUI != null && cOpenSubUI.Length >= 1)
			{
				IsMainUILockWithSubUI = true;
			}

			if (IsFade)
			{
				yield return StartCoroutine(uBlind.Instance.Show_Coroutine());
			}

			// Waits one more frame after uBlind is shown before anything is closed.
			yield return null;

			// Closes every sub UI, counted when this step starts, without opening another one.
			yield return StartCoroutine(CloseSubUI_Coroutine(m_SubUIList.Count));

			DestroyPreLoadSubUI();

			MainUIBase cCurrMainUI = GetCurMainUI();

			// The closed UI stays in the list unless IsDestroyAtClose is true.
			if (cCurrMainUI != null)
			{
				yield return StartCoroutine(cCurrMainUI.OnClose());
				CoroutineMgr.StopCoroutine(cCurrMainUI.GetUIType());
				cCurrMainUI.DisableUI();

				if (cCurrMainUI.IsDestroyAtClose())
				{
					DestroyMainUI(cCurrMainUI);
				}
			}

			// A UI already in the list keeps its position. Only a newly loaded one is appended and
			// so becomes the top.
			MainUIBase cNextMainUI = FindMainUI(eUI);

			if (cNextMainUI == null)
			{
				cNextMainUI = ResourceManager.Instance.LoadMainUI(eUI);

				if (cNextMainUI != null)
				{
					cNextMainUI.SetParent(mainUIRoot_);
					m_MainUIList.Add(cNextMainUI);
				}
			}

			// On a load failure both lock flags are released and uBlind is hidden without waiting,
			// so callers can try again.
			if (cNextMainUI == null)
			{
				Debug.LogError("Failed loading MainUI = " + eUI);

				if (IsFade)
				{
					uBlind.Instance.Hide();
				}

				IsMainUILockWithSubUI = false;
				m_IsMainUILock = false;
				yield break;
			}

			cNextMainUI.EnableUI();

			// For these three transition types OnOpen is started but not awaited, and queued sub
			// UIs are not opened. For every other type OnOpen is awaited, then the queued sub UIs
			// open one after another in array order.
			if (eUI.Equals(eMainUI.MU_LOBBY_TO_RACE) || eUI.Equals(eMainUI.MU_RACE_TO_LOBBY) || eUI.Equals(eMainUI.MU_LOAD_TUTORIAL_RACE))
			{
				StartCoroutine(cNextMainUI.OnOpen(cValue));
			}
			else
			{
				yield return StartCoroutine(cNextMainUI.OnOpen(cValue));

				//MainUI가 열리고 서브 UI가 열려야되는 경우 SubUI 오픈 
				if (cOpenSubUI != null)
				{
					for (int i = 0; i < cOpenSubUI.Length; ++i)
					{
						yield return StartCoroutine(OpenSubUI_Coroutine(cOpenSubUI[i].subUI_, cOpenSubUI[i].subUIValue_));
					}
				}
			}

			if (IsFade)
			{
				yield return StartCoroutine(uBlind.Instance.Hide_Coroutine());
			}

			// The locks are released before analytics run, so the UI accepts input while the
			// campaign is sent.
			IsMainUILockWithSubUI = false;
			m_IsMainUILock = false;

			if (!eUI.Equals(eMainUI.MU_LOBBY))	// AOS 캠페인 로딩되는 동안 UI 동작 막음
				yield return StartCoroutine(AnalyticsManager.Instance.SendCampain(eUI, eSubUI.SU_NONE, cValue));

			AnalyticsManager.Instance.CacheCampain(eUI, eSubUI.SU_NONE);
		}


		/// <summary>
		/// Top of the main stack, or null when it is empty.
		/// </summary>
		public MainUIBase GetCurMainUI()
		{
			MainUIBase cMainUI = null;

			int iCurrIndex = m_MainUIList.Count - 1;

			if (iCurrIndex >= 0)
			{
				cMainUI = m_MainUIList[iCurrIndex];
			}

			return cMainUI;
		}

		private MainUIBase FindMainUI(eMainUI eUI)
		{
			MainUIBase cMainUI = null;

			for (int i = 0; i < m_MainUIList.Count; ++i)
			{
				if (m_MainUIList[i].GetUIType().Equals(eUI))
				{
					cMainUI = m_MainUIList[i];

					break;
				}
			}

			return cMainUI;
		}

		public eMainUI GetCurMainUIType()
		{
			eMainUI eMainUIType = eMainUI.MU_NONE;

			MainUIBase cMainUI = GetCurMainUI();

			if (cMainUI != null)
			{
				eMainUIType = cMainUI.GetUIType();
			}

			return eMainUIType;
		}

		/// <summary>
		/// Loads synchronously and keeps the UI disabled. It is inserted just below the current top
		/// so the top does not change. Example: [A, B] becomes [A, X, B]. With an empty list it
		/// goes in at 0 and becomes the top. Nothing happens if the UI is already in the list.
		/// </summary>
		public void PreLoadMainUI(eMainUI eUI)
		{
			m_IsMainUILock = true;

			MainUIBase cMainUI = FindMainUI(eUI);

			if (cMainUI == null)
			{
				cMainUI = ResourceManager.Instance.LoadMainUI(eUI);

				if (cMainUI != null)
				{
					cMainUI.SetParent(mainUIRoot_);
					cMainUI.DisableUI();

					int iCurrIndex = m_MainUIList.Count - 1;

					if (iCurrIndex < 0)
					{
						iCurrIndex = 0;
					}

					m_MainUIList.Insert(iCurrIndex, cMainUI);
				}
			}

			m_IsMainUILock = false;
		}

		/// <summary>
		/// Destroys and removes the first matching entry. A forced GC runs only when the frame
		/// count is a multiple of 30: frame 90 collects, frame 91 does not.
		/// </summary>
		private void DestroyMainUI(MainUIBase cMainUI)
		{
			for (int i = 0; i < m_MainUIList.Count; ++i)
			{
				if (m_MainUIList[i].Equals(cMainUI))
				{
					Destroy(m_MainUIList[i].gameObject);
					m_MainUIList.RemoveAt(i);
					break;
				}
			}

			if (Time.frameCount % 30 == 0)
			{
				System.GC.Collect();
			}
		}

		/// <summary>
		/// Does nothing while locked. iCount is how many passes are made over the top main UI.
		/// </summary>
		public void CloseMainUI(int iCount = 1)
		{
			if (m_IsMainUILock)
			{
				return;
			}

			this.StartCoroutine(CloseMainUI_Coroutine(iCount));
		}

		/// <summary>
		/// Unlike OpenMainUI, this always shows and hides uBlind.
		/// </summary>
		private IEnumerator CloseMainUI_Coroutine(int iCount)
		{
			m_IsMainUILock = true;

			yield return StartCoroutine(uBlind.Instance.Show_Coroutine());

			yield return null;

			yield return StartCoroutine(CloseSubUI_Coroutine(m_SubUIList.Count));

			yield return null;
			MainUIBase cMainUI = null;

			// Each pass takes the current top. Only UIs destroyed at close leave the list, so a UI
			// that is kept is still the top on the next pass.
			for (int i = 0; i < iCount; ++i)
			{
				cMainUI = GetCurMainUI();

				if (cMainUI != null)
				{
					CoroutineMgr.StopCoroutine(cMainUI.GetUIType());
					yield return StartCoroutine(cMainUI.OnClose());
					cMainUI.DisableUI();

					if (cMainUI.IsDestroyAtClose())
					{
						DestroyMainUI(cMainUI);
					}
				}
			}

			// Whatever is on top after the passes is enabled and gets OnReopen.
			cMainUI = GetCurMainUI();

			if (cMainUI != null)
			{
				cMainUI.EnableUI();

				yield return StartCoroutine(cMainUI.OnReopen());
			}

			uBlind.Instance.Hide();
			m_IsMainUILock = false;
		}

		/// <summary>
		/// Toggles only the top main UI, with no lock check.
		/// </summary>
		public void		HideMainUI()
		{
			MainUIBase cUI = GetCurMainUI();

			if (cUI != null)
			{
				cUI.DisableUI();
			}
		}

		public void		ShowMainUI()
		{
			MainUIBase cUI = GetCurMainUI();

			if (cUI != null)
			{
				cUI.EnableUI();
			}
		}

		public bool IsSubUILock
		{
			get
			{
				return m_IsSubUILock;
			}
		}

		/// <summary>
		/// Returns false while the sub lock is held. It calls LobbyManager.SetCloseTopBar_AD before
		/// opening.
		/// </summary>
		public bool OpenSubUI(eSubUI eUI, UIValueBase cValue = null)
		{
			if (m_IsSubUILock)
			{
				return false;
			}

			//광고 키면 텔리포트 할때 광고도 같이 나타나는 현상 발생해서 추가함(2021.09.01)
			LobbyManager.Instance.SetCloseTopBar_AD();

			this.StartCoroutine(OpenSubUI_Coroutine(eUI, cValue));
			return true;
		}

		public int GetSubUICount()
		{
			return m_SubUIList.Count;
		}

		public eSubUI GetCurSubUIType()
		{
			eSubUI eSubUIType = eSubUI.SU_NONE;

			SubUIBase cSubUI = GetCurSubUI();

			if (cSubUI != null)
			{
				eSubUIType = cSubUI.GetUIType();
			}

			return eSubUIType;
		}

		//지난 창 확인- 로비로 가기 concierge에서 사용
		public eSubUI GetPrevSubUIType()
		{
			// The sub UI just below the top, or SU_NONE when fewer than two are open.
			if (m_SubUIList.Count > 1)
			{
				return m_SubUIList[m_SubUIList.Count - 2].GetUIType();
			}
			else
			{
				return eSubUI.SU_NONE;
			}
		}

		//시나리오 확인용
		public bool CheckScenario()
		{
			for (int i = 0; i < m_SubUIList.Count; ++i)
			{
				string result = m_SubUIList[i].GetUIType().ToString();
				
				if (result.Contains("SCENARIO"))
				{
					return true;
				}
				else
				{
					//do nothing
				}
			}
			
			return false;
		}

		/// <summary>
		/// Loads once per type and keeps it disabled. It is parented to a root only when it is
		/// opened.
		/// </summary>
		public void PreLoadSubUI(eSubUI eUI)
		{
			if (!m_PreLoadSubUIDic.ContainsKey(eUI))
			{
				SubUIBase cSubUI = ResourceManager.Instance.LoadSubUI(eUI);

				if (cSubUI != null)
				{
					cSubUI.DisableUI();
					m_PreLoadSubUIDic.Add(eUI, cSubUI);
				}
			}
		}

		private void DestroyPreLoadSubUI()
		{
			Dictionary<eSubUI, SubUIBase>.Enumerator iter = m_PreLoadSubUIDic.GetEnumerator();

			while (iter.MoveNext())
			{
				Destroy(iter.Current.Value.gameObject);
			}

			m_PreLoadSubUIDic.Clear();
		}

		/// <summary>
		/// The main car frame is shown only when every open sub UI's type name contains "MSGBOX".
		/// This includes the case where no sub UI is open, because 0 &lt; 0 is false.
		/// </summary>
		private void CheckUIMaincar()
		{
			int iCount = 0;

			for (int i = 0; i < m_SubUIList.Count; ++i)
			{
				string result = m_SubUIList[i].GetUIType().ToString();

				if (result.Contains("MSGBOX"))
				{
					++iCount;
				}
			}

			//msgbox가 모두 닫혀있지 않다면 mainCar가 뜨지 않게 함
			if (iCount < m_SubUIList.Count)
			{
				LobbyManager.Instance.SetUIMainCarFrame(false);
			}
			else
			{
				LobbyManager.Instance.SetUIMainCarFrame(true);
			}
		}

		/// <summary>
		/// Also called directly from the main UI and close coroutines, which skips OpenSubUI's lock
		/// check and its LobbyManager call.
		/// </summary>
		private IEnumerator OpenSubUI_Coroutine(eSubUI eUI, UIValueBase cValue)
		{
			m_IsSubUILock = true;

			SubUIBase cCurrSubUI = GetCurSubUI();
			SubUIBase cNextSubUI = null;

			if (m_PreLoadSubUIDic.ContainsKey(eUI))
			{
				cNextSubUI = m_PreLoadSubUIDic[eUI];
				m_PreLoadSubUIDic.Remove(eUI);
			}

			if (cNextSubUI == null)
			{
				cNextSubUI = ResourceManager.Instance.LoadSubUI(eUI);
			}

			if (cNextSubUI == null)
			{
				Debug.LogError("Failed loading SubUI = " + eUI);
				m_IsSubUILock = false;
				yield break;
			}

			cNextSubUI.DisableUI();

			// The root index is taken before the new UI is added to the list, so it is based on
			// the previous top.
			int iSubUIRootID = GetCurSubUIRootIndex();

			//한 프레임 대기 (Panel 갱신)
			yield return new WaitForEndOfFrame();

			cNextSubUI.SubUIIndex_ = iSubUIRootID;
			cNextSubUI.SetParent(m_SubUIRootList[iSubUIRootID]);

			m_SubUIList.Add(cNextSubUI);

			cNextSubUI.SetPopupBg(subUIBg_);

			cNextSubUI.EnableUI();
			yield return StartCoroutine(cNextSubUI.OnOpen(cValue));

			// The previous sub UI is hidden only after the new one has finished OnOpen, and only
			// if the new one asks for it.
			if (cCurrSubUI != null && cNextSubUI.IsHideParentUI())
			{
				cCurrSubUI.DisableUI();
			}

			// Released before analytics, as in the main UI path.
			m_IsSubUILock = false;

			yield return StartCoroutine(AnalyticsManager.Instance.SendCampain(eMainUI.MU_NONE, eUI, cValue));

			AnalyticsManager.Instance.CacheCampain(eMainUI.MU_NONE, eUI);

			//배경 UI가 Lock되는 경우가 있어서 임시로 추가함
			CheckUIMaincar();
		}

		/// <summary>
		/// First match from the bottom of the stack, or null.
		/// </summary>
		public SubUIBase FindSubUI(eSubUI eUI)
		{
			SubUIBase cSubUI = null;

			for (int i = 0; i < m_SubUIList.Count; ++i)
			{
				if (m_SubUIList[i].GetUIType().Equals(eUI))
				{
					cSubUI = m_SubUIList[i];

					break;
				}
			}

			return cSubUI;
		}

		public SubUIBase		GetCurSubUI()
		{
			SubUIBase cSubUI = null;
			{
				if (m_SubUIList.Count > 0)
				{
					cSubUI = m_SubUIList[m_SubUIList.Count - 1];
				}
			}

			return cSubUI;
		}

		/// <summary>
		/// Same removal and every-30th-frame GC rule as DestroyMainUI.
		/// </summary>
		private void DestroySubUI(SubUIBase cSubUI)
		{
			for (int i = 0; i < m_SubUIList.Count; ++i)
			{
				if (m_SubUIList[i].Equals(cSubUI))
				{
					Destroy(m_SubUIList[i].gameObject);
					m_SubUIList.RemoveAt(i);
					break;
				}
			}

			if (Time.frameCount % 30 == 0)
			{
				System.GC.Collect();
			}
		}

		/// <summary>
		/// Counts the sub UIs above the topmost _SubUI and closes that many, so it becomes the top.
		/// Example: with [A, B, C], going back to A closes 2. If _SubUI is not open, the count
		/// equals the list size and every sub UI closes.
		/// </summary>
		public bool BackMoveSubUI(eSubUI _SubUI, DelegateDefault dCallBack = null)
		{
			if (m_IsSubUILock)
			{
				return false;
			}

			int iCount = 0;

			for (int i = m_SubUIList.Count - 1; i >= 0; --i)
			{
				if (m_SubUIList[i].GetUIType() == _SubUI)
				{
					break;
				}
				++iCount;
			}

			this.StartCoroutine(CloseSubUI_Coroutine(dCallBack, iCount));

			return true;
		}

		/// <summary>
		/// SubUI 를 닫는다.
		/// </summary>
		/// <param name="iCount">팝업을 닫을 개수</param>
		/// <param name="cNextSubUI">팝업을 닫은 후 띄워야 할 경우 입력</param>
		/// <returns></returns>
		public bool CloseSubUI(int iCount = 1, OpenSubUIValue cNextSubUI = null)
		{
			if (m_IsSubUILock)
			{
				return false;
			}

			this.StartCoroutine(CloseSubUI_Coroutine(iCount, cNextSubUI));

			return true;
		}

		private IEnumerator CloseSubUI_Coroutine(int iCount = 1, OpenSubUIValue cNextSubUI = null)
		{
			m_IsSubUILock = true;

			// Each pass takes the current top. A sub UI that is not destroyed at close stays in
			// the list and is the top again on the next pass. With iCount 0 nothing closes, but
			// the top is still reopened.
			for (int i = 0; i < iCount; ++i)
			{
				SubUIBase cSubUI = GetCurSubUI();

				if (cSubUI != null)
				{
					cSubUI.EnableUI();					//끄기전에 선언

					CoroutineMgr.StopCoroutine(cSubUI.GetUIType());

					// uWaiting.Close receives the closing sub UI before its OnClose runs.
					uWaiting.Close(cSubUI);

					yield return StartCoroutine(cSubUI.OnClose());
					cSubUI.DisableUI();

					if (cSubUI.IsDestroyAtClose())
					{
						DestroySubUI(cSubUI);
					}
				}
			}
			//다른팝업을 띄우는 것 이 아닌 그냥 창닫는 용도로 쓰는경우.
			if (cNextSubUI == null)
			{
				
				// When no sub UI is left, the background is reset and the main UI is reopened
				// instead.
				SubUIBase cSubUI = GetCurSubUI();

				if (cSubUI != null)
				{
					cSubUI.SetPopupBg(subUIBg_);

					cSubUI.EnableUI();

					yield return StartCoroutine(cSubUI.OnReopen());
				}
				else
				{

					MainUIBase cMainUI = GetCurMainUI();

					if (cMainUI)
					{
						ResetSubUIBg();

						cMainUI.EnableUI();

						yield return StartCoroutine(cMainUI.OnReopen());			

					}

				}

				CheckUIMaincar();
			}
			else
			{
				// The nested open releases the sub lock itself, and the next line releases it
				// again.
				yield return StartCoroutine(OpenSubUI_Coroutine(cNextSubUI.subUI_, cNextSubUI.subUIValue_));
			}

			m_IsSubUILock = false;
		}

		/// <summary>
		/// SubUI 닫은 후 콜백 입력받기.
		/// </summary>
		/// <param name="dCallBack"></param>
		/// <param name="iCount"></param>
		public bool CloseSubUI(DelegateDefault dCallBack, int iCount = 1)
		{
			if (m_IsSubUILock)
			{
				return false;
			}

			this.StartCoroutine(CloseSubUI_Coroutine(dCallBack, iCount));

			return true;
		}

		/// <summary>
		/// The callback runs only after all the closes have finished. This wrapper does not check
		/// the lock itself; the public overload does.
		/// </summary>
		IEnumerator CloseSubUI_Coroutine(DelegateDefault dCallBack, int iCount = 1)
		{
			yield return StartCoroutine(CloseSubUI_Coroutine(iCount));

			if (dCallBack != null)
			{
				dCallBack();
			}
		}

		/// <summary>
		/// Same as the DelegateDefault overload, but passes isValue to the callback.
		/// </summary>
		public bool CloseSubUI(DelegateBool dCallBack, bool isValue, int iCount = 1)
		{
			if (m_IsSubUILock)
			{
				return false;
			}

			this.StartCoroutine(CloseSubUI_Coroutine(dCallBack, isValue, iCount));

			return true;
		}

		private IEnumerator CloseSubUI_Coroutine(DelegateBool dCallBack, bool isValue, int iCount = 1)
		{
			yield return StartCoroutine(CloseSubUI_Coroutine(iCount));

			if (dCallBack != null)
			{
				dCallBack(isValue);
			}
		}

		/// <summary>
		/// 모든 SubUI를 닫는다.
		/// </summary>
		/// <param name="dCallBack"></param>
		/// <param name="cNextSubUI">SubUI 다 닫은 후 열 창</param>
		public void	CloseSubUIAll(DelegateDefault dCallBack = null, OpenSubUIValue cNextSubUI = null)
		{
			if (m_IsSubUILock)
			{
				return;
			}

			this.StartCoroutine(CloseSubUI_CoroutineAll(dCallBack, cNextSubUI));
		}

		IEnumerator CloseSubUI_CoroutineAll(DelegateDefault dCallBack, OpenSubUIValue cNextSubUI = null)
		{
			yield return StartCoroutine(CloseSubUI_Coroutine(m_SubUIList.Count, cNextSubUI));

			if (dCallBack != null)
			{
				dCallBack();
			}
		}

		/// <summary>
		/// Returns early if no manager exists. BP errors show an OK box; GEM and GOLD errors show a
		/// yes/no box whose confirm action switches an open shop to the matching tab or opens the
		/// shop sub UI. _CallBack is passed only to the generic error box. Every branch goes
		/// through OpenSubUI, so the popup is dropped while the sub lock is held.
		/// </summary>
		public static void OpenErrorPopup(Revolt3.NetworkManager.HttpResult _err, DelegateDefault _CallBack = null)
		{
			if (Instance == null)
				return;
			
			Debug.Log("OpenErrorPopup : " + _err.ToString() + ", " + (int)_err);

			if (_err == Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_BP)
			{
				uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.NeedMore_Bp, GameManager.GetEnumString(_err.ToString()), null);
				Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
			}
			else if (_err == Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM)
			{
				uMsgBox_YesNo.Value value = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.NeedMore_Gem, Revolt3.Constants.STR.NeedMoreMsg_Gem, eCautionButtonType.CONFIRM_CANCLE,
					() =>
					{
						if (uPopupShop_Main.Instance != null)
						{
							// 상점 이동 했을 경우 GemShop 으로 갱신 시켜준다.
							uPopupShop_Main.Instance.SetButton(eShopMainType.GemShop);
						}
						else
						{
							// 상점 이동 했을 경우 GemShop 으로 갱신 시켜준다.
							uPopupShop_Main.Value param = new uPopupShop_Main.Value(eShopMainType.GemShop);
							Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN, param);
						}
					}, null);
				Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);
			}
			else if (_err == Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD)
			{
				uMsgBox_YesNo.Value value = new uMsgBox_YesNo.Value(Revolt3.Constants.STR.NeedMore_Coin, Revolt3.Constants.STR.NeedMoreMsg_Coin, eCautionButtonType.CONFIRM_CANCLE,
					() =>
					{
						if (uPopupShop_Main.Instance != null)
						{
							uPopupShop_Main.Instance.SetButton(eShopMainType.CoinShop);
						}
						else
						{
							// 상점 이동 했을 경우 CoinShop 으로 갱신 시켜준다.
							uPopupShop_Main.Value param = new uPopupShop_Main.Value(eShopMainType.CoinShop);
							Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN, param);
						}
					}, null);
				Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);
			}
			else
			{
				uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error, GameManager.GetErrString(_err), _CallBack);
				Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
			}
		}

		/// <summary>
		/// Always shows the generic error OK box, with text from GameManager.GetErrString.
		/// </summary>
		public static void OpenErrorPopup(ErrorResult _err, DelegateDefault _CallBack = null)
		{
			if (Instance == null)
				return;

			Debug.Log("OpenErrorPopup : " + _err.ToString() + ", " + (int)_err);
			uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error, GameManager.GetErrString(_err), _CallBack);
			Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
		}

		/// <summary>
		/// Shows the given text under the error title. Like OpenPopup, it depends on OpenSubUI and
		/// is dropped while the sub lock is held.
		/// </summary>
		public static void OpenErrorPopup(string _err, DelegateDefault _CallBack = null)
		{
			uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.Error, _err, _CallBack);
			Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
		}

		public static void OpenPopup(string _title, string _msg, DelegateDefault _CallBack = null)
		{
			uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(_title, _msg, _CallBack);
			Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
		}
	}
}
