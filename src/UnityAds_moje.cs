/*
 * Wraps Unity Ads for interstitial and rewarded video and reports to ReklamaManager, which it
 * looks up in the scene on each call. Start initialises the SDK with androidId when ads are
 * supported. CacheReklamy tells the manager whether the interstitial placement is ready. The show
 * methods either play the ad or hand the request back to the manager. A reward is granted only
 * when the rewarded video finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_moje : MonoBehaviour
{
    public string androidId;
    public string appleId;
    public bool debugMode = true;
    public string interstitialId = "defaultVideoAndPictureZone";
    public string rewardId = "rewardedVideoZone";

    private void Awake()
    {
        // A fixed name and DontDestroyOnLoad keep this object under a known name across scene
        // loads.
        gameObject.name = "UnityAds_moje";
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize(androidId, debugMode);
        }
    }

    //INTERSTITIALS
    public void CacheReklamy()
    {
        if (!Advertisement.isReady(interstitialId))
        {
            // Marks this ad source as unavailable and asks the manager to cache again.
            FindObjectOfType<ReklamaManager>().NastavDostupnostInter(ReklamaManager.InterReklama.UnityAds, false);
            FindObjectOfType<ReklamaManager>().CachujReklamu();
        }
        else
        {
           FindObjectOfType<ReklamaManager>().NastavDostupnostInter(ReklamaManager.InterReklama.UnityAds, true); 
        }
    }

    public void ZobrazReklamu()
    {
        if (Advertisement.isReady(interstitialId))
        {
            FindObjectOfType<ReklamaManager>().reklamaZobrazena = true;
            // The static counter is raised before Show, so it counts shows started while the ad
            // was ready.
            ReklamaManager.kolikratBylaZobrazena++;
            Advertisement.Show(interstitialId);

        }
        else
        {
            print("UnityAds neni dostupny");
            // Hands the request back to the manager's ZobrazReklamu.
            FindObjectOfType<ReklamaManager>().ZobrazReklamu();
        }
    }

    //REWARDS
    public void ZobrazRewardReklamu()
    {
        if (Advertisement.isReady(rewardId))
        {
            // pause = true pauses the game during playback, and HandleShowResult receives the
            // outcome.
            var options = new ShowOptions { resultCallback = HandleShowResult, pause = true };
            Advertisement.Show(rewardId, options);
        }
        else
        {
            print("UnityAds Reward neni dostupna");
            FindObjectOfType<ReklamaManager>().ZobrazRewardReklamu();
        }
    }

    /// <summary>
    /// Static, so it looks up the manager again. Skipped and failed results give no reward and only
    /// log.
    /// </summary>
    private static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                FindObjectOfType<ReklamaManager>().ProvedReward();
                // Reward the user for watching the ad to completion.
                break;
            case ShowResult.Skipped:
                // Do not reward the user for skipping the ad.
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
