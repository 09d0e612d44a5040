// A stand-in for the Unity engine (not the engine): the UI components, events and pointer handlers.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public sealed class Text : Component
    {
        string t = "";

        public string text
        {
            get => t;
            set { if (t != value) { t = value ?? ""; Engine.Changes++; } }
        }
        public int fontSize { get; set; } = 14;
        public Color color { get; set; } = Color.black;
    }

    public sealed class Image : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
    }

    public sealed class Button : Component
    {
        bool on = true;

        public sealed class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
        public ColorBlock colors { get; set; } = new ColorBlock { normalColor = Color.white };

        public bool interactable
        {
            get => on;
            set { if (on != value) { on = value; Engine.Changes++; } }
        }
        /// <summary>
        /// Checks only this object's own flag; Unity's IsActive also needs the parents active and
        /// the button enabled.
        /// </summary>
        public bool IsActive() => gameObject.activeSelf;
        /// <summary>
        /// Does nothing here; Unity makes the button the event system's selected object.
        /// </summary>
        public void Select() { }
    }

    public sealed class Dropdown : Component
    {
        public sealed class OptionData
        {
            public string text { get; set; }
        }

        public List<OptionData> options { get; set; } = new List<OptionData>();
        /// <summary>
        /// Stored as given; Unity clamps the value to the options and raises onValueChanged.
        /// </summary>
        public int value { get; set; }
        public bool interactable { get; set; } = true;

        public void ClearOptions()
        {
            options.Clear();
            value = 0;
        }

        public void AddOptions(List<string> texts)
        {
            foreach (string s in texts) options.Add(new OptionData { text = s });
        }
    }

    public sealed class ScrollRect : Component
    {
        public float verticalNormalizedPosition { get; set; }
    }

    public sealed class InputField : Component { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        internal int listenerCount => listeners.Count;

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        internal PointerEventData() { }
    }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Imported by some scripts and used for nothing.</summary>
    public static class SceneManager { }
}

namespace UnityEngine.Windows.Speech
{
    /// <summary>Imported by one script and used for nothing.</summary>
    public static class PhraseRecognitionSystem { }
}
