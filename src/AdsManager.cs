/*
 * Rotates through a list of ad providers, keeping one preloaded and showing it when a caller asks
 * for a coin or gem reward. Start runs Init, which clears the reward state, initializes every
 * provider and preloads a randomly chosen one. Show records the reward type and UI callback, then
 * plays the current provider. A finished or skipped view asks the server for the reward if the
 * user's count is below the configured maximum, and every outcome advances to the next provider
 * and preloads it. A successful server reply runs the UI callback and logs an analytics event.
 */
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using Revolt3;

public class AdsManager : MonoBehaviour
{
    #region Inspector Variables
    [SerializeField]
    AdsBase m_AdsDefault;

    [SerializeField]
    List<AdsBase> m_AdsList;
    #endregion
    #region Member Variables
    /// <summary>
    /// Set by Show and cleared by InitValue; it runs only after the server reports success for the
    /// reward request.
    /// </summary>
    private DelegateDefault DelegateUiUpdate;

    /// <summary>
    /// 디폴트 시작 시, 음수, Init 종료 시 랜덤값.
    /// ShowFailed, 광고 시청 종료/Skip, 광고 시청 중 오류 상태일 시
    /// +1 증가, max일 시 0
    /// </summary>
    private int m_ActiveAds = -1;
    /// <summary>
    /// Stays None when Show rejects the type, so SendEvent then matches no case and sends nothing.
    /// </summary>
    private MyData.Data.eRewardType m_eRewardType;
    #endregion
    #region Singleton
    private static AdsManager m_Instance = null;
    public static AdsManager Instance { get { return m_Instance; } }
    #endregion

    //--------
    private void Awake()
    {
        // Assigned in Awake so other objects can reach it from their own Start; a later instance
        // replaces an earlier one.
        m_Instance = this;
    }

    void Start()
    {
        Init();
    }

    void Init()
    {
        InitValue();

        // Resetting to -1 makes PreLoad choose a random starting provider instead of advancing.
        m_ActiveAds = -1;
        for (int i = 0; i < m_AdsList.Count; ++i)
        {
            m_AdsList[i].Init();
        }
        PreLoad();
    }
    
    void OnDestroy()
    {
        if (m_AdsList != null)
            m_AdsList.Clear();
    }

    void InitValue()
    {
        DelegateUiUpdate = null;
        m_eRewardType = MyData.Data.eRewardType.None;
    }

    //--------Operations
    void PreLoad()
    {
        if (m_ActiveAds.Equals(-1))
        {
            // The integer overload excludes the maximum, so with three providers this yields 0, 1
            // or 2.
            m_ActiveAds = UnityEngine.Random.Range(0, m_AdsList.Count);
        }
        else
        {
            // Round robin: with three providers, index 2 becomes 3 and wraps to 0.
            m_ActiveAds++;
            if (m_ActiveAds >= m_AdsList.Count)
            {
                m_ActiveAds = 0;
            }
        }
        StartCoroutine(m_AdsList[m_ActiveAds].CorPreLoad());
    }

    //--------Callbacks
    /// <summary>
    /// PreLoad가 완료된 상태에서 실행해야됨.
    /// </summary>
    public void Show(MyData.Data.eRewardType eType, DelegateDefault uiUpdate = null)
    {
        // Clearing first means a rejected call cannot leave the previous type or callback behind.
        InitValue();
        if (eType.Equals(MyData.Data.eRewardType.Coin) == false && eType.Equals(MyData.Data.eRewardType.Gem) == false)
            return;

        m_eRewardType = eType;
        DelegateUiUpdate = uiUpdate;
        ShowVideo();
    }

    //--------Operations
    //--------Callbacks
    void ShowVideo()
    {
        // If the entry is null, no provider callback fires, so PreLoad is not called and the index
        // stays put.
        if (m_AdsList[m_ActiveAds] != null)
        {
            m_AdsList[m_ActiveAds].Show(ResultFinished, ResultSkipped, ResultFailed);
        }
    }

    void SendEvent()
    {
        if (GameManager.Instance.UserData.AdsInfo_ == null)
            return;
                

        bool bEventSend = false;
        switch (m_eRewardType)
        {
            case MyData.Data.eRewardType.Coin:
                // For example, with a maximum of 5, a count of 4 sends the request and a count of
                // 5 does not.
                if (GameManager.Instance.UserData.AdsInfo_.rewardCoinCount < Constants.GlobalWeight_INT.FreeCoinAD_Max)
                {
                    bEventSend = true;
                }
                break;

            case MyData.Data.eRewardType.Gem:
                if (GameManager.Instance.UserData.AdsInfo_.rewardGemCount < Constants.GlobalWeight_INT.FreeGemAD_Max)
                {
                    bEventSend = true;
                }
                break;
        }
        if (bEventSend)
        {
            NetworkManager.Instance.SendEventADReward(m_eRewardType.ToString(), RecvADRewardResult);
            Debug.Log("Request Ads View Reward!!");
        }
    }
    void ResultFinished()
    {
        SendEvent();
        PreLoad();
    }

    void ResultSkipped()
    {
        // A skipped view is rewarded the same way as a finished one.
        SendEvent();
        PreLoad();
    }

    void ResultFailed()
    {
        // A failed view earns nothing; it only moves on to the next provider.
        PreLoad();
    }

    //--------X-Callbacks, (서버 Callbacks)
    void RecvADRewardResult(NetworkManager.HttpResult _err, JSONObject _json)
    {
        // Any other result is ignored: no UI update and no analytics event.
        if (_err == NetworkManager.HttpResult.Success)
        {
            if (DelegateUiUpdate != null)
            {
                DelegateUiUpdate();
            }
            Debug.Log("Recived Ads View Reward!!");

            eANAL_ACTION eAction = eANAL_ACTION.NONE;
            switch (m_eRewardType)
            {
                case MyData.Data.eRewardType.Coin:
                    eAction = eANAL_ACTION.COIN;
                    break;

                case MyData.Data.eRewardType.Gem:
                    eAction = eANAL_ACTION.GEM;
                    break;
            }
            if (eAction.Equals(eANAL_ACTION.NONE) == false)
            {
                AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.FREE.ToString(), eAction.ToString(), eANAL_LABEL.ADS.ToString(), 1f);
            }
        }
    }
}
