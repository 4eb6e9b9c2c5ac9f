/*
 * Tests how input is detected and switched: swipes through GUIDrag, joystick names and debug
 * overrides in KonfigurujJoystickyNastaveni (aliased K), panel and input-module switching in
 * KonfigurujJoysticky, and delayed gamepad focus in GUIJoystickHighlight. K keeps its results in
 * static fields, which Scena clears before each test, so each test sets the flags it needs before
 * building objects. Fake input goes through Host.touches, Host.buttons and Host.joystickNames and
 * is read on the following Host.Frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using K = KonfigurujJoystickyNastaveni;

// Swipes, finding the controller, switching the touch and key UI, gamepad focus.
public class OvladaniTests : Scena
{
    /// <summary>
    /// Tap detection is on for every drag here; the frame runs the component's start-up before any
    /// touch arrives.
    /// </summary>
    private static GUIDrag Drag(bool vertikalni)
    {
        GUIDrag d = Host.Create<GUIDrag>("Drag", x =>
        {
            x.vertikalniDetekce = vertikalni;
            x.tapDetekce = true;
        });
        Host.Frame();
        return d;
    }

    // The UI's events for one finger going down, moving by (dx, dy) and lifting.
    private static void Tahni(GUIDrag d, float dx, float dy)
    {
        // The touch is set before each UI call so the component reads the finger at the matching
        // phase.
        Dotyk(500, 500, TouchPhase.Began);
        d.PointerDown();
        d.BeginDrag();
        Dotyk(500 + dx, 500 + dy, TouchPhase.Moved);
        d.Drag();
        d.PointerUp();
    }

    [Fact]
    public void TahPresPrahUrciStranuAKratkyTahJeTap()
    {
        // The threshold is 10 % of 1080 px: 108 px.
        GUIDrag d = Drag(false);
        // 120 px passes the threshold, giving Prava; after the reset, 100 px stays below it and
        // counts as Tap.
        Tahni(d, 120, 0);
        Assert.Equal(GUIDrag.VyslednaStrana.Prava, d.vyslednaStrana);

        // The result stays until cleared, so every swipe after the first needs a reset.
        d.ResetVysledku();
        Assert.Equal(GUIDrag.VyslednaStrana.Zadna, d.vyslednaStrana);
        Tahni(d, 100, 0);
        Assert.Equal(GUIDrag.VyslednaStrana.Tap, d.vyslednaStrana);
    }

    [Fact]
    public void SvislyTahPrepiseVodorovnyAZadnyNeniTap()
    {
        GUIDrag d = Drag(true);
        // With vertical detection, a 200 px rise beats an equal 200 px move to the left.
        Tahni(d, -200, 200);
        Assert.Equal(GUIDrag.VyslednaStrana.Nahoru, d.vyslednaStrana);

        d.ResetVysledku();
        Tahni(d, 0, 200);
        Assert.Equal(GUIDrag.VyslednaStrana.Nahoru, d.vyslednaStrana);

        d.ResetVysledku();
        Tahni(d, 0, -200);
        Assert.Equal(GUIDrag.VyslednaStrana.Dolu, d.vyslednaStrana);
    }

    [Theory]
    [InlineData("NVIDIA Corporation NVIDIA Controller v01.04", true, false)]
    [InlineData("Wireless Gamepad", false, true)]
    [InlineData("", false, false)]
    public void NazevJoystickuUrciOvladani(string nazev, bool shield, bool gamepad)
    {
        // K reads the name list when it is created, so the list must be set first.
        Host.joystickNames = new[] { nazev };
        Host.Create<K>("Nastaveni");
        Assert.Equal(shield, K.shield);
        Assert.Equal(gamepad, K.gamepad);
        // Either controller kind means key control; touch control applies only when neither is
        // found.
        Assert.Equal(shield || gamepad, K.klavesoveOvladani);
        Assert.Equal(!shield && !gamepad, K.dotykoveOvladani);
    }

    [Fact]
    public void AndroidTvVynutiGamepadADalsiInstanceNicNemeni()
    {
        // The Android TV flag alone forces gamepad and key control.
        Host.Create<K>("Nastaveni", x => x.androidTV = true);
        Assert.True(K._androidTV);
        Assert.True(K.gamepad);
        Assert.True(K.klavesoveOvladani);

        // A second instance with a touch override must leave the first result alone, because
        // detection has already run in this test.
        Host.Create<K>("Dalsi", x => x.debugVynuceni = K.DebugVynuceni.VynutDotyk);
        Assert.True(K.klavesoveOvladani);
        Assert.False(K.dotykoveOvladani);
    }

    [Theory]
    [InlineData(K.DebugVynuceni.VynutGamepad, "", true)]
    [InlineData(K.DebugVynuceni.VynutDotyk, "Wireless Gamepad", false)]
    public void DebugVynuceniVynutiRezim(K.DebugVynuceni vynuceni, string joystick, bool klavesy)
    {
        // The debug override wins over the joystick name both ways: forced gamepad with no
        // joystick, and forced touch with one.
        Host.joystickNames = new[] { joystick };
        Host.Create<K>("Nastaveni", x => x.debugVynuceni = vynuceni);
        Assert.Equal(klavesy, K.klavesoveOvladani);
        Assert.Equal(!klavesy, K.dotykoveOvladani);
    }

    private GameObject dotykovy, klavesovy;

    /// <summary>
    /// Builds the switcher with both panels and the EventSystem's input module; callers set K's
    /// mode beforehand.
    /// </summary>
    private KonfigurujJoysticky Konfigurace()
    {
        dotykovy = new GameObject("Dotykovy");
        klavesovy = new GameObject("Klavesovy");
        StandaloneInputModule modul = Host.Create<StandaloneInputModule>("EventSystem");
        return Host.Create<KonfigurujJoysticky>("Joysticky", k =>
        {
            k.dotykovyPanel = dotykovy;
            k.klavesovyPanel = klavesovy;
            k.inputModul = modul;
        });
    }

    [Fact]
    public void KlavesaPrepneNaKlavesoveOvladaniADotykZpet()
    {
        K.dotykoveOvladani = true;
        KonfigurujJoysticky k = Konfigurace();
        Host.Frame();
        Assert.True(dotykovy.activeSelf);
        Assert.False(klavesovy.activeSelf);
        // In touch mode the input module must not activate on mobile; key mode turns that on.
        Assert.False(k.inputModul.allowActivationOnMobileDevice);

        // Submit is held for one frame only and cleared afterwards, so later frames see no key.
        Host.buttons.Add("Submit");
        Host.Frame();
        Host.buttons.Clear();
        Assert.True(K.klavesoveOvladani);
        Assert.False(K.dotykoveOvladani);
        Assert.True(klavesovy.activeSelf);
        Assert.False(dotykovy.activeSelf);
        Assert.True(k.inputModul.allowActivationOnMobileDevice);

        // Any new touch switches back to touch mode.
        Dotyk(10, 10, TouchPhase.Began);
        Host.Frame();
        Assert.True(K.dotykoveOvladani);
        Assert.True(dotykovy.activeSelf);
        Assert.False(k.inputModul.allowActivationOnMobileDevice);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void KontextoveMenuNajdeSelectableAHighlightZmiziBezOvladace(bool gamepad)
    {
        K.gamepad = K.klavesoveOvladani = gamepad;
        K.dotykoveOvladani = !gamepad;
        Button tlacitko = Host.Create<Button>("Tlacitko", b => b.spriteState = new SpriteState { highlightedSprite = new Sprite() });
        KonfigurujJoysticky k = Konfigurace();
        // The module is cleared so NajdiInputModule has to find the EventSystem's one again.
        k.inputModul = null;
        // The searches are called directly, so their results can be checked before any frame runs.
        k.gameObject.SendMessage("NajdiSelectable");
        k.gameObject.SendMessage("NajdiInputModule");
        Assert.Contains(tlacitko, k.schovaneSelectable);
        Assert.NotNull(k.inputModul);

        Host.Frame();
        // Without a gamepad, the frame strips the highlight sprite and sets the highlight colour
        // to the normal one; with a gamepad, both stay and the key panel is shown.
        Assert.Equal(!gamepad, tlacitko.spriteState.highlightedSprite == null);
        Assert.Equal(!gamepad, tlacitko.colors.highlightedColor.Equals(tlacitko.colors.normalColor));
        Assert.Equal(gamepad, klavesovy.activeSelf);
    }

    [Fact]
    public void HighlightHnedNeboPoCekaniVeSkalovanemCase()
    {
        Host.Create<EventSystem>("EventSystem");
        // With no wait, selection happens when the object is created.
        GUIJoystickHighlight hned = Host.Create<GUIJoystickHighlight>("Hned", h => h.highlightSoucasnemuObjektu = true);
        Assert.Same(hned.gameObject, EventSystem.current.currentSelectedGameObject);

        GUIJoystickHighlight pozdeji = Host.Create<GUIJoystickHighlight>("Pozdeji", h =>
        {
            h.highlightSoucasnemuObjektu = true;
            h.cekani = 0.5f;
        });
        // At time scale 0, sixty frames pass without the 0.5 s wait advancing; at scale 1 it is
        // still running after 20 frames and done after 40.
        Time.timeScale = 0;
        Snimky(60);
        Assert.Same(hned.gameObject, EventSystem.current.currentSelectedGameObject);
        Time.timeScale = 1;
        Snimky(20);
        Assert.Same(hned.gameObject, EventSystem.current.currentSelectedGameObject);
        Snimky(20);
        Assert.Same(pozdeji.gameObject, EventSystem.current.currentSelectedGameObject);

        // Clearing takes effect at once, without a frame.
        pozdeji.ZrusHighlightOkamzite();
        Assert.Null(EventSystem.current.currentSelectedGameObject);
    }
}
