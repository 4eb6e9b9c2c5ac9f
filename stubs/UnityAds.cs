// Stand-in for the Unity Ads SDK (no ad service here): plain state. An ad is ready once the SDK is
// initialised; a shown ad stays on screen until the host calls Advertisement.Close(), as a player
// would, and closing reports it watched to the end through ShowOptions.resultCallback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
        public bool pause;
    }

    public static class Advertisement
    {
        private static bool initialized;
        private static ShowOptions shown;
        public static bool allowPrecache;
        public static bool isSupported => Application.platform == RuntimePlatform.Android;
        public static bool isShowing { get; private set; }

        public static void Initialize(string appId, bool testMode) => initialized = true;

        public static bool isReady(string zoneId) => initialized;

        public static void Show(string zoneId, ShowOptions options = null)
        {
            Debug.Log("Unity Ads: " + zoneId + " na obrazovce");
            isShowing = true;
            shown = options;
        }

        public static void Close()
        {
            isShowing = false;
            shown?.resultCallback?.Invoke(ShowResult.Finished);
            shown = null;
        }

        internal static void Reset()
        {
            initialized = allowPrecache = isShowing = false;
            shown = null;
        }
    }
}
