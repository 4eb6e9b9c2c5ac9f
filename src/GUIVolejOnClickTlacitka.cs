/*
 * Fires a button's onClick listeners directly, without checking whether the button is
 * interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIVolejOnClickTlacitka : MonoBehaviour {

    public void Proved(Button tlacitko)
    {
        tlacitko.onClick.Invoke();
    }


}
