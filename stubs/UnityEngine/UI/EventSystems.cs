// Stands in for Unity's UnityEngine.EventSystems. There is no pointer device here: the stand-in
// player clicks through IPointerClickHandler and presses through IPointerDownHandler /
// IPointerUpHandler, so no pointer is ever over the UI. EventTrigger: what a scene wires to a
// control's pointer events.
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    // What a scene wires to a control's pointer down and up.
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public readonly UnityEvent down = new UnityEvent(), up = new UnityEvent();
        public void OnPointerDown(PointerEventData eventData) => down.Invoke();
        public void OnPointerUp(PointerEventData eventData) => up.Invoke();
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        void OnEnable() => current = this;
        public bool IsPointerOverGameObject() => false;
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
    }

    public struct RaycastResult { }
}
