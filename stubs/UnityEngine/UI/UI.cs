// Stands in for Unity's UnityEngine.UI: the components keep their state and raise their events for
// real; nothing is drawn (the stand-in player prints texts and clicks by path).
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
        /// <summary>Sizes follow the sprite's pixels in Unity; nothing is drawn here.</summary>
        public void SetNativeSize() { }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        Image shown;
        // The default target graphic is the Image on the same object.
        public Image image { get => shown != null ? shown : (shown = GetComponent<Image>() ?? gameObject.AddComponent<Image>()); set => shown = value; }
        protected bool Usable => isActiveAndEnabled && interactable;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();
        public void OnPointerClick(PointerEventData eventData) { if (Usable) onClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        ToggleGroup inGroup;
        internal bool on;

        public ToggleGroup group
        {
            get => inGroup;
            set { inGroup?.toggles.Remove(this); inGroup = value; value?.toggles.Add(this); if (on) value?.TurnOthersOff(this); }
        }

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                // In an active group the last toggle on stays on, and turning one on turns the others off.
                if (inGroup != null && inGroup.isActiveAndEnabled && isActiveAndEnabled && (on || !inGroup.toggles.Exists(t => t.on)))
                {
                    on = true;
                    inGroup.TurnOthersOff(this);
                }
                onValueChanged.Invoke(on);
            }
        }

        public void OnPointerClick(PointerEventData eventData) { if (Usable) isOn = !isOn; }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        internal void TurnOthersOff(Toggle toggle)
        {
            foreach (var t in toggles.ToArray()) if (t != toggle) t.isOn = false;
        }
    }

    public class Slider : Selectable
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float current;
        // The range is set in the scene in Unity; no scene sets another, so a value is held within 0..1.
        public float value { get => current; set { value = Mathf.Clamp01(value); if (current == value) return; current = value; onValueChanged.Invoke(value); } }
    }

    public class InputField : Selectable
    {
        public UnityEvent<string> onEndEdit = new UnityEvent<string>(); // the stand-in player ends an edit with it
        public string text = "";
    }

    public class Dropdown : Selectable
    {
        public class OptionData { public string text; }
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        public List<OptionData> options = new List<OptionData>(); // set in the scene in Unity
        int chosen;
        public int value { get => chosen; set { if (chosen == value) return; chosen = value; onValueChanged.Invoke(value); } }
    }

    /// <summary>Nothing is drawn, so no graphic lies under any screen point.</summary>
    public class GraphicRaycaster : MonoBehaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
        public TextAnchor childAlignment;
    }
}
