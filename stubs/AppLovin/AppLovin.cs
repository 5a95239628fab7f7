// Stand-in for the AppLovin Unity plugin (AppLovin): no interstitial is ever preloaded; calls are accepted, no event is sent back.
public static class AppLovin
{
    public static void InitializeSdk() { }

    public static void SetUnityAdListener(string gameObjectToNotify) { }

    public static void PreloadInterstitial() { }

    public static bool HasPreloadedInterstitial() => false;

    public static void ShowInterstitial() { }
}
