// Stand-in for the Unity engine's UI: graphics that hold colour, text and sprite, buttons with
// click events, and event triggers for pointer and drag events. The Player presses them.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy(Func<object, object> remap);
    }

    public class UnityEvent : UnityEventBase
    {
        UnityAction calls;

        public void AddListener(UnityAction call) { calls += call; }

        public void Invoke() { calls?.Invoke(); }

        internal override UnityEventBase Copy(Func<object, object> remap)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            // Unity's Instantiate leaves listeners added through AddListener behind; this copy
            // carries them over, rebound to the clone's objects.
            if (calls != null) copy.calls = (UnityAction)Cloner.RemapDelegate(calls, remap);
            return copy;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call) { calls += call; }

        public void Invoke(T0 arg0) { calls?.Invoke(arg0); }

        internal override UnityEventBase Copy(Func<object, object> remap)
        {
            var copy = (UnityEvent<T0>)Activator.CreateInstance(GetType());
            if (calls != null) copy.calls = (UnityAction<T0>)Cloner.RemapDelegate(calls, remap);
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;

        public Image image { get { return GetComponent<Image>(); } }

        /// <summary>Selection only highlights the button on a device.</summary>
        public void Select() { }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Only four of Unity's trigger kinds, numbered from zero here, so their integer values differ
    /// from Unity's enum.
    /// </summary>
    public enum EventTriggerType { PointerDown, PointerUp, Drag, EndDrag }

    public class BaseEventData { }

    public class EventTrigger : Behaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();
    }
}
