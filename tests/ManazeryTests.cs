/*
 * Tests the graphics-quality toggle, the stored best score, the lock icon over unbought craft, the
 * cleanup trigger and the random sound player. Each test builds components on a fresh Host, runs
 * frames and checks the values they leave. Helpers such as Kvalita and Hangar create the objects a
 * component relies on, then run one frame so its start-up has finished before the test acts.
 * Fields set by those helpers (toggle, efekt, parentZamku) let the test reach the same objects
 * afterwards.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using K = KonfigurujJoystickyNastaveni;

// Graphics quality, best score, craft locks, the cleanup zone, random sound.
public class ManazeryTests : Scena
{
    private Toggle toggle;
    private MonoBehaviour efekt;

    /// <summary>
    /// Wires one manager to one toggle and one effect; the frame lets it apply the saved or default
    /// quality before the caller asserts anything.
    /// </summary>
    private KvalitaManager Kvalita()
    {
        toggle = Host.Create<Toggle>("HQ");
        efekt = Host.Create<GUIAnimace>("Efekt");
        KvalitaManager k = Host.Create<KvalitaManager>("Kvalita", x =>
        {
            x.hqToggle = toggle;
            x.efekty = new[] { efekt };
        });
        Host.Frame();
        return k;
    }

    [Fact]
    public void PrepinacNastaviHqALq()
    {
        KvalitaManager k = Kvalita();
        Assert.False(toggle.isOn);
        Assert.False(efekt.enabled);
        Assert.Equal(0, QualitySettings.GetQualityLevel());

        toggle.isOn = true;
        k.NastavKvalitu();
        Assert.True(efekt.enabled);
        Assert.Equal("HQ Android", QualitySettings.names[QualitySettings.GetQualityLevel()]);
        Assert.Equal(1, PlayerPrefs.GetInt("grafika"));

        toggle.isOn = false;
        k.NastavKvalitu();
        Assert.False(efekt.enabled);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(0, PlayerPrefs.GetInt("grafika"));
    }

    [Fact]
    public void ShieldOteviraPoprveVHqAMaterialLqPatriKGrafice0()
    {
        // The shield flag is set before creation: with nothing saved, the manager is expected to
        // open in HQ (level 1).
        K.shield = true;
        KvalitaManager k = Kvalita();
        Assert.True(toggle.isOn);
        Assert.Equal(1, QualitySettings.GetQualityLevel());

        toggle.isOn = false;
        k.NastavKvalitu();
        // A second manager reads the low setting just saved, so the saved choice wins over the
        // shield default.
        Kvalita();
        Assert.False(toggle.isOn);

        // With grafika saved as 0, KvalitaMaterial must put the LQ material on its renderer within
        // one frame.
        var lq = new Material();
        MeshRenderer mesh = Host.Create<MeshRenderer>("Mesh");
        Host.Create<KvalitaMaterial>("Material", m => { m.materialLQ = lq; m.meshRenderer = mesh; });
        Host.Frame();
        Assert.Same(lq, mesh.material);
    }

    private static NejlepsiSkoreManager Skore() =>
        Host.Create<NejlepsiSkoreManager>("Skore", s => s.textNejlepsiSkore = s.gameObject.AddComponent<Text>());

    [Fact]
    public void PrvniSkoreTichoVyssiJeRekordNizsiUkazeRekord()
    {
        NejlepsiSkoreManager s = Skore();
        // Preset to "x" so the test can see the first score clear the text.
        s.textNejlepsiSkore.text = "x";
        // Trace: 100 is the first score, so there is no record to beat; it returns false and
        // blanks the text. 150 then beats 100 and returns true, and 120 loses and shows 150.
        Assert.False(s.PorovnejNejlepsiSkore(100));
        Assert.Equal("", s.textNejlepsiSkore.text);

        Assert.True(s.PorovnejNejlepsiSkore(150));
        Assert.Equal("NEW BEST SCORE\n", s.textNejlepsiSkore.text);

        Assert.False(s.PorovnejNejlepsiSkore(120));
        Assert.Equal("BEST\n150", s.textNejlepsiSkore.text);
    }

    [Fact]
    public void SkoreJeUlozeneSifrovaneAZmenenyZaznamPlatiJakoZadny()
    {
        NejlepsiSkoreManager s = Skore();
        s.PorovnejNejlepsiSkore(150);
        Assert.False(s.PorovnejNejlepsiSkore(120));
        Assert.Equal(150, EncryptedPlayerPrefs.GetInt("nejlepsiSkore"));

        // The only pref is the encrypted best score, and neither its key nor its stored text
        // reveals the name or the value.
        var (klic, hodnota) = PlayerPrefs.values.Single();
        Assert.DoesNotContain("nejlepsiSkore", klic);
        Assert.DoesNotContain("150", (string)hodnota);

        byte[] zaznam = Convert.FromBase64String((string)hodnota);
        // Flipping the low bit of the last decoded byte makes the record unreadable; the read then
        // yields 0, and the next score, even 10, behaves like a quiet first score.
        zaznam[^1] ^= 1;
        PlayerPrefs.SetString(klic, Convert.ToBase64String(zaznam));
        Assert.Equal(0, EncryptedPlayerPrefs.GetInt("nejlepsiSkore"));
        Assert.False(s.PorovnejNejlepsiSkore(10));
        Assert.Equal("", s.textNejlepsiSkore.text);
    }

    private RectTransform parentZamku;

    private LitatkoKoupeni Hangar()
    {
        // Both objects are tagged, which is how the craft is expected to reach them; its lock
        // should appear as the only child of parentZamku.
        Host.Create<Camera>("Kamera", c => c.gameObject.tag = "MainCamera");
        parentZamku = new GameObject("Platno", typeof(RectTransform)).transform as RectTransform;
        Host.Create<IngameUI>("Engine", ui =>
        {
            ui.gameObject.tag = "Engine";
            ui.zamekIkonka = new GameObject("Zamek", typeof(RectTransform)).transform as RectTransform;
            ui.parentZamku = parentZamku;
        });
        LitatkoKoupeni l = Host.Create<LitatkoKoupeni>("Raketa", x => x.transform.position = new Vector3(1, 2, 0));
        Host.Frame();
        return l;
    }

    [Fact]
    public void NekoupeneLitatkoMaZamekKteryHoSleduje()
    {
        LitatkoKoupeni l = Hangar();
        Transform zamek = parentZamku.children.Single();
        // The expected positions fit 100 px per world unit around (540, 960): a craft at (1, 2)
        // gives 540 + 100 = 640 and 960 + 200 = 1160, and at (-1, 0) it gives 440 and 960.
        Assert.Equal(new Vector3(640, 1160, 0), zamek.position);

        l.transform.position = new Vector3(-1, 0, 0);
        Host.Frame();
        Assert.Equal(new Vector3(440, 960, 0), zamek.position);

        // Saving the craft's name as owned and re-checking marks it obtained and removes its lock.
        EncryptedPlayerPrefs.SetInt("Raketa", 1);
        l.NastavTlacitkoZiskani();
        Assert.True(l.ziskano);
        Assert.Empty(parentZamku.children);
    }

    [Fact]
    public void SOvladacemJeLitatkoZiskaneBezZamku()
    {
        // With a gamepad, every craft counts as obtained, so no lock is made.
        K.gamepad = true;
        LitatkoKoupeni l = Hangar();
        Assert.True(l.ziskano);
        Assert.Empty(parentZamku.children);
    }

    [Fact]
    public void MazaniZniciCoSeHoDotkne()
    {
        Mazani mazani = Host.Create<Mazani>("Mazani");
        foreach (string zprava in new[] { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit" })
        {
            // A new stone for each message, since each one is expected to be destroyed.
            Collider kamen = new GameObject("Kamen").AddComponent<Collider>();
            mazani.gameObject.SendMessage(zprava, kamen);
            Assert.True(kamen.gameObject == null);
        }
    }

    [Fact]
    public void NahodnyZvukZazniJednorazoveNeboSeZpozdenim()
    {
        AudioClip[] zvuky = { new AudioClip(), new AudioClip() };
        // Local factory: every player gets the same two clips and its own AudioSource, then the
        // caller's settings.
        PrehrejNahodnyZvuk Zvuk(Action<PrehrejNahodnyZvuk> nastav) => Host.Create<PrehrejNahodnyZvuk>("Zvuk", z =>
        {
            z.zvuk = zvuky;
            z.audioSource = z.GetComponent<AudioSource>();
            nastav(z);
        });

        AudioSource jednorazovy = Zvuk(z =>
        {
            z.autoProvadeni = PrehrejNahodnyZvuk.AutoProvadeni.Awake;
            z.playOneShot = true;
            z.hlasitostOneShot = 0.5f;
        }).audioSource;
        // The Awake one-shot mode plays a random clip once, at volume 0.5, without starting the
        // source itself.
        Assert.Contains(jednorazovy.lastOneShot, zvuky);
        Assert.Equal(0.5f, jednorazovy.lastOneShotVolume);
        Assert.False(jednorazovy.isPlaying);

        AudioSource klip = Zvuk(z =>
        {
            z.autoProvadeni = PrehrejNahodnyZvuk.AutoProvadeni.Start;
            // Start mode waits for the first frame, then plays one of the clips with the delay
            // passed on unchanged.
            z.zpozdeni = 44100;
        }).audioSource;
        Assert.False(klip.isPlaying);
        Host.Frame();
        Assert.True(klip.isPlaying);
        Assert.Contains(klip.clip, zvuky);
        Assert.Equal(44100ul, klip.playDelay);
    }
}
