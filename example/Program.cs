// The start: plays the engine's part. It builds one scene of the game's own classes in code, with
// inspector values set as a scene would set them, feeds scripted input, runs frames on the
// stand-in's host and prints what the scripts print and what changed.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Host.Reset is never called, so time, PlayerPrefs and the ad SDK classes' static state carry
    /// from each step to the next; the steps depend on this order.
    /// </summary>
    static void Main()
    {
        Host.Create<KonfigurujJoystickyNastaveni>("Nastaveni");
        // The EventSystem is added inside the inspector callback, while Host.Create keeps the
        // object inactive, so it is in place before activation.
        StandaloneInputModule modul = Host.Create<StandaloneInputModule>("EventSystem", m => m.gameObject.AddComponent<EventSystem>());
        // Camera.main finds a camera only by this tag; without it the lookup gives null.
        Host.Create<Camera>("Kamera", k => k.gameObject.tag = "MainCamera");
        Host.Create<UnityAnalyticsIntegration>("Analytics", a => a.projectId = "example");

        RectTransform platno = new GameObject("Platno", typeof(RectTransform)).transform as RectTransform;
        var dotykovyPanel = new GameObject("DotykovyPanel", typeof(RectTransform));
        var klavesovyPanel = new GameObject("KlavesovyPanel", typeof(RectTransform));
        Host.Create<KonfigurujJoysticky>("Joysticky", k => { k.dotykovyPanel = dotykovyPanel; k.klavesovyPanel = klavesovyPanel; k.inputModul = modul; });

        OvladaniJoystick joystick = Host.Create<OvladaniJoystick>("Joystick", j =>
        {
            j.rozsahTyp = OvladaniJoystick.RozsahTyp.Procenta;
            j.rozsahJoysticku = 20;
            j.joystickDynamickyZacatek = new GameObject("Zacatek", typeof(RectTransform)).transform as RectTransform;
            j.joystickPacka = new GameObject("Packa", typeof(RectTransform)).transform as RectTransform;
            j.joystickDynamickyZacatek.SetParent(dotykovyPanel.transform);
            j.joystickPacka.SetParent(dotykovyPanel.transform);
        });

        Engine engine = Host.Create<Engine>("Engine", e =>
        {
            e.gameObject.tag = "Engine";
            IngameUI ui = e.gameObject.AddComponent<IngameUI>();
            // The first-frame print looks up "Zamek(Clone)", the name Unity gives an Instantiate
            // copy, so a copy of this icon must exist by then.
            ui.zamekIkonka = new GameObject("Zamek", typeof(RectTransform)).transform as RectTransform;
            ui.parentZamku = platno;
        });

        // Host.Create runs the callback below before returning, so this is set once Create
        // returns.
        Animator animator = null;
        Litatko litatko = Host.Create<Litatko>("Litatko", l =>
        {
            l.aktivni = true;
            l.touchJoystick = joystick;
            l.engine = engine;
            // Here AddExplosionForce changes velocity only when isKinematic is false, so a
            // non-zero velocity after the crash means kinematic was turned off first.
            l.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            l.gameObject.AddComponent<AudioSource>();
            l.gameObject.AddComponent<LitatkoKoupeni>();
            // If the camera stays at the origin, WorldToScreenPoint maps this to 540 + 1 × 100 =
            // 640 across and 960 up on Host's 1080 × 1920 screen.
            l.transform.position = new Vector3(1, 0, 0);
            animator = Host.Create<Animator>("Model", null, l.transform);
        });
        AudioSource zvukLitatka = litatko.GetComponent<AudioSource>();
        Rigidbody rb = litatko.GetComponent<Rigidbody>();

        var menu = new GameObject("Menu");
        var nastaveni = new GameObject("Nastaveni");
        PanelManager panely = Host.Create<PanelManager>("Panely", p => { p.prvniPanel = "Menu"; p.panely = new[] { menu, nastaveni }; });
        Toggle hqToggle = Host.Create<Toggle>("HQ");
        KvalitaManager kvalita = Host.Create<KvalitaManager>("Kvalita", k => { k.hqToggle = hqToggle; k.efekty = new MonoBehaviour[0]; });
        NejlepsiSkoreManager skore = Host.Create<NejlepsiSkoreManager>("Skore", s => s.textNejlepsiSkore = s.gameObject.AddComponent<Text>());

        Host.Create<UnityAds_moje>("UnityAds", u => u.androidId = "example");
        Host.Create<Chartboost_moje>("Chartboost");
        Host.Create<AdBuddiz_moje>("AdBuddiz");
        // AppLovin_moje registers this object's name as the listener, and AppLovin.Close finds the
        // object by that name to deliver the finished reward.
        Host.Create<AppLovin_moje>("AppLovin");
        // Play marks the source playing only when a clip is set, and HudbaPlayer's Start plays it
        // on the first frame.
        Host.Create<HudbaPlayer>("Hudba", h => h.GetComponent<AudioSource>().clip = new AudioClip { name = "skladba" });
        Host.Create<HudbaManager>("HudbaManager");
        AudioSource hudba = UnityEngine.Object.FindObjectOfType<HudbaPlayer>().GetComponent<AudioSource>();
        ReklamaManager reklamy = Host.Create<ReklamaManager>("Reklamy", r =>
        {
            r.nazvyScenBezReklamy = new[] { "Menu" };
            r.interReklamaAndroid = new[] { ReklamaManager.InterReklama.UnityAds, ReklamaManager.InterReklama.Chartboost, ReklamaManager.InterReklama.AdBuddiz, ReklamaManager.InterReklama.AppLovin };
            r.rewardReklama = new[] { ReklamaManager.RewardReklama.UnityAds, ReklamaManager.RewardReklama.Chartboost, ReklamaManager.RewardReklama.Applovin };
            r.jakCastoZobrazovat = 1;
            ReklamaReward reward = r.GetComponent<ReklamaReward>();
            // Listeners run in the order added: PoRewardu first, then the console line.
            reward.odmena.AddListener(r.PoRewardu);
            reward.odmena.AddListener(() => Console.WriteLine("Odmena pripsana"));
            reward.odmenaNeniDostupna.AddListener(() => panely.ZobrazPanel("Menu"));
        });

        Console.WriteLine("== Prvni snimek");
        // Every active, enabled script gets Start, then Update, then its coroutines; touches and
        // pressed keys are cleared afterwards.
        Host.Frame();
        Console.WriteLine($"dotykove ovladani: {KonfigurujJoystickyNastaveni.dotykoveOvladani}, panel: {(dotykovyPanel.activeSelf ? "dotykovy" : "klavesovy")}, hudba hraje: {hudba.isPlaying}");
        Console.WriteLine($"zamek pod litatkem na {GameObject.Find("Zamek(Clone)").transform.position}");

        Console.WriteLine("== Dotyk, ktery ridi");
        // Frame clears touches after each frame, so the moved touch is set again on every pass
        // below.
        Host.touches = new[] { new Touch { position = new Vector2(300, 400), phase = TouchPhase.Began } };
        Host.Frame();
        for (int i = 0; i < 30; i++)
        {
            // Each drag sits (80, 60) from the start point, 100 pixels away.
            Host.touches = new[] { new Touch { position = new Vector2(380, 460), phase = TouchPhase.Moved } };
            Host.Frame();
        }
        Console.WriteLine($"joystick {joystick.vysledekJoysticku}, Strana {animator.GetFloat("Strana"):F2}, Vyska {animator.GetFloat("Vyska"):F2}, pitch {zvukLitatka.pitch:F2}");

        Console.WriteLine("== Klavesa");
        // Axes are not cleared by Frame, so the key stays held over both frames until it is set
        // back to 0.
        Host.axes["Horizontal"] = -1;
        Host.Frame();
        Host.Frame();
        Console.WriteLine($"klavesove ovladani: {KonfigurujJoystickyNastaveni.klavesoveOvladani}, joystick {joystick.vysledekJoysticku}");
        Host.axes["Horizontal"] = 0;
        Host.touches = new[] { new Touch { position = new Vector2(300, 400), phase = TouchPhase.Ended } };
        Host.Frame();

        Console.WriteLine("== Naraz");
        // SendMessage calls the ship's OnTriggerEnter directly with a Collider on a new object; no
        // physics runs.
        litatko.gameObject.SendMessage("OnTriggerEnter", new GameObject("Prekazka").AddComponent<Collider>());
        Console.WriteLine($"konec hry: {engine.konecHry}, kinematic: {rb.isKinematic}, gravitace: {rb.useGravity}, rychlost {rb.velocity}");

        Console.WriteLine("== Skore");
        skore.PorovnejNejlepsiSkore(120);
        bool rekord = skore.PorovnejNejlepsiSkore(150);
        Console.WriteLine($"rekord: {rekord}, text: {skore.textNejlepsiSkore.text.Replace("\n", " ")}");

        Console.WriteLine("== Panely a kvalita");
        panely.ZobrazPanel("Nastaveni");
        Host.Frame();
        Console.WriteLine($"Menu: {menu.activeSelf}, Nastaveni: {nastaveni.activeSelf}");
        hqToggle.isOn = !hqToggle.isOn;
        kvalita.NastavKvalitu();
        // Host gives QualitySettings.names two entries, so the level must be 0 or 1; level 1
        // prints "HQ Android". GetInt gives 0 for a missing key.
        Console.WriteLine($"kvalita: {QualitySettings.names[QualitySettings.GetQualityLevel()]}, grafika {PlayerPrefs.GetInt("grafika")}");

        Console.WriteLine("== Reklamy");
        // Only renames the level and sends OnLevelWasLoaded to each active object; "Hra" is not in
        // nazvyScenBezReklamy.
        Application.LoadLevel("Hra");
        reklamy.ZobrazReklamu();
        Console.WriteLine($"reklama zobrazena: {reklamy.JeReklamaZobrazena()}");
        Advertisement.Close();
        Console.WriteLine($"po zavreni: {reklamy.JeReklamaZobrazena()}");

        Console.WriteLine("== Odmena");
        reklamy.PredRewardem();
        reklamy.ZobrazRewardReklamu();
        Console.WriteLine($"hudba hraje behem videa: {hudba.isPlaying}");
        // Only Unity Ads is closed, so a reward video shown through Chartboost or AppLovin would
        // stay on screen and report nothing.
        Advertisement.Close();
        Console.WriteLine($"hudba hraje po videu: {hudba.isPlaying}");
    }
}
