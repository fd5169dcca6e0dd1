// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems) and TextMesh Pro (TMPro):
// not Unity. Plain components that keep what the code sets; events call their listeners.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// Imitates Unity's UI and TextMesh Pro components as plain classes whose fields keep what
    /// scripts set, and whose events call the listeners added at runtime, looping over a copy of
    /// the list so that a listener may add or remove others while an event is running.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        [NonSerialized] List<Delegate> calls;
        protected List<Delegate> listeners => calls ??= new List<Delegate>();
        public void RemoveAllListeners() => listeners.Clear();
        public int GetListenerCount() => listeners.Count;
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        /// <summary>Width of the longest line, at half the font size per character.</summary>
        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in (text ?? "").Split('\n')) longest = Math.Max(longest, line.Length);
                return longest * fontSize * 0.5f;
            }
        }
        /// <summary>
        /// Height here is 1.2 times the font size per line, so two lines at size 14 give 33.6,
        /// unlike Unity, which measures the font.
        /// </summary>
        public float preferredHeight => (text ?? "").Split('\n').Length * fontSize * 1.2f;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Outline draws nothing and GridLayoutGroup arranges no children here, unlike Unity, where
    /// they outline a graphic and lay out children.
    /// </summary>
    public class Outline : Behaviour { }

    public class GridLayoutGroup : Behaviour { }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public static Selectable selected;
        /// <summary>
        /// Unity's Select tells the current EventSystem which game object is selected, while this
        /// stub only keeps the last selected one in a static field.
        /// </summary>
        public void Select() => selected = this;
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        /// <summary>Setting a new value calls the listeners, as clicking the toggle does.</summary>
        public bool isOn
        {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1f;
        float requested;
        /// <summary>The value within the slider's range (a range set after the value still reaches it, as the scene's
        /// preset range would have).</summary>
        public float value
        {
            get => Mathf.Clamp(requested, minValue, maxValue);
            set
            {
                float before = this.value;
                requested = value;
                if (this.value != before) onValueChanged.Invoke(this.value);
            }
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class OptionData { public string text; public OptionData(string text) { this.text = text; } }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        int current;
        public int value
        {
            get => current;
            set
            {
                int v = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public InputButton button;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

    public class EventSystem : Behaviour
    {
        public static EventSystem current = new EventSystem();
        /// <summary>Host: the pointer is over a UI element (a click on the map goes through when it is not).</summary>
        public bool pointerOverUI;
        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}
