// Stand-in for the Unity engine, not the engine itself: UI elements, their events and pointer clicks.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;
        public void AddListener(Action call) { calls += call; }
        public void Invoke() { calls?.Invoke(); }
    }

    public class UnityEvent<T>
    {
        Action<T> calls;
        public void AddListener(Action<T> call) { calls += call; }
        public void Invoke(T value) { calls?.Invoke(value); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
        public bool raycastTarget = true;
    }

    public class Text : Component
    {
        public string text;
    }

    /// <summary>Clicked only while enabled: the engine sends clicks to enabled components alone.</summary>
    public class Button : Component, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();
        /// <summary>
        /// Invokes onClick on every call, unlike Unity's Button, which ignores clicks that are not
        /// left clicks or that arrive while it is inactive or not interactable.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { onClick.Invoke(); }
    }

    public class Slider : Component
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return current; }
            set
            {
                float clamped = Math.Clamp(value, 0f, 1f);
                if (clamped == current) return;
                current = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }
}
