/*
 * Wraps the AppLovin SDK as an AdsBase interstitial provider. Init starts the SDK and registers
 * this GameObject's name as the ad listener, CorPreLoad requests an interstitial, and Show
 * displays it only once one is preloaded. When an event containing VIDEOSTOPPED arrives, the
 * finish delegate is called if the reward time check passes.
 */
#define DEBUG_MESSAGE

using System.Collections;
using UnityEngine;

public class AdsLovin : AdsBase
{
    private string m_AppID = string.Empty;

    public AdsLovin()
        : base()
    {
    }

    public override void Init()
    {
        base.Init();
        m_AppID = m_AndroidID;
        AppLovin.InitializeSdk();
        AppLovin.SetUnityAdListener(gameObject.name);
    }

    public override void Show(DelegateDefault finish = null, DelegateDefault skip = null, DelegateDefault fail = null)
    {
        base.Show(finish, skip, fail);

        if (m_IsLoaded && AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
    }

    public override IEnumerator CorPreLoad()
    {
        m_IsLoaded = false;
        AppLovin.PreloadInterstitial();
        // m_IsLoaded is set right after the preload request, before the SDK reports anything, so
        // Show also checks HasPreloadedInterstitial.
        m_IsLoaded = true;
        yield return null;
    }

    void onAppLovinEventReceived(string evt)
    {
        Debug.Log(evt);

        if (evt.Contains("VIDEOSTOPPED"))
        {
            if (IsValidRewardTime())
            {
                if (DelegateViewFinish != null)
                {
                    DelegateViewFinish();
                }
                Debug.Log("UnityAds View Finished : Reward Call");
            }
        }
    }
}
