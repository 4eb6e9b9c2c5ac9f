using UnityEngine;

/// <summary>
/// AppLovin interstitials and reward videos for ReklamaManager. The SDK answers with messages to
/// this object.
/// </summary>
public class AppLovin_moje : MonoBehaviour
{
    void Start()
    {
        AppLovin.SetUnityAdListener(gameObject.name);
        AppLovin.LoadRewardedInterstitial();
    }

    //INTERSTITIALS
    public void CacheReklamy()
    {
        // As in UnityAds_moje: when nothing is loaded, ask for it and let ReklamaManager go on.
        if (!AppLovin.HasPreloadedInterstitial())
        {
            FindObjectOfType<ReklamaManager>().NastavDostupnostInter(ReklamaManager.InterReklama.AppLovin, false);
            AppLovin.PreloadInterstitial();
            FindObjectOfType<ReklamaManager>().CachujReklamu();
        }
        else
        {
            FindObjectOfType<ReklamaManager>().NastavDostupnostInter(ReklamaManager.InterReklama.AppLovin, true);
        }
    }

    public void ZobrazReklamu()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            FindObjectOfType<ReklamaManager>().reklamaZobrazena = true;
            ReklamaManager.kolikratBylaZobrazena++;
            AppLovin.ShowInterstitial();
        }
        else
        {
            print("AppLovin neni dostupny");
            FindObjectOfType<ReklamaManager>().ZobrazReklamu();
        }
    }

    //REWARDS
    public void ZobrazRewardReklamu()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        else
        {
            print("AppLovin Reward neni dostupna");
            FindObjectOfType<ReklamaManager>().ZobrazRewardReklamu();
        }
    }

    // Only a video watched to the end is rewarded.
    private void onAppLovinEventReceived(string udalost)
    {
        if (udalost == "REWARDAPPROVEDINFO")
        {
            FindObjectOfType<ReklamaManager>().ProvedReward();
        }
    }
}
