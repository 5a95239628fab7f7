/*
 * Shows Unity Ads rewarded videos for AdsBase. CorPreLoad polls Advertisement.IsReady once per
 * fixed update until an ad is loaded. Show hands the callbacks to the base and plays the ad only
 * once loading has finished. The ad's result then reaches the matching finish, skip or fail
 * delegate. Init must run first, so that the show options carry the result callback.
 */
#define DEBUG_MESSAGE

using System.Collections;
using static Revolt3.Constants;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsUnity : AdsBase
{
    private ShowOptions m_Opt;

    public AdsUnity()
        : base()
    {
    }

    public override void Init()
    {
        base.Init();
        // The guard keeps a second Init from replacing the options, so the callback is bound only
        // once.
        if (m_Opt == null)
        {
            m_Opt = new ShowOptions();
            m_Opt.resultCallback = OnCallBackResult;
        }
    }

    public override void Show(DelegateDefault finish = null, DelegateDefault skip = null, DelegateDefault fail = null)
    {
        base.Show(finish, skip, fail);

        // If preloading has not finished, no ad plays and none of the delegates fire from here.
        if (m_IsLoaded)
        {
            StartCoroutine(CorShow());
        }
    }

    public override IEnumerator CorPreLoad()
    {
        // Clearing the flag first makes Show refuse to play while a new load is pending.
        m_IsLoaded = false;
        while (!m_IsLoaded)
        {
            if (Advertisement.IsReady())
            {
                m_IsLoaded = true;
            }
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator CorShow()
    {
        yield return new WaitForFixedUpdate();
        Advertisement.Show(AdsString.UnityAds_RewardVideoZone, m_Opt);
    }

    void OnCallBackResult(ShowResult result)
    {
        // Delegates fire only while IsValidRewardTime is true, but Hide runs for every result.
        if (IsValidRewardTime())
        {
            switch (result)
            {
                case ShowResult.Finished:
                    if (DelegateViewFinish != null)
                    {
                        DelegateViewFinish();
                    }
                    Debug.Log("UnityAds View Finished : Reward Call");
                    break;
                case ShowResult.Skipped:
                    if (DelegateViewSkip != null)
                    {
                        DelegateViewSkip();
                    }
                    Debug.Log("UnityAds View Skip");
                    break;

                case ShowResult.Failed:
                    if (DelegateViewFail != null)
                    {
                        DelegateViewFail();
                    }
                    Debug.Log("UnityAds View Failed");
                    break;
            }
        }
        Hide();
    }
}
