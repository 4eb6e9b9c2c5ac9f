/*
 * Flies Litatko and its on-screen joystick OvladaniJoystick through Host frames with simulated
 * touches, keys and axes. It asserts joystick output, Animator floats, AudioSource pitch,
 * Rigidbody state and the konecHry flag on Engine. The Litatko helper creates a fresh joystick and
 * Engine for each craft and keeps them in fields so tests can inspect them. Control modes are
 * chosen through flags on K before any object is created, because the components read them as they
 * wake.
 */
using System;
using UnityEngine;
using Xunit;
using K = KonfigurujJoystickyNastaveni;

// The craft, its crash and the on-screen joystick.
public class LetTests : Scena
{
    private OvladaniJoystick joystick;
    private Engine engine;

    // A craft on a touch device, steered by a dynamic joystick with a range of 100 px.
    private Litatko Litatko(bool aktivni)
    {
        K.dotykoveOvladani = true;
        joystick = Host.Create<OvladaniJoystick>("Joystick");
        engine = Host.Create<Engine>("Engine");
        return Host.Create<Litatko>("Litatko", l =>
        {
            l.aktivni = aktivni;
            l.touchJoystick = joystick;
            l.engine = engine;
            // The Rigidbody starts kinematic, which a crash is expected to turn off, and the
            // Animator sits on a child object, so tests fetch it with GetComponentInChildren.
            l.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            l.gameObject.AddComponent<AudioSource>();
            Host.Create<Animator>("Model", null, l.transform);
        });
    }

    [Fact]
    public void AktivniLitatkoRidiJoystickAPohupuje()
    {
        Litatko l = Litatko(true);
        Animator animator = l.GetComponentInChildren<Animator>();
        // The first touch at (500, 500) becomes the dynamic centre, and moving 100 px right is a
        // full-range deflection, so x must end between 0.9 and 1.
        Dotyk(500, 500, TouchPhase.Began);
        Host.Frame();
        Dotyk(600, 500, TouchPhase.Moved);
        Snimky(30);

        Vector2 v = joystick.vysledekJoysticku;
        Assert.InRange(v.x, 0.9f, 1f);
        // MoveTowards at rychlostNabehuAnimace: 30 frames of 1/60 s reach 1.0 at the most.
        Assert.InRange(animator.GetFloat("Strana"), 0.95f, 1f);
        Assert.Equal(0, animator.GetFloat("Vyska"));
        // Pitch is expected to be 0.8 plus 0.8 × (|x| + |y|); for v = (1, 0) that gives 1.6.
        Assert.Equal(0.8f + (Math.Abs(v.x) + Math.Abs(v.y)) * 0.8f, l.GetComponent<AudioSource>().pitch, 4);
        Assert.NotEqual(0, l.transform.position.y);
    }

    [Fact]
    public void NeaktivniLitatkoDojedeKamHoPoslali()
    {
        Litatko l = Litatko(false);
        // With true the craft eases toward x = -2: after one frame it is only part way, and after
        // 300 frames it has arrived. With false, one more unit is covered within a single frame,
        // reaching -3.
        l.PosunLitatko(2, true);
        Host.Frame();
        Assert.InRange(l.transform.position.x, -1.9f, -0.01f);
        Snimky(300);
        Assert.Equal(-2, l.transform.position.x, 3);

        l.PosunLitatko(1, false);
        Host.Frame();
        Assert.Equal(-3, l.transform.position.x, 3);
    }

    [Fact]
    public void NarazUkonciHruJenJednou()
    {
        Litatko l = Litatko(true);
        Host.Frame();
        Rigidbody rb = l.GetComponent<Rigidbody>();
        Collider prekazka = new GameObject("Prekazka").AddComponent<Collider>();

        // The crash ends the game and hands the craft to physics, with gravity on and a backward z
        // velocity. A second trigger must leave that velocity unchanged, which shows the crash is
        // handled once.
        l.gameObject.SendMessage("OnTriggerEnter", prekazka);
        Assert.True(engine.konecHry);
        Assert.False(rb.isKinematic);
        Assert.True(rb.useGravity);
        Assert.True(rb.velocity.z < 0);

        Vector3 rychlost = rb.velocity;
        l.gameObject.SendMessage("OnTriggerEnter", prekazka);
        Assert.Equal(rychlost, rb.velocity);
        // Bobbing stops at game over.
        float y = l.transform.position.y;
        Snimky(10);
        Assert.Equal(y, l.transform.position.y);
    }

    [Fact]
    public void NeaktivniLitatkoNarazNeresiAEscapeUkonciHru()
    {
        Litatko l = Litatko(false);
        // An inactive craft ignores the obstacle and stays kinematic, and only once aktivni is
        // true does Escape end the game.
        l.gameObject.SendMessage("OnTriggerEnter", new GameObject("Prekazka").AddComponent<Collider>());
        Assert.False(engine.konecHry);
        Assert.True(l.GetComponent<Rigidbody>().isKinematic);

        l.aktivni = true;
        Host.keysDown.Add(KeyCode.Escape);
        Host.Frame();
        Assert.True(engine.konecHry);
    }

    /// <summary>
    /// Listing RectTransform makes the GameObject constructor use it in place of a plain Transform,
    /// so the cast succeeds.
    /// </summary>
    private static RectTransform Grafika(string nazev) => new GameObject(nazev, typeof(RectTransform)).transform as RectTransform;

    [Fact]
    public void DynamickyJoystickMaStredVPrvnimDotykuAPackaZustaneVRozsahu()
    {
        K.dotykoveOvladani = true;
        OvladaniJoystick j = Host.Create<OvladaniJoystick>("Joystick", x =>
        {
            x.joystickDynamickyZacatek = Grafika("Zacatek");
            x.joystickPacka = Grafika("Packa");
        });
        Host.Frame();
        // Before any touch, the handle is hidden by a zero scale.
        Assert.Equal(Vector3.zero, j.joystickPacka.localScale);

        Dotyk(200, 300, TouchPhase.Began);
        Host.Frame();
        Assert.Equal(new Vector3(200, 300, 0), j.joystickDynamickyZacatek.position);
        Assert.Equal(Vector3.one, j.joystickPacka.localScale);

        Dotyk(500, 300, TouchPhase.Moved);
        Snimky(60);
        // Dragging 300 px right from (200, 300) stops the handle at the 100 px range, at (300,
        // 300), while x reaches about 1.
        Assert.Equal(new Vector3(300, 300, 0), j.joystickPacka.position);
        Assert.InRange(j.vysledekJoysticku.x, 0.99f, 1f);

        Dotyk(500, 300, TouchPhase.Ended);
        Snimky(300);
        // After the finger lifts, the result returns to zero within 300 frames and the handle is
        // hidden again.
        Assert.Equal(Vector2.zero, j.vysledekJoysticku);
        Assert.Equal(Vector3.zero, j.joystickPacka.localScale);
    }

    [Fact]
    public void StatickyJoystickMaStredNaPodkladuARozsahVProcentech()
    {
        K.dotykoveOvladani = true;
        OvladaniJoystick j = Host.Create<OvladaniJoystick>("Joystick", x =>
        {
            x.typJoysticku = OvladaniJoystick.TypJoysticku.Staticky;
            x.rozsahTyp = OvladaniJoystick.RozsahTyp.Procenta;
            x.rozsahJoysticku = 20;
            x.joystickStatickyPodklad = Grafika("Podklad");
            x.joystickStatickyPodklad.position = new Vector3(100, 100, 0);
            x.joystickPacka = Grafika("Packa");
        });
        Host.Frame();
        // With a static base, the handle rests on the base's centre even before any touch.
        Assert.Equal(new Vector3(100, 100, 0), j.joystickPacka.position);

        // 20 % of 1080 px in both directions is 108 px a side: 54 px is half way.
        Dotyk(154, 100, TouchPhase.Began);
        Snimky(300);
        Assert.Equal(0.5f, j.vysledekJoysticku.x, 3);
    }

    [Fact]
    public void OmezenyJoystickBereJenDotykPoInitializePotentialDrag()
    {
        K.dotykoveOvladani = true;
        OvladaniJoystick j = Host.Create<OvladaniJoystick>("Joystick", x => x.omezJoystickNaOblast = true);
        Dotyk(0, 0, TouchPhase.Began);
        Host.Frame();
        Dotyk(100, 0, TouchPhase.Moved);
        Snimky(30);
        // With omezJoystickNaOblast set, a touch is ignored until InitializePotentialDrag is
        // called, so the result stays zero.
        Assert.Equal(Vector2.zero, j.vysledekJoysticku);

        j.InitializePotentialDrag();
        Dotyk(0, 0, TouchPhase.Began);
        Host.Frame();
        Dotyk(100, 0, TouchPhase.Moved);
        Snimky(30);
        Assert.InRange(j.vysledekJoysticku.x, 0.9f, 1f);

        // Lifting the finger leaves the area again.
        Dotyk(100, 0, TouchPhase.Ended);
        Host.Frame();
        Dotyk(0, 0, TouchPhase.Began);
        Host.Frame();
        Dotyk(0, 100, TouchPhase.Moved);
        Snimky(300);
        Assert.Equal(Vector2.zero, j.vysledekJoysticku);
    }

    [Fact]
    public void VKlavesovemRezimuRidiOsyADotykNe()
    {
        K.klavesoveOvladani = true;
        OvladaniJoystick j = Host.Create<OvladaniJoystick>("Joystick");
        Host.axes["Vertical"] = -1;
        // In keyboard mode the Vertical axis of -1 gives (0, -1) and the touch is ignored; setting
        // the axis back to 0 lets the result return to zero.
        Dotyk(0, 0, TouchPhase.Began);
        Snimky(60);
        Assert.Equal(0, j.vysledekJoysticku.x);
        Assert.Equal(-1, j.vysledekJoysticku.y, 3);

        Host.axes["Vertical"] = 0;
        Snimky(300);
        Assert.Equal(Vector2.zero, j.vysledekJoysticku);
    }
}
