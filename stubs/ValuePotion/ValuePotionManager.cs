// Stand-in for the ValuePotion Unity SDK core (ValuePotionManager): no campaign service; tracking calls are accepted, nothing is ever cached, and OpenInterstitial answers OnFailToOpenInterstitial on the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ValuePotionManager : MonoBehaviour
{
    public delegate void ValuePotionCommonHandler(string placement);

    public delegate void ValuePotionErrorHandler(string placement, string errorMessage);

    public delegate void ValuePotionRewardsHandler(string placement, Dictionary<string, object>[] rewards);

    public delegate void ValuePotionPurchaseHandler(string placement, string name, string productId, int quantity, string campaignId, string contentId);

    public static event ValuePotionRewardsHandler OnRequestRewards;
    public static event ValuePotionPurchaseHandler OnRequestPurchase;
    public static event ValuePotionCommonHandler OnOpenInterstitial;
    public static event ValuePotionCommonHandler OnCloseInterstitial;
    public static event ValuePotionErrorHandler OnFailToOpenInterstitial;

    private const string NoFillError = "No interstitial available";

    private static ValuePotionManager sInstance;

    public static void Initialize() { }

    public static void CacheInterstitial(string placement = "default") { }

    public static bool HasCachedInterstitial(string placement = "default") => false;

    public static void OpenInterstitial(string placement = "default")
    {
        if (sInstance == null)
        {
            GameObject go = new GameObject("ValuePotionManager");
            DontDestroyOnLoad(go);
            sInstance = go.AddComponent<ValuePotionManager>();
        }
        sInstance.StartCoroutine(FailToOpen(placement));
    }

    public static void TrackEvent(string eventName) { }

    public static void TrackEvent(string category, string eventName, string label, double value) { }

    public static void TrackPurchaseEvent(string eventName, double revenueAmount, string currency, string orderId, string productId) { }

    public static void SetUserLevel(int level) { }

    public static void SetUserAccountType(string accountType) { }

    public static void SetPushEnable(bool enable) { }

    public static void InitGCM(string senderId) { }

    public static void CheckFacebookDeepLink() { }

    private static IEnumerator FailToOpen(string placement)
    {
        yield return null;
        OnFailToOpenInterstitial?.Invoke(placement, NoFillError);
    }
}
