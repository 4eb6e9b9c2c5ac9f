/*
 * Shows an AdBuddiz interstitial when the SDK reports one ready, marking it shown and counting it
 * on ReklamaManager; otherwise it logs and hands back to ReklamaManager.ZobrazReklamu.
 */
using UnityEngine;

/// <summary>
/// AdBuddiz interstitials for ReklamaManager, which caches them itself.
/// </summary>
public class AdBuddiz_moje : MonoBehaviour
{
    public void ZobrazReklamu()
    {
        if (AdBuddizBinding.IsReadyToShowAd())
        {
            FindObjectOfType<ReklamaManager>().reklamaZobrazena = true;
            ReklamaManager.kolikratBylaZobrazena++;
            AdBuddizBinding.ShowAd();
        }
        else
        {
            print("AdBuddiz neni dostupny");
            FindObjectOfType<ReklamaManager>().ZobrazReklamu();
        }
    }
}
