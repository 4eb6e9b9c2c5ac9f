// Stand-in for the Unity Analytics SDK (no analytics service here): starting it only tells the log.
namespace UnityEngine.Cloud.Analytics
{
    public static class UnityAnalytics
    {
        public static void StartSDK(string appId) => Debug.Log("Analytics spusteno: " + appId);
    }
}
