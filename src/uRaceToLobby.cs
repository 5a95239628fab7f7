/*
 * Runs the loading screen from a race back to a lobby-side UI. OnOpen records which main UI and
 * sub UIs to open afterwards, defaulting to the lobby with none when the value is null, sets
 * replay to idle and starts Init_Coroutine. That coroutine unloads resources, runs network and
 * purchase checks, resets the race mode, releases camera, cars, players, skid marks and map, and
 * reactivates the lobby. It then waits for the main UI lock, unloads all bundles and opens the
 * stored destination.
 */
using System.Collections;
using UnityEngine;

public class uRaceToLobby : UISystem.MainUIBase
{
    UISystem.OpenMainUIValue  mainUI_ = null;
    UISystem.OpenSubUIValue[]    subUIs_ = null;

    [SerializeField] private AudioClip acBGM;
    [SerializeField] private UISystem.uToolTip  tooltip_;
    [SerializeField] private UISystem.uLoadingBar bar_;
    
    public override eMainUI GetUIType()
    {
        return eMainUI.MU_RACE_TO_LOBBY;
    }

    public override void OnKeyEscape()
    {
    }

    public override IEnumerator OnOpen(UISystem.UIValueBase _value)
    {
        if (_value == null)
        {
            subUIs_ = null;
            mainUI_ = new UISystem.OpenMainUIValue(eMainUI.MU_LOBBY);
        }
        else
        {
            Value data = _value as Value;
            subUIs_ = data.subUIs_;
            mainUI_ = data.mainUI_;
        }

        Revolt3.ReplayMgr.Ins.State = Revolt3.ReplayMgr.STATE.Idle;
        bar_.Init(eLoadingBarType.LOAD);
        tooltip_.PlayToolTip();
        StartCoroutine(Init_Coroutine());
        yield return null;
    }

    private IEnumerator Init_Coroutine()
    {
        //! UnLoad Resource
        yield return StartCoroutine(ResourceManager.Instance.UnLoadRes());
        //! 밸리데이션체크
        Revolt3.NetworkManager.Instance.MsgCheck();
        Revolt3.IABMgr.Instance.CheckBuyRecord();
        if (acBGM != null)
        {
            Revolt3.SoundMgr.Instance.SetBgm(acBGM);
            // Clearing the clip makes the loading music start only on this component's first run.
            acBGM = null;
            Revolt3.SoundMgr.Instance.PlayBgm();
        }

        bar_.SetPercent(0.05f);
        yield return new WaitForSeconds(0.2f);
        
        bar_.SetPercent(0.1f);
        Revolt3.GameManager.Instance.CurrentRaceMode = MyData.Data.ePlayType.None;

        yield return new WaitForSeconds(0.1f);

        bar_.SetPercent(0.2f);
        CameraManager.Instance.ChangeCamera(eCameraType.CT_NONE);
        CarManager.Instance.ReleaseCar();
        Revolt3.Library.Singleton<Revolt3.PlayerManager>.Instance.Clear();
        Revolt3.Effect.SkidMarkMgr.Instance.Rel();

        yield return new WaitForSeconds(0.1f);

        bar_.SetPercent(0.4f);
        MapManager.Instance.RemoveAll();

        yield return new WaitForSeconds(0.1f);

        bar_.SetPercent(0.65f);
        yield return new WaitForEndOfFrame();

        bar_.SetPercent(0.9f);
        LobbyManager.Instance.SetActiveLobbyObj(true);

        yield return new WaitForEndOfFrame();

        // Block UI Lock
        bar_.SetPercent(1f);
        yield return new WaitForEndOfFrame();
        while (UISystem.UIManager.Instance.IsMainUILock)
        {
            // Unlike the lobby-to-race screen, this polls once per frame rather than once per
            // physics step.
            yield return null;
        }
        
        Revolt3.BundleMgr.UnloadAssetBundleAll();
        yield return new WaitForSeconds(0.1f);
        // The showroom trial destination first waits for the blind's show coroutine to finish;
        // every other destination opens at once with the same arguments.
        if(mainUI_.mainUI_ == eMainUI.MU_SHOWROOM_TRIAL)
        {
            yield return StartCoroutine(UISystem.uBlind.Instance.Show_Coroutine());
            UISystem.UIManager.Instance.OpenMainUI(mainUI_.mainUI_, mainUI_.mainUIValue_, true, subUIs_);
        }
        else
        {
            UISystem.UIManager.Instance.OpenMainUI(mainUI_.mainUI_, mainUI_.mainUIValue_, true, subUIs_);
        }
    }

    /// <summary>
    /// Destination for this screen: a main UI plus sub UIs handed on to OpenMainUI. The
    /// constructors take nothing for the lobby, a main UI type, or a prepared OpenMainUIValue with
    /// its own value.
    /// </summary>
    public class Value : UISystem.UIValueBase
    {
        public UISystem.OpenMainUIValue mainUI_ = null;
        public UISystem.OpenSubUIValue[]    subUIs_ = null;

        /// <summary>
        /// With no arguments, params gives an empty sub UI array rather than null; the null-value
        /// path in OnOpen stores null instead.
        /// </summary>
        public Value(params UISystem.OpenSubUIValue[] _subUIs)
        {
            this.mainUI_ = new UISystem.OpenMainUIValue(eMainUI.MU_LOBBY);
            this.subUIs_ = _subUIs;
        }
        public Value(eMainUI _mainUI, params UISystem.OpenSubUIValue[] _subUIs)
        {
            this.mainUI_ = new UISystem.OpenMainUIValue(_mainUI);
            this.subUIs_ = _subUIs;
        }
        public Value(UISystem.OpenMainUIValue _mainUI, params UISystem.OpenSubUIValue[] _subUIs)
        {
            this.mainUI_ = _mainUI;
            this.subUIs_ = _subUIs;
        }
    }

}
