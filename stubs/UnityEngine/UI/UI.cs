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
        Image m_Image;
        // Unity's default target graphic is the Image on the same object.
        public Image image { get => m_Image != null ? m_Image : (m_Image = GetComponent<Image>() ?? gameObject.AddComponent<Image>()); set => m_Image = value; }
        protected bool Usable => isActiveAndEnabled && interactable;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData) { if (Usable) onClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        ToggleGroup m_Group;
        internal bool m_IsOn;

        public ToggleGroup group
        {
            get => m_Group;
            set { m_Group?.toggles.Remove(this); m_Group = value; value?.toggles.Add(this); if (m_IsOn) value?.NotifyToggleOn(this); }
        }

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                // In an active group the last toggle on stays on, and turning one on turns the others off.
                if (m_Group != null && m_Group.isActiveAndEnabled && isActiveAndEnabled && (m_IsOn || !m_Group.toggles.Exists(t => t.m_IsOn)))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        public void OnPointerClick(PointerEventData eventData) { if (Usable) isOn = !isOn; }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (var t in toggles.ToArray()) if (t != toggle) t.isOn = false;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        float m_Value;
        // The range is set in the scene in Unity; with no scene, values are kept as given.
        public float value { get => m_Value; set { if (m_Value == value) return; m_Value = value; onValueChanged.Invoke(value); } }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent(); // the stand-in player ends an edit with it
        public string text = "";
    }

    public class Dropdown : Selectable
    {
        public class OptionData { public string text; }
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options = new List<OptionData>(); // set in the scene in Unity
        int m_Value;
        public int value { get => m_Value; set { if (m_Value == value) return; m_Value = value; onValueChanged.Invoke(value); } }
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
