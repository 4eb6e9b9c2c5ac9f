/*
 * Moves or insets a UI element once at start, but only when the static Android TV flag set by
 * KonfigurujJoystickyNastaveni is on.
 */
using UnityEngine;

public class GUIPoziceAndroidTV : MonoBehaviour {

    public bool debugVynutAktivaci = false;
    public enum TypAnchoru { Absolute, AbsoluteWithOffset, Stretched };
    public TypAnchoru typAnchoru;
    public Vector2 pozice;

    private RectTransform rectTr;

    void Start()
    {
        // Resets the inspector value, so only the static Android TV flag can trigger the change.
        debugVynutAktivaci = false;

        if (KonfigurujJoystickyNastaveni._androidTV || debugVynutAktivaci)
        {
            rectTr = GetComponent<RectTransform>();

            switch (typAnchoru)
            {
                case TypAnchoru.Absolute:
                    rectTr.anchoredPosition = pozice;
                    break;
                case TypAnchoru.AbsoluteWithOffset:
                    rectTr.anchoredPosition += pozice;
                    break;
                case TypAnchoru.Stretched:
                    // For stretched anchors, a negative sizeDelta shrinks the rect. For example,
                    // pozice (20, 10) gives sizeDelta (-40, -20), an inset of 20 per side
                    // horizontally and 10 vertically when the pivot is centred.
                    rectTr.sizeDelta = -pozice * 2;
                    break;
            }

        }
    }
}
