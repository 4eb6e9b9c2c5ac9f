/*
 * Decides once per application run which kind of input the game uses and publishes the result in
 * static flags that other UI scripts read. The first instance to wake copies its inspector
 * settings, detects connected joysticks, and applies the debug override last, so the override
 * wins. The static init flag makes every later instance skip all of this, even if its inspector
 * values differ.
 */
using UnityEngine;

public class KonfigurujJoystickyNastaveni : MonoBehaviour {

    public enum DebugVynuceni { Vypnuto, VynutGamepad, VynutDotyk };
    public DebugVynuceni debugVynuceni;
    public bool androidTV;
    public static bool _androidTV = false;
    public bool vypniHighlightProDesktop;
    public static bool _vypniHighlightProDesktop = false;
    public static bool gamepad = false;
    public static bool shield = false;
    public static bool klavesoveOvladani = false;
    public static bool dotykoveOvladani = false;
    public static bool init = false;

    void Awake()
    {
        if (init == false)
        {
            init = true;

            //Nastav Android TV jestli je v inspektoru
            _androidTV = androidTV;
            // Android TV mode forces the gamepad flag, which in turn makes NalezeniJoysticku
            // choose keyboard control.
            if (_androidTV)
            {
                gamepad = true;
                Debug.Log("<color=green>Android TV aktivovan, gamepad je vynuceny</color>");
            }

            _vypniHighlightProDesktop = vypniHighlightProDesktop;
            // Kept only when TestDesktopu is true; since TestDesktopu returns false, the flag ends
            // up false.
            if(_vypniHighlightProDesktop)
            {
                if(TestDesktopu())
                {
                    _vypniHighlightProDesktop = true;
                }
                else
                {
                    _vypniHighlightProDesktop = false;
                }

            }

            
            NalezeniJoysticku();
            DebugVynutOvladani();

        }
    }

    private void NalezeniJoysticku()
    {
        string[] nalezeneJoysticky = Input.GetJoystickNames();
        foreach (string joystick in nalezeneJoysticky)
        {
            // Names containing the checked substring set shield, and any other non-empty name sets
            // gamepad. Empty names, which Unity reports for disconnected slots, are skipped.
            if (joystick.Contains("NVIDIA"))
            {
                shield = true;
                print("nVidia Shield nalezen");
            }
            else if (joystick.Length > 0)
            {
                gamepad = true;
                print("Obecny joystick nalezen: "+joystick);
            }

        }

        //Zapni klávesové ovládání, pokud se našel joystick
        if (shield || gamepad)
        {
            klavesoveOvladani = true;
        }
        else
        {
            // With no joystick detected, touch mode is chosen; only one of the two mode flags is
            // set here.
            dotykoveOvladani = true;
        }
    }

    public static bool TestDesktopu ()
    {
        return (false);
    }

    private void DebugVynutOvladani()
    {
        if (debugVynuceni == DebugVynuceni.VynutGamepad)
        {
            klavesoveOvladani = true;
            dotykoveOvladani = false;
            gamepad = true;
            print("DEBUG: Vynucuji gamepad");
        }
        else if (debugVynuceni == DebugVynuceni.VynutDotyk)
        {
            // Forcing touch leaves gamepad and shield unchanged, so scripts that read those flags
            // still see a detected controller.
            klavesoveOvladani = false;
            dotykoveOvladani = true;
            print("DEBUG: Vynucuji dotyk");
        }
    }
}
