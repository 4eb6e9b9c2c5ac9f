using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Chartboost interstitials for ReklamaManager. ReklamaManager starts the rewarded video itself;
/// this object hears from the SDK when it was watched to the end.
/// </summary>
public class Chartboost_moje : MonoBehaviour
{
    void Start()
    {
        Chartboost.didCompleteRewardedVideo += VideoDokonceno;
        Chartboost.cacheRewardedVideo(CBLocation.MainMenu);
    }

    //INTERSTITIALS
    public void CacheReklamy()
    {
        // As in UnityAds_moje: when nothing is cached, ask for it and let ReklamaManager go on.
        if (!Chartboost.hasInterstitial(CBLocation.Default))
        {
            FindObjectOfType<ReklamaManager>().NastavDostupnostInter(ReklamaManager.InterReklama.Chartboost, false);
            Chartboost.cacheInterstitial(CBLocation.Default);
            FindObjectOfType<ReklamaManager>().CachujReklamu();
        }
        else
        {
            FindObjectOfType<ReklamaManager>().NastavDostupnostInter(ReklamaManager.InterReklama.Chartboost, true);
        }
    }

    public void ZobrazReklamu()
    {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            FindObjectOfType<ReklamaManager>().reklamaZobrazena = true;
            ReklamaManager.kolikratBylaZobrazena++;
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        {
            print("Chartboost neni dostupny");
            FindObjectOfType<ReklamaManager>().ZobrazReklamu();
        }
    }

    //REWARDS
    private void VideoDokonceno(CBLocation misto)
    {
        FindObjectOfType<ReklamaManager>().ProvedReward();
    }
}
