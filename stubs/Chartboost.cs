// Stand-in for the Chartboost SDK (no ad service here): plain state. An ad is ready once asked to
// cache it, and stays cached; a shown ad stays on screen until the host calls Chartboost.Close(),
// as a player would, and closing a rewarded video reports it through didCompleteRewardedVideo.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation { Default, MainMenu }

    public static class Chartboost
    {
        private static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        private static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();
        private static bool visible;
        private static CBLocation? rewardedShown;
        public static event Action<CBLocation> didCompleteRewardedVideo;

        public static void cacheInterstitial(CBLocation location) => interstitials.Add(location);

        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);

        public static void showInterstitial(CBLocation location) => Show(interstitials.Contains(location), null, location);

        public static void cacheRewardedVideo(CBLocation location) => rewardedVideos.Add(location);

        public static void showRewardedVideo(CBLocation location) => Show(rewardedVideos.Contains(location), location, location);

        public static bool isImpressionVisible() => visible;

        public static void Close()
        {
            visible = false;
            CBLocation? rewarded = rewardedShown;
            rewardedShown = null;
            if (rewarded != null) didCompleteRewardedVideo?.Invoke(rewarded.Value);
        }

        private static void Show(bool cached, CBLocation? rewarded, CBLocation location)
        {
            if (!cached) return;
            Debug.Log("Chartboost: " + location + " na obrazovce");
            visible = true;
            rewardedShown = rewarded;
        }

        internal static void Reset()
        {
            interstitials.Clear();
            rewardedVideos.Clear();
            visible = false;
            rewardedShown = null;
            didCompleteRewardedVideo = null;
        }
    }
}
