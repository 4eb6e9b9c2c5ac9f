// Stand-in for the Unity engine (not the engine itself): the UI components, events and event system
// that the scripts use, as plain state; nothing is drawn and no pointer is raycast.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor;

        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = new Color(1, 1, 1, 1),
            highlightedColor = new Color(0.96f, 0.96f, 0.96f, 1),
        };
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        /// <summary>
        /// In this stub isOn is a plain field and there is no onValueChanged; in Unity, setting
        /// isOn raises that event.
        /// </summary>
        public bool isOn;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable()
        {
            current = this;
        }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public class StandaloneInputModule : MonoBehaviour
    {
        public bool allowActivationOnMobileDevice;
    }
}
