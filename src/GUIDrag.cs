/*
 * Classifies a touch gesture as a swipe left, right, up or down, or as a tap, and keeps the result
 * in vyslednaStrana until ResetVysledku clears it. BeginDrag records the starting touch. Drag
 * measures the offset from that start and fixes a direction once the offset passes a pixel
 * threshold. PointerUp reports a tap only if the drag never crossed that threshold. posun holds
 * the current offset and is zeroed on release.
 */
using UnityEngine;

public class GUIDrag : MonoBehaviour
{
    public enum VyslednaStrana { Zadna, Leva, Prava, Nahoru, Dolu, Tap }
    public bool horizontalniDetekce = true;
    public bool vertikalniDetekce;
    [Range(0, 100)]
    public int prahUrceniStrany = 10;
    public bool tapDetekce;
    public VyslednaStrana vyslednaStrana;
    public Vector2 posun;

    /// <summary>
    /// Threshold as a share of screen width, computed once in Start: prahUrceniStrany 10 on a
    /// 1080-pixel-wide screen gives 108 pixels.
    /// </summary>
    private int pixelovyPrahUrceniStrany;
    private bool muzuUrcovat = true;
    private Vector2 zacatekDragu;
    private Vector2 drag;
    private bool tapnuto;

    // Use this for initialization
    void Start()
    {
        //Vynasob promennou prahUrceniStrany sirkou obrazovky
        pixelovyPrahUrceniStrany = (int)((Screen.width) * (prahUrceniStrany*0.01f));
    }

    public void PointerDown()
    {
        if (tapDetekce)
        {
            tapnuto = true;
        }
        
    }
    
    public void PointerUp()
    {
        if (tapnuto)
        {
            vyslednaStrana = VyslednaStrana.Tap;
        }
        
        posun = Vector2.zero;
        tapnuto = false;
    }

    public void BeginDrag()
    {
        muzuUrcovat = true;
        foreach (Touch dotyk in Input.touches) {
            zacatekDragu = dotyk.position;
            break;
        }
    }

    public void Drag()
    {

        // Once a direction is fixed, later Drag calls do nothing until BeginDrag turns detection
        // back on.
        if (muzuUrcovat)
        {
            // Each touch overwrites posun, so with several fingers the last touch in Input.touches
            // decides. With no touches, posun keeps its previous value.
            foreach (Touch dotyk in Input.touches)
            {
                drag = dotyk.position;
                posun = drag - zacatekDragu;
            }

            // Re-arms tapnuto (when tapDetekce is on) on every Drag call until a direction is
            // fixed. Crossing the threshold below clears it, so PointerUp then reports no tap.
            PointerDown();

            if (horizontalniDetekce)
            {

                if (posun.x > pixelovyPrahUrceniStrany)
                {
                    vyslednaStrana = VyslednaStrana.Prava;
                    muzuUrcovat = false;
                    tapnuto = false;
                }

                if (posun.x < -pixelovyPrahUrceniStrany)
                {
                    vyslednaStrana = VyslednaStrana.Leva;
                    muzuUrcovat = false;
                    tapnuto = false;
                }


            }



            // Vertical checks run after the horizontal ones, so if both axes pass the threshold in
            // the same call, the vertical direction overwrites the horizontal one.
            if (vertikalniDetekce)
            {
                if (posun.y > pixelovyPrahUrceniStrany)
                {
                    vyslednaStrana = VyslednaStrana.Nahoru;
                    muzuUrcovat = false;
                    tapnuto = false;
                }

                if (posun.y < -pixelovyPrahUrceniStrany)
                {
                    vyslednaStrana = VyslednaStrana.Dolu;
                    muzuUrcovat = false;
                    tapnuto = false;
                }
            }
        }

    }

    public void ResetVysledku()
    {
        vyslednaStrana = VyslednaStrana.Zadna;
    }
}
