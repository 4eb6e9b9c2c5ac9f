/*
 * Sets which UI object the current EventSystem has selected, which is what joystick or keyboard
 * navigation highlights. When the object is enabled and highlightSoucasnemuObjektu is set, it
 * selects itself. This happens at once, or after cekani seconds through a coroutine when cekani is
 * positive.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class GUIJoystickHighlight : MonoBehaviour {

    public bool highlightSoucasnemuObjektu;
    public float cekani;

    public void ZmenHighlightOkamzite(GameObject objekt)
    {
        EventSystem.current.SetSelectedGameObject(objekt);
    }

    public void ZrusHighlightOkamzite()
    {
        EventSystem.current.SetSelectedGameObject(null);
    }

    public void ZmenHighlightCekej(GameObject objekt)
    {
        StartCoroutine(ZmenHighlightCoroutine(objekt));
    }

    void OnEnable()
    {
        if(highlightSoucasnemuObjektu)
        {
            if (cekani > 0)
            {
                ZmenHighlightCekej(gameObject);
            }
            else
            {
                ZmenHighlightOkamzite(gameObject);
            }
        }
    }
        	
    IEnumerator ZmenHighlightCoroutine(GameObject objekt)
    {
        // WaitForSeconds counts scaled time, so the delay does not pass while Time.timeScale is 0.
        yield return new WaitForSeconds(cekani);
        EventSystem.current.SetSelectedGameObject(objekt);
    }

}
