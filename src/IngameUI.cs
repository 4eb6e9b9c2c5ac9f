/*
 * Holds references to in-game texts, animation components, animators and lock icon transforms; it
 * has no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameUI : MonoBehaviour {

    public Text textVzdalenost;
    public Text textVzdalenostLast;
    public GUIAnimace[] animacePadlRekord;
    public Animator animatorMenu;
    public Animator animatorTmaveKraje;
    public RectTransform zamekIkonka;
    public RectTransform parentZamku;
}
