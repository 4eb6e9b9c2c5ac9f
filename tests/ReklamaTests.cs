using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using K = KonfigurujJoystickyNastaveni;
using R = ReklamaManager.InterReklama;

// Interstitials down the list of networks, reward videos, whether an ad is on screen, analytics.
public class ReklamaTests : Scena
{
    /// <summary>
    /// Count how often the reward event and the not-available event fire.
    /// </summary>
    private int odmeny, nedostupne;
    private AudioSource hudba;

    // The ad networks' objects, the music and a manager for an Android phone in touch mode.
    private ReklamaManager Reklamy(R[] inter, params ReklamaManager.RewardReklama[] reward)
    {
        // Touch mode is set because ads are expected only there.
        K.dotykoveOvladani = true;
        Host.Create<UnityAds_moje>("UnityAds");
        Host.Create<Chartboost_moje>("Chartboost");
        Host.Create<AdBuddiz_moje>("AdBuddiz");
        Host.Create<AppLovin_moje>("AppLovin");
        hudba = Host.Create<HudbaPlayer>("Hudba", h => h.GetComponent<AudioSource>().clip = new AudioClip()).GetComponent<AudioSource>();
        Host.Create<HudbaManager>("HudbaManager");
        return Host.Create<ReklamaManager>("Reklamy", r =>
        {
            r.nazvyScenBezReklamy = new[] { "Menu" };
            r.interReklamaAndroid = inter;
            r.rewardReklama = reward;
            // A value of 1 means every eligible load caches and shows; some tests change it after
            // creation.
            r.jakCastoZobrazovat = 1;
            r.GetComponent<ReklamaReward>().odmena.AddListener(() => odmeny++);
            // PoRewardu on the reward event lets the music resume once the video ends.
            r.GetComponent<ReklamaReward>().odmena.AddListener(r.PoRewardu);
            r.GetComponent<ReklamaReward>().odmenaNeniDostupna.AddListener(() => nedostupne++);
        });
    }

    [Fact]
    public void ReklamaSeUkazePresSeznamSiti()
    {
        ReklamaManager r = Reklamy(new[] { R.UnityAds, R.Chartboost, R.AdBuddiz, R.AppLovin });
        Host.Frame();
        Application.LoadLevel("Hra");
        // Once UnityAds caches, the walk down the list stops, so the later networks stay uncached.
        Assert.Equal(new[] { true, false, false, false }, r.interReklamaDostupna);

        r.ZobrazReklamu();
        Assert.True(Advertisement.isShowing);
        Assert.True(r.reklamaZobrazena);
        Assert.Equal(1, ReklamaManager.kolikratBylaZobrazena);
        Assert.True(r.JeReklamaZobrazena());
        Advertisement.Close();
        Assert.False(r.JeReklamaZobrazena());
    }

    [Fact]
    public void NedostupneSiteSePreskociAAzPristeSeUkazou()
    {
        ReklamaManager r = Reklamy(new[] { R.Chartboost, R.AppLovin, R.AdBuddiz });
        Host.Frame();
        Application.LoadLevel("Hra");
        // First load: Chartboost and AppLovin are not ready and AdBuddiz is; its ad is shown and
        // counted, yet JeReklamaZobrazena stays false for it.
        Assert.Equal(new[] { false, false, true }, r.interReklamaDostupna);
        r.ZobrazReklamu();
        Assert.Equal(1, ReklamaManager.kolikratBylaZobrazena);
        Assert.False(r.JeReklamaZobrazena());

        // Chartboost cached on the way down the list, so the next load stops there and shows it.
        Application.LoadLevel("Hra");
        Assert.Equal(new[] { true, false, true }, r.interReklamaDostupna);
        r.ZobrazReklamu();
        Assert.Equal(2, ReklamaManager.kolikratBylaZobrazena);
        Assert.True(r.JeReklamaZobrazena());
        Chartboost.Close();
        Assert.False(r.JeReklamaZobrazena());
    }

    [Theory]
    [InlineData(false, 2)]
    [InlineData(true, 1)]
    public void JakCastoZobrazovatVybiraLoadyProCacheAZobrazeni(bool cachujVpredchozimLoadu, int prvniCache)
    {
        ReklamaManager r = Reklamy(new[] { R.UnityAds });
        // An ad is shown every second load. Without cachujVpredchozimLoadu caching happens only on
        // load 2; with it, caching starts on load 1. Either way only load 2 shows an ad, so the
        // count ends at 1.
        r.jakCastoZobrazovat = 2;
        r.cachujVpredchozimLoadu = cachujVpredchozimLoadu;
        Host.Frame();
        for (int load = 1; load <= 2; load++)
        {
            Application.LoadLevel("Hra");
            Assert.Equal(load >= prvniCache, r.interReklamaDostupna[0]);
            r.ZobrazReklamu();
            Assert.Equal(load == 2 ? 1 : 0, ReklamaManager.kolikratBylaZobrazena);
            Advertisement.Close();
        }
    }

    [Fact]
    public void ScenaBezReklamySeNepocitaANecachuje()
    {
        ReklamaManager r = Reklamy(new[] { R.UnityAds });
        Host.Frame();
        Application.LoadLevel("Menu");
        // "Menu" is in nazvyScenBezReklamy, so this load neither counts towards
        // reklamaPocetSpusteni nor caches.
        Assert.Equal(0, PlayerPrefs.GetInt("reklamaPocetSpusteni"));
        Assert.False(r.interReklamaDostupna[0]);
    }

    [Fact]
    public void PoMaximuZobrazeniUzNicNecachujeANeukazuje()
    {
        ReklamaManager r = Reklamy(new[] { R.UnityAds });
        r.kolikratZobrazitReklamu = 1;
        Host.Frame();
        Application.LoadLevel("Hra");
        r.ZobrazReklamu();
        Advertisement.Close();

        // After the one allowed show, the next load caches nothing; even with availability forced,
        // a show is refused and the count stays at 1.
        r.interReklamaDostupna[0] = false;
        Application.LoadLevel("Hra");
        Assert.False(r.interReklamaDostupna[0]);
        r.interReklamaDostupna[0] = true;
        r.ZobrazReklamu();
        Assert.False(Advertisement.isShowing);
        Assert.Equal(1, ReklamaManager.kolikratBylaZobrazena);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void ReklamyJenVDotykovemRezimuAMimoAndroidTv(bool klavesy, bool androidTv)
    {
        ReklamaManager r = Reklamy(new[] { R.UnityAds });
        // Key mode or Android TV each switch ads off, even when availability is forced.
        K.dotykoveOvladani = !klavesy;
        K._androidTV = androidTv;
        Host.Frame();
        Application.LoadLevel("Hra");
        Assert.False(r.interReklamaDostupna[0]);
        r.interReklamaDostupna[0] = true;
        r.DebugZobrazInter();
        Assert.False(Advertisement.isShowing);
    }

    [Fact]
    public void DebugVolaniNacachujeAUkazouReklamu()
    {
        ReklamaManager r = Reklamy(new[] { R.UnityAds });
        // Four, so the first load neither caches nor shows, leaving both steps to the debug calls.
        r.jakCastoZobrazovat = 4;
        Host.Frame();
        Application.LoadLevel("Hra");
        Assert.False(r.interReklamaDostupna[0]);

        r.DebugCacheInter();
        Assert.True(r.interReklamaDostupna[0]);
        r.DebugZobrazInter();
        Assert.True(Advertisement.isShowing);
    }

    [Fact]
    public void OdmenaPresUnityAdsZastaviAPustiHudbu()
    {
        ReklamaManager r = Reklamy(new R[0], ReklamaManager.RewardReklama.UnityAds);
        Host.Frame();
        Assert.True(hudba.isPlaying);

        // PredRewardem stops the music before the video; the reward counts only when the video
        // closes, and the music resumes then.
        r.PredRewardem();
        r.ZobrazRewardReklamu();
        Assert.False(hudba.isPlaying);
        Assert.Equal(0, odmeny);
        Advertisement.Close();
        Assert.Equal(1, odmeny);
        Assert.True(hudba.isPlaying);
    }

    [Fact]
    public void OdmenaPresChartboostAAppLovinPakZadnaNeniDostupna()
    {
        ReklamaManager r = Reklamy(new R[0], ReklamaManager.RewardReklama.Chartboost, ReklamaManager.RewardReklama.Applovin);
        Host.Frame();
        // In this test Chartboost serves first, then AppLovin, then nothing; the last request
        // raises odmenaNeniDostupna and leaves jakaRewardReklama at -1.
        r.ZobrazRewardReklamu();
        Assert.True(r.JeReklamaZobrazena());
        Chartboost.Close();
        Assert.Equal(1, odmeny);

        r.ZobrazRewardReklamu();
        Assert.Equal(1, odmeny);
        AppLovin.Close();
        Assert.Equal(2, odmeny);

        r.ZobrazRewardReklamu();
        Assert.Equal(1, nedostupne);
        Assert.Equal(-1, ReklamaManager.jakaRewardReklama);
    }

    [Fact]
    public void NepripraveneSitePredajiOdmenuDalAZadnaNeniDostupna()
    {
        // Before the first frame no SDK has started, so no network has a video yet.
        ReklamaManager r = Reklamy(new R[0], ReklamaManager.RewardReklama.UnityAds, ReklamaManager.RewardReklama.Applovin);
        // Neither network is ready, so the request passes down the list and ends in exactly one
        // not-available event.
        r.ZobrazRewardReklamu();
        Assert.Equal(1, nedostupne);
        Assert.Equal(0, odmeny);
        Assert.False(r.JeReklamaZobrazena());
    }

    [Fact]
    public void AnalytikaSeSpustiSProjectId()
    {
        // Console output is captured to find the project id, and restored in finally so a failing
        // step cannot leave it redirected.
        TextWriter konzole = Console.Out;
        var vystup = new StringWriter();
        Console.SetOut(vystup);
        try
        {
            UnityAnalyticsIntegration a = Host.Create<UnityAnalyticsIntegration>("Analytika", x => x.projectId = "projekt-42");
            // The component renames its object when it is created.
            Assert.Equal("UnityAnalytics_moje", a.gameObject.name);
            Host.Frame();
        }
        finally
        {
            Console.SetOut(konzole);
        }
        // The id is expected to be printed during the first frame.
        Assert.Contains("projekt-42", vystup.ToString());
    }
}
