// Stand-in for the AdBuddiz SDK (no ad service here): plain state. An ad is ready once asked to
// cache it; showing one only tells the log.
using UnityEngine;

public static class AdBuddizBinding
{
    private static bool cached;

    public static void CacheAds() => cached = true;

    public static bool IsReadyToShowAd() => cached;

    public static void ShowAd() => Debug.Log("AdBuddiz: reklama na obrazovce");

    internal static void Reset() => cached = false;
}
