/*
 * Runs the loading screen that leads from startup or the tutorial race into the lobby. OnOpen
 * reads an optional UILoadLobbyValue, starts the tooltip and runs Init_Coroutine. That coroutine
 * unloads resources, starts the BGM and, after a tutorial, tears down its camera, cars, players,
 * map and bundles. Without a server connection it calls LoadObjects directly. Otherwise it logs in
 * through the native service, initializes purchases and opens the agreement or SNS login popup.
 * LoadObjects is public and reachable through the static Instance, which OnClose clears. It sends
 * the initial network requests, loads lobby objects with progress and keeps trying to open the
 * lobby.
 */
using UnityEngine;
using System.Collections;



namespace UISystem
{
	//=========================================================
	public class uLoadLobby : MainUIBase
	{
		//=========================================================
		public static uLoadLobby Instance = null;

		//=========================================================
		[SerializeField]
		uToolTip			tooltip_;
		[SerializeField]
		uLoadingBar			loading_;
		[SerializeField]
		UIInput				userID_;		
		[SerializeField]
		AudioClip			bgm_;

		//=========================================================
		bool				m_IsTutorial;

		//=========================================================
		const float		stepDelay_ = 0.1f;

		//=========================================================
		void Awake()
		{
			// Set in Awake; OnClose resets it to null.
			Instance = this;
		}

		//=========================================================
		public override eMainUI GetUIType() { return eMainUI.MU_LOADLOBBY; }

		//=========================================================
		public override void OnKeyEscape()
		{

		}

		//=========================================================
		void Start()
		{
		}

		//=========================================================
		public override IEnumerator OnOpen(UIValueBase _value)
		{
			if(null != _value)
			{
				// A null value leaves m_IsTutorial unchanged, which is false on first open. Any
				// other value type makes the cast throw.
				m_IsTutorial = ((UILoadLobbyValue)_value).isTutorial_;
			}
			loading_.Init(eLoadingBarType.LOAD);
			tooltip_.PlayToolTip();

			SetInit();

			yield return null;
		}

		//=========================================================
		void SetInit()
		{
			StartCoroutine(Init_Coroutine());
		}

		//=========================================================
		IEnumerator Init_Coroutine()
		{
			// Resource unloading finishes before the BGM or any teardown starts.
			yield return StartCoroutine(ResourceManager.Instance.UnLoadRes());
			
			Revolt3.SoundMgr.Instance.SetBgm(bgm_);
			bgm_ = null;
			Revolt3.SoundMgr.Instance.PlayBgm(true);
			// Teardown runs in this order: the camera, cars, skid marks and players; then the map;
			// then all bundles. Frame waits separate the stages.
			if(true == m_IsTutorial)
			{
				Revolt3.GameManager.Instance.TutorialRace = false;
				// Marks the tutorial as done, so uDownload opens the lobby loader instead of the
				// tutorial on later launches.
				PlayerPrefs.SetInt("tutorial_clear", 1);
				Revolt3.GameManager.Instance.CurrentRaceMode = MyData.Data.ePlayType.None;

				yield return new WaitForEndOfFrame();

				CameraManager.Instance.ChangeCamera(eCameraType.CT_NONE);
				CarManager.Instance.ReleaseCar();
				Revolt3.Effect.SkidMarkMgr.Instance.Rel();

				Revolt3.Library.Singleton<Revolt3.PlayerManager>.Instance.Clear();

				yield return new WaitForEndOfFrame();

				// 튜토리얼 맵 언로드 ==================
				MapManager.Instance.RemoveAll();

				yield return new WaitForEndOfFrame();

				// 번들 해제
				Revolt3.BundleMgr.UnloadAssetBundleAll();
				yield return new WaitForSeconds(0.1f);
			}
			// The bar goes to 0.1 here, 0.2 after login or on the offline path, 0.4 in LoadObjects
			// and 1.0 when lobby objects finish.
			loading_.SetPercent(0.1f);
			yield return new WaitForSeconds(1.0f);

			ConnectService();
		}

		//=========================================================
		public override IEnumerator OnClose()
		{
			Instance = null;
			return base.OnClose();
		}

		//=========================================================
		void ConnectService()
		{
			// A missing NetworkManager, or a server flag that uDownload cleared for offline play,
			// skips login entirely.
			if (null == Revolt3.NetworkManager.Instance || false == Revolt3.NetworkManager.Instance.connectServer_)
			{
				loading_.SetPercent(0.2f);
				LoadObjects();
			}
			else
			{
				Revolt3.NativeServiceMgr.Instance.Login(delegate (bool _ret)
				{
					loading_.SetPercent(0.2f);
					Debug.Log("Login : " + _ret);

					Revolt3.IABMgr.Instance.Init();

					// The login result is only logged, so the flow continues either way.
					// ConnectServer runs by name after stepDelay_ seconds.
					Invoke("ConnectServer", stepDelay_);
				});

			}
		}

		//=========================================================
		void ConnectServer()
		{
			Debug.Log("connect server : " + Revolt3.NetworkManager.Instance.connectServer_ + " First? : " + PlayerPrefs.GetInt("FirstLogin") + ", Nation : " + Revolt3.GameManager.Instance.myNation );
            // A player in KOR whose FirstLogin is unset or 0 gets the agreement popup. Everyone
            // else goes straight to SNS login.
            if (0 == PlayerPrefs.GetInt("FirstLogin") && MyData.Data.eNationType.KOR == Revolt3.GameManager.Instance.myNation)
            {
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_AGREEMENT, new UISystem.Login.uPopupAgreement.Value(false));
			}
			else
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LOGIN_SNS);
			}
		}

		//=========================================================
		public void LoadObjects()
		{
			loading_.SetPercent(0.4f);

			Revolt3.SoundMgr.Instance.StopBgm(true);

			Revolt3.NetworkManager.Instance.MsgCheck();
			Revolt3.NetworkManager.Instance.Container_GetList();
			Revolt3.NetworkManager.Instance.GetRcBookCollection();
			Revolt3.GameManager.Instance.SendFriendList();

			Revolt3.IABMgr.Instance.CheckBuyRecord();

			Revolt3.GameManager.Instance.IsAutoRace = false;

			// LobbyManager updates loading_ while loading and calls the delegate when done.
			StartCoroutine(LobbyManager.Instance.LoadObject(loading_, delegate ()
			{
				loading_.SetPercent(1.0f);
				Invoke("GoToLobby", stepDelay_);
			}));
		}

		//=========================================================
		void GoToLobby()
		{
			Revolt3.GameManager.Instance.ReceiveUserData = true;
			// If OpenMainUI refuses, GoToLobby reschedules itself every 0.1 seconds until the
			// lobby opens.
			if (!UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY))
			{
				Invoke("GoToLobby", stepDelay_);
			}
		}
	}

}
