// Stand-in for Unity's UI, events and event system (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): components that hold their values; nothing is drawn, the host delivers the pointer.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color = new Color { a = 1 }; }
    public class Text : Graphic { public string text; }
    public class Image : Graphic { public Sprite sprite; }
    /// <summary>
    /// onClick fires only when the host invokes it, while Unity's Button invokes it on a pointer
    /// click when active and interactable.
    /// </summary>
    public class Button : MonoBehaviour { public Events.UnityEvent onClick = new Events.UnityEvent(); }
    public class Slider : MonoBehaviour { }
    public class CanvasScaler : MonoBehaviour { public float matchWidthOrHeight; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerPress;
        public Vector2 position;
    }

    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
