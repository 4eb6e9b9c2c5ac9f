/*
 * Runs the game's GUI scripts through Host frames and asserts what becomes visible: which objects
 * end up active, where rectangles land, what PlayerPrefs holds and how Time.timeScale changes.
 * Each test sets static inputs such as Host.internetReachability or the fields on K first, because
 * the scripts read them as they wake. It then builds components with Host.Create, whose callback
 * fills in their fields before Awake. Host.Frame or Snimky then advances time so that Start,
 * Update and delayed work can run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using K = KonfigurujJoystickyNastaveni;

// Conditions that hide, Android TV layout, UI animation, show once, panels, buttons, web.
public class GuiTests : Scena
{
    /// <summary>
    /// autoProvadeni is set to Awake so the condition is applied while Create runs, which lets
    /// callers assert right away; podminka picks the condition under test and zobraz fills
    /// zobrazGameObject.
    /// </summary>
    private static GUISchovejKdyz Schovej(Action<GUISchovejKdyz> podminka, params GameObject[] zobraz) =>
        Host.Create<GUISchovejKdyz>("Prvek", s =>
        {
            s.autoProvadeni = GUISchovejKdyz.AutoProvadeni.Awake;
            s.zobrazGameObject = zobraz;
            podminka(s);
        });

    [Fact]
    public void BezInternetuSeSchovaNeboUkazeJine()
    {
        Host.internetReachability = NetworkReachability.NotReachable;
        Assert.False(Schovej(s => s.neniInternet = true).gameObject.activeSelf);

        var cil = new GameObject("Cil");
        cil.SetActive(false);
        // When objects to show are given, the unmet network condition shows the inactive target
        // and leaves the element itself active, where without a target it hid the element.
        GUISchovejKdyz s = Schovej(x => x.neniInternet = true, cil);
        Assert.True(s.gameObject.activeSelf);
        Assert.True(cil.activeSelf);

        Host.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        // Mobile data counts as reachable, so the same condition no longer hides anything.
        Assert.True(Schovej(x => x.neniInternet = true).gameObject.activeSelf);
    }

    [Fact]
    public void PodminkyPlatformyAOvladaceSchovaji()
    {
        // With these flags set, each condition in the first list must hide its element and the two
        // in the second list must not. The one frame lets conditions that are checked in Start,
        // such as the gamepad ones, take effect as well.
        K._androidTV = K.shield = true;
        foreach (Action<GUISchovejKdyz> podminka in new Action<GUISchovejKdyz>[] {
            s => s.jeToAndroid = true, s => s.jeToAndroidTV = true, s => s.mamShield = true,
            s => s.nemamGamepad = true, s => s.kdyzNeniPodporaEveryplay = true })
        {
            GUISchovejKdyz prvek = Schovej(podminka);
            Snimky(1);
            Assert.False(prvek.gameObject.activeSelf);
        }
        foreach (Action<GUISchovejKdyz> podminka in new Action<GUISchovejKdyz>[] { s => s.nemamShield = true, s => s.mamGamepad = true })
        {
            GUISchovejKdyz prvek = Schovej(podminka);
            Snimky(1);
            Assert.True(prvek.gameObject.activeSelf);
        }
    }

    [Fact]
    public void KontrolaOvladaceSePresuneZAwakeDoStartu()
    {
        GUISchovejKdyz s = Schovej(x => x.mamGamepad = true);
        // A gamepad condition turns the Awake mode into Start, so nothing has run yet when Create
        // returns.
        Assert.Equal(GUISchovejKdyz.AutoProvadeni.Start, s.autoProvadeni);
        Assert.False(s.provedeneno);

        // The settings wake after it, and Start still sees their gamepad.
        Host.joystickNames = new[] { "Wireless Gamepad" };
        Host.Create<K>("Nastaveni");
        Host.Frame();
        Assert.True(s.provedeneno);
        Assert.False(s.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HodnotaNulaNeJednaAJednaSchovaji(bool sifrovane)
    {
        // The key is written to the plain or the encrypted store, and encryptedPlayerPrefs makes
        // the element read the same store, so both runs expect identical results.
        if (sifrovane) EncryptedPlayerPrefs.SetInt("koupeno", 1);
        else PlayerPrefs.SetInt("koupeno", 1);
        Action<GUISchovejKdyz> typ = s => s.encryptedPlayerPrefs = sifrovane;

        // The absent key "chybi" is treated as zero for the int and Float types alike and hides,
        // while "koupeno" holds 1 and shows. schovejKdyzNeniJedna hides on the absent key and
        // shows on 1, and schovejKdyzJeJedna hides on 1.
        Assert.False(Schovej(s => { typ(s); s.schovejKdyzJeNula = true; s.schovejKdyzJeNulaPromenna = "chybi"; }).gameObject.activeSelf);
        Assert.False(Schovej(s => { typ(s); s.typPromenne = GUISchovejKdyz.TypPromenne.Float; s.schovejKdyzJeNula = true; s.schovejKdyzJeNulaPromenna = "chybi"; }).gameObject.activeSelf);
        Assert.True(Schovej(s => { typ(s); s.schovejKdyzJeNula = true; s.schovejKdyzJeNulaPromenna = "koupeno"; }).gameObject.activeSelf);
        Assert.False(Schovej(s => { typ(s); s.schovejKdyzNeniJedna = true; s.schovejKdyzNeniJednaPromenna = "chybi"; }).gameObject.activeSelf);
        Assert.True(Schovej(s => { typ(s); s.schovejKdyzNeniJedna = true; s.schovejKdyzNeniJednaPromenna = "koupeno"; }).gameObject.activeSelf);
        Assert.False(Schovej(s => { typ(s); s.schovejKdyzJeJedna = true; s.schovejKdyzJeJednaPromenna = "koupeno"; }).gameObject.activeSelf);
    }

    [Fact]
    public void NaAndroidTvSePrvekPresune()
    {
        // Every element starts at anchoredPosition (10, 10) with pozice (50, 30), so each anchor
        // type can be told apart by its result.
        RectTransform Umisti(GUIPoziceAndroidTV.TypAnchoru typ) => Host.Create<GUIPoziceAndroidTV>("Prvek", p =>
        {
            p.typAnchoru = typ;
            p.pozice = new Vector2(50, 30);
            ((RectTransform)p.transform).anchoredPosition = new Vector2(10, 10);
        }).transform as RectTransform;

        // Created before _androidTV is set, this element must keep (10, 10) after a frame.
        RectTransform mimoTv = Umisti(GUIPoziceAndroidTV.TypAnchoru.Absolute);
        Host.Frame();
        K._androidTV = true;
        RectTransform absolutni = Umisti(GUIPoziceAndroidTV.TypAnchoru.Absolute);
        RectTransform posunuty = Umisti(GUIPoziceAndroidTV.TypAnchoru.AbsoluteWithOffset);
        RectTransform roztazeny = Umisti(GUIPoziceAndroidTV.TypAnchoru.Stretched);
        Host.Frame();
        Assert.Equal(new Vector2(10, 10), mimoTv.anchoredPosition);
        // Absolute jumps to pozice (50, 30). AbsoluteWithOffset adds pozice to the start, 10 + 50
        // and 10 + 30 giving (60, 40). Stretched sets sizeDelta to minus twice pozice, -2 × 50 and
        // -2 × 30 giving (-100, -60).
        Assert.Equal(new Vector2(50, 30), absolutni.anchoredPosition);
        Assert.Equal(new Vector2(60, 40), posunuty.anchoredPosition);
        Assert.Equal(new Vector2(-100, -60), roztazeny.sizeDelta);
    }

    [Fact]
    public void AnimacePricitaSinusKazdySnimek()
    {
        Transform svisla = Host.Create<GUIAnimace>("Svisla", a => a.typAnimace = GUIAnimace.TypAnimace.Vertikalni).transform;
        Transform velikost = Host.Create<GUIAnimace>("Velikost", a => a.typAnimace = GUIAnimace.TypAnimace.Scale).transform;
        float soucet = 0;
        for (int i = 0; i < 10; i++)
        {
            Host.Frame();
            // The expected value repeats the per-frame term, Sin(Time.time × 6), summed after each
            // of the ten frames.
            soucet += Mathf.Sin(Time.time * 6f);
        }
        Assert.Equal(soucet, svisla.localPosition.y, 4);
        Assert.Equal(0, svisla.localPosition.x);
        // The scale adds the sum to x and y of a starting scale of 1 and leaves z at 1. ToString
        // rounds to two decimals, so tiny float differences between the two sums cannot fail the
        // check.
        Assert.Equal(new Vector3(1 + soucet, 1 + soucet, 1).ToString(), velikost.localScale.ToString());
    }

    [Fact]
    public void ZobraziSeJednouAZastaviCasDoStiskuKlavesy()
    {
        Host.Create<KonfigurujJoysticky>("Joysticky", k => k.inputModul = Host.Create<UnityEngine.EventSystems.StandaloneInputModule>("Modul"));
        GUIZobrazJednou Navod() => Host.Create<GUIZobrazJednou>("Navod", z =>
        {
            z.jmenoPlayerPrefs = "navod";
            z.zapauzuj = true;
        });

        GUIZobrazJednou prvni = Navod();
        // After two frames the first tutorial shows, has stored 1 under its key and has set
        // timeScale to 0.
        Snimky(2);
        Assert.True(prvni.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("navod"));
        Assert.Equal(0, Time.timeScale);

        // A Horizontal axis of 1 counts as the key press that sets timeScale back to 1.
        Host.axes["Horizontal"] = 1;
        Host.Frame();
        Assert.Equal(1, Time.timeScale);

        // A second tutorial with the same key finds 1 already stored and hides.
        GUIZobrazJednou druhy = Navod();
        Host.Frame();
        Assert.False(druhy.gameObject.activeSelf);
    }

    [Fact]
    public void PanelSeUkazePoZpozdeniAPosledniPozadavekVyhraje()
    {
        GameObject menu = new GameObject("Menu"), nastaveni = new GameObject("Nastaveni"), hra = new GameObject("Hra");
        PanelManager p = Host.Create<PanelManager>("Panely", x =>
        {
            x.prvniPanel = "Menu";
            x.panely = new[] { menu, nastaveni, hra };
        });
        Host.Frame();
        Assert.True(menu.activeSelf);
        Assert.False(nastaveni.activeSelf || hra.activeSelf);

        // Nastaveni is asked for after 1 s, then Hra after 0.5 s. At 1/60 s a frame, 15 frames is
        // 0.25 s and Menu still shows, and by 45 frames, or 0.75 s, Hra has replaced it. At 105
        // frames, or 1.75 s, Nastaveni has still not appeared even though its delay has passed, so
        // only the last request takes effect.
        p.ZobrazPanel("Nastaveni", 1f);
        p.ZobrazPanel("Hra", 0.5f);
        Snimky(15);
        Assert.True(menu.activeSelf);
        Snimky(30);
        Assert.True(hra.activeSelf);
        Assert.False(menu.activeSelf || nastaveni.activeSelf);
        Snimky(60);
        Assert.False(nastaveni.activeSelf);
    }

    [Fact]
    public void PrestrelenyKlikSpustiPosluchaceTlacitka()
    {
        Button tlacitko = Host.Create<Button>("Tlacitko", b => b.interactable = false);
        int kliknuto = 0;
        tlacitko.onClick.AddListener(() => kliknuto++);
        // The button is not interactable, yet Proved still runs its onClick listeners, exactly
        // once.
        Host.Create<GUIVolejOnClickTlacitka>("Prestrel").Proved(tlacitko);
        Assert.Equal(1, kliknuto);
    }

    [Fact]
    public void OtevrenyWebSchovaTlacitkoTedIPriDalsimAwake()
    {
        GUIOtevriWeb web = Host.Create<GUIOtevriWeb>("Web", w => w.schovejPoOtevreni = true);
        Assert.True(web.gameObject.activeSelf);
        web.OtevriWeb();
        Assert.Equal(1, PlayerPrefs.GetInt(web.webAndroid));
        Assert.False(web.gameObject.activeSelf);

        // Once the key under webAndroid holds 1, a new element with schovejPoOtevreni hides as
        // soon as it is created, while one without that flag stays active.
        Assert.False(Host.Create<GUIOtevriWeb>("Web", w => w.schovejPoOtevreni = true).gameObject.activeSelf);
        Assert.True(Host.Create<GUIOtevriWeb>("Web").gameObject.activeSelf);
    }
}
