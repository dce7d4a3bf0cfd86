// Stand-in for Unity's UI, events and event-system types that the scripts use: Text, Image,
// Button, Toggle, UnityEvent, UnityAction, BaseEventData and PointerEventData. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 delta;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
        public bool interactable = true;

        // The button's graphic is the Image on its own object.
        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }

    public class Toggle : Behaviour
    {
    }
}
