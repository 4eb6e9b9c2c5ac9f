/*
 * Moves through ordered lists of interstitial and rewarded ad networks. Every scene load outside
 * nazvyScenBezReklamy raises a launch counter in PlayerPrefs and starts caching. CachujReklamu
 * walks the list by jakaInterReklamaCache. Networks report back through NastavDostupnostInter, and
 * some are marked available right away. ZobrazReklamu walks the same list by jakaInterReklama,
 * skips entries that are not marked available and shows the first one that is. Both paths require
 * touch controls, no Android TV and no reached display cap, and the launch counter must divide
 * evenly by jakCastoZobrazovat.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(ReklamaReward))]
public class ReklamaManager : MonoBehaviour {

    #region deklarace
    [Header("Inter nastaveni")]
    public string[] nazvyScenBezReklamy;
    /// <summary>
    /// When true, caching happens one load early, on the load where the counter plus one divides
    /// evenly.
    /// </summary>
    public bool cachujVpredchozimLoadu = false;

    /// <summary>
    /// A value of 0 means there is no cap. Otherwise it is compared with kolikratBylaZobrazena.
    /// </summary>
    public int kolikratZobrazitReklamu = 0;
    /// <summary>
    /// Static, so the count survives scene loads.
    /// </summary>
    public static int kolikratBylaZobrazena = 0;

    // types
    public InterReklama[] interReklamaAndroid;
    public InterReklama[] interReklamaIphone;
    /// <summary>
    /// The list that both caching and showing walk. Awake fills it from interReklamaAndroid.
    /// </summary>
    private InterReklama[] interReklama;
    public enum InterReklama {BezReklamy, Chartboost, AdBuddiz, UnityAds, Ogury, AppLovin };

    // static informations
    [HideInInspector]
    public bool reklamaZobrazena = false; // true if reklama was shown

    [Header("Reward nastaveni")]
    public RewardReklama[] rewardReklama;
    public enum RewardReklama { AdColony, Applovin, Chartboost, Vungle, UnityAds };
    

    /// <summary>
    /// These static indices use -1 for "not started". They are raised before use, so the first step
    /// lands on index 0.
    /// </summary>
    public static int jakaInterReklama = -1; // jaka z interReklamy je prave aktivni (index)
    public static int jakaInterReklamaCache = -1; // do jaky pozice se chceme dostat

    public static int jakaRewardReklama = -1; // jaka je momentalne aktivni (index)
    /// <summary>
    /// With 4, interstitials may show when the counter is 4, 8, 12 and so on. With
    /// cachujVpredchozimLoadu, caching happens when it is 3, 7, 11 and so on.
    /// </summary>
    public int jakCastoZobrazovat = 4;          // novej load/kazdej 1 je 100% zobrazeni

    /// <summary>
    /// Availability flags, one per position in interReklama.
    /// </summary>
    [HideInInspector]
    public List<bool> interReklamaDostupna = new List<bool>();
    #endregion

    #region grunt

    void Awake () {
        interReklama = interReklamaAndroid;

        // One false entry per list position keeps the indices of the two lists matching.
        for (int i = 0; i < interReklama.Length; i++)
        {
            interReklamaDostupna.Add(false);
        }
    }

    /// <summary>
    /// Clears the per-scene state before the exempt-scene check, so even exempt scenes start from a
    /// clean state.
    /// </summary>
    void OnLevelWasLoaded () {
        reklamaZobrazena = false;

        jakaInterReklamaCache = -1;
        jakaInterReklama = -1;
        jakaRewardReklama = -1;

        foreach (var nazevScenyBezReklamy in nazvyScenBezReklamy)
        {
            if (Application.loadedLevelName == nazevScenyBezReklamy)
            {
                // je to scena bez reklamy, nehledejme dal
                return;
            }
        }

        // The counter only rises here, after the exemption check.
        PlayerPrefs.SetInt ("reklamaPocetSpusteni", PlayerPrefs.GetInt ("reklamaPocetSpusteni") + 1);

        CachujReklamu ();

    }

    /// <summary>
    /// Every position that holds the network is updated, so duplicate entries all change together.
    /// </summary>
    public void NastavDostupnostInter (InterReklama hledanaInter, bool dostupne)
    {
        int i = 0;
        foreach (var prvek in interReklama)
        {
            if (prvek == hledanaInter)
            {
                interReklamaDostupna[i] = dostupne;
                if (dostupne)
                {
                    print("CACHE RESULT: " + prvek.ToString() + " :)");
                } else
                {
                    print("CACHE RESULT: " + prvek.ToString() + " :-(");
                }
            }
            i++;
        }
    }

    #endregion

    #region Cachovani
    public void CachujReklamu () {
        if (KonfigurujJoystickyNastaveni.dotykoveOvladani && !KonfigurujJoystickyNastaveni._androidTV)
        {
            if (kolikratZobrazitReklamu == 0 || kolikratZobrazitReklamu > kolikratBylaZobrazena)
            {
                if ((!cachujVpredchozimLoadu && PlayerPrefs.GetInt("reklamaPocetSpusteni") % jakCastoZobrazovat == 0) || (cachujVpredchozimLoadu && (PlayerPrefs.GetInt("reklamaPocetSpusteni") + 1) % jakCastoZobrazovat == 0))
                {
                    // Each call moves one position forward. Entries that need no callback
                    // (AdBuddiz, BezReklamy and the default case) recurse straight to the next
                    // position. Entries that wait for their network stop the walk until
                    // CachujReklamu is called again.
                    jakaInterReklamaCache++;

                    if (jakaInterReklamaCache < interReklama.Length)
                    {

                        switch (interReklama[jakaInterReklamaCache])
                        {
                            case InterReklama.Chartboost:
                                print("CACHE: Chartboost");
                                FindObjectOfType<Chartboost_moje>().CacheReklamy();
                                break;
                            case InterReklama.AdBuddiz:
                                print("CACHE: AdBuddiz");

                                NastavDostupnostInter(InterReklama.AdBuddiz, true);

                                AdBuddizBinding.CacheAds();
                                CachujReklamu();
                                break;
                            case InterReklama.UnityAds:
                                print("CACHE: UnityAds");
                                FindObjectOfType<UnityAds_moje>().CacheReklamy();
                                break;
                            case InterReklama.AppLovin:
                                print("CACHE: AppLovin");
                                FindObjectOfType<AppLovin_moje>().CacheReklamy();
                                break;
                            case InterReklama.BezReklamy:
                                print("CACHE: Bez Reklamy");
                                CachujReklamu();
                                break;
                            default:
                                // Networks without their own case here, such as Ogury, are marked
                                // available right away.
                                interReklamaDostupna[jakaInterReklamaCache] = true;
                                print("CACHE: " + interReklama[jakaInterReklamaCache].ToString() + " nema cache system");
                                CachujReklamu();
                                break;
                        }
                    }
                    else
                    {
                        // Reaching the end resets the index so the next call starts from the first
                        // entry again.
                        jakaInterReklamaCache = -1;
                        print("Cachovani doslo na konec");
                    }
                }
            }
            else
            {
                print("Dosazen maximalni pocet zobrazeni, necachuju");
            }
        }
    }
    #endregion

    #region Inter
    public void ZobrazReklamu () {
        if (KonfigurujJoystickyNastaveni.dotykoveOvladani && !KonfigurujJoystickyNastaveni._androidTV)
        {
			if (kolikratZobrazitReklamu == 0 || kolikratZobrazitReklamu > kolikratBylaZobrazena) {
				// This check always uses the current counter and ignores cachujVpredchozimLoadu.
				if (!reklamaZobrazena && PlayerPrefs.GetInt("reklamaPocetSpusteni") % jakCastoZobrazovat == 0)
				{ // lze zobrazit reklamu?
					jakaInterReklama++;

					if (jakaInterReklama < interReklama.Length)
					{ // je v poradi reklam, co je k dispozici

						// Unavailable entries are skipped by calling again. Each call advances the
						// index, so the recursion ends at the end of the list at the latest.
						if (!interReklamaDostupna[jakaInterReklama])
						{
							print("VYNECHAVAM: " + interReklama[jakaInterReklama]);
							ZobrazReklamu();
						}
						else
						{

							switch (interReklama[jakaInterReklama])
							{
								case InterReklama.Chartboost:
									print("INTER: Chartboost");
									FindObjectOfType<Chartboost_moje>().ZobrazReklamu();
									break;
								case InterReklama.AdBuddiz:
									print("INTER: AdBuddiz");
									FindObjectOfType<AdBuddiz_moje>().ZobrazReklamu();
									break;
								case InterReklama.UnityAds:
									print("INTER: UnityAds");
									FindObjectOfType<UnityAds_moje>().ZobrazReklamu();
									break;
								case InterReklama.Ogury:
									print("INTER: Ogury");
									break;
								case InterReklama.AppLovin:
									print("INTER: AppLovin");
									FindObjectOfType<AppLovin_moje>().ZobrazReklamu();
									break;
								case InterReklama.BezReklamy:
									print("INTER: Bez Reklamy");
									ZobrazReklamu();
									break;
							}

						}

					}
					else
					{
						// The index is reset, so a later call starts over from the first network.
						jakaInterReklama = -1;
						print("Dalsi reklama neni k dispozici, jsem na konci");
					}

				}
				else if(reklamaZobrazena)
				{
					print("Reklama jiz byla zobrazena");
				}
				else if (jakaInterReklama < 0)
				{
					print("Reklama volana, ale ted se zobrazit nema");
				}
			}
			else
			{
				print("Dosazen maximalni pocet zobrazeni, nezobrazuji");
			}
        }
    }

    /// <summary> // vrati true pokud je reklama ted zobrazena
    /// Hrac si exitne hru a otevre si menu... Zkontroluje jestli je aktivni reklama
    /// Reklama chartboostu je zobrazena v Menu kvuli vedlajsi kamere
    /// Reklama unity ads resi app.focus nestacilo
    /// </summary>
    public bool JeReklamaZobrazena () {
        if (ChartboostSDK.Chartboost.isImpressionVisible())
        {
            print("Je zobrazena reklama, tlacitko nefunguje");
            return true;
        }
        if (UnityEngine.Advertisements.Advertisement.isShowing) {
            print("Je zobrazena reklama, tlacitko nefunguje");
            return true;
        }
        return false;
    }
    #endregion

    #region reward
    public void ZobrazRewardReklamu (){
        // In the Windows editor, the reward is given at once and no ad is requested.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        { // kvuli editoru, jinak by tu musel byt define, aby to slo skrze iAds i mimo app
            ProvedReward();
            return;
        }

        // Each call tries the next rewarded network. For example, with two entries the calls use
        // index 0, then 1. The third call finds 2 ≥ 2, resets the index and reports that no video
        // is available.
        jakaRewardReklama++;
        
        if ( jakaRewardReklama < rewardReklama.Length) {

            switch (rewardReklama[jakaRewardReklama]) {
                case RewardReklama.AdColony:
                    print("REWARD: AdColony");
                    break;
                case RewardReklama.Applovin:
                    print("REWARD: AppLovin");
                    FindObjectOfType<AppLovin_moje>().ZobrazRewardReklamu();
                    break;
                case RewardReklama.Chartboost:
                    print("REWARD: Chartboost");
                    ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.MainMenu);
                    break;
                case RewardReklama.Vungle:
                    print("REWARD: Vungle");
                    break;
                case RewardReklama.UnityAds:
                    print("REWARD: UnityAds");
                    FindObjectOfType<UnityAds_moje>().ZobrazRewardReklamu();
                    break;
            }

        } else {
            jakaRewardReklama = -1;
            ZadneVideoNeniDostupne ();
        }
    }
    /// <summary>
    /// PredRewardem stops the music before a rewarded video and PoRewardu restores it afterwards.
    /// ProvedReward hands out the reward through the required ReklamaReward component.
    /// </summary>
    public void PredRewardem () {
        FindObjectOfType<HudbaPlayer>().ZastavSkladbu();
    }
    public void ProvedReward (){
        GetComponent<ReklamaReward>().Odmena();
        print("Davam reward");
    }
    public void PoRewardu (){
        FindObjectOfType<HudbaManager>().NastavHudbu();
    }
    private void ZadneVideoNeniDostupne () {
        GetComponent<ReklamaReward>().OdmenaNeniDostupna ();
        print("Zadna reward reklama neni dostupna");
    }
    #endregion

    #region debug
    public void DebugCacheInter () {
        reklamaZobrazena = false;
        // Setting this to 1 makes every launch count qualify. It stays at 1 for the rest of this
        // object's life.
        jakCastoZobrazovat = 1;

        CachujReklamu ();
    }

    public void DebugZobrazInter () {
        ZobrazReklamu ();
    }
    #endregion
}
