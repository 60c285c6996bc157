// Stand-in for the Unity engine's EventSystem: pointer events for UI objects, fed from Input (the
// first touch, else the left mouse button). A press goes to the last active object whose RectTransform
// (screen pixels, as on an overlay canvas) holds the pointer and which handles it, unless its canvas's
// GraphicRaycaster is off; moves while held and the release go to that same object.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 delta;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

    public class EventSystem : UIBehaviour
    {
        MonoBehaviour m_pressed;
        PointerEventData m_data;

        static bool Contains(RectTransform rt, Vector2 p)
        {
            Vector3 s = rt.lossyScale;
            Vector2 min = (Vector2)rt.position - Vector2.Scale(rt.pivot, Vector2.Scale(rt.sizeDelta, s));
            return p.x >= min.x && p.y >= min.y && p.x <= min.x + rt.sizeDelta.x * s.x && p.y <= min.y + rt.sizeDelta.y * s.y;
        }

        void Update()
        {
            bool down = Input.touchCount > 0 || Input.GetMouseButton(0);
            Vector2 pos = Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
            if (down && m_data == null)
            {
                m_data = new PointerEventData();
                m_data.position = pos;
                foreach (MonoBehaviour mb in FindObjectsOfType<MonoBehaviour>())
                {
                    UI.GraphicRaycaster raycaster = mb.GetComponentInParent<UI.GraphicRaycaster>();
                    if (mb is IPointerDownHandler && mb.isActiveAndEnabled && (raycaster == null || raycaster.enabled) && mb.transform is RectTransform && Contains((RectTransform)mb.transform, pos)) m_pressed = mb;
                }
                if (m_pressed != null) ((IPointerDownHandler)m_pressed).OnPointerDown(m_data);
            }
            else if (down)
            {
                m_data.delta = pos - m_data.position;
                m_data.position = pos;
                if (m_data.delta != Vector2.zero && m_pressed is IDragHandler && m_pressed) ((IDragHandler)m_pressed).OnDrag(m_data);
            }
            else if (m_data != null)
            {
                m_data.position = pos;
                if (m_pressed is IPointerUpHandler && m_pressed) ((IPointerUpHandler)m_pressed).OnPointerUp(m_data);
                m_pressed = null;
                m_data = null;
            }
        }
    }
}
