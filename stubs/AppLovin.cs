// Stand-in for the AppLovin SDK (no ad service here): plain state. An ad is ready once asked to
// load it; a rewarded video stays on screen until the host calls AppLovin.Close(), as a player
// would, and closing sends REWARDAPPROVEDINFO to the listener object, as the SDK's messages go.
using UnityEngine;

public static class AppLovin
{
    private static bool interstitial, rewarded, rewardedShown;
    private static string listener;

    public static void SetUnityAdListener(string gameObjectName) => listener = gameObjectName;

    public static void PreloadInterstitial() => interstitial = true;

    public static bool HasPreloadedInterstitial() => interstitial;

    public static void ShowInterstitial() => Debug.Log("AppLovin: reklama na obrazovce");

    public static void LoadRewardedInterstitial() => rewarded = true;

    public static bool IsIncentInterstitialReady() => rewarded;

    public static void ShowRewardedInterstitial()
    {
        Debug.Log("AppLovin: video na obrazovce");
        rewardedShown = rewarded;
    }

    public static void Close()
    {
        if (rewardedShown && listener != null) GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", "REWARDAPPROVEDINFO");
        rewardedShown = false;
    }

    internal static void Reset()
    {
        interstitial = rewarded = rewardedShown = false;
        listener = null;
    }
}
