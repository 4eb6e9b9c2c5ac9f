/*
 * Gives each test a new Host and resets the static input-mode flags and ad counters a previous
 * test may have set; parallel runs are turned off because all tests share Host and these fields.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh host, with the game's static state as a new process has it.
/// </summary>
public abstract class Scena
{
    protected Scena()
    {
        Host.Reset();
        // init is cleared so joystick detection runs again in the next test.
        KonfigurujJoystickyNastaveni.init = false;
        KonfigurujJoystickyNastaveni._androidTV = KonfigurujJoystickyNastaveni._vypniHighlightProDesktop = false;
        KonfigurujJoystickyNastaveni.gamepad = KonfigurujJoystickyNastaveni.shield = false;
        KonfigurujJoystickyNastaveni.klavesoveOvladani = KonfigurujJoystickyNastaveni.dotykoveOvladani = false;
        ReklamaManager.kolikratBylaZobrazena = 0;
        // -1 means no network is chosen, as a reward test asserts once every network is used up.
        ReklamaManager.jakaInterReklama = ReklamaManager.jakaInterReklamaCache = ReklamaManager.jakaRewardReklama = -1;
    }

    protected static void Snimky(int kolik)
    {
        // Runs frames one at a time so timed waits advance.
        for (int i = 0; i < kolik; i++) Host.Frame();
    }

    protected static void Dotyk(float x, float y, TouchPhase faze)
    {
        // Replaces all current touches with this single one.
        Host.touches = new[] { new Touch { position = new Vector2(x, y), phase = faze } };
    }
}
