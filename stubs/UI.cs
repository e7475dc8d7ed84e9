// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): values and the events
// they raise, nothing drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Image : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Sprite sprite { get; set; }
    }

    public class RawImage : Component
    {
        public Texture texture { get; set; }
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Toggle : Component
    {
        bool on;
        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        /// <summary>Raises onValueChanged when the value changes.</summary>
        public bool isOn
        {
            get { return on; }
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public class Slider : Component
    {
        float current;
        public bool interactable { get; set; } = true;
        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        /// <summary>Raises onValueChanged when the value changes.</summary>
        public float value
        {
            get { return current; }
            // No clamping here, unlike Unity's Slider, which keeps value within minValue and
            // maxValue (0 to 1 by default).
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }
}
