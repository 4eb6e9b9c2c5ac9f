/*
 * Switches the scene's UI between touch control and keyboard or gamepad control, and keeps
 * switching as the input changes. Start reads the static flags in KonfigurujJoystickyNastaveni to
 * decide whether to strip highlight visuals and whether to enable the touch panel or the key
 * panel. Update flips both the flags and the panels when the other kind of input appears. The
 * StandaloneInputModule's allowActivationOnMobileDevice is turned on in keyboard mode and off in
 * touch mode, so inputModul must be assigned before Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class KonfigurujJoysticky : MonoBehaviour
{

    [Header("Selectable prvky")]
    public bool najdiSelectable;
    [ContextMenuItem("Pridej ze sceny", "NajdiSelectable"), Tooltip("Kliknutim pravym je mozno pridat vse ze sceny")]
    public List<Selectable> schovaneSelectable = new List<Selectable>();

    [Header("Panely")]
    public GameObject dotykovyPanel;
    public GameObject klavesovyPanel;

    [ContextMenuItem("Pridej input modul", "NajdiInputModule")]
    public StandaloneInputModule inputModul;
    private bool debugDotykoveOvladani = false;

    [Header("Inputy")]
    public string[] spoustecKlavesovehoOvladani = { "Submit", "Jump" };
    
    void Start()
    {
        // Highlight visuals are removed when neither a shield nor a gamepad was detected, and also
        // when the desktop flag is on.
        if (!KonfigurujJoystickyNastaveni.shield && !KonfigurujJoystickyNastaveni.gamepad)
        {
            VypniHighlight();
        }

        if (KonfigurujJoystickyNastaveni._vypniHighlightProDesktop)
        {
            VypniHighlight();
        }

        // TestDesktopu returns false, so the choice rests on klavesoveOvladani from joystick
        // detection or from the debug override.
        if (KonfigurujJoystickyNastaveni.klavesoveOvladani || KonfigurujJoystickyNastaveni.TestDesktopu())
        {
            inputModul.allowActivationOnMobileDevice = true;

            if (dotykovyPanel != null)
            {
                dotykovyPanel.SetActive(false);
            }

            if (klavesovyPanel != null)
            {
                klavesovyPanel.SetActive(true);
            }

            print("Zapinam klavesove ovladani");
        }
        else
        {
            inputModul.allowActivationOnMobileDevice = false;

            if (dotykovyPanel != null)
            {
                dotykovyPanel.SetActive(true);
            }

            if (klavesovyPanel != null)
            {
                klavesovyPanel.SetActive(false);
            }

            print("Zapinam dotykove ovladani");
        }
    }

    void Update()
    {
        KlavesoveDotykoveOvladani();
    }

    private void KlavesoveDotykoveOvladani()
    {
        // Touch mode switches to keyboard mode on any axis or button press. Because of the
        // else-if, one frame can switch in only one direction.
        if (KonfigurujJoystickyNastaveni.dotykoveOvladani && TestStiskuKlavesy())
        {
            KonfigurujJoystickyNastaveni.klavesoveOvladani = true;
            inputModul.allowActivationOnMobileDevice = true;
            KonfigurujJoystickyNastaveni.dotykoveOvladani = false;

            if (dotykovyPanel != null)
            {
                dotykovyPanel.SetActive(false);
            }

            if (klavesovyPanel != null)
            {
                klavesovyPanel.SetActive(true);
            }

            print("Prepinam na klavesove ovladani");
        }
        else if (KonfigurujJoystickyNastaveni.klavesoveOvladani)
        {

            // Any touch while in keyboard mode switches back to touch mode.
            if (Input.touchCount > 0 || debugDotykoveOvladani)
            {
                KonfigurujJoystickyNastaveni.dotykoveOvladani = true;
                inputModul.allowActivationOnMobileDevice = false;
                KonfigurujJoystickyNastaveni.klavesoveOvladani = false;
                if (dotykovyPanel != null)
                {
                    dotykovyPanel.SetActive(true);
                }

                if (klavesovyPanel != null)
                {
                    klavesovyPanel.SetActive(false);
                }
                print("Prepinam na dotykove ovladani");
            }
        }
    }

    public bool TestStiskuKlavesy()
    {

        // Axis values within 0.1 of zero count as idle. Stick drift of 0.05 is ignored, while a
        // full D-pad press of 1 counts.
        if (Mathf.Abs(Input.GetAxisRaw("Horizontal")) > 0.1f || Mathf.Abs(Input.GetAxisRaw("Vertical")) > 0.1f)
        {
            return true;
        }

        foreach (string zkratka in spoustecKlavesovehoOvladani)
        {
            if (Input.GetButton(zkratka))
            {
                return true;
            }
        }

        return false;
    }

    private void VypniHighlight()
    {
        // Rebuilt on each call. An object found in both sources is simply processed twice with the
        // same result.
        List<Selectable> vsechnySelectable = new List<Selectable>();
        vsechnySelectable.Clear();

        if (najdiSelectable)
        {
            vsechnySelectable.AddRange(FindObjectsOfType<Selectable>());
        }

        if (schovaneSelectable.Count > 0)
        {
            vsechnySelectable.AddRange(schovaneSelectable);
        }

        foreach (Selectable seletable in vsechnySelectable)
        {
            // SpriteState and ColorBlock are structs, so each is copied, edited and assigned back;
            // changing a field through the property directly would not compile.
            SpriteState vystup = seletable.spriteState;
            vystup.highlightedSprite = null;
            seletable.spriteState = vystup;

            ColorBlock vystup2 = seletable.colors;
            // Making the highlighted colour equal the normal colour hides highlighting without
            // touching the other states.
            vystup2.highlightedColor = vystup2.normalColor;
            seletable.colors = vystup2;
        }

    }

    /// <summary>
    /// Called from the inspector context menu. It appends, so repeated calls add the same
    /// Selectables again.
    /// </summary>
    private void NajdiSelectable()
    {
        schovaneSelectable.AddRange(FindObjectsOfType<Selectable>());
    }

    private void NajdiInputModule()
    {
        inputModul = FindObjectOfType<StandaloneInputModule>();
    }

}
